/*
 * Maps the dbo.tbPagPlanos table to a LINQ to SQL entity that reports its own edits. Each column
 * setter skips equal values. Otherwise it raises PropertyChanging, stores the field and raises
 * PropertyChanged with the property name, so a tracking DataContext can record the edit. Two child
 * collections keyed on pag_idPlano use attach and detach callbacks to point each child back at
 * this plan. One foreign-key reference to tbCadastroLogins keeps sys_idInsert equal to the login's
 * cad_idLogin. Once that reference is loaded or assigned, sys_idInsert can only change through the
 * tbCadastroLogins property.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPagPlanos")]
	public class tbPagPlanos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so SendPropertyChanging allocates nothing but also does not say which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pag_idPlano;
		
		private string _pag_descPlano;
		
		private decimal _pag_prodVdesc;
		
		private decimal _pag_prodPdesc;
		
		private decimal _pag_prodVacresc;
		
		private decimal _pag_prodPacresc;
		
		private int _pag_parcTpJuros;
		
		private decimal _pag_parcPjuros;
		
		private decimal _pag_parcPrimPerc;
		
		private int _pag_parcPrimDia;
		
		private int _pag_parcTpVenc;
		
		private int _pag_parcContVenc;
		
		private int _pag_parcDia;
		
		private decimal _pag_parcVmin;
		
		private int _pag_parcMax;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbMovFaturaPags> _tbMovFaturaPags;
		
		private EntitySet<tbPagOpcoes> _tbPagOpcoes;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		public tbPagPlanos()
		{
			// Each child set gets callbacks that run when an item is added to or removed from it;
			// they set or clear that item's tbPagPlanos reference.
			this._tbMovFaturaPags = new EntitySet<tbMovFaturaPags>(new Action<tbMovFaturaPags>(this.attach_tbMovFaturaPags), new Action<tbMovFaturaPags>(this.detach_tbMovFaturaPags));
			this._tbPagOpcoes = new EntitySet<tbPagOpcoes>(new Action<tbPagOpcoes>(this.attach_tbPagOpcoes), new Action<tbPagOpcoes>(this.detach_tbPagOpcoes));
			// A default EntityRef has no loaded or assigned value, so sys_idInsert may be written
			// directly until the association is first read from the database or assigned.
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
		}
		
		/// <summary>
		/// The value comes from the database identity; AutoSync.OnInsert copies the generated key
		/// back after an insert, so a new object reads 0 until its changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPlano", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pag_idPlano
		{
			get
			{
				return this._pag_idPlano;
			}
			set
			{
				// Assigning the value already held raises neither event; the same guard appears in
				// every column setter below.
				if ((this._pag_idPlano != value))
				{
					this.SendPropertyChanging();
					this._pag_idPlano = value;
					this.SendPropertyChanged("pag_idPlano");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor the 30-character length; both limits are left to the
		/// column definition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_descPlano", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pag_descPlano
		{
			get
			{
				return this._pag_descPlano;
			}
			set
			{
				if ((this._pag_descPlano != value))
				{
					this.SendPropertyChanging();
					this._pag_descPlano = value;
					this.SendPropertyChanged("pag_descPlano");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,4) allows 15 digits with 4 after the point, so at most 11 before it, e.g.
		/// 12345678901.2345; the other three pag_prod fields use the same type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodVdesc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodVdesc
		{
			get
			{
				return this._pag_prodVdesc;
			}
			set
			{
				if ((this._pag_prodVdesc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodVdesc = value;
					this.SendPropertyChanged("pag_prodVdesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodPdesc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodPdesc
		{
			get
			{
				return this._pag_prodPdesc;
			}
			set
			{
				if ((this._pag_prodPdesc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodPdesc = value;
					this.SendPropertyChanged("pag_prodPdesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodVacresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodVacresc
		{
			get
			{
				return this._pag_prodVacresc;
			}
			set
			{
				if ((this._pag_prodVacresc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodVacresc = value;
					this.SendPropertyChanged("pag_prodVacresc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodPacresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodPacresc
		{
			get
			{
				return this._pag_prodPacresc;
			}
			set
			{
				if ((this._pag_prodPacresc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodPacresc = value;
					this.SendPropertyChanged("pag_prodPacresc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcTpJuros", DbType="Int NOT NULL")]
		public int pag_parcTpJuros
		{
			get
			{
				return this._pag_parcTpJuros;
			}
			set
			{
				if ((this._pag_parcTpJuros != value))
				{
					this.SendPropertyChanging();
					this._pag_parcTpJuros = value;
					this.SendPropertyChanged("pag_parcTpJuros");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPjuros", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_parcPjuros
		{
			get
			{
				return this._pag_parcPjuros;
			}
			set
			{
				if ((this._pag_parcPjuros != value))
				{
					this.SendPropertyChanging();
					this._pag_parcPjuros = value;
					this.SendPropertyChanged("pag_parcPjuros");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) here and on pag_parcVmin keeps only two decimal places, unlike the (15,4)
		/// fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPrimPerc", DbType="Decimal(15,2) NOT NULL")]
		public decimal pag_parcPrimPerc
		{
			get
			{
				return this._pag_parcPrimPerc;
			}
			set
			{
				if ((this._pag_parcPrimPerc != value))
				{
					this.SendPropertyChanging();
					this._pag_parcPrimPerc = value;
					this.SendPropertyChanged("pag_parcPrimPerc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPrimDia", DbType="Int NOT NULL")]
		public int pag_parcPrimDia
		{
			get
			{
				return this._pag_parcPrimDia;
			}
			set
			{
				if ((this._pag_parcPrimDia != value))
				{
					this.SendPropertyChanging();
					this._pag_parcPrimDia = value;
					this.SendPropertyChanged("pag_parcPrimDia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcTpVenc", DbType="Int NOT NULL")]
		public int pag_parcTpVenc
		{
			get
			{
				return this._pag_parcTpVenc;
			}
			set
			{
				if ((this._pag_parcTpVenc != value))
				{
					this.SendPropertyChanging();
					this._pag_parcTpVenc = value;
					this.SendPropertyChanged("pag_parcTpVenc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcContVenc", DbType="Int NOT NULL")]
		public int pag_parcContVenc
		{
			get
			{
				return this._pag_parcContVenc;
			}
			set
			{
				if ((this._pag_parcContVenc != value))
				{
					this.SendPropertyChanging();
					this._pag_parcContVenc = value;
					this.SendPropertyChanged("pag_parcContVenc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcDia", DbType="Int NOT NULL")]
		public int pag_parcDia
		{
			get
			{
				return this._pag_parcDia;
			}
			set
			{
				if ((this._pag_parcDia != value))
				{
					this.SendPropertyChanging();
					this._pag_parcDia = value;
					this.SendPropertyChanged("pag_parcDia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcVmin", DbType="Decimal(15,2) NOT NULL")]
		public decimal pag_parcVmin
		{
			get
			{
				return this._pag_parcVmin;
			}
			set
			{
				if ((this._pag_parcVmin != value))
				{
					this.SendPropertyChanging();
					this._pag_parcVmin = value;
					this.SendPropertyChanged("pag_parcVmin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcMax", DbType="Int NOT NULL")]
		public int pag_parcMax
		{
			get
			{
				return this._pag_parcMax;
			}
			set
			{
				if ((this._pag_parcMax != value))
				{
					this.SendPropertyChanging();
					this._pag_parcMax = value;
					this.SendPropertyChanged("pag_parcMax");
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
					// With the login reference already loaded or assigned, a direct write of a
					// different id throws ForeignKeyReferenceAlreadyHasValueException, keeping key
					// and reference from disagreeing.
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
		
		/// <summary>
		/// A new object's DateTime fields start at DateTime.MinValue, which is earlier than the SQL
		/// datetime type accepts, so both must be set before the row is inserted.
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
		
		/// <summary>
		/// Children are matched by this plan's pag_idPlano against their fat_idPlano. The setter
		/// copies the given items in with Assign rather than replacing the EntitySet, so the
		/// callbacks wired in the constructor stay in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagPlanos_tbMovFaturaPags", Storage="_tbMovFaturaPags", ThisKey="pag_idPlano", OtherKey="fat_idPlano")]
		public EntitySet<tbMovFaturaPags> tbMovFaturaPags
		{
			get
			{
				return this._tbMovFaturaPags;
			}
			set
			{
				this._tbMovFaturaPags.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagPlanos_tbPagOpcoes", Storage="_tbPagOpcoes", ThisKey="pag_idPlano", OtherKey="pag_idPlano")]
		public EntitySet<tbPagOpcoes> tbPagOpcoes
		{
			get
			{
				return this._tbPagOpcoes;
			}
			set
			{
				this._tbPagOpcoes.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the foreign-key side: sys_idInsert on this row holds cad_idLogin of the
		/// referenced login.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbPagPlanos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				// The body also runs when the reference has never been loaded or assigned, so even
				// a first assignment of null goes through and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old login's collection is asked to
						// remove this plan, so during that call this side already reads null.
						this._tbCadastroLogins.Entity = null;
						previousValue.tbPagPlanos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbPagPlanos.Add(this);
						// The key is written to the field, not the property, because the property
						// setter would throw now that the reference holds an assigned value.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						// Clearing the reference resets the key to 0 without a separate event;
						// only the tbCadastroLogins change is announced.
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
		
		/// <summary>
		/// Unlike the changing event, each call builds new args carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// This runs when a fare row is added to tbMovFaturaPags; the plan announces a change
		/// before the child is pointed at it.
		/// </summary>
		private void attach_tbMovFaturaPags(tbMovFaturaPags entity)
		{
			this.SendPropertyChanging();
			entity.tbPagPlanos = this;
		}
		
		/// <summary>
		/// This runs on removal from the set and clears the child's reference, which leaves it
		/// without a plan.
		/// </summary>
		private void detach_tbMovFaturaPags(tbMovFaturaPags entity)
		{
			this.SendPropertyChanging();
			entity.tbPagPlanos = null;
		}
		
		private void attach_tbPagOpcoes(tbPagOpcoes entity)
		{
			this.SendPropertyChanging();
			entity.tbPagPlanos = this;
		}
		
		private void detach_tbPagOpcoes(tbPagOpcoes entity)
		{
			this.SendPropertyChanging();
			entity.tbPagPlanos = null;
		}
	}
}
#pragma warning restore 1591
