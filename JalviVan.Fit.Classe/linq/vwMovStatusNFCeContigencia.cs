/*
 * Maps each row of the view dbo.vwMovStatusNFCeContigencia onto a read-only LINQ to SQL object
 * with five non-nullable columns. A DataContext fills the private fields directly through each
 * Storage name. The equality-guarded setters run only when code assigns a value.
 */
using System;
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// No member is marked IsPrimaryKey, so rows of this type are tracked without identity and
    /// cannot be submitted back as changes.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.vwMovStatusNFCeContigencia")]
    public class vwMovStatusNFCeContigencia
    {
        /// <summary>
        /// Storage targets for the columns below; their names must match the Storage strings
        /// exactly.
        /// </summary>
        private System.Guid _mov_idMov;
        private int _mov_tpStatus;
        private System.Guid _mov_idStatus;
        private string _mov_retTexto;
        private System.DateTime _mov_dhEmi;
        public vwMovStatusNFCeContigencia()
        {
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_idMov", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid mov_idMov
        {
            get
            {
                return this._mov_idMov;
            }
            set
            {
                // Guid comparison is by value, so reassigning the same identifier is a no-op.
                if ((this._mov_idMov != value))
                {
                    this._mov_idMov = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_tpStatus", DbType = "Int NOT NULL")]
        public int mov_tpStatus
        {
            get
            {
                return this._mov_tpStatus;
            }
            set
            {
                if ((this._mov_tpStatus != value))
                {
                    this._mov_tpStatus = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_idStatus", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid mov_idStatus
        {
            get
            {
                return this._mov_idStatus;
            }
            set
            {
                if ((this._mov_idStatus != value))
                {
                    this._mov_idStatus = value;
                }
            }
        }
        /// <summary>
        /// The 250-character limit and the NOT NULL rule live only in the mapping; the setter
        /// accepts longer strings and null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_retTexto", DbType = "NVarChar(250) NOT NULL", CanBeNull = false)]
        public string mov_retTexto
        {
            get
            {
                return this._mov_retTexto;
            }
            set
            {
                if ((this._mov_retTexto != value))
                {
                    this._mov_retTexto = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_dhEmi", DbType = "DateTime NOT NULL")]
        public System.DateTime mov_dhEmi
        {
            get
            {
                return this._mov_dhEmi;
            }
            set
            {
                // Equality ignores DateTime.Kind, so a value that differs only in Kind is not
                // stored.
                if ((this._mov_dhEmi != value))
                {
                    this._mov_dhEmi = value;
                }
            }
        }
    }
}
