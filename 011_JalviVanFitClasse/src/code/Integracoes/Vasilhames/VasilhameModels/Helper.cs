using System.Collections.Generic;
using System.Data;

namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels
{
    public static class Helper
    {
        /// <summary>
        /// Builds a DataTable with one column per public property of T and one row per item; an
        /// empty list gives a table with columns and no rows.
        /// </summary>
        public static System.Data.DataTable ToDataTable<T>(this IList<T> list) where T : class
        {

            var dt = CreateTable<T>();

            var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(T));

            foreach (var obj in list)
            {
                var row = dt.NewRow();

                foreach (System.ComponentModel.PropertyDescriptor p in properties)
                {
                    // Null property values are assigned as they are; the column must accept them
                    // or the row assignment throws.
                    row[p.Name] = p.GetValue(obj);
                }

                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// Table name is the type name.
        /// </summary>
        public static DataTable CreateTable<T>() where T : class
        {

            var type = typeof(T);

            var dataTable = new DataTable(type.Name);

            var properties = System.ComponentModel.TypeDescriptor.GetProperties(type);

            foreach (System.ComponentModel.PropertyDescriptor prop in properties)
            {
                // The column type is the base type of the property type, not the property type
                // itself: for a string column this is object, and for value types such as int or
                // Guid it is System.ValueType.
                dataTable.Columns.Add(prop.Name, prop.PropertyType.BaseType);
            }

            return dataTable;
        }
    }
}
