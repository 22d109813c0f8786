namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The same help for the Chinese interface (MirrorContentForm.PanelIndex.MobileHelpCN); the
    /// help file it shows is chosen by language.
    /// </summary>
    public class MobileHelpPanel2 : MobileHelpPanel
    {
    }
}
