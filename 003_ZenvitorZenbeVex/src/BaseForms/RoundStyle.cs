namespace Zenvitor.ZenbeVex.BaseForms
{
    /// <summary>
    /// Which corners of an outline GraphicsPathHelper.CreatePath rounds.
    /// </summary>
    public enum RoundStyle
    {
        All,
        Left,
        Right,
        Top,
        Bottom,
        BottomLeft,
        BottomRight
    }
}
