/*
 * Maps five database tables to LINQ to SQL entity classes, one class per table, with each column
 * exposed as a property backed by the private field named in its Storage setting. Every column
 * setter compares the new value with the stored one and does nothing when they match. Otherwise it
 * raises PropertyChanging before the write and PropertyChanged after it, which is how a
 * DataContext tracking these objects learns of edits. Foreign-key columns are tied to EntityRef
 * fields. Assigning a related entity copies that entity's key into the column and updates the
 * collection on the other side, while writing the raw key once a reference is loaded or assigned
 * throws. tbFinPag holds an EntitySet of tbFinDadosPag whose attach and detach callbacks go back
 * through the child's tbFinPag setter, so both ends of that link are changed together.
 */
namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Maps dbo.tbCaixaMaster. It has no associations, so none of its setters check a related
	/// reference before writing.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCaixaMaster")]
	public class tbCaixaMaster : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object of this class and reused for every changing
		/// notification, so no argument object is allocated per edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cai_idConfig;
		
		private int _cai_cod;
		
		private string _cai_vConfig;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		public tbCaixaMaster()
		{
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert copies it back into the
		/// object once the insert has run, so the key is not known before then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_idConfig", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cai_idConfig
		{
			get
			{
				return this._cai_idConfig;
			}
			set
			{
				// Assigning the value already held raises no events, so the change tracker does
				// not record it as an edit.
				if ((this._cai_idConfig != value))
				{
					// Firing before the field is written lets a listener capture the original
					// values of the object before they change.
					this.SendPropertyChanging();
					this._cai_idConfig = value;
					this.SendPropertyChanged("cai_idConfig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_cod", DbType="Int NOT NULL")]
		public int cai_cod
		{
			get
			{
				return this._cai_cod;
			}
			set
			{
				if ((this._cai_cod != value))
				{
					this.SendPropertyChanging();
					this._cai_cod = value;
					this.SendPropertyChanged("cai_cod");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as non-nullable in the mapping, matching NOT NULL in
		/// the database, even though a C# string property can hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_vConfig", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cai_vConfig
		{
			get
			{
				return this._cai_vConfig;
			}
			set
			{
				// String inequality here compares contents, not references, so an equal string
				// built elsewhere counts as no change.
				if ((this._cai_vConfig != value))
				{
					this.SendPropertyChanging();
					this._cai_vConfig = value;
					this.SendPropertyChanged("cai_vConfig");
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class fills sys_dInsert or sys_dUpdate. An unset DateTime stays at
		/// DateTime.MinValue, which lies below the range of the SQL DateTime type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
				if ((this._sys_dInsert != value))
				{
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every property passes the same shared argument object, so a listener cannot tell from it
		/// which property is about to change; only PropertyChanged names the property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built on each call so that it carries the name of the property
		/// just written.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.tbCampanhaSincs. Its Guid key is not marked IsDbGenerated, so the caller must set
	/// sin_idSinc before the row is inserted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCampanhaSincs")]
	public class tbCampanhaSincs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _sin_idSinc;
		
		private int _sin_tpIntegracao;
		
		private string _sin_tabela;
		
		private string _sin_referencia;
		
		private string _sin_retorno;
		
		/// <summary>
		/// Nullable Guid, matching the column that has no NOT NULL. The lifted != in the setter
		/// treats null and a value as different and two nulls as equal.
		/// </summary>
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		public tbCampanhaSincs()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_idSinc", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid sin_idSinc
		{
			get
			{
				return this._sin_idSinc;
			}
			set
			{
				if ((this._sin_idSinc != value))
				{
					this.SendPropertyChanging();
					this._sin_idSinc = value;
					this.SendPropertyChanged("sin_idSinc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_tpIntegracao", DbType="Int NOT NULL")]
		public int sin_tpIntegracao
		{
			get
			{
				return this._sin_tpIntegracao;
			}
			set
			{
				if ((this._sin_tpIntegracao != value))
				{
					this.SendPropertyChanging();
					this._sin_tpIntegracao = value;
					this.SendPropertyChanged("sin_tpIntegracao");
				}
			}
		}
		
		/// <summary>
		/// This column allows NULL and caps the text at 400 characters, whereas sin_referencia
		/// below is NOT NULL and capped at 40.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_tabela", DbType="NVarChar(400)")]
		public string sin_tabela
		{
			get
			{
				return this._sin_tabela;
			}
			set
			{
				if ((this._sin_tabela != value))
				{
					this.SendPropertyChanging();
					this._sin_tabela = value;
					this.SendPropertyChanged("sin_tabela");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_referencia", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string sin_referencia
		{
			get
			{
				return this._sin_referencia;
			}
			set
			{
				if ((this._sin_referencia != value))
				{
					this.SendPropertyChanging();
					this._sin_referencia = value;
					this.SendPropertyChanged("sin_referencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_retorno", DbType="NVarChar(4000)")]
		public string sin_retorno
		{
			get
			{
				return this._sin_retorno;
			}
			set
			{
				if ((this._sin_retorno != value))
				{
					this.SendPropertyChanging();
					this._sin_retorno = value;
					this.SendPropertyChanged("sin_retorno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idEnvio", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> sys_idEnvio
		{
			get
			{
				return this._sys_idEnvio;
			}
			set
			{
				if ((this._sys_idEnvio != value))
				{
					this.SendPropertyChanging();
					this._sys_idEnvio = value;
					this.SendPropertyChanged("sys_idEnvio");
				}
			}
		}
		
		/// <summary>
		/// Here sys_idInsert is a plain column with no association, so its setter has no guard,
		/// unlike the same column in tbEtiquetaDados and tbFinPag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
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
				if ((this._sys_dInsert != value))
				{
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.tbEtiquetaDados. Its only association links sys_idInsert to cad_idLogin on
	/// tbCadastroLogins, and the reference setter and the column setter must stay in agreement.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbEtiquetaDados")]
	public class tbEtiquetaDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _eti_idEtiqueta;
		
		private string _eti_descEtiqueta;
		
		private string _eti_script;
		
		private int _eti_qCol;
		
		private string _eti_campos;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Holds the related login. A default EntityRef has nothing loaded or assigned, which is
		/// the state the guards below test with HasLoadedOrAssignedValue.
		/// </summary>
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		public tbEtiquetaDados()
		{
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eti_idEtiqueta", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int eti_idEtiqueta
		{
			get
			{
				return this._eti_idEtiqueta;
			}
			set
			{
				if ((this._eti_idEtiqueta != value))
				{
					this.SendPropertyChanging();
					this._eti_idEtiqueta = value;
					this.SendPropertyChanged("eti_idEtiqueta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eti_descEtiqueta", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string eti_descEtiqueta
		{
			get
			{
				return this._eti_descEtiqueta;
			}
			set
			{
				if ((this._eti_descEtiqueta != value))
				{
					this.SendPropertyChanging();
					this._eti_descEtiqueta = value;
					this.SendPropertyChanged("eti_descEtiqueta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eti_script", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string eti_script
		{
			get
			{
				return this._eti_script;
			}
			set
			{
				if ((this._eti_script != value))
				{
					this.SendPropertyChanging();
					this._eti_script = value;
					this.SendPropertyChanged("eti_script");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eti_qCol", DbType="Int NOT NULL")]
		public int eti_qCol
		{
			get
			{
				return this._eti_qCol;
			}
			set
			{
				if ((this._eti_qCol != value))
				{
					this.SendPropertyChanging();
					this._eti_qCol = value;
					this.SendPropertyChanged("eti_qCol");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eti_campos", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string eti_campos
		{
			get
			{
				return this._eti_campos;
			}
			set
			{
				if ((this._eti_campos != value))
				{
					this.SendPropertyChanging();
					this._eti_campos = value;
					this.SendPropertyChanged("eti_campos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					// Once the reference is loaded or assigned, the key may only change through
					// it. Example: after tbCadastroLogins is set to a login whose cad_idLogin is
					// 7, sys_idInsert is 7, so writing 8 throws, while writing 7 passes the
					// equality check above and does nothing.
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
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
				if ((this._sys_dInsert != value))
				{
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey pair this row's sys_idInsert with the login's cad_idLogin.
		/// IsForeignKey marks this class as the child side of the link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbEtiquetaDados", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				// The setter proceeds on a different entity or when nothing is loaded or assigned
				// yet. The second case lets a first assignment, even of null, mark the reference
				// as assigned.
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this object from the old
						// login's collection. If that removal calls back into this setter with
						// null, the check above then finds nothing to change.
						this._tbCadastroLogins.Entity = null;
						previousValue.tbEtiquetaDados.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						// Adds this object to the new login's collection so that navigating from
						// either side finds the same pairing.
						value.tbEtiquetaDados.Add(this);
						// The key is written straight to the backing field. Going through
						// sys_idInsert would throw, because the reference was assigned on the line
						// above.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						// Clearing the reference resets the key to 0, the default for int, rather
						// than keeping the old login's id.
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.tbFinDadosPag, a row that links one tbFinPag to one tbMovFaturaParcs and records a
	/// value. It has two foreign keys, and each one is guarded by its own EntityRef.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbFinDadosPag")]
	public class tbFinDadosPag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _fin_idDadosPag;
		
		private System.Guid _fin_idFaturaParc;
		
		private System.Guid _fin_idFinPag;
		
		private decimal _fin_valor;
		
		/// <summary>
		/// Backs the tbFinPag reference, which carries fin_idFinPag.
		/// </summary>
		private EntityRef<tbFinPag> _tbFinPag;
		
		/// <summary>
		/// Backs the tbMovFaturaParcs reference, which carries fin_idFaturaParc.
		/// </summary>
		private EntityRef<tbMovFaturaParcs> _tbMovFaturaParcs;
		
		public tbFinDadosPag()
		{
			this._tbFinPag = default(EntityRef<tbFinPag>);
			this._tbMovFaturaParcs = default(EntityRef<tbMovFaturaParcs>);
		}
		
		/// <summary>
		/// Not database-generated, so the caller supplies this Guid key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_idDadosPag", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid fin_idDadosPag
		{
			get
			{
				return this._fin_idDadosPag;
			}
			set
			{
				if ((this._fin_idDadosPag != value))
				{
					this.SendPropertyChanging();
					this._fin_idDadosPag = value;
					this.SendPropertyChanged("fin_idDadosPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_idFaturaParc", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fin_idFaturaParc
		{
			get
			{
				return this._fin_idFaturaParc;
			}
			set
			{
				if ((this._fin_idFaturaParc != value))
				{
					// The guard tests the tbMovFaturaParcs reference, because that association
					// supplies this column, and not the tbFinPag one.
					if (this._tbMovFaturaParcs.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fin_idFaturaParc = value;
					this.SendPropertyChanged("fin_idFaturaParc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_idFinPag", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fin_idFinPag
		{
			get
			{
				return this._fin_idFinPag;
			}
			set
			{
				if ((this._fin_idFinPag != value))
				{
					// The guard tests the tbFinPag reference that owns this column. Once a payment
					// is attached, fin_idFinPag can change only by assigning a different tbFinPag.
					if (this._tbFinPag.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fin_idFinPag = value;
					this.SendPropertyChanged("fin_idFinPag");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) gives the column 15 digits in total, 2 of them after the point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_valor", DbType="Decimal(15,2) NOT NULL")]
		public decimal fin_valor
		{
			get
			{
				return this._fin_valor;
			}
			set
			{
				if ((this._fin_valor != value))
				{
					this.SendPropertyChanging();
					this._fin_valor = value;
					this.SendPropertyChanged("fin_valor");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true makes LINQ to SQL delete this row on submit when the reference is set
		/// to null, so the row is never left without its payment. DeleteRule records the database's
		/// cascade rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbFinPag_tbFinDadosPag", Storage="_tbFinPag", ThisKey="fin_idFinPag", OtherKey="fin_idFinPag", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbFinPag tbFinPag
		{
			get
			{
				return this._tbFinPag.Entity;
			}
			set
			{
				tbFinPag previousValue = this._tbFinPag.Entity;
				if (((previousValue != value) 
							|| (this._tbFinPag.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Removing from tbFinPag's set runs its detach_tbFinDadosPag callback,
						// which sets this property to null. Because Entity is already null and
						// marked assigned, that nested call finds previousValue equal to value and
						// returns at once.
						this._tbFinPag.Entity = null;
						previousValue.tbFinDadosPag.Remove(this);
					}
					this._tbFinPag.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's set runs its attach_tbFinDadosPag callback,
						// which assigns this same parent back here. The nested call sees
						// previousValue equal to value with the reference assigned, so it does
						// nothing.
						value.tbFinDadosPag.Add(this);
						// Copies the parent's key into the backing field, bypassing the guarded
						// fin_idFinPag setter, which would throw now that the reference is
						// assigned.
						this._fin_idFinPag = value.fin_idFinPag;
					}
					else
					{
						// With no parent, the key falls back to the default Guid. Under
						// DeleteOnNull the row is then due for deletion on submit rather than for
						// saving.
						this._fin_idFinPag = default(System.Guid);
					}
					this.SendPropertyChanged("tbFinPag");
				}
			}
		}
		
		/// <summary>
		/// Pairs fin_idFaturaParc with fat_idFaturaParc on tbMovFaturaParcs. Like the tbFinPag
		/// link, it deletes this row on submit when set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturaParcs_tbFinDadosPag", Storage="_tbMovFaturaParcs", ThisKey="fin_idFaturaParc", OtherKey="fat_idFaturaParc", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovFaturaParcs tbMovFaturaParcs
		{
			get
			{
				return this._tbMovFaturaParcs.Entity;
			}
			set
			{
				tbMovFaturaParcs previousValue = this._tbMovFaturaParcs.Entity;
				if (((previousValue != value) 
							|| (this._tbMovFaturaParcs.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovFaturaParcs.Entity = null;
						// As with the payment link, the reference is cleared before the removal,
						// so any callback from the old parent's collection that reassigns null
						// here is a no-op.
						previousValue.tbFinDadosPag.Remove(this);
					}
					this._tbMovFaturaParcs.Entity = value;
					if ((value != null))
					{
						value.tbFinDadosPag.Add(this);
						// Copies fat_idFaturaParc into the backing field directly, because the
						// guarded fin_idFaturaParc setter would reject the write once the
						// reference is set.
						this._fin_idFaturaParc = value.fat_idFaturaParc;
					}
					else
					{
						this._fin_idFaturaParc = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovFaturaParcs");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.tbFinPag. It is the parent of tbFinDadosPag rows and the child of tbCadastroLogins
	/// through sys_idInsert and of tbPagDados through fin_idPag.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbFinPag")]
	public class tbFinPag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _fin_idFinPag;
		
		private int _fin_idPag;
		
		private System.DateTime _fin_data;
		
		private string _fin_numDoc;
		
		private string _fin_historico;
		
		private decimal _fin_valor;
		
		private decimal _fin_vDescAcres;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Collection of the tbFinDadosPag rows whose fin_idFinPag matches this payment's key.
		/// </summary>
		private EntitySet<tbFinDadosPag> _tbFinDadosPag;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbPagDados> _tbPagDados;
		
		public tbFinPag()
		{
			// EntitySet runs attach_tbFinDadosPag for each entity added and detach_tbFinDadosPag
			// for each entity removed. This wiring keeps each child's reference and key in step
			// with the set.
			this._tbFinDadosPag = new EntitySet<tbFinDadosPag>(new Action<tbFinDadosPag>(this.attach_tbFinDadosPag), new Action<tbFinDadosPag>(this.detach_tbFinDadosPag));
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbPagDados = default(EntityRef<tbPagDados>);
		}
		
		/// <summary>
		/// Also the OtherKey for the tbFinDadosPag association. Changing it does not update the
		/// fin_idFinPag already copied into attached children.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_idFinPag", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid fin_idFinPag
		{
			get
			{
				return this._fin_idFinPag;
			}
			set
			{
				if ((this._fin_idFinPag != value))
				{
					this.SendPropertyChanging();
					this._fin_idFinPag = value;
					this.SendPropertyChanged("fin_idFinPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_idPag", DbType="Int NOT NULL")]
		public int fin_idPag
		{
			get
			{
				return this._fin_idPag;
			}
			set
			{
				if ((this._fin_idPag != value))
				{
					// Guarded by the tbPagDados reference. Once that reference is loaded or
					// assigned, fin_idPag follows pag_idPag and cannot be written directly.
					if (this._tbPagDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fin_idPag = value;
					this.SendPropertyChanged("fin_idPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_data", DbType="DateTime NOT NULL")]
		public System.DateTime fin_data
		{
			get
			{
				return this._fin_data;
			}
			set
			{
				if ((this._fin_data != value))
				{
					this.SendPropertyChanging();
					this._fin_data = value;
					this.SendPropertyChanged("fin_data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_numDoc", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string fin_numDoc
		{
			get
			{
				return this._fin_numDoc;
			}
			set
			{
				if ((this._fin_numDoc != value))
				{
					this.SendPropertyChanging();
					this._fin_numDoc = value;
					this.SendPropertyChanged("fin_numDoc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_historico", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string fin_historico
		{
			get
			{
				return this._fin_historico;
			}
			set
			{
				if ((this._fin_historico != value))
				{
					this.SendPropertyChanging();
					this._fin_historico = value;
					this.SendPropertyChanged("fin_historico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_valor", DbType="Decimal(15,2) NOT NULL")]
		public decimal fin_valor
		{
			get
			{
				return this._fin_valor;
			}
			set
			{
				if ((this._fin_valor != value))
				{
					this.SendPropertyChanging();
					this._fin_valor = value;
					this.SendPropertyChanged("fin_valor");
				}
			}
		}
		
		/// <summary>
		/// Stored alongside fin_valor with the same Decimal(15,2) shape. No code in this class
		/// combines the two values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fin_vDescAcres", DbType="Decimal(15,2) NOT NULL")]
		public decimal fin_vDescAcres
		{
			get
			{
				return this._fin_vDescAcres;
			}
			set
			{
				if ((this._fin_vDescAcres != value))
				{
					this.SendPropertyChanging();
					this._fin_vDescAcres = value;
					this.SendPropertyChanged("fin_vDescAcres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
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
				if ((this._sys_dInsert != value))
				{
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		/// <summary>
		/// No IsForeignKey here, so this is the one-to-many side. The key on the children is set
		/// through their tbFinPag setter, not from this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbFinPag_tbFinDadosPag", Storage="_tbFinDadosPag", ThisKey="fin_idFinPag", OtherKey="fin_idFinPag")]
		public EntitySet<tbFinDadosPag> tbFinDadosPag
		{
			get
			{
				return this._tbFinDadosPag;
			}
			set
			{
				// Assign refills the existing set rather than replacing the instance, so the
				// callbacks wired in the constructor stay attached and run for the items moved in
				// and out.
				this._tbFinDadosPag.Assign(value);
			}
		}
		
		/// <summary>
		/// Pairs sys_idInsert with cad_idLogin. The setter follows the same detach, assign, attach
		/// and key-copy order as the other foreign-key references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbFinPag", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins.Entity = null;
						previousValue.tbFinPag.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						// Registers this payment in the login's tbFinPag collection before its id
						// is copied into the key.
						value.tbFinPag.Add(this);
						// Written to the field because the sys_idInsert setter would throw while
						// the reference is assigned.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		/// <summary>
		/// Pairs fin_idPag with pag_idPag on tbPagDados, so the payment's fin_idPag always mirrors
		/// the assigned tbPagDados.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagDados_tbFinPag", Storage="_tbPagDados", ThisKey="fin_idPag", OtherKey="pag_idPag", IsForeignKey=true)]
		public tbPagDados tbPagDados
		{
			get
			{
				return this._tbPagDados.Entity;
			}
			set
			{
				tbPagDados previousValue = this._tbPagDados.Entity;
				if (((previousValue != value) 
							|| (this._tbPagDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbPagDados.Entity = null;
						// The reference is cleared before leaving the old tbPagDados collection,
						// so a callback that assigns null back to this property changes nothing.
						previousValue.tbFinPag.Remove(this);
					}
					this._tbPagDados.Entity = value;
					if ((value != null))
					{
						value.tbFinPag.Add(this);
						// Copies pag_idPag into the backing field. The fin_idPag setter would
						// throw here, because the reference has just been assigned.
						this._fin_idPag = value.pag_idPag;
					}
					else
					{
						// Removing the tbPagDados resets fin_idPag to 0, the default for int.
						this._fin_idPag = default(int);
					}
					this.SendPropertyChanged("tbPagDados");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this parent, because adding a child changes its collection,
		/// then points the child at this payment, which copies fin_idFinPag into the child.
		/// </summary>
		private void attach_tbFinDadosPag(tbFinDadosPag entity)
		{
			this.SendPropertyChanging();
			entity.tbFinPag = this;
		}
		
		/// <summary>
		/// Setting the child's reference to null resets its fin_idFinPag. Because that association
		/// has DeleteOnNull, a child removed from this set is deleted on submit rather than left
		/// unlinked.
		/// </summary>
		private void detach_tbFinDadosPag(tbFinDadosPag entity)
		{
			this.SendPropertyChanging();
			entity.tbFinPag = null;
		}
	}
}
#pragma warning restore 1591
