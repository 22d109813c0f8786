/*
 * Undo record for a deleted element: Restore puts the element back on its parent and returns an
 * AddElementMemto for the same pair, so the two records can swap back and forth.
 */
namespace Zenvitor.ZenbeVex.DrawingEdit
{
    public class DeleteElementMemto : IEditMemto
    {
        IEditElementParent parent;
        EditElement element;

        public DeleteElementMemto(IEditElementParent parent, EditElement element)
        {
            this.parent = parent;
            this.element = element;
        }

        public IEditMemto Restore()
        {
            IEditMemto memto = new AddElementMemto(parent, element);
            parent.AddElement(element, false);
            return memto;
        }
    }
}
