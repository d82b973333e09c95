/*
 * Maps each row of dbo.tbProdutoSubItens to a LINQ to SQL entity. Each row links a product
 * (pro_idProduto) to an optional second product (pro_idItem) and an optional modifier, with a
 * type, order, factor, quantities, and the logins and times of insert and update. Column setters
 * skip unchanged values, and otherwise raise PropertyChanging, store the value and raise
 * PropertyChanged. Five foreign keys each pair with an entity reference; two of them reach
 * tbProdutoDados and two reach tbCadastroLogins, through separate associations and separate child
 * collections. Assigning a reference updates its key and the parent's collection, while setting a
 * key directly throws once that reference holds an entity.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoSubItens")]
	public class tbProdutoSubItens : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args, reused for every PropertyChanging raise so no allocation happens
		/// per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_idSubItem;
		
		/// <summary>
		/// Nullable because the column allows NULL. It is the key of the tbProdutoDados
		/// association, while pro_idProduto is the key of tbProdutoDados1.
		/// </summary>
		private System.Nullable<int> _pro_idItem;
		
		private int _pro_idProduto;
		
		private System.Nullable<int> _pro_idModificador;
		
		private int _pro_tpSubItem;
		
		private int _pro_ordem;
		
		private decimal _pro_fator;
		
		private int _pro_qtd;
		
		private int _pro_qtdMin;
		
		private int _pro_qtdMax;
		
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// _tbProdutoDados follows pro_idItem and _tbProdutoDados1 follows pro_idProduto, and both
		/// point at pro_idProduto in tbProdutoDados. Likewise, _tbCadastroLogins follows
		/// sys_idInsert and _tbCadastroLogins1 follows sys_idUpdate.
		/// </summary>
		private EntityRef<tbProdutoDados> _tbProdutoDados;
		
		private EntityRef<tbModificadorDados> _tbModificadorDados;
		
		private EntityRef<tbProdutoDados> _tbProdutoDados1;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;

		private EntityRef<tbCadastroLogins> _tbCadastroLogins1;

		#region Construtores
		/// <summary>
		/// Leaves every reference empty, so each key column can be set directly until its parent is
		/// loaded or assigned.
		/// </summary>
		public tbProdutoSubItens()
		{
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
			this._tbModificadorDados = default(EntityRef<tbModificadorDados>);
			this._tbProdutoDados1 = default(EntityRef<tbProdutoDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbCadastroLogins1 = default(EntityRef<tbCadastroLogins>);
		}
		#endregion
		
		/// <summary>
		/// Identity key assigned by the database and copied back after insert through
		/// AutoSync.OnInsert, so a new object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idSubItem", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idSubItem
		{
			get
			{
				return this._pro_idSubItem;
			}
			set
			{
				if ((this._pro_idSubItem != value))
				{
					this.SendPropertyChanging();
					this._pro_idSubItem = value;
					this.SendPropertyChanged("pro_idSubItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idItem", DbType="Int")]
		public System.Nullable<int> pro_idItem
		{
			get
			{
				return this._pro_idItem;
			}
			set
			{
				// Nullable comparison: going from null to 5, or from 5 to null, counts as a
				// change, but null to null does not.
				if ((this._pro_idItem != value))
				{
					// Guarded by _tbProdutoDados rather than _tbProdutoDados1, because this key
					// belongs to the tbProdutoDados association.
					if (this._tbProdutoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idItem = value;
					this.SendPropertyChanged("pro_idItem");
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
					// Guarded by _tbProdutoDados1, since pro_idProduto is the key of the
					// tbProdutoDados1 association.
					if (this._tbProdutoDados1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idProduto = value;
					this.SendPropertyChanged("pro_idProduto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idModificador", DbType="Int")]
		public System.Nullable<int> pro_idModificador
		{
			get
			{
				return this._pro_idModificador;
			}
			set
			{
				if ((this._pro_idModificador != value))
				{
					if (this._tbModificadorDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idModificador = value;
					this.SendPropertyChanged("pro_idModificador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpSubItem", DbType="Int NOT NULL")]
		public int pro_tpSubItem
		{
			get
			{
				return this._pro_tpSubItem;
			}
			set
			{
				if ((this._pro_tpSubItem != value))
				{
					this.SendPropertyChanging();
					this._pro_tpSubItem = value;
					this.SendPropertyChanged("pro_tpSubItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ordem", DbType="Int NOT NULL")]
		public int pro_ordem
		{
			get
			{
				return this._pro_ordem;
			}
			set
			{
				if ((this._pro_ordem != value))
				{
					this.SendPropertyChanging();
					this._pro_ordem = value;
					this.SendPropertyChanged("pro_ordem");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,4) keeps up to 4 decimal places and 11 integer digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_fator", DbType="Decimal(15,4) NOT NULL")]
		public decimal pro_fator
		{
			get
			{
				return this._pro_fator;
			}
			set
			{
				if ((this._pro_fator != value))
				{
					this.SendPropertyChanging();
					this._pro_fator = value;
					this.SendPropertyChanged("pro_fator");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtd", DbType="Int NOT NULL")]
		public int pro_qtd
		{
			get
			{
				return this._pro_qtd;
			}
			set
			{
				if ((this._pro_qtd != value))
				{
					this.SendPropertyChanging();
					this._pro_qtd = value;
					this.SendPropertyChanged("pro_qtd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtdMin", DbType="Int NOT NULL")]
		public int pro_qtdMin
		{
			get
			{
				return this._pro_qtdMin;
			}
			set
			{
				if ((this._pro_qtdMin != value))
				{
					this.SendPropertyChanging();
					this._pro_qtdMin = value;
					this.SendPropertyChanged("pro_qtdMin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtdMax", DbType="Int NOT NULL")]
		public int pro_qtdMax
		{
			get
			{
				return this._pro_qtdMax;
			}
			set
			{
				if ((this._pro_qtdMax != value))
				{
					this.SendPropertyChanging();
					this._pro_qtdMax = value;
					this.SendPropertyChanged("pro_qtdMax");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idUpdate", DbType="Int NOT NULL")]
		public int sys_idUpdate
		{
			get
			{
				return this._sys_idUpdate;
			}
			set
			{
				if ((this._sys_idUpdate != value))
				{
					// Checks the second login reference, so sys_idUpdate can still be set directly
					// while only the inserting login is loaded.
					if (this._tbCadastroLogins1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._sys_idUpdate = value;
					this.SendPropertyChanged("sys_idUpdate");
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
		/// This association has no DeleteOnNull, so setting the reference to null keeps the row and
		/// only sets pro_idItem to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoSubItens", Storage="_tbProdutoDados", ThisKey="pro_idItem", OtherKey="pro_idProduto", IsForeignKey=true)]
		public tbProdutoDados tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment through even when it
				// equals the current empty value, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._tbProdutoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means a callback that sets this
						// property to null finds nothing to change, so the two sides stop calling
						// each other.
						this._tbProdutoDados.Entity = null;
						previousValue.tbProdutoSubItens.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbProdutoSubItens.Add(this);
						// Writes the field directly because the key setter would now throw. For
						// example, a product with pro_idProduto 7 sets pro_idItem to 7.
						this._pro_idItem = value.pro_idProduto;
					}
					else
					{
						// default(Nullable<int>) is null, so clearing the reference leaves the
						// column NULL, unlike the non-nullable keys, which fall back to 0.
						this._pro_idItem = default(Nullable<int>);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbModificadorDados_tbProdutoSubItens", Storage="_tbModificadorDados", ThisKey="pro_idModificador", OtherKey="mod_idModificador", IsForeignKey=true)]
		public tbModificadorDados tbModificadorDados
		{
			get
			{
				return this._tbModificadorDados.Entity;
			}
			set
			{
				tbModificadorDados previousValue = this._tbModificadorDados.Entity;
				if (((previousValue != value) 
							|| (this._tbModificadorDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbModificadorDados.Entity = null;
						previousValue.tbProdutoSubItens.Remove(this);
					}
					this._tbModificadorDados.Entity = value;
					if ((value != null))
					{
						value.tbProdutoSubItens.Add(this);
						// Copies mod_idModificador, the column named in OtherKey, into
						// pro_idModificador.
						this._pro_idModificador = value.mod_idModificador;
					}
					else
					{
						this._pro_idModificador = default(Nullable<int>);
					}
					this.SendPropertyChanged("tbModificadorDados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoSubItens1", Storage="_tbProdutoDados1", ThisKey="pro_idProduto", OtherKey="pro_idProduto", IsForeignKey=true)]
		public tbProdutoDados tbProdutoDados1
		{
			get
			{
				return this._tbProdutoDados1.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados1.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoDados1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoDados1.Entity = null;
						// Uses the parent's tbProdutoSubItens1 collection, not tbProdutoSubItens.
						// A row whose two keys name the same product therefore appears once in
						// each of that product's collections.
						previousValue.tbProdutoSubItens1.Remove(this);
					}
					this._tbProdutoDados1.Entity = value;
					if ((value != null))
					{
						value.tbProdutoSubItens1.Add(this);
						this._pro_idProduto = value.pro_idProduto;
					}
					else
					{
						// Clearing this reference sets pro_idProduto to 0, because the column is
						// non-nullable.
						this._pro_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoSubItens", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						// Removes this row from the login's tbProdutoSubItens, the collection for
						// the inserting login; the updating-login association uses
						// tbProdutoSubItens1.
						previousValue.tbProdutoSubItens.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoSubItens.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoSubItens1", Storage="_tbCadastroLogins1", ThisKey="sys_idUpdate", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins1
		{
			get
			{
				return this._tbCadastroLogins1.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins1.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins1.Entity = null;
						previousValue.tbProdutoSubItens1.Remove(this);
					}
					this._tbCadastroLogins1.Entity = value;
					if ((value != null))
					{
						value.tbProdutoSubItens1.Add(this);
						// For example, a login with cad_idLogin 3 sets sys_idUpdate to 3 and adds
						// this row to that login's tbProdutoSubItens1.
						this._sys_idUpdate = value.cad_idLogin;
					}
					else
					{
						this._sys_idUpdate = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the stored value changes, so a subscribed tracker can capture the original
		/// values. It always carries the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new args object naming the changed property; with no subscribers, nothing is
		/// allocated.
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
