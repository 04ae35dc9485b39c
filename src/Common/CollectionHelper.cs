/*
 * Converts between typed objects and ADO.NET rows. Objects become DataTable rows through their
 * public properties, with CreateTable building the column schema first. Rows become objects
 * through CreateItem, which matches column names to public fields and runs each value through
 * CastObj. Per-column failures in CreateItem are logged and skipped, so a partly filled object can
 * still be returned.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using LoggerIF;

namespace CA.Common
{
    using System;
    using System.Data;
    using System.Reflection;
    using System.Collections.Generic;
    using System.ComponentModel;

    internal class CollectionHelper
    {

        /// <summary>
        /// Private constructor so the class is used only through its static methods.
        /// </summary>
        private CollectionHelper() { }

        #region ConvertTo

        /// <summary>
        /// CreateTable makes one column per property of T, so each property name is a valid column
        /// key when the row is filled.
        /// </summary>
        public static DataTable ConvertTo<T>(IList<T> list)
        {
            DataTable table = CreateTable<T>();
            Type entityType = typeof(T);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);

            foreach (T item in list)
            {
                DataRow row = table.NewRow();

                foreach (PropertyDescriptor prop in properties)
                {
                    row[prop.Name] = prop.GetValue(item);
                }

                table.Rows.Add(row);
            }

            return table;
        }


        /// <summary>
        /// Returns null when rows is null, but an empty list when rows is empty; callers must
        /// handle both.
        /// </summary>
        public static IList<T> ConvertTo<T>(IList<DataRow> rows)
        {
            IList<T> list = null;

            if (rows != null)
            {
                list = new List<T>();

                foreach (DataRow row in rows)
                {
                    T item = CreateItem<T>(row);
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// Copies the rows into a list so the IList&lt;DataRow&gt; overload can be reused; a null
        /// or row-less table gives an empty list rather than null.
        /// </summary>
        public static IList<T> ConvertTo<T>(DataTable table)
        {

            if ((table != null) && (table.Rows.Count > 0))
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (DataRow dr in table.Rows)
                {
                    rows.Add(dr);
                }

                // The explicit cast selects the IList<DataRow> overload instead of this DataTable
                // overload.
                return ConvertTo<T>((IList<DataRow>)rows);
            }
            else
            {
                return new List<T>();
            }

        }

        /// <summary>
        /// Needs T to have a public parameterless constructor. A null row returns default(T), which
        /// is null for reference types.
        /// </summary>
        public static T CreateItem<T>(DataRow row)
        {
            T entity = default(T);
            if (row != null)
            {
                entity = System.Activator.CreateInstance<T>();

                foreach (DataColumn column in row.Table.Columns)
                {
                    try
                    {
                        // The "ID" column is never copied onto the object.
                        if (!column.ColumnName.Equals("ID"))
                        {
                            // Looks up a public field, not a property, with the column's exact
                            // name; if there is none, fi is null, SetValue throws, and the column
                            // is logged and skipped.
                            FieldInfo fi = entity.GetType().GetField(column.ColumnName);
                            object val = row[column.ColumnName];

                            // A database null arrives as DBNull, not null, so it still reaches
                            // CastObj; DBNull's text is empty, so an Int32 field gets 0 and a
                            // String field gets "".
                            if (null != val)
                            {
                                fi.SetValue(entity, CastObj(fi.FieldType.Name, val));
                            }                   
                        }
                     }
                    catch(Exception ex)
                    {
                        CErrorLog.writeError("[CollectionHelper- CreateItem]" + ex.Message.ToString());
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Casts the obj.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static object CastObj(string type, object value)
        {
             // Chooses the conversion by the CLR type name (for example "Int32"), not by the full
             // type.
             bool isnull;
             object ret;

             try
             {
                 isnull = false;
                 // Null values and values whose text is empty are both treated as missing and
                 // mapped to the type's fallback.
                 if (value != null && value.ToString() != "")
                 {
                     isnull = false;
                 }
                 else
                 {
                     isnull = true;
                 }


                 switch (type)
                 {
                     case "Int32":
                         {
                             if (isnull)
                             {
                                 ret = 0;
                             }
                             else
                             {
                                 ret = Int32.Parse(value.ToString());
                             }
                         }
                         break;
                     case "Boolean":
                         {
                             if (isnull)
                             {
                                 ret = false;
                             }
                             else
                             {
                                 ret = Boolean.Parse(value.ToString());
                             }
                         }
                         break;
                     case "Char":
                         {
                             if (isnull)
                             {
                                 ret = ' ';
                             }
                             else
                             {
                                 ret = Char.Parse(value.ToString());
                             }
                         }
                         break;
                     case "String":
                         {
                             if (isnull)
                             {
                                 ret = "";
                             }
                             else
                             {
                                 ret = value.ToString();
                             }
                         }
                         break;

                     // Any other type name returns the value unchanged, so the type must already
                     // match the field.
                     default:
                         {
                             return value;
                         }
                 }
             }
             catch (Exception ex)
             {
                 CErrorLog.writeError("[CollectionHelper- CastObj]" + ex.Message.ToString());
                 // A parse failure, such as "abc" for Int32, is logged and the empty string is
                 // returned in place of a converted value.
                 ret = "";
             }
            return ret;
        }

        /// <summary>
        /// Each property becomes a column of the property's own type, and the table is named after
        /// the type.
        /// </summary>
        public static DataTable CreateTable<T>()
        {
            Type entityType = typeof(T);
            DataTable table = new DataTable(entityType.Name);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);
     
            foreach (PropertyDescriptor prop in properties)
            {
                table.Columns.Add(prop.Name, prop.PropertyType);
            }

            return table;
        }

        #endregion
    }

}
