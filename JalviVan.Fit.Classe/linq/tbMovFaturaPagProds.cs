/*
 * Maps rows of dbo.tbMovFaturaPagProds for LINQ to SQL: each row links one tbMovFaturaPags row and
 * one tbMovProd row by Guid keys and stores two decimal amounts and an update time. Setters raise
 * PropertyChanging before and PropertyChanged after a write, and only when the value really
 * changes. The two key columns refuse a new value once their association is loaded or assigned.
 * Assigning an association instead copies the parent's key and moves this row between the parents'
 * tbMovFaturaPagProds collections.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovFaturaPagProds")]
	public class tbMovFaturaPagProds : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging event, so
		/// listeners cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _fat_idFaturaPagProd;
		
		private System.Guid _fat_idFaturaPag;
		
		private System.Guid _fat_idProd;
		
		private decimal _fat_vDesc;
		
		private decimal _fat_vAcresc;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbMovFaturaPags> _tbMovFaturaPags;
		
		/// <summary>
		/// The EntityRef fields hold the parent rows; fat_idFaturaPag and fat_idProd hold their
		/// keys, kept in step by the association setters.
		/// </summary>
		private EntityRef<tbMovProd> _tbMovProd;

		public tbMovFaturaPagProds()
		{
			this._tbMovFaturaPags = default(EntityRef<tbMovFaturaPags>);
			this._tbMovProd = default(EntityRef<tbMovProd>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaPagProd", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid fat_idFaturaPagProd
		{
			get
			{
				return this._fat_idFaturaPagProd;
			}
			set
			{
				if ((this._fat_idFaturaPagProd != value))
				{
					this.SendPropertyChanging();
					this._fat_idFaturaPagProd = value;
					this.SendPropertyChanged("fat_idFaturaPagProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaPag", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idFaturaPag
		{
			get
			{
				return this._fat_idFaturaPag;
			}
			set
			{
				if ((this._fat_idFaturaPag != value))
				{
					// After tbMovFaturaPags is loaded or assigned, a differing fat_idFaturaPag
					// throws rather than letting the key and the referenced row disagree; assign
					// tbMovFaturaPags to change the parent.
					if (this._tbMovFaturaPags.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fat_idFaturaPag = value;
					this.SendPropertyChanged("fat_idFaturaPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idProd", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idProd
		{
			get
			{
				return this._fat_idProd;
			}
			set
			{
				if ((this._fat_idProd != value))
				{
					// The same guard for the product link: once tbMovProd is loaded or assigned,
					// change tbMovProd rather than this Guid.
					if (this._tbMovProd.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fat_idProd = value;
					this.SendPropertyChanged("fat_idProd");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) allows 13 integer digits and 2 decimal places; the setter neither rounds
		/// nor checks the range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vDesc", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vDesc
		{
			get
			{
				return this._fat_vDesc;
			}
			set
			{
				if ((this._fat_vDesc != value))
				{
					this.SendPropertyChanging();
					this._fat_vDesc = value;
					this.SendPropertyChanged("fat_vDesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vAcresc", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vAcresc
		{
			get
			{
				return this._fat_vAcresc;
			}
			set
			{
				if ((this._fat_vAcresc != value))
				{
					this.SendPropertyChanging();
					this._fat_vAcresc = value;
					this.SendPropertyChanged("fat_vAcresc");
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
		/// Setting tbMovFaturaPags to null marks this row for deletion on submit (DeleteOnNull),
		/// and the CASCADE rule records that deleting the parent deletes this row in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturaPags_tbMovFaturaPagProds", Storage="_tbMovFaturaPags", ThisKey="fat_idFaturaPag", OtherKey="fat_idFaturaPag", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovFaturaPags tbMovFaturaPags
		{
			get
			{
				return this._tbMovFaturaPags.Entity;
			}
			set
			{
				tbMovFaturaPags previousValue = this._tbMovFaturaPags.Entity;
				// Also runs when the reference was never loaded or assigned, so a first assignment
				// of an equal value still marks it as assigned.
				if (((previousValue != value) 
							|| (this._tbMovFaturaPags.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovFaturaPags.Entity = null;
						previousValue.tbMovFaturaPagProds.Remove(this);
					}

					this._tbMovFaturaPags.Entity = value;
					if (value != null)
					{
						value.tbMovFaturaPagProds.Add(this);
						// The key is written through the field, because the guarded
						// fat_idFaturaPag setter would throw now that the reference holds a value.
						this._fat_idFaturaPag = value.fat_idFaturaPag;
					}
					else
					{
						this._fat_idFaturaPag = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovFaturaPags");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovFaturaPagProds", Storage="_tbMovProd", ThisKey="fat_idProd", OtherKey="prod_idProd", IsForeignKey=true)]
		public tbMovProd tbMovProd
		{
			get
			{
				return this._tbMovProd.Entity;
			}
			set
			{
				tbMovProd previousValue = this._tbMovProd.Entity;
				if (((previousValue != value) 
							|| (this._tbMovProd.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovProd.Entity = null;
						previousValue.tbMovFaturaPagProds.Remove(this);
					}

					this._tbMovProd.Entity = value;
					if (value != null)
					{
						value.tbMovFaturaPagProds.Add(this);
						// Copies prod_idProd from the new product; a null product resets the key
						// to Guid.Empty below.
						this._fat_idProd = value.prod_idProd;
					}
					else
					{
						this._fat_idProd = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovProd");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field changes, so listeners still see the old value.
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
#pragma warning restore 1591
