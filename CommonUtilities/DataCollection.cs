using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonUtilities
{
    /// <summary>
    /// The named values handed to a query as its parameters. Names are matched without regard to
    /// case, as the database matches parameter names.
    /// </summary>
    public class DataCollection
    {
        public List<DataValues> DataValue { get; set; } = new List<DataValues>();

        /// <summary>
        /// Adds a value, even when one of that name is already there.
        /// </summary>
        public void Add(string fieldName, object fieldValue, string fieldType = null)
        {
            DataValue.Add(new DataValues { FieldName = fieldName, FieldValue = fieldValue, FieldType = fieldType });
        }

        /// <summary>
        /// Sets the value of that name, or adds it when absent.
        /// </summary>
        public void UpdateOrAdd(string fieldName, object fieldValue)
        {
            DataValues existing = Find(fieldName);
            if (existing != null)
            {
                existing.FieldValue = fieldValue;
            }
            else
            {
                Add(fieldName, fieldValue);
            }
        }

        /// <summary>
        /// Sets the value of that name only when it is null or empty, or adds it when absent.
        /// </summary>
        public void UpdateOrAdd_if_Empty(string fieldName, object fieldValue)
        {
            DataValues existing = Find(fieldName);
            if (existing == null)
            {
                Add(fieldName, fieldValue);
            }
            else if (string.IsNullOrEmpty(Convert.ToString(existing.FieldValue)))
            {
                existing.FieldValue = fieldValue;
            }
        }

        /// <summary>
        /// Adds the value only when none of that name is there.
        /// </summary>
        public void Add_if_Not_Exists(string fieldName, object fieldValue)
        {
            if (Find(fieldName) == null)
            {
                Add(fieldName, fieldValue);
            }
        }

        private DataValues Find(string fieldName)
        {
            return DataValue.FirstOrDefault(s => string.Equals(s.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
