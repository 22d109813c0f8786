using System;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// A copy of the program in a process of its own, for MakerLibTests.SecondCopyIsRefused: its
    /// Main starts as Program.Main does up to the one-copy check (the logger, then
    /// Program.CheckProgramUnique), says "running" once past it and runs until its input closes.
    /// </summary>
    internal static class SecondCopy
    {
        internal static Process Start()
        {
            var start = new ProcessStartInfo("mono", "\"" + typeof(SecondCopy).Assembly.Location + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            return Process.Start(start);
        }

        private static void Main()
        {
            const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(Program).GetField("log", Hidden).SetValue(null, LogManager.GetLogger("MainLog"));
            typeof(Program).GetMethod("CheckProgramUnique", Hidden).Invoke(null, null);
            Console.WriteLine("running");
            Console.In.ReadToEnd();
        }
    }
}
