/*
 * Maps one row of the dbo.tbPagOpcoes table for LINQ to SQL: one property per column and five
 * properties that reach related rows through EntityRef fields. Every column setter does nothing
 * when the value is unchanged; otherwise it calls the partial Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged with the property name and calls the
 * Changed hook. Foreign-key columns that back an association refuse a new value once that
 * association holds an entity. Association setters keep both sides consistent: they move this
 * object between the related objects' tbPagOpcoes collections and copy the related key into the
 * matching foreign-key field.
 */
#pragma warning disable 1591
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPagOpcoes")]
	public partial class tbPagOpcoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so PropertyChanging never says which
		/// property is about to change and no new args object is created per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key; the database assigns it, and AutoSync.OnInsert reads it back after
		/// the insert.
		/// </summary>
		private int _pag_idOpcao;
		
		private int _pag_idPag;
		
		private int _pag_idPlano;
		
		private int _pag_idCadastroPag;
		
		private int _pag_idProdutoPag;
		
		/// <summary>
		/// The only int column here that allows NULL and has no association, so its setter has no
		/// foreign-key guard.
		/// </summary>
		private System.Nullable<int> _pag_idConta;
		
		private string _pag_docAdministradora;
		
		private string _pag_redeCredenciadora;
		
		private string _pag_cnpjPag;
		
		private string _pag_ufPag;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

		
		/// <summary>
		/// Each EntityRef holds the related row once loaded or assigned; its
		/// HasLoadedOrAssignedValue is what locks the matching foreign-key property.
		/// </summary>
		private EntityRef<tbCadastroPagamentos> _tbCadastroPagamentos;
		
		private EntityRef<tbPagDados> _tbPagDados;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbPagPlanos> _tbPagPlanos;
		
		private EntityRef<tbProdutoPagamentos> _tbProdutoPagamentos;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks: a hook with no body in another part of the class is dropped along with every
    /// call to it, so these calls cost nothing unless implemented.
    /// </summary>
    partial void OnCreated();
    partial void Onpag_idOpcaoChanging(int value);
    partial void Onpag_idOpcaoChanged();
    partial void Onpag_idPagChanging(int value);
    partial void Onpag_idPagChanged();
    partial void Onpag_idPlanoChanging(int value);
    partial void Onpag_idPlanoChanged();
    partial void Onpag_idCadastroPagChanging(int value);
    partial void Onpag_idCadastroPagChanged();
    partial void Onpag_idProdutoPagChanging(int value);
    partial void Onpag_idProdutoPagChanged();
    partial void Onpag_idContaChanging(System.Nullable<int> value);
    partial void Onpag_idContaChanged();
    partial void Onpag_docAdministradoraChanging(string value);
    partial void Onpag_docAdministradoraChanged();
    partial void Onpag_redeCredenciadoraChanging(string value);
    partial void Onpag_redeCredenciadoraChanged();
    partial void Onpag_cnpjPagChanging(string value);
    partial void Onpag_cnpjPagChanged();
    partial void Onpag_ufPagChanging(string value);
    partial void Onpag_ufPagChanged();
    partial void Onsys_idInsertChanging(int value);
    partial void Onsys_idInsertChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion

		/// <summary>
		/// Starts every association empty (nothing loaded or assigned), so the foreign-key setters
		/// accept values until a related entity is attached; OnCreated runs last.
		/// </summary>
		public tbPagOpcoes()
		{
			this._tbCadastroPagamentos = default(EntityRef<tbCadastroPagamentos>);
			this._tbPagDados = default(EntityRef<tbPagDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbPagPlanos = default(EntityRef<tbPagPlanos>);
			this._tbProdutoPagamentos = default(EntityRef<tbProdutoPagamentos>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idOpcao", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pag_idOpcao
		{
			get
			{
				return this._pag_idOpcao;
			}
			set
			{
				// An equal value skips the hooks and both events, so repeated assignment of the
				// same key does not mark the row as changed.
				if ((this._pag_idOpcao != value))
				{
					this.Onpag_idOpcaoChanging(value);
					this.SendPropertyChanging();
					this._pag_idOpcao = value;
					this.SendPropertyChanged("pag_idOpcao");
					this.Onpag_idOpcaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPag", DbType="Int NOT NULL")]
		public int pag_idPag
		{
			get
			{
				return this._pag_idPag;
			}
			set
			{
				if ((this._pag_idPag != value))
				{
					// Once tbPagDados is loaded or assigned, this key can only change through that
					// property; a different value here throws
					// ForeignKeyReferenceAlreadyHasValueException, while the same value passes
					// because this check sits inside the inequality test.
					if (this._tbPagDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpag_idPagChanging(value);
					this.SendPropertyChanging();
					this._pag_idPag = value;
					this.SendPropertyChanged("pag_idPag");
					this.Onpag_idPagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPlano", DbType="Int NOT NULL")]
		public int pag_idPlano
		{
			get
			{
				return this._pag_idPlano;
			}
			set
			{
				if ((this._pag_idPlano != value))
				{
					// Same lock as pag_idPag, tied to the tbPagPlanos association.
					if (this._tbPagPlanos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpag_idPlanoChanging(value);
					this.SendPropertyChanging();
					this._pag_idPlano = value;
					this.SendPropertyChanged("pag_idPlano");
					this.Onpag_idPlanoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idCadastroPag", DbType="Int NOT NULL")]
		public int pag_idCadastroPag
		{
			get
			{
				return this._pag_idCadastroPag;
			}
			set
			{
				if ((this._pag_idCadastroPag != value))
				{
					// Same lock, tied to the tbCadastroPagamentos association.
					if (this._tbCadastroPagamentos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpag_idCadastroPagChanging(value);
					this.SendPropertyChanging();
					this._pag_idCadastroPag = value;
					this.SendPropertyChanged("pag_idCadastroPag");
					this.Onpag_idCadastroPagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idProdutoPag", DbType="Int NOT NULL")]
		public int pag_idProdutoPag
		{
			get
			{
				return this._pag_idProdutoPag;
			}
			set
			{
				if ((this._pag_idProdutoPag != value))
				{
					// Same lock, tied to the tbProdutoPagamentos association.
					if (this._tbProdutoPagamentos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpag_idProdutoPagChanging(value);
					this.SendPropertyChanging();
					this._pag_idProdutoPag = value;
					this.SendPropertyChanged("pag_idProdutoPag");
					this.Onpag_idProdutoPagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idConta", DbType="Int")]
		public System.Nullable<int> pag_idConta
		{
			get
			{
				return this._pag_idConta;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null against 5 counts as a change, null
				// against null does not.
				if ((this._pag_idConta != value))
				{
					this.Onpag_idContaChanging(value);
					this.SendPropertyChanging();
					this._pag_idConta = value;
					this.SendPropertyChanged("pag_idConta");
					this.Onpag_idContaChanged();
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(20) length is only mapping metadata; this setter does not check it, so a
		/// longer string is kept in memory unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_docAdministradora", DbType="NVarChar(20)")]
		public string pag_docAdministradora
		{
			get
			{
				return this._pag_docAdministradora;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
				if ((this._pag_docAdministradora != value))
				{
					this.Onpag_docAdministradoraChanging(value);
					this.SendPropertyChanging();
					this._pag_docAdministradora = value;
					this.SendPropertyChanged("pag_docAdministradora");
					this.Onpag_docAdministradoraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_redeCredenciadora", DbType="NVarChar(25)")]
		public string pag_redeCredenciadora
		{
			get
			{
				return this._pag_redeCredenciadora;
			}
			set
			{
				if ((this._pag_redeCredenciadora != value))
				{
					this.Onpag_redeCredenciadoraChanging(value);
					this.SendPropertyChanging();
					this._pag_redeCredenciadora = value;
					this.SendPropertyChanged("pag_redeCredenciadora");
					this.Onpag_redeCredenciadoraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_cnpjPag", DbType="NVarChar(MAX)")]
		public string pag_cnpjPag
		{
			get
			{
				return this._pag_cnpjPag;
			}
			set
			{
				if ((this._pag_cnpjPag != value))
				{
					this.Onpag_cnpjPagChanging(value);
					this.SendPropertyChanging();
					this._pag_cnpjPag = value;
					this.SendPropertyChanged("pag_cnpjPag");
					this.Onpag_cnpjPagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ufPag", DbType="NVarChar(MAX)")]
		public string pag_ufPag
		{
			get
			{
				return this._pag_ufPag;
			}
			set
			{
				if ((this._pag_ufPag != value))
				{
					this.Onpag_ufPagChanging(value);
					this.SendPropertyChanging();
					this._pag_ufPag = value;
					this.SendPropertyChanged("pag_ufPag");
					this.Onpag_ufPagChanged();
				}
			}
		}
		
		/// <summary>
		/// Despite the sys_ prefix, this is the foreign key to tbCadastroLogins.cad_idLogin and is
		/// locked like the other keys.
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
					// Locked once tbCadastroLogins is loaded or assigned; change it through that
					// property instead.
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onsys_idInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
					this.Onsys_idInsertChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class fills sys_dInsert or sys_dUpdate, so callers must set them before
		/// saving.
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
					this.Onsys_dInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
					this.Onsys_dInsertChanged();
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
					this.Onsys_dUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
					this.Onsys_dUpdateChanged();
				}
			}
		}
		
		/// <summary>
		/// Links pag_idCadastroPag to tbCadastroPagamentos.cad_idPagamento.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroPagamentos_tbPagOpcoes", Storage="_tbCadastroPagamentos", ThisKey="pag_idCadastroPag", OtherKey="cad_idPagamento", IsForeignKey=true)]
		public tbCadastroPagamentos tbCadastroPagamentos
		{
			get
			{
				return this._tbCadastroPagamentos.Entity;
			}
			set
			{
				tbCadastroPagamentos previousValue = this._tbCadastroPagamentos.Entity;
				// The second test lets an assignment equal to the current Entity still run while
				// the reference is neither loaded nor assigned, so the reference ends up marked as
				// assigned.
				if (((previousValue != value) 
							|| (this._tbCadastroPagamentos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove so that, if the collection's removal
						// hook sets this property back to null, the test above finds nothing to do
						// and the calls do not loop.
						this._tbCadastroPagamentos.Entity = null;
						previousValue.tbPagOpcoes.Remove(this);
					}
					this._tbCadastroPagamentos.Entity = value;
					if ((value != null))
					{
						value.tbPagOpcoes.Add(this);
						// Writes the backing field directly because the pag_idCadastroPag setter
						// would now throw; as a result no key hooks or key notifications run.
						this._pag_idCadastroPag = value.cad_idPagamento;
					}
					else
					{
						// Detaching sets the key to 0, which is stored if the row is saved without
						// another parent.
						this._pag_idCadastroPag = default(int);
					}
					this.SendPropertyChanged("tbCadastroPagamentos");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true: setting tbPagDados to null marks this row for deletion on submit
		/// rather than saving it with pag_idPag 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagDados_tbPagOpcoes", Storage="_tbPagDados", ThisKey="pag_idPag", OtherKey="pag_idPag", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.tbPagOpcoes.Remove(this);
					}
					this._tbPagDados.Entity = value;
					if ((value != null))
					{
						value.tbPagOpcoes.Add(this);
						// Example: attaching a tbPagDados whose pag_idPag is 7 sets this row's
						// pag_idPag to 7 and adds the row to that object's tbPagOpcoes.
						this._pag_idPag = value.pag_idPag;
					}
					else
					{
						this._pag_idPag = default(int);
					}
					this.SendPropertyChanged("tbPagDados");
				}
			}
		}
		
		/// <summary>
		/// Links sys_idInsert to tbCadastroLogins.cad_idLogin; without DeleteOnNull, setting it to
		/// null leaves sys_idInsert 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbPagOpcoes", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbPagOpcoes.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbPagOpcoes.Add(this);
						// Copies the login key directly, bypassing the locked sys_idInsert setter.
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
		/// Also DeleteOnNull: clearing tbPagPlanos marks this row for deletion instead of keeping
		/// pag_idPlano 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagPlanos_tbPagOpcoes", Storage="_tbPagPlanos", ThisKey="pag_idPlano", OtherKey="pag_idPlano", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPagPlanos tbPagPlanos
		{
			get
			{
				return this._tbPagPlanos.Entity;
			}
			set
			{
				tbPagPlanos previousValue = this._tbPagPlanos.Entity;
				if (((previousValue != value) 
							|| (this._tbPagPlanos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbPagPlanos.Entity = null;
						previousValue.tbPagOpcoes.Remove(this);
					}
					this._tbPagPlanos.Entity = value;
					if ((value != null))
					{
						value.tbPagOpcoes.Add(this);
						// Copies the plan key directly, bypassing the locked pag_idPlano setter.
						this._pag_idPlano = value.pag_idPlano;
					}
					else
					{
						this._pag_idPlano = default(int);
					}
					this.SendPropertyChanged("tbPagPlanos");
				}
			}
		}
		
		/// <summary>
		/// Links pag_idProdutoPag to tbProdutoPagamentos.pro_idPagamento; clearing it resets the
		/// key to 0 with no delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoPagamentos_tbPagOpcoes", Storage="_tbProdutoPagamentos", ThisKey="pag_idProdutoPag", OtherKey="pro_idPagamento", IsForeignKey=true)]
		public tbProdutoPagamentos tbProdutoPagamentos
		{
			get
			{
				return this._tbProdutoPagamentos.Entity;
			}
			set
			{
				tbProdutoPagamentos previousValue = this._tbProdutoPagamentos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoPagamentos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoPagamentos.Entity = null;
						previousValue.tbPagOpcoes.Remove(this);
					}
					this._tbProdutoPagamentos.Entity = value;
					if ((value != null))
					{
						value.tbPagOpcoes.Add(this);
						// Note the differing key names: pro_idPagamento on the product side fills
						// pag_idProdutoPag here.
						this._pag_idProdutoPag = value.pro_idPagamento;
					}
					else
					{
						this._pag_idProdutoPag = default(int);
					}
					this.SendPropertyChanged("tbProdutoPagamentos");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL change tracking listens here to record a row's original values before its
		/// first modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field is written, so listeners still see the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call creates new args carrying the property name,
		/// including association names such as "tbPagDados".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
