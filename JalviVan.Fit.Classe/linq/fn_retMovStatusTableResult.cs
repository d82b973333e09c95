/*
 * Holds one row of a query result: two Guids, two ints, an insert timestamp and a text column.
 * Each is mapped by a LINQ to SQL ColumnAttribute whose Storage names the private field filled
 * during materialization without running the setters. Every column is NOT NULL, so no member is
 * nullable and mov_retTexto sets CanBeNull=false.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System;
    using System.Data.Linq.Mapping;
    
    
    public class fn_retMovStatusTableResult
    {
        
        /// <summary>
        /// Neither this Guid nor mov_idStatus is marked IsPrimaryKey, so rows sharing an id still
        /// become separate objects.
        /// </summary>
        private System.Guid _mov_idMov;
        
        private System.Guid _mov_idStatus;
        
        private int _mov_indStatus;
        
        private int _mov_tpStatus;
        
        /// <summary>
        /// The class imposes no ordering on rows. Callers needing them in sequence must sort, for
        /// example by this timestamp.
        /// </summary>
        private System.DateTime _sys_dInsert;
        
        /// <summary>
        /// NVarChar(250) NOT NULL, Unicode text of at most 250 characters.
        /// </summary>
        private string _mov_retTexto;
        
        /// <summary>
        /// Fields start at Guid.Empty, 0, DateTime.MinValue and a null string until populated.
        /// </summary>
        public fn_retMovStatusTableResult()
        {
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid mov_idMov
        {
            get
            {
                return this._mov_idMov;
            }
            set
            {
                if ((this._mov_idMov != value))
                {
                    this._mov_idMov = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idStatus", DbType="UniqueIdentifier NOT NULL")]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
        public int mov_indStatus
        {
            get
            {
                return this._mov_indStatus;
            }
            set
            {
                if ((this._mov_indStatus != value))
                {
                    this._mov_indStatus = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpStatus", DbType="Int NOT NULL")]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
        public System.DateTime sys_dInsert
        {
            get
            {
                return this._sys_dInsert;
            }
            set
            {
                // DateTime != compares ticks only, so a value differing only in Kind is not
                // stored.
                if ((this._sys_dInsert != value))
                {
                    this._sys_dInsert = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_retTexto", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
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
    }
}
