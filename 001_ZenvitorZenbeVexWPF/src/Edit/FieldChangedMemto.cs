/*
 * Reverts one field of an element to a saved value. Restore returns a new memto holding the value
 * it just overwrote, so repeated restores swap the two values back and forth.
 */
namespace Zenvitor.ZenbeVex.WPF.Edit
{
    public class FieldChangedMemto : IEditMemto
    {
        EditElement element;
        string fieldName = "";
        object fieldValue;
        public FieldChangedMemto(EditElement element,string fieldName,object fieldValue)
        {
            this.element = element;
            this.fieldName = fieldName;
            this.fieldValue = fieldValue;
        }

        public IEditMemto Restore()
        {
            // Returns null instead of a memto when there is no element or the field was never
            // registered on it.
            if (element == null)
            {
                return null;
            }
            if (!element.HasField(fieldName))
            {
                return null;
            }
            FieldChangedMemto memto = new FieldChangedMemto(element, fieldName, element.GetFieldValue(fieldName));
            element.SetFieldValue(fieldName, fieldValue, false);
            return memto;
        }
    }
}
