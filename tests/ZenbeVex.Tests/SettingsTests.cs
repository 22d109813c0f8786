/*
 * Saves three settings to a fresh Config.ini, overwrites them in memory with other values, then
 * loads, expecting the saved values back.
 */
using System.IO;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// Settings kept in Config.ini through the INI functions (kernel32 stand-in under Mono).
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsLoadBackFromConfigIni()
        {
            var path = Path.Combine(AppSettings.UserAppDataPath, "Config.ini");
            // File.Delete ignores a missing file; starting empty means only this save's values can
            // be read back.
            File.Delete(path);
            AppSettings.AirplayQuality = "2K";
            AppSettings.RenderMode = 5;
            AppSettings.Topmost = true;
            AppSettings.Save();

            Assert.Contains("AirplayQuality=2K", File.ReadAllText(path));

            AppSettings.AirplayQuality = "720P";
            AppSettings.RenderMode = 0;
            AppSettings.Topmost = false;
            // Load must replace all three in-memory values with those in the file.
            AppSettings.Load();

            Assert.Equal("2K", AppSettings.AirplayQuality);
            Assert.Equal(5, AppSettings.RenderMode);
            Assert.True(AppSettings.Topmost);
        }
    }
}
