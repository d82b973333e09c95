/*
 * Maps rows of dbo.tbModificadorProdutos to LINQ to SQL entity objects, each linking a modifier
 * record to a product with an order number, an optional value, and the login ids and times of
 * insert and update. Every column setter does nothing when the value is unchanged; otherwise it
 * runs a partial Changing hook, raises PropertyChanging, stores the field, raises PropertyChanged
 * and runs the Changed hook, so a DataContext can track edits. Four EntityRef fields hold the
 * related rows. Their association setters keep the int foreign-key fields and the other side's
 * collections in step. The foreign-key setters refuse a new id once the matching reference is
 * loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbModificadorProdutos")]
	public partial class tbModificadorProdutos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging, so
		/// nothing is allocated per change, but listeners cannot tell from it which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key, filled from the database after insert; it stays 0 on a new object
		/// until then.
		/// </summary>
		private int _mod_idModProd;
		
		/// <summary>
		/// Foreign key to tbModificadorDados.mod_idModificador; the tbModificadorDados setter
		/// overwrites it directly when a parent is assigned.
		/// </summary>
		private int _mod_idModificador;
		
		/// <summary>
		/// Foreign key to tbProdutoDados.pro_idProduto, kept in step by the tbProdutoDados setter.
		/// </summary>
		private int _mod_idProduto;
		
		private int _mod_ordem;
		
		/// <summary>
		/// Nullable, so a row may carry no value at all; the column keeps two decimal places.
		/// </summary>
		private System.Nullable<decimal> _mod_valor;
		
		/// <summary>
		/// Login ids of the inserting and updating user, mirrored by _tbCadastroLogins and
		/// _tbCadastroLogins1 respectively.
		/// </summary>
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

        /// <summary>
        /// Each EntityRef is a struct; in its default state HasLoadedOrAssignedValue is false,
        /// which the foreign-key setters test.
        /// </summary>
        private EntityRef<tbModificadorDados> _tbModificadorDados;
        private EntityRef<tbCadastroLogins> _tbCadastroLogins;
        private EntityRef<tbCadastroLogins> _tbCadastroLogins1;
        private EntityRef<tbProdutoDados> _tbProdutoDados;
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks; if no other part of the class implements one, the compiler removes its
		/// calls.
		/// </summary>
		partial void OnCreated();
		partial void Onmod_idModProdChanging(int value);
		partial void Onmod_idModProdChanged();
		partial void Onmod_idModificadorChanging(int value);
		partial void Onmod_idModificadorChanged();
		partial void Onmod_idProdutoChanging(int value);
		partial void Onmod_idProdutoChanged();
		partial void Onmod_ordemChanging(int value);
		partial void Onmod_ordemChanged();
		partial void Onmod_valorChanging(System.Nullable<decimal> value);
		partial void Onmod_valorChanged();
		partial void Onsys_idInsertChanging(int value);
		partial void Onsys_idInsertChanged();
		partial void Onsys_idUpdateChanging(int value);
		partial void Onsys_idUpdateChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion

		/// <summary>
		/// Resets every reference to the unloaded state before OnCreated runs, so the hook sees a
		/// fully initialized object.
		/// </summary>
		public tbModificadorProdutos()
		{
            this._tbModificadorDados = default(EntityRef<tbModificadorDados>);
            this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
            this._tbCadastroLogins1 = default(EntityRef<tbCadastroLogins>);
            this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
            OnCreated();
		}
		
		/// <summary>
		/// AutoSync.OnInsert makes LINQ to SQL copy the generated identity back into this property
		/// after the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idModProd", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int mod_idModProd
		{
			get
			{
				return this._mod_idModProd;
			}
			set
			{
				// The equality guard means reassigning the same value raises no events and leaves
				// the entity unmodified in change tracking.
				if ((this._mod_idModProd != value))
				{
					this.Onmod_idModProdChanging(value);
					// PropertyChanging must fire before the field is written so a change tracker
					// can capture the old state first.
					this.SendPropertyChanging();
					this._mod_idModProd = value;
					this.SendPropertyChanged("mod_idModProd");
					this.Onmod_idModProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idModificador", DbType="Int NOT NULL")]
		public int mod_idModificador
		{
			get
			{
				return this._mod_idModificador;
			}
			set
			{
				if ((this._mod_idModificador != value))
				{
                    // Once a tbModificadorDados object is attached, the id can only change through
                    // that association; e.g. with parent id 5 loaded, setting this to 7 throws
                    // instead of leaving key and reference disagreeing.
                    if (this._tbModificadorDados.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.Onmod_idModificadorChanging(value);
					this.SendPropertyChanging();
					this._mod_idModificador = value;
					this.SendPropertyChanged("mod_idModificador");
					this.Onmod_idModificadorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idProduto", DbType="Int NOT NULL")]
		public int mod_idProduto
		{
			get
			{
				return this._mod_idProduto;
			}
			set
			{
				if ((this._mod_idProduto != value))
				{
                    // Same rule as for the modifier key: after tbProdutoDados is loaded or
                    // assigned, change the product through that property.
                    if (this._tbProdutoDados.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.Onmod_idProdutoChanging(value);
					this.SendPropertyChanging();
					this._mod_idProduto = value;
					this.SendPropertyChanged("mod_idProduto");
					this.Onmod_idProdutoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_ordem", DbType="Int NOT NULL")]
		public int mod_ordem
		{
			get
			{
				return this._mod_ordem;
			}
			set
			{
				if ((this._mod_ordem != value))
				{
					this.Onmod_ordemChanging(value);
					this.SendPropertyChanging();
					this._mod_ordem = value;
					this.SendPropertyChanged("mod_ordem");
					this.Onmod_ordemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_valor", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mod_valor
		{
			get
			{
				return this._mod_valor;
			}
			set
			{
				// Nullable comparison treats null and 0 as different, so null to 0 raises events
				// while null to null does not.
				if ((this._mod_valor != value))
				{
					this.Onmod_valorChanging(value);
					this.SendPropertyChanging();
					this._mod_valor = value;
					this.SendPropertyChanged("mod_valor");
					this.Onmod_valorChanged();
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
                    // Blocks changing the insert login id while the tbCadastroLogins reference
                    // holds a value.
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
                    // Blocks changing the update login id while tbCadastroLogins1 holds a value.
                    if (this._tbCadastroLogins1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.Onsys_idUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_idUpdate = value;
					this.SendPropertyChanged("sys_idUpdate");
					this.Onsys_idUpdateChanged();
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
		/// DeleteOnNull means setting this reference to null marks the row for deletion on submit,
		/// because the row cannot exist without its modifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbModificadorDados_tbModificadorProdutos", Storage="_tbModificadorDados", ThisKey="mod_idModificador", OtherKey="mod_idModificador", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbModificadorDados tbModificadorDados
		{
			get
			{
                return this._tbModificadorDados.Entity;
			}
			set
			{
                tbModificadorDados previousValue = this._tbModificadorDados.Entity;
				// The second test lets the very first assignment go through even when it equals
				// the current entity, e.g. null over an unloaded reference, so the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._tbModificadorDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Detaches from the old parent on both sides: the reference is nulled and
						// this row is taken out of that parent's tbModificadorProdutos collection.
						this._tbModificadorDados.Entity = null;
                        previousValue.tbModificadorProdutos.Remove(this);
					}
					this._tbModificadorDados.Entity = value;
					if ((value != null))
					{
                        value.tbModificadorProdutos.Add(this);
						// Writes the field directly, bypassing the mod_idModificador setter, which
						// would throw now that the reference is assigned; no change event is
						// raised for the key column itself.
						this._mod_idModificador = value.mod_idModificador;
					}
					else
					{
						// Clearing the parent zeroes the key; with DeleteOnNull the row is then
						// deleted rather than saved with id 0.
						this._mod_idModificador = default(int);
					}
					this.SendPropertyChanged("tbModificadorDados");
				}
			}
		}
		
		/// <summary>
		/// Links sys_idInsert to cad_idLogin; without DeleteOnNull, setting null only zeroes
		/// sys_idInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorProdutos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
                        previousValue.tbModificadorProdutos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
                        value.tbModificadorProdutos.Add(this);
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
		/// Second association to the same login table through sys_idUpdate; it uses the login's
		/// tbModificadorProdutos1 collection so insert and update links stay separate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorProdutos1", Storage="_tbCadastroLogins1", ThisKey="sys_idUpdate", OtherKey="cad_idLogin", IsForeignKey=true)]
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
                        // Removes from tbModificadorProdutos1, not tbModificadorProdutos, matching
                        // the collection this link was added to.
                        previousValue.tbModificadorProdutos1.Remove(this);
					}
					this._tbCadastroLogins1.Entity = value;
					if ((value != null))
					{
                        value.tbModificadorProdutos1.Add(this);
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
		
		/// <summary>
		/// Product link with DeleteOnNull, so nulling it deletes this row on submit, as with the
		/// modifier link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbModificadorProdutos", Storage="_tbProdutoDados", ThisKey="mod_idProduto", OtherKey="pro_idProduto", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
                        previousValue.tbModificadorProdutos.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
                        value.tbModificadorProdutos.Add(this);
						// Copies the product's pro_idProduto into the key field, again bypassing
						// the guarded setter.
						this._mod_idProduto = value.pro_idProduto;
					}
					else
					{
						this._mod_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips raising when nobody is subscribed; subscribers receive the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args per call so listeners learn which property changed; association setters
		/// pass the association's name.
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
