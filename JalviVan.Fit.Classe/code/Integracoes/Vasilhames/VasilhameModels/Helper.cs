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
                    // Null property values are stored as DBNull, which typed columns accept.
                    row[p.Name] = p.GetValue(obj) ?? System.DBNull.Value;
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
                // The column type is the property type itself; for a nullable value type such as
                // int? it is the underlying type, since DataTable columns do not accept Nullable<T>.
                // An enum column would keep only the number, so enums stay object and show their names.
                var tipo = System.Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                dataTable.Columns.Add(prop.Name, tipo.IsEnum ? typeof(object) : tipo);
            }

            return dataTable;
        }
    }
}
