/*
 * Keeps an element's named field values in a string-keyed dictionary. Subclasses register fields
 * with AddField and change them with SetFieldValue. They react through OnFieldValueChanged, which
 * fires only when a field that is already registered gets a new value.
 */
using System.Collections.Generic;

namespace Zenvitor.ZenbeVex.WPF.Edit
{
    public abstract class FieldsAggregater
    {
        private Dictionary<string, object> fields = new Dictionary<string, object>();

        public bool HasField(string fieldName)
        {
            return fields.ContainsKey(fieldName);
        }

        public object GetFieldValue(string fieldName)
        {
            if (!fields.ContainsKey(fieldName))
            {
                return null;
            }
            return fields[fieldName];
        }

        /// <summary>
        /// Names that were never added are ignored, so no field is created here, and no change
        /// event is raised for them.
        /// </summary>
        protected void SetFieldValue(string fieldName, object fieldValue)
        {
            if (fields.ContainsKey(fieldName))
            {
                fields[fieldName] = fieldValue;
                OnFieldValueChanged(fieldName);
            }
        }

        /// <summary>
        /// Adds a field or overwrites it without raising OnFieldValueChanged, which is why
        /// RectangleElement calls UpdateDrawingPen itself after registering its fields.
        /// </summary>
        protected void AddField(string fieldName, object fieldValue)
        {
            if (fields.ContainsKey(fieldName))
            {
                fields[fieldName] = fieldValue;
            }
            else
            {
                fields.Add(fieldName, fieldValue);
            }
        }

        /// <summary>
        /// Leaves val untouched and returns false when the field is missing or its value fails the
        /// cast to T, so callers preload val with a default.
        /// </summary>
        protected bool GetFieldValueAs<T>(string fieldName, ref T val)
        {
            try
            {
                if (fields.ContainsKey(fieldName))
                {
                    val = (T)fields[fieldName];
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }

        protected virtual void OnFieldValueChanged(string fieldName) { }
    }
}
