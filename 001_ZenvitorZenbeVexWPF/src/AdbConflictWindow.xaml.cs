using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Shown over the mirror window when another program's Android debug bridge holds the phone.
    /// It names the programs found, can end them, and then reports success so the connection is
    /// tried again.
    /// </summary>
    public partial class AdbConflictWindow : Window
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AdbConflictWindow));

        /// <summary>
        /// Process name of a third-party debug bridge; the program's own runs under another name.
        /// </summary>
        private const string AdbProcessName = "adb";

        private List<Process> conflicts = new List<Process>();

        public event Action CloseAdbConflictHandle = () => { };

        /// <summary>
        /// The link to the manual solutions.
        /// </summary>
        public event Action ClearAdbConflictHandle = () => { };

        /// <summary>
        /// Carries how many conflicting processes were ended.
        /// </summary>
        public event Action<int> ClearAdbSuccessHandle = (a) => { };

        public AdbConflictWindow()
        {
            InitializeComponent();
            tbTitle.Text = L10N.Get("FailedConnect");
            btnClear.Content = L10N.Get("ClearAdbConflict");
            runSolutions.Text = L10N.Get("Solutions");
        }

        /// <summary>
        /// Looks up the conflicting bridges again and shows their programs, e.g. "C:\Tools\adb.exe"
        /// gives "adb.exe"; with none found the general tip is shown.
        /// </summary>
        public void InitAdbConflictData()
        {
            conflicts = Process.GetProcessesByName(AdbProcessName).ToList();
            var names = conflicts.Select(GetProgramName).Distinct().ToArray();
            tbDesc.Text = names.Length > 0
                ? L10N.Get("AdbOccupiedTip").Replace("[#Program#]", string.Join(", ", names))
                : L10N.Get("AdbOccupiedUnknownTip");
        }

        private static string GetProgramName(Process p)
        {
            try
            {
                return System.IO.Path.GetFileName(p.MainModule.FileName);
            }
            catch (Exception)
            {
                // MainModule is denied for processes of other users or bitness.
                return p.ProcessName;
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            int ended = 0;
            foreach (var p in conflicts)
            {
                try
                {
                    if (!p.HasExited)
                    {
                        p.Kill();
                        p.WaitForExit(3000);
                    }
                    ended++;
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Error in ending adb process {0}, {1}.", p.Id, ex.Message);
                    tbDesc.Text = L10N.Get("ClearAdbConflictFailed");
                    return;
                }
            }
            ClearAdbSuccessHandle(ended);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            CloseAdbConflictHandle();
        }

        private void lnkSolutions_Click(object sender, RoutedEventArgs e)
        {
            ClearAdbConflictHandle();
        }
    }
}
