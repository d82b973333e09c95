/*
 * A LINQ to SQL entity for rows of dbo.tbMovProdPromocoes, each tied to a parent tbMovProd row
 * through prod_idProd. Every column setter ignores a value equal to the current one, raises
 * PropertyChanging before storing and PropertyChanged after, and a DataContext can use these
 * events to track edits. The tbMovProd association keeps both sides in step: assigning it moves
 * this row between the parents' tbMovProdPromocoes collections and copies the parent's key into
 * prod_idProd.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovProdPromocoes")]
	public class tbMovProdPromocoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This single shared instance, with an empty property name, is passed on every
		/// PropertyChanging, so that event never names the property about to change; only
		/// PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _prod_idMovPromocao;
		
		private System.Guid _prod_idProd;
		
		private System.Guid _prod_idPromocao;
		
		private string _prod_descPromocao;
		
		private int _prod_tpPromocao;
		
		private decimal _prod_totDesc;
		
		private decimal _prod_vDesc;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Holds the parent entity, either loaded from the database or assigned in code; its
		/// HasLoadedOrAssignedValue flag decides whether prod_idProd may still be set directly.
		/// </summary>
		private EntityRef<tbMovProd> _tbMovProd;
		
		public tbMovProdPromocoes()
		{
			// A default EntityRef has nothing loaded or assigned, so prod_idProd can be set freely
			// until the association is touched.
			this._tbMovProd = default(EntityRef<tbMovProd>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idMovPromocao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid prod_idMovPromocao
		{
			get
			{
				return this._prod_idMovPromocao;
			}
			set
			{
				if ((this._prod_idMovPromocao != value))
				{
					this.SendPropertyChanging();
					this._prod_idMovPromocao = value;
					this.SendPropertyChanged("prod_idMovPromocao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid prod_idProd
		{
			get
			{
				return this._prod_idProd;
			}
			set
			{
				if ((this._prod_idProd != value))
				{
					// Once the parent is loaded or assigned, the key has to change through the
					// tbMovProd property, because a raw key change here would no longer match the
					// referenced entity.
					if (this._tbMovProd.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idProd = value;
					this.SendPropertyChanged("prod_idProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idPromocao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid prod_idPromocao
		{
			get
			{
				return this._prod_idPromocao;
			}
			set
			{
				if ((this._prod_idPromocao != value))
				{
					this.SendPropertyChanging();
					this._prod_idPromocao = value;
					this.SendPropertyChanged("prod_idPromocao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_descPromocao", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string prod_descPromocao
		{
			get
			{
				return this._prod_descPromocao;
			}
			set
			{
				if ((this._prod_descPromocao != value))
				{
					this.SendPropertyChanging();
					this._prod_descPromocao = value;
					this.SendPropertyChanged("prod_descPromocao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_tpPromocao", DbType="Int NOT NULL")]
		public int prod_tpPromocao
		{
			get
			{
				return this._prod_tpPromocao;
			}
			set
			{
				if ((this._prod_tpPromocao != value))
				{
					this.SendPropertyChanging();
					this._prod_tpPromocao = value;
					this.SendPropertyChanged("prod_tpPromocao");
				}
			}
		}
		
		/// <summary>
		/// prod_totDesc keeps two decimal places in the database, while prod_vDesc below keeps
		/// four.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_totDesc", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_totDesc
		{
			get
			{
				return this._prod_totDesc;
			}
			set
			{
				if ((this._prod_totDesc != value))
				{
					this.SendPropertyChanging();
					this._prod_totDesc = value;
					this.SendPropertyChanged("prod_totDesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vDesc", DbType="Decimal(16,4) NOT NULL")]
		public decimal prod_vDesc
		{
			get
			{
				return this._prod_vDesc;
			}
			set
			{
				if ((this._prod_vDesc != value))
				{
					this.SendPropertyChanging();
					this._prod_vDesc = value;
					this.SendPropertyChanged("prod_vDesc");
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
		/// With DeleteOnNull set, setting this reference to null marks the row for deletion when
		/// changes are submitted, rather than leaving it without a parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdPromocoes", Storage="_tbMovProd", ThisKey="prod_idProd", OtherKey="prod_idProd", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovProd tbMovProd
		{
			get
			{
				return this._tbMovProd.Entity;
			}
			set
			{
				tbMovProd previousValue = this._tbMovProd.Entity;
				// The second test lets the first assignment through even when the new value equals
				// the current one, such as null, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._tbMovProd.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old link is cleared before the row leaves the old parent's
						// collection, so that neither side is left pointing to the other.
						this._tbMovProd.Entity = null;
						previousValue.tbMovProdPromocoes.Remove(this);
					}
					this._tbMovProd.Entity = value;
					if ((value != null))
					{
						value.tbMovProdPromocoes.Add(this);
						// The key is written to the field and not through the prod_idProd setter,
						// which would throw now that the reference has an assigned value; no
						// separate change event is raised for prod_idProd.
						this._prod_idProd = value.prod_idProd;
					}
					else
					{
						// With no parent, the key falls back to the default Guid.
						this._prod_idProd = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovProd");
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
				// A new args object is built on each call, so every notification carries the name
				// of the property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
