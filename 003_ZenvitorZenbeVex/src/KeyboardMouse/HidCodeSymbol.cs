namespace Zenvitor.ZenbeVex.KeyboardMouse
{
    /// <summary>
    /// Buttons sent to an iPhone through BLEService.VirtualHidService.SendButton; the value is the
    /// button report state. 0x0D is the one state SendButton always sends in the 24-usage report,
    /// where it sets the consumer Menu usage, which iOS takes as the Home button.
    /// </summary>
    public enum HidCodeSymbol
    {
        HOME = 0x0D
    }
}
