/*
 * Maps each row of dbo.tbProdutoPrecos to an object that LINQ to SQL can load, track and write
 * back. Each row holds a price for one product in one price table, plus the login and times of
 * insertion. Every column setter does nothing when the value is unchanged. Otherwise it raises
 * PropertyChanging, stores the value and raises PropertyChanged with the property name. Three
 * foreign keys are each paired with an entity reference: assigning the reference keeps the key and
 * the parent's child collection in step, while writing the key directly is refused once the
 * reference holds an entity.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoPrecos")]
	public class tbProdutoPrecos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is passed to every PropertyChanging
		/// raise, so raising it allocates nothing, but listeners cannot tell which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_idPreco;
		
		private int _pro_idTabPreco;
		
		private int _pro_idProduto;
		
		private decimal _pro_vPreco;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Each EntityRef holds the parent row for one foreign key. Its HasLoadedOrAssignedValue
		/// turns true once a parent is loaded or assigned, and the key setters below check it.
		/// </summary>
		private EntityRef<tbProdutoDados> _tbProdutoDados;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbProdutoTabPrecos> _tbProdutoTabPrecos;
		
		public tbProdutoPrecos()
		{
			// Starts all three references empty, with HasLoadedOrAssignedValue false, so the key
			// columns of a new object can still be set directly.
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbProdutoTabPrecos = default(EntityRef<tbProdutoTabPrecos>);
		}
		
		/// <summary>
		/// Identity primary key filled in by the database. AutoSync.OnInsert copies the generated
		/// value back after insert, so a new object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPreco", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idPreco
		{
			get
			{
				return this._pro_idPreco;
			}
			set
			{
				if ((this._pro_idPreco != value))
				{
					this.SendPropertyChanging();
					this._pro_idPreco = value;
					this.SendPropertyChanged("pro_idPreco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", DbType="Int NOT NULL")]
		public int pro_idTabPreco
		{
			get
			{
				return this._pro_idTabPreco;
			}
			set
			{
				if ((this._pro_idTabPreco != value))
				{
					// Once the price-table reference is loaded or assigned, a new key here would
					// point at a different row than the reference, so the setter throws. Assign
					// tbProdutoTabPrecos instead, which updates this key itself.
					if (this._tbProdutoTabPrecos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idTabPreco = value;
					this.SendPropertyChanged("pro_idTabPreco");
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
		/// Decimal(21,10) keeps at most 10 decimal places and 11 digits before the point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vPreco", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vPreco
		{
			get
			{
				return this._pro_vPreco;
			}
			set
			{
				if ((this._pro_vPreco != value))
				{
					this.SendPropertyChanging();
					this._pro_vPreco = value;
					this.SendPropertyChanged("pro_vPreco");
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
		/// DeleteOnNull makes LINQ to SQL delete this row on submit when the product reference is
		/// set to null, instead of saving it with an empty key. The database rule cascades a
		/// product's deletion to its prices.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoPrecos", Storage="_tbProdutoDados", ThisKey="pro_idProduto", OtherKey="pro_idProduto", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbProdutoDados tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados.Entity;
				// The second test lets a first assignment through even when it equals the current
				// empty value. This marks the reference as assigned and resets the key.
				if (((previousValue != value) 
							|| (this._tbProdutoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old product's collection drops this
						// row. If Remove calls back to set this property to null, it finds nothing
						// left to change and does not recurse.
						this._tbProdutoDados.Entity = null;
						previousValue.tbProdutoPrecos.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbProdutoPrecos.Add(this);
						// Writes the backing field because the public key setter would now throw.
						// For example, a product whose pro_idProduto is 42 sets this row's key to
						// 42, and no separate change event fires for the key.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoPrecos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbProdutoPrecos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoPrecos.Add(this);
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
		/// As with the product association, DeleteOnNull removes this row on submit when the price
		/// table is set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoTabPrecos_tbProdutoPrecos", Storage="_tbProdutoTabPrecos", ThisKey="pro_idTabPreco", OtherKey="pro_idTabPreco", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbProdutoTabPrecos tbProdutoTabPrecos
		{
		    get
			{
				return this._tbProdutoTabPrecos.Entity;
			}
		    set
			{
				tbProdutoTabPrecos previousValue = this._tbProdutoTabPrecos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoTabPrecos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoTabPrecos.Entity = null;
						previousValue.tbProdutoPrecos.Remove(this);
					}
					this._tbProdutoTabPrecos.Entity = value;
					if ((value != null))
					{
						value.tbProdutoPrecos.Add(this);
						this._pro_idTabPreco = value.pro_idTabPreco;
					}
					else
					{
						this._pro_idTabPreco = default(int);
					}
					this.SendPropertyChanged("tbProdutoTabPrecos");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a stored value changes, so a subscribed change tracker can record the
		/// original values first.
		/// </summary>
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
}
