/*
 * Undo record for an added element: Restore takes the element off its parent and returns a
 * DeleteElementMemto for the same pair, so the two records can swap back and forth.
 */
namespace Zenvitor.ZenbeVex.DrawingEdit
{
    public class AddElementMemto : IEditMemto
    {
        IEditElementParent parent;
        EditElement element;

        public AddElementMemto(IEditElementParent parent, EditElement element)
        {
            this.parent = parent;
            this.element = element;
        }

        public IEditMemto Restore()
        {
            IEditMemto memto = new DeleteElementMemto(parent, element);
            parent.RemoveElement(element, false);
            return memto;
        }
    }
}
