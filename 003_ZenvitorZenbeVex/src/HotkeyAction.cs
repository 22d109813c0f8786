namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// What a shortcut does. Each name but None is also the AppSettings property "Hotkey" + name
    /// that stores its shortcut, which HotKeyInputCtrl finds by reflection; the order is that of
    /// HotkeyHelper.LoadHotkeys.
    /// </summary>
    public enum HotkeyAction
    {
        None,
        Boss,
        Screenshot,
        Recording,
        WhiteBoard,
        FullScreen,
        Topmost,
        Rotate,
        SimpleMode,
        Back,
        Home,
        Tasks,
        ScreenOff,
        AddVolume,
        ReduceVolume,
        Send,
        NewLine
    }
}
