/*
 * Maps one row of dbo.tbProdutoKits for LINQ to SQL. Scalar columns live in private fields, and
 * three foreign keys are backed by EntityRef references. Every setter raises PropertyChanging
 * before the write and PropertyChanged after it, and only when the value really differs. That
 * pairing is what the DataContext change tracker relies on. Foreign-key id setters refuse a change
 * once their reference is loaded or assigned, while the reference setters keep the id and the
 * other side's collection in step. Two references point at tbProdutoDados: one through
 * pro_idProduto and one through pro_idProdutoKit.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoKits")]
	public class tbProdutoKits : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance carries an empty property name for every changing notification, so
		/// listeners learn that an edit is coming but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _pro_idKit;

		private int _pro_idProduto;

		private int _pro_idProdutoKit;

		private decimal _pro_qtd;

		private int _pro_adMov;

		private int _pro_indStatus;

		private int _sys_idInsert;

		private System.DateTime _sys_dInsert;

		private System.DateTime _sys_dUpdate;

		private EntityRef<tbProdutoDados> _tbProdutoDados;

		private EntityRef<tbProdutoDados> _tbProdutoDados1;

		private EntityRef<tbCadastroLogins> _tbCadastroLogins;

		/// <summary>
		/// A default EntityRef holds no loaded or assigned value, so the foreign-key id setters
		/// stay usable until a reference is set or lazily loaded.
		/// </summary>
		public tbProdutoKits()
		{
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
			this._tbProdutoDados1 = default(EntityRef<tbProdutoDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
		}

		/// <summary>
		/// Identity key: the database assigns the value on insert and AutoSync.OnInsert copies it
		/// back into this field after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idKit", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idKit
		{
			get
			{
				return this._pro_idKit;
			}
			set
			{
				// Assigning the current value again raises no events, so the row is not marked as
				// changed.
				if ((this._pro_idKit != value))
				{
					this.SendPropertyChanging();
					this._pro_idKit = value;
					this.SendPropertyChanged("pro_idKit");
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
					// Once the product reference is loaded or assigned, the id may only change
					// through that reference; this keeps the id and the entity from disagreeing.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProdutoKit", DbType="Int NOT NULL")]
		public int pro_idProdutoKit
		{
			get
			{
				return this._pro_idProdutoKit;
			}
			set
			{
				if ((this._pro_idProdutoKit != value))
				{
					// Same guard as pro_idProduto, tied to the second product reference.
					if (this._tbProdutoDados1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idProdutoKit = value;
					this.SendPropertyChanged("pro_idProdutoKit");
				}
			}
		}

		/// <summary>
		/// Decimal(21,10) keeps 10 digits after the point and up to 11 before it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtd", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_qtd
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_adMov", DbType="Int NOT NULL")]
		public int pro_adMov
		{
			get
			{
				return this._pro_adMov;
			}
			set
			{
				if ((this._pro_adMov != value))
				{
					this.SendPropertyChanging();
					this._pro_adMov = value;
					this.SendPropertyChanged("pro_adMov");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indStatus", DbType="Int NOT NULL")]
		public int pro_indStatus
		{
			get
			{
				return this._pro_indStatus;
			}
			set
			{
				if ((this._pro_indStatus != value))
				{
					this.SendPropertyChanging();
					this._pro_indStatus = value;
					this.SendPropertyChanged("pro_indStatus");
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
					// Once the login reference is loaded or assigned, changing the inserter id
					// directly throws.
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
		/// DeleteOnNull means setting this reference to null marks the kit row for deletion on
		/// submit, not just an unlinked row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoKits", Storage="_tbProdutoDados", ThisKey="pro_idProduto", OtherKey="pro_idProduto", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbProdutoDados tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados.Entity;
				// The second test lets a first assignment go through even when it equals the
				// current entity. For example, setting null on a never-loaded reference still
				// marks it assigned and zeroes pro_idProduto.
				if (((previousValue != value) 
							|| (this._tbProdutoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so the parent's detach callback,
						// which sets this property to null, finds nothing to change and does not
						// recurse.
						this._tbProdutoDados.Entity = null;
						previousValue.tbProdutoKits.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						// Add runs the parent's attach callback, which assigns this property
						// again. Because Entity already equals value, that nested call does
						// nothing.
						value.tbProdutoKits.Add(this);
						// Writes the field directly to bypass the id setter's guard, which would
						// throw now that the reference is assigned.
						this._pro_idProduto = value.pro_idProduto;
					}
					else
					{
						// Without a product, the id falls back to 0.
						this._pro_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}

		/// <summary>
		/// Second link to tbProdutoDados, through pro_idProdutoKit and the parent's tbProdutoKits1
		/// set. Without DeleteOnNull, null only zeroes the id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoKits1", Storage="_tbProdutoDados1", ThisKey="pro_idProdutoKit", OtherKey="pro_idProduto", IsForeignKey=true)]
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
						previousValue.tbProdutoKits1.Remove(this);
					}
					this._tbProdutoDados1.Entity = value;
					if ((value != null))
					{
						value.tbProdutoKits1.Add(this);
						this._pro_idProdutoKit = value.pro_idProduto;
					}
					else
					{
						this._pro_idProdutoKit = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados1");
				}
			}
		}

		/// <summary>
		/// Links sys_idInsert to the login's cad_idLogin, keeping the login's tbProdutoKits set in
		/// step in the same way as the product references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoKits", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbProdutoKits.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoKits.Add(this);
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reuses the shared empty-name arguments instead of allocating new ones per
				// change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, each changed notification names the property that was
				// written.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
