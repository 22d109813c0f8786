/*
 * Resolves the name the AirPlay service advertises and the labels, log paths and render-mode codes
 * the recorder services use. DeviceName is worked out again on every read from the AppSettings
 * values. AirPlaySvrName builds on DeviceName. The three log-file paths are built the first time
 * they are read and then kept. RenderModes is filled once by the static constructor, and
 * GetRenderModeByValue searches it in reverse, from name to code.
 */
namespace Zenvitor.ZenbeVex
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public static class AirPlayHelper
    {
        /// <summary>
        /// Uses the configured ServiceName if it is set. Otherwise ServiceNameRule 0 picks the
        /// machine name and any other rule value picks the user name. Example: ServiceName empty
        /// and rule 2 gives the user name, such as "user01".
        /// </summary>
        public static string DeviceName
        {
            get
            {
                var name = AppSettings.ServiceName;

                // The Environment lookups can throw. A failure is swallowed so the name stays
                // empty and falls through to the default below.
                try
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        switch (AppSettings.ServiceNameRule)
                        {
                            case 0:
                                name = Environment.MachineName;
                                break;
                            default:
                                name = Environment.UserName;
                                break;
                        }
                    }

                }
                catch { }

                // A blank setting, a blank system name or a failed lookup all end here, so the
                // property never returns null or empty.
                if (string.IsNullOrEmpty(name))
                {
                    name = "AirPlay";
                }

                return name;
            } 

        }

        public static string AirPlaySvrName
        {
            get 
            {
                // Example: with DeviceName "OFFICE-PC" this yields "Zenvitor[OFFICE-PC]".
                return string.Format("Zenvitor[{0}]", DeviceName);
            }

        }

        public static string[] ViewQualities { get; private set; } = { "720P", "1080P", "IPHONE6", "IPHONE6PLUS", "2K" };

        private static string androidSvrLogFilePath = "";
        /// <summary>
        /// Android录制服务的日志路径
        /// </summary>
        public static string AndroidSvrLogFilePath
        {
            get
            {
                // The path is built on the first read from the current UserAppDataPath and then
                // cached. A later change to that setting does not move this path. The same holds
                // for the other two log paths.
                if (string.IsNullOrEmpty(androidSvrLogFilePath))
                {
                    androidSvrLogFilePath = Path.Combine(AppSettings.UserAppDataPath, @"log\Zenvitor.AndroidRecorder.Svr.log");
                }

                return AirPlayHelper.androidSvrLogFilePath;
            }
        }

        private static string iosSvrLogFilePath = "";
        /// <summary>
        /// iOS录制服务的日志路径
        /// </summary>
        public static string iOSSvrLogFilePath 
        {
            get
            {
                if (string.IsNullOrEmpty(iosSvrLogFilePath))
                {
                    iosSvrLogFilePath = Path.Combine(AppSettings.UserAppDataPath, @"log\Zenvitor.iOSRecorder.Svr.log");
                }

                return AirPlayHelper.iosSvrLogFilePath;
            }
        }

        private static string mirrorSvrLogFilePath = "";
        /// <summary>
        /// 镜像录制服务日志路径
        /// </summary>
        public static string MirrorSvrLogFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(mirrorSvrLogFilePath))
                {
                    mirrorSvrLogFilePath = Path.Combine(AppSettings.UserAppDataPath, @"log\Zenvitor.MirrorRecorder.Svr.log");
                }

                return AirPlayHelper.mirrorSvrLogFilePath;
            }
        }

        public static Dictionary<int, string> RenderModes { get; private set; } = new Dictionary<int, string>();

        /// <summary>
        /// Registers each render-mode code with its name. The codes are not contiguous: 0, 1, 3 and
        /// 5.
        /// </summary>
        static AirPlayHelper()
        {
            RenderModes.Add(3, "D3DX");
            RenderModes.Add(5, "OPENGL");
            RenderModes.Add(0, "D3D");
            RenderModes.Add(1, "GDI");
        }

        /// <summary>
        /// Does a linear, case-sensitive reverse lookup over RenderModes. Example: "GDI" returns 1,
        /// while "gdi", an unknown name, null or an empty string returns -1.
        /// </summary>
        public static int GetRenderModeByValue(string modeName)
        {
            if (!string.IsNullOrEmpty(modeName))
            {
                foreach (var item in RenderModes)
                {
                    if (item.Value == modeName) return item.Key;

                }

            }

            return -1;
        }


    }
}
