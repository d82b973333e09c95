/*
 * Maps one row of the dbo.tbProdutoCodigos table to an object for LINQ to SQL. Each column setter
 * raises PropertyChanging before and PropertyChanged after a real change, which lets a DataContext
 * track edits. The integer keys pro_idProduto and sys_idInsert are kept in step with the
 * tbProdutoDados and tbCadastroLogins references. The tbProdutoImagens collection sets each
 * image's back reference as items are added or removed. Once a reference is loaded or assigned,
 * its key can only be changed through the reference property.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoCodigos")]
	public class tbProdutoCodigos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, passed by SendPropertyChanging for
		/// every property, so a PropertyChanging handler cannot tell from it which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_idCodigo;
		
		private int _pro_idProduto;
		
		private string _pro_codProduto;
		
		private System.Nullable<decimal> _pro_fatorVenda;
		
		private System.Nullable<decimal> _pro_precoFixo;
		
		private System.Nullable<decimal> _pro_percTabela;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbProdutoImagens> _tbProdutoImagens;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbProdutoDados> _tbProdutoDados;
		
		public tbProdutoCodigos()
		{
			// The two callbacks run when an image is added to or removed from this set, so the
			// image's back reference is set to this row or cleared without extra calls.
			this._tbProdutoImagens = new EntitySet<tbProdutoImagens>(new Action<tbProdutoImagens>(this.attach_tbProdutoImagens), new Action<tbProdutoImagens>(this.detach_tbProdutoImagens));
			// A default EntityRef has neither a loaded nor an assigned value, so the key setters
			// below may change the raw keys until a reference is loaded or assigned.
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
		}
		
		/// <summary>
		/// The database generates this identity key and AutoSync.OnInsert reads it back after the
		/// insert, so a new object holds 0 here until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idCodigo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idCodigo
		{
			get
			{
				return this._pro_idCodigo;
			}
			set
			{
				// Assigning the value already held raises no events, so the row is not marked as
				// changed.
				if ((this._pro_idCodigo != value))
				{
					this.SendPropertyChanging();
					this._pro_idCodigo = value;
					this.SendPropertyChanged("pro_idCodigo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int NOT NULL")]
		public int pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				if ((this._pro_idProduto != value))
				{
					// Once tbProdutoDados is loaded or assigned, changing the raw key throws
					// ForeignKeyReferenceAlreadyHasValueException; assign the tbProdutoDados
					// property instead, which writes the field directly.
					if (this._tbProdutoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idProduto = value;
					this.SendPropertyChanged("pro_idProduto");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares a non-null column of at most 30 characters, but the setter checks
		/// neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_codProduto
		{
			get
			{
				return this._pro_codProduto;
			}
			set
			{
				if ((this._pro_codProduto != value))
				{
					this.SendPropertyChanging();
					this._pro_codProduto = value;
					this.SendPropertyChanged("pro_codProduto");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,10) leaves 5 digits before the point; going from null to 0 counts as a change
		/// and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_fatorVenda", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> pro_fatorVenda
		{
			get
			{
				return this._pro_fatorVenda;
			}
			set
			{
				if ((this._pro_fatorVenda != value))
				{
					this.SendPropertyChanging();
					this._pro_fatorVenda = value;
					this.SendPropertyChanged("pro_fatorVenda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_precoFixo", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> pro_precoFixo
		{
			get
			{
				return this._pro_precoFixo;
			}
			set
			{
				if ((this._pro_precoFixo != value))
				{
					this.SendPropertyChanging();
					this._pro_precoFixo = value;
					this.SendPropertyChanged("pro_precoFixo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_percTabela", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> pro_percTabela
		{
			get
			{
				return this._pro_percTabela;
			}
			set
			{
				if ((this._pro_percTabela != value))
				{
					this.SendPropertyChanging();
					this._pro_percTabela = value;
					this.SendPropertyChanged("pro_percTabela");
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
					// Same rule as pro_idProduto: after tbCadastroLogins is loaded or assigned,
					// change the login through that property.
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
		/// Holds the images whose pro_idProdutoCodigo equals this row's pro_idCodigo; the setter
		/// replaces the contents through Assign, so the attach and detach callbacks run for the
		/// items it adds and removes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoCodigos_tbProdutoImagens", Storage="_tbProdutoImagens", ThisKey="pro_idCodigo", OtherKey="pro_idProdutoCodigo")]
		public EntitySet<tbProdutoImagens> tbProdutoImagens
		{
			get
			{
				return this._tbProdutoImagens;
			}
			set
			{
				this._tbProdutoImagens.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoCodigos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				// The second test lets even a first assignment of null pass, so the reference
				// becomes assigned and the key is reset.
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins.Entity = null;
						// Removes this row from the old login's collection so that login no longer
						// lists it.
						previousValue.tbProdutoCodigos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoCodigos.Add(this);
						// Copies the key straight into the field, skipping the guard in
						// sys_idInsert and its own event; a login with cad_idLogin 7 sets
						// sys_idInsert to 7.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						// Clearing the login sets sys_idInsert to 0.
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, setting this reference to null marks the row for deletion on submit
		/// instead of leaving it with pro_idProduto 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoCodigos", Storage="_tbProdutoDados", ThisKey="pro_idProduto", OtherKey="pro_idProduto", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbProdutoDados tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoDados.Entity = null;
						previousValue.tbProdutoCodigos.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbProdutoCodigos.Add(this);
						// Keeps pro_idProduto equal to the assigned product's key, in the same way
						// sys_idInsert follows the login.
						this._pro_idProduto = value.pro_idProduto;
					}
					else
					{
						this._pro_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Handlers are called with the shared empty-name arguments.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Creates new arguments with the property name each time.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Run by the EntitySet when an image is added; raises PropertyChanging for this row, then
		/// points the image at it.
		/// </summary>
		private void attach_tbProdutoImagens(tbProdutoImagens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoCodigos = this;
		}
		
		/// <summary>
		/// Run when an image is removed; clears the image's back reference to this row.
		/// </summary>
		private void detach_tbProdutoImagens(tbProdutoImagens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoCodigos = null;
		}
	}
}
#pragma warning restore 1591
