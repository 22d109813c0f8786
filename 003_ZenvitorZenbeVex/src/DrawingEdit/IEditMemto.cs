namespace Zenvitor.ZenbeVex.DrawingEdit
{
    /// <summary>
    /// One reversible step; Restore applies it and returns the step that reverses it.
    /// </summary>
    public interface IEditMemto
    {
        IEditMemto Restore();
    }
}
