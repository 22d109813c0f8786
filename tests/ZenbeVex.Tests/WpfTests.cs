using System.Collections.Generic;
using Zenvitor.ZenbeVex.WPF;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The game keyboard layout of the WPF part, the only piece of it that loads without WPF. The
    /// keyboard window and the game-mode input that read it hold WPF windows and are followed
    /// through the code.
    /// </summary>
    public class WpfTests
    {
        /// <summary>
        /// A layout as the keyboard window saves it: WASD joystick, Alt and Space keys, the right
        /// mouse button as a key and Q as the aim key.
        /// </summary>
        private static KeyboardUIData MakeLayout()
        {
            return new KeyboardUIData
            {
                Rocker = new KeyboardUIData.RockerData { UpKey = 'W', LeftKey = 'A', DownKey = 'S', RightKey = 'D', Left = 0.05, Top = 0.6, Width = 0.2, Height = 0.3 },
                Keys = new List<KeyboardUIData.KeyData>
                {
                    new KeyboardUIData.KeyData { Key = 18, Left = 0.1, Top = 0.2, Width = 0.2, Height = 0.1 },
                    new KeyboardUIData.KeyData { Key = 32, Left = 0.8, Top = 0.8, Width = 0.05, Height = 0.05 },
                    new KeyboardUIData.KeyData { Key = -1, Left = 0.7, Top = 0.5, Width = 0.05, Height = 0.05 },
                },
                Aim = new KeyboardUIData.AimData { Key = 'Q', SensX = 3, SensY = 4, Left = 0.4, Top = 0.4, Width = 0.2, Height = 0.2 },
                Fire = new KeyboardUIData.BaseData { Left = 0.85, Top = 0.6, Width = 0.1, Height = 0.1 },
            };
        }

        /// <summary>
        /// Game mode (AndroidMirrorContentForm.OnKeyDownEx/OnKeyUpEx) finds the Alt key's area,
        /// forwards only the special keys the layout uses and auto-repeats only joystick keys.
        /// </summary>
        [Fact]
        public void GameModeKeyLookups()
        {
            var data = MakeLayout();

            var alt = data.GetKeyData(18);
            Assert.Equal(0.2, alt.HCenter, 6);
            Assert.Equal(0.25, alt.VCenter, 6);
            Assert.True(data.HasAltKey);
            Assert.True(data.HasMouseRightKey);
            Assert.Equal(0.5, data.Aim.PointX, 6);

            Assert.True(data.IsSpecialGameKey(32));
            Assert.True(data.IsSpecialGameKey('Q'));
            Assert.False(data.IsSpecialGameKey(9));
            Assert.False(data.IsSpecialGameKey(-1));
            Assert.True(data.IsDirectionKey('D'));
            Assert.False(data.IsDirectionKey(32));

            // Without the key, the right button still counts when it is the aim key.
            data.Keys.RemoveAll(k => k.Key == -1 || k.Key == 18);
            Assert.False(data.HasAltKey);
            Assert.Null(data.GetKeyData(18));
            Assert.False(data.HasMouseRightKey);
            data.Aim.Key = -1;
            Assert.True(data.HasMouseRightKey);
        }

        /// <summary>
        /// The keyboard window's Close asks to save only when the layout changed: a rebuilt copy
        /// of the same layout compares equal, a moved or rebound control does not, and a fire
        /// button is not a key at the same place.
        /// </summary>
        [Fact]
        public void LayoutComparison()
        {
            Assert.Equal(MakeLayout().Rocker, MakeLayout().Rocker);
            Assert.Equal(MakeLayout().Aim, MakeLayout().Aim);
            Assert.Equal(MakeLayout().Keys, MakeLayout().Keys);
            Assert.Equal(MakeLayout().Fire, MakeLayout().Fire);

            var moved = MakeLayout();
            moved.Keys[1].Left = 0.7;
            Assert.NotEqual(MakeLayout().Keys[1], moved.Keys[1]);

            var rebound = MakeLayout();
            rebound.Rocker.UpKey = 38;
            Assert.NotEqual(MakeLayout().Rocker, rebound.Rocker);

            var fire = MakeLayout().Fire;
            var key = new KeyboardUIData.KeyData { Left = fire.Left, Top = fire.Top, Width = fire.Width, Height = fire.Height };
            Assert.NotEqual(fire, (KeyboardUIData.BaseData)key);
        }
    }
}
