namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Buttons of ToolBarWindow, reported as ints by its ToolButtonClick and ToolButtonSelected.
    /// </summary>
    public enum ToolBarButtonIndex
    {
        Account,
        FullScreen,
        Keyboard,
        Rotate,
        Setting,
        About,
        Return,
        Home,
        Hamburger,
        LockScreen,
        PhoneLightOff
    }
}
