/*
 * Sets up a default output folder and a temporary folder when the class is first used, and offers
 * path helpers. The static constructor creates the logger first and then both folders. The output
 * folder always ends in a backslash and falls back to the program folder. The string helpers split
 * a path into folder and file name, and a file name into title and extension, by its last
 * separator. They return empty strings instead of throwing.
 */
namespace Zenvitor.ZenbeVex
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using log4net;

    public static class FileDirectoryHelper
    {
        private static log4net.ILog log = null;

        private static string defaultOutputDirectory = "";
        /// <summary>
        /// 上一级请确保目录以 "\" 结尾
        /// </summary>
        public static string DefaultOutputDirectory
        {
            get
            {
                return defaultOutputDirectory;
            }
        }

        private static string defaultTempDirectory = "";
        public static string DefaultTempDirectory
        {
            get
            {
                return defaultTempDirectory;
            }
        }

        static FileDirectoryHelper()
        {
            // The logger is assigned before the two initialisers run because both of them log.
            // Reversing the order would leave log null there.
            log = log4net.LogManager.GetLogger(typeof(FileDirectoryHelper));
           
            IntializeDefaultOutputDirectory();
            InitializeDefaultTempDirecotry();
        }

        /// <summary>
        /// 打开指定的文件夹
        /// </summary>
        /// <param name="dirPath">文件夹路径</param>
        /// <param name="targetFile">如果不为空，打开文件夹并选中文件</param>
        public static void OpenDirectory(string dirPath, string targetFile = "")
        {
            try
            {
                // When the target file exists, Explorer opens its folder with the file selected
                // and the method returns. Otherwise it falls back to opening dirPath. It does
                // nothing if that folder is missing too.
                if (!string.IsNullOrEmpty(targetFile))
                {
                    if (File.Exists(targetFile))
                    {
                        Process.Start("explorer.exe", string.Format(" /select,\"{0}\"", targetFile));
                        return;
                    }
                }

                if (Directory.Exists(dirPath))
                {
                    Process.Start("explorer.exe", string.Format("\"{0}\"", dirPath));
                }
            }
            catch (Exception err)
            {
                log.ErrorFormat("Failed to open dir, {0}, {1}, {2}.", dirPath, targetFile, err.Message);
            }
        }

        public static bool IsValidDir(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// 分离文件路径到目录路径和文件名
        /// </summary>
        public static void GetFileDirAndName(string fullPath, out string dir, out string name)
        {

            dir = "";
            name = "";

            if (string.IsNullOrEmpty(fullPath))
            {
                return;
            }

            // Backslash takes priority. '/' is searched only when there is no backslash at all.
            // Example: "C:\a\b.txt" gives dir "C:\a\" and name "b.txt", but "C:\a/b.txt" gives dir
            // "C:\" and name "a/b.txt".
            int index = fullPath.LastIndexOf('\\');

            if (index == -1)
            {
                index = fullPath.LastIndexOf('/');
            }

            // With no separator, or one only at position 0, the whole input is treated as the
            // name. Example: "\file" gives name "\file" and an empty dir.
            if (index == -1 || index == 0)
            {
                name = fullPath;
                return;
            }

            // A trailing separator means the input is a folder: "C:\a\" becomes dir and the name
            // stays empty.
            if (index == fullPath.Length - 1)
            {
                dir = fullPath;
                return;
            }

            // dir keeps its trailing separator, matching the convention of DefaultOutputDirectory.
            dir = fullPath.Substring(0, index + 1);
            name = fullPath.Substring(index + 1);
        }

        public static void GetFileTitleAndExt(string fileName, out string title, out string ext)
        {
            title = "";
            ext = "";

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Splits at the last dot. Example: "a.tar.gz" gives title "a.tar" and ext "gz".
            // "readme." gives title "readme" with no ext. ".cfg" gives an empty title and ext
            // "cfg".
            int index = fileName.LastIndexOf('.');

            if (index == -1)
            {
                title = fileName;
                return;
            }

            if (index == fileName.Length - 1)
            {
                title = fileName.Substring(0, index);
                return;
            }

            title = fileName.Substring(0, index);
            ext = fileName.Substring(index + 1);
        }

        public static string GetFileTitle(string fullPath)
        {
            string dir, name;
            // The name is taken with the same separator rules as GetFileDirAndName, and then cut
            // at its last dot. Example: "C:\docs\report.v2.pdf" gives "report.v2". A path that
            // ends in a separator gives an empty title.
            FileDirectoryHelper.GetFileDirAndName(fullPath, out dir, out name);

            string title = "";

            if (!string.IsNullOrEmpty(name))
            {
                var index = name.LastIndexOf('.');

                if (index == -1)
                {
                    title = name;
                }
                else if (index == name.Length - 1)
                {
                    title = name.Substring(0, index);
                }
                else
                {
                    title = name.Substring(0, index);
                }
            }

            return title;
        }

        public static bool DriveOfPathExist(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;

            try
            {
                // Only ready fixed and removable drives count, so a path on a network or optical
                // drive returns false. Only the first character is compared, so a UNC path
                // beginning with "\\" never matches.
                foreach (var drive in DriveInfo.GetDrives())
                {
                    if (drive == null || !drive.IsReady) continue;

                    if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable)
                    {
                        var root = drive.RootDirectory.FullName;
                        // Only the first characters are compared, case-insensitively, so "c:\..."
                        // matches drive "C:\".
                        if (!string.IsNullOrEmpty(root) && char.ToUpperInvariant(root[0]) == char.ToUpperInvariant(path[0]))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                log.InfoFormat("Error in checking drive of path exists, {0}, {1}.", path, err.Message);
            }

            return false;
        }

        private static void IntializeDefaultOutputDirectory()
        {

            defaultOutputDirectory = string.Format(@"{0}\Zenvitor\{1}\", Environment.GetFolderPath(Environment.SpecialFolder.Personal), App.DataDirName);

            if (!Directory.Exists(defaultOutputDirectory))
            {
                try
                {
                    Directory.CreateDirectory(defaultOutputDirectory);
                    log.InfoFormat("Directory {0} created.", defaultOutputDirectory);
                }
                catch (Exception err)
                {
                    defaultOutputDirectory = "";
                    log.InfoFormat("Failed to create {0}, {1}.", defaultOutputDirectory, err.Message);
                }
            }

            //如果默认目录创建失败，则采用程序路径
            if (defaultOutputDirectory == "")
            {
                // The fallback also ends in a backslash, so callers can append a file name in
                // either case.
                defaultOutputDirectory = System.Windows.Forms.Application.StartupPath + @"\";
            }
        }

        private static void InitializeDefaultTempDirecotry()
        {
            try
            {
                // Unlike the output folder, this path has no trailing backslash. If creation
                // fails, the path is still returned, so callers cannot assume the folder exists.
                defaultTempDirectory = Path.Combine(Path.GetTempPath(), @"Zenvitor\ZenbeVex");
                if (!Directory.Exists(defaultTempDirectory))
                {
                    Directory.CreateDirectory(defaultTempDirectory);
                }
            }
            catch (Exception err)
            {
                log.InfoFormat("Error in creating temp dir, {0}, {1}.", defaultTempDirectory, err.Message);
            }
        }
    }
}
