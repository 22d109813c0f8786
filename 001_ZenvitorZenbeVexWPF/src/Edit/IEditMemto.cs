/*
 * One reversible edit step: Restore applies it and returns the step that reverses it, or null.
 */
namespace Zenvitor.ZenbeVex.WPF.Edit
{
    public interface IEditMemto
    {
        IEditMemto Restore();
    }
}
