using System;
using System.Collections.Generic;
using System.IO;
using Zenvitor.ZenbeVex.Launcher;
using Zenvitor.ZenbeVex.WPF;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// Game keyboard layouts as the mirror window saves and loads them through GameHelper.
    /// </summary>
    public class GameKeyboardTests
    {
        /// <summary>
        /// A saved layout makes its app a game and comes back fitted to a wider window: controls
        /// keep their size in screen heights and their distance to the nearer side edge.
        /// </summary>
        [Fact]
        public void SavedLayoutMakesAGameAndFitsTheWindow()
        {
            string app = "test.game." + Guid.NewGuid().ToString("N");
            var layout = new KeyboardUIData
            {
                WHRatio = 16 / 9.0,
                Keys = new List<KeyboardUIData.KeyData> { new KeyboardUIData.KeyData { Key = 32, Left = 0.05, Top = 0.5, Width = 0.1, Height = 0.1 } },
                Fire = new KeyboardUIData.BaseData { Left = 0.85, Top = 0.6, Width = 0.1, Height = 0.1 },
            };
            try
            {
                GameHelper.Initialize();
                Assert.False(GameHelper.PackageIsGame(app));
                GameHelper.Save(new KeyboardData(app) { UIData = layout }, false);
                Assert.True(GameHelper.PackageIsGame(app));

                KeyboardUIData shown = GameHelper.GetKeyboard(app, 2.0).UIData;
                Assert.Equal(32, shown.Keys[0].Key);
                Assert.Equal(0.05 * 8 / 9, shown.Keys[0].Left, 6);
                Assert.Equal(0.1 * 8 / 9, shown.Keys[0].Width, 6);
                Assert.Equal(0.5, shown.Keys[0].Top, 6);
                Assert.Equal(1 - 0.05 * 8 / 9 - 0.1 * 8 / 9, shown.Fire.Left, 6);
                Assert.Equal(2.0, shown.WHRatio);
            }
            finally
            {
                File.Delete(Path.Combine(AppSettings.UserAppDataPath, "GameKeyboard", app + ".json"));
            }
        }
    }
}
