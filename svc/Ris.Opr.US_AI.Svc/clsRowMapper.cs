using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace jalmeBex.Ris.Opr.US_AI.Svc
{
    /// <summary>
    /// Moves values between a value object's m_ fields and a table's columns by name:
    /// m_strPatientName, m_dtmApplyDate, m_intStatus match patientname_vchr, applydate_dat,
    /// status_int (the m_ and type prefix, and the column's type suffix, are left out); a nested
    /// m_Obj… object is filled the same way.
    /// </summary>
    internal static class clsRowMapper
    {
        private static string m_strKey(string p_strName, bool p_blnField)
        {
            string str = p_strName.ToLowerInvariant();
            if (p_blnField)
            {
                if (str.StartsWith("m_")) str = str.Substring(2);
                foreach (string strPrefix in new[] { "str", "dtm", "int", "lng", "dbl", "bln", "fl", "dec" })
                {
                    if (str.StartsWith(strPrefix) && str.Length > strPrefix.Length) return str.Substring(strPrefix.Length);
                }
                return str;
            }
            int intIndex = str.LastIndexOf('_');
            return intIndex > 0 ? str.Substring(0, intIndex) : str;
        }

        private static IEnumerable<FieldInfo> m_lstFields(Type p_type)
        {
            return p_type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.Name.StartsWith("m_"));
        }

        /// <summary>A new T filled from the row's columns.</summary>
        public static T m_objToVO<T>(DataRow p_drow) where T : new()
        {
            T obj = new T();
            m_mthFill(obj, p_drow);
            return obj;
        }

        private static void m_mthFill(object p_obj, DataRow p_drow)
        {
            Dictionary<string, DataColumn> dicColumns = new Dictionary<string, DataColumn>();
            foreach (DataColumn col in p_drow.Table.Columns) dicColumns[m_strKey(col.ColumnName, false)] = col;
            foreach (FieldInfo f in m_lstFields(p_obj.GetType()))
            {
                if (f.Name.StartsWith("m_Obj") && f.FieldType.IsClass && f.FieldType != typeof(string) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                {
                    object objNested = f.GetValue(p_obj) ?? Activator.CreateInstance(f.FieldType);
                    m_mthFill(objNested, p_drow);
                    f.SetValue(p_obj, objNested);
                    continue;
                }
                DataColumn col;
                if (!dicColumns.TryGetValue(m_strKey(f.Name, true), out col) || p_drow.IsNull(col)) continue;
                object objValue = p_drow[col];
                if (f.FieldType == typeof(string)) f.SetValue(p_obj, Convert.ToString(objValue));
                else if (f.FieldType == typeof(DateTime)) f.SetValue(p_obj, Convert.ToDateTime(objValue));
                else if (f.FieldType.IsPrimitive || f.FieldType == typeof(decimal)) f.SetValue(p_obj, Convert.ChangeType(objValue, f.FieldType));
            }
        }

        /// <summary>
        /// The value object's values for the given columns (null where it has no such field,
        /// and for DateTime.MinValue).
        /// </summary>
        public static object[] m_objValues(object p_obj, string[] p_strColumns)
        {
            Dictionary<string, FieldInfo> dicFields = new Dictionary<string, FieldInfo>();
            foreach (FieldInfo f in m_lstFields(p_obj.GetType())) dicFields[m_strKey(f.Name, true)] = f;
            object[] objValues = new object[p_strColumns.Length];
            for (int i = 0; i < p_strColumns.Length; i++)
            {
                FieldInfo f;
                if (!dicFields.TryGetValue(m_strKey(p_strColumns[i], false), out f)) continue;
                object objValue = f.GetValue(p_obj);
                objValues[i] = (objValue is DateTime && (DateTime)objValue == DateTime.MinValue) ? null : objValue;
            }
            return objValues;
        }
    }
}
