namespace Zenvitor.ZenbeVex.Mirror.BleLib
{
    /// <summary>
    /// Phone buttons the iOS display sends through BLEService.VirtualHidService.SendButton; the
    /// value is the button report state of BLEService.ButtonEvent. States 1 to 6 are the 8-usage
    /// report (1 volume up, 2 volume down, 5 next track, 6 previous track); 11 to 14 are the
    /// 24-usage report (11 power, 13 Menu, which iOS takes as Home, 14 search).
    /// </summary>
    public enum HomeButton
    {
        MoreLoudSpeaker = 1,
        LessLoudSpeaker = 2,
        /// <summary>
        /// A volume-key press, which phones also take as the camera shutter.
        /// </summary>
        DownLoudSpeaker = 2,
        Next = 5,
        Previous = 6,
        Lock = 11,
        PowerOff = 11,
        Switch = 12,
        Menu = 13,
        Siri = 14
    }
}
