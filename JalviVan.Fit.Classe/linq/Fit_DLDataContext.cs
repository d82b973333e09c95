/*
 * Maps the dbo.tbPromocaoDados, dbo.tbPromocaoItens, dbo.tbPromocaoParceiros and
 * dbo.tbPromocaoRegras tables to LINQ to SQL entity classes. ColumnAttribute binds properties to
 * columns, and AssociationAttribute links the classes to one another. A tbPromocaoDados row holds
 * sets of tbPromocaoParceiros and tbPromocaoRegras rows joined on pro_idPromocao, and each
 * tbPromocaoRegras row holds tbPromocaoItens rows joined on pro_idPromocaoRegra; each item also
 * refers to a tbProdutoDados through pro_idProduto. Every column setter ignores equal values;
 * otherwise it runs a partial Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and runs a Changed hook, which is how a DataContext learns of edits. Both sides
 * of each link are kept in step: a parent's EntitySet callbacks set the child's reference, and the
 * child's reference setter moves the child between parent sets and copies the key.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPromocaoDados")]
	public partial class tbPromocaoDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so no allocation happens per change; listeners learn only that this object is
		/// about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key of the promotion and the value children copy into their own pro_idPromocao
		/// when attached through the association setters.
		/// </summary>
		private System.Guid _pro_idPromocao;
		
		/// <summary>
		/// Mapped as NVarChar(60) NOT NULL with CanBeNull=false; the setter itself checks neither
		/// length nor null, so such values are left to the mapping and the database.
		/// </summary>
		private string _pro_descPromocao;
		
		private System.DateTime _pro_dInicio;
		
		private System.DateTime _pro_dFinal;
		
		private int _pro_hInicio;
		
		private int _pro_hFinal;
		
		/// <summary>
		/// Nullable decimal mapped to Decimal(15,2): null is stored as SQL NULL, and any value is
		/// kept at the column's two-decimal scale once written.
		/// </summary>
		private System.Nullable<decimal> _pro_vMinimo;
		
		private System.Nullable<int> _pro_diasSemana;
		
		private int _pro_indStatus;
		
		private int _pro_limite;
		
		private System.Nullable<int> _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Child partner rows, created in the constructor with attach and detach callbacks; the
		/// field is never replaced, only its contents.
		/// </summary>
		private EntitySet<tbPromocaoParceiros> _tbPromocaoParceiros;
		
		private EntitySet<tbPromocaoRegras> _tbPromocaoRegras;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks; any left without a body in another part of this partial class are removed
		/// by the compiler together with their calls, so they cost nothing until implemented.
		/// </summary>
		partial void OnCreated();
		partial void Onpro_idPromocaoChanging(System.Guid value);
		partial void Onpro_idPromocaoChanged();
		partial void Onpro_descPromocaoChanging(string value);
		partial void Onpro_descPromocaoChanged();
		partial void Onpro_dInicioChanging(System.DateTime value);
		partial void Onpro_dInicioChanged();
		partial void Onpro_dFinalChanging(System.DateTime value);
		partial void Onpro_dFinalChanged();
		partial void Onpro_hInicioChanging(int value);
		partial void Onpro_hInicioChanged();
		partial void Onpro_hFinalChanging(int value);
		partial void Onpro_hFinalChanged();
		partial void Onpro_vMinimoChanging(System.Nullable<decimal> value);
		partial void Onpro_vMinimoChanged();
		partial void Onpro_diasSemanaChanging(System.Nullable<int> value);
		partial void Onpro_diasSemanaChanged();
		partial void Onpro_indStatusChanging(int value);
		partial void Onpro_indStatusChanged();
		partial void Onpro_limiteChanging(int value);
		partial void Onpro_limiteChanged();
		partial void Onsys_idInsertChanging(System.Nullable<int> value);
		partial void Onsys_idInsertChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion
		
		/// <summary>
		/// Both EntitySets get this row's attach and detach methods as callbacks, so adding or
		/// removing a child also fixes the child's back reference. OnCreated runs last, so a hook
		/// already sees both sets in place.
		/// </summary>
		public tbPromocaoDados()
		{
			this._tbPromocaoParceiros = new EntitySet<tbPromocaoParceiros>(new Action<tbPromocaoParceiros>(this.attach_tbPromocaoParceiros), new Action<tbPromocaoParceiros>(this.detach_tbPromocaoParceiros));
			this._tbPromocaoRegras = new EntitySet<tbPromocaoRegras>(new Action<tbPromocaoRegras>(this.attach_tbPromocaoRegras), new Action<tbPromocaoRegras>(this.detach_tbPromocaoRegras));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pro_idPromocao
		{
			get
			{
				return this._pro_idPromocao;
			}
			set
			{
				// An equal value returns at once: no hooks, no events, and the entity is not
				// marked as changed.
				if ((this._pro_idPromocao != value))
				{
					this.Onpro_idPromocaoChanging(value);
					// PropertyChanging is raised before the store so a tracker subscribed to it
					// can capture the entity's state while the old value is still in the field.
					this.SendPropertyChanging();
					this._pro_idPromocao = value;
					this.SendPropertyChanged("pro_idPromocao");
					this.Onpro_idPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descPromocao", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string pro_descPromocao
		{
			get
			{
				return this._pro_descPromocao;
			}
			set
			{
				if ((this._pro_descPromocao != value))
				{
					this.Onpro_descPromocaoChanging(value);
					this.SendPropertyChanging();
					this._pro_descPromocao = value;
					this.SendPropertyChanged("pro_descPromocao");
					this.Onpro_descPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dInicio", DbType="DateTime NOT NULL")]
		public System.DateTime pro_dInicio
		{
			get
			{
				return this._pro_dInicio;
			}
			set
			{
				if ((this._pro_dInicio != value))
				{
					this.Onpro_dInicioChanging(value);
					this.SendPropertyChanging();
					this._pro_dInicio = value;
					this.SendPropertyChanged("pro_dInicio");
					this.Onpro_dInicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dFinal", DbType="DateTime NOT NULL")]
		public System.DateTime pro_dFinal
		{
			get
			{
				return this._pro_dFinal;
			}
			set
			{
				if ((this._pro_dFinal != value))
				{
					this.Onpro_dFinalChanging(value);
					this.SendPropertyChanging();
					this._pro_dFinal = value;
					this.SendPropertyChanged("pro_dFinal");
					this.Onpro_dFinalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_hInicio", DbType="Int NOT NULL")]
		public int pro_hInicio
		{
			get
			{
				return this._pro_hInicio;
			}
			set
			{
				if ((this._pro_hInicio != value))
				{
					this.Onpro_hInicioChanging(value);
					this.SendPropertyChanging();
					this._pro_hInicio = value;
					this.SendPropertyChanged("pro_hInicio");
					this.Onpro_hInicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_hFinal", DbType="Int NOT NULL")]
		public int pro_hFinal
		{
			get
			{
				return this._pro_hFinal;
			}
			set
			{
				if ((this._pro_hFinal != value))
				{
					this.Onpro_hFinalChanging(value);
					this.SendPropertyChanging();
					this._pro_hFinal = value;
					this.SendPropertyChanged("pro_hFinal");
					this.Onpro_hFinalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vMinimo", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> pro_vMinimo
		{
			get
			{
				return this._pro_vMinimo;
			}
			set
			{
				// Lifted comparison on Nullable<decimal>: null against null counts as equal and
				// returns early, while null against 5.00 counts as different and goes through the
				// full change sequence.
				if ((this._pro_vMinimo != value))
				{
					this.Onpro_vMinimoChanging(value);
					this.SendPropertyChanging();
					this._pro_vMinimo = value;
					this.SendPropertyChanged("pro_vMinimo");
					this.Onpro_vMinimoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_diasSemana", DbType="Int")]
		public System.Nullable<int> pro_diasSemana
		{
			get
			{
				return this._pro_diasSemana;
			}
			set
			{
				if ((this._pro_diasSemana != value))
				{
					this.Onpro_diasSemanaChanging(value);
					this.SendPropertyChanging();
					this._pro_diasSemana = value;
					this.SendPropertyChanged("pro_diasSemana");
					this.Onpro_diasSemanaChanged();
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
					this.Onpro_indStatusChanging(value);
					this.SendPropertyChanging();
					this._pro_indStatus = value;
					this.SendPropertyChanged("pro_indStatus");
					this.Onpro_indStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_limite", DbType="Int NOT NULL")]
		public int pro_limite
		{
			get
			{
				return this._pro_limite;
			}
			set
			{
				if ((this._pro_limite != value))
				{
					this.Onpro_limiteChanging(value);
					this.SendPropertyChanging();
					this._pro_limite = value;
					this.SendPropertyChanged("pro_limite");
					this.Onpro_limiteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int")]
		public System.Nullable<int> sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					this.Onsys_idInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
					this.Onsys_idInsertChanged();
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
		/// Parent side of the link to partners: ThisKey and OtherKey are both pro_idPromocao and
		/// IsForeignKey is absent, so the key value lives in the child rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPromocaoDados_tbPromocaoParceiros", Storage="_tbPromocaoParceiros", ThisKey="pro_idPromocao", OtherKey="pro_idPromocao")]
		public EntitySet<tbPromocaoParceiros> tbPromocaoParceiros
		{
			get
			{
				return this._tbPromocaoParceiros;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the field, so the
				// attach and detach callbacks set up in the constructor keep working.
				this._tbPromocaoParceiros.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent side of the link to rules, keyed the same way as the partner set on
		/// pro_idPromocao.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPromocaoDados_tbPromocaoRegras", Storage="_tbPromocaoRegras", ThisKey="pro_idPromocao", OtherKey="pro_idPromocao")]
		public EntitySet<tbPromocaoRegras> tbPromocaoRegras
		{
			get
			{
				return this._tbPromocaoRegras;
			}
			set
			{
				this._tbPromocaoRegras.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when no handler is attached; otherwise passes the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, each call allocates arguments carrying the property name, so
		/// listeners can tell which member changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called when a partner is added to tbPromocaoParceiros. Setting the partner's
		/// tbPromocaoDados runs that class's setter, which copies this row's pro_idPromocao into
		/// the partner's key, so the link survives as a column value.
		/// </summary>
		private void attach_tbPromocaoParceiros(tbPromocaoParceiros entity)
		{
			this.SendPropertyChanging();
			entity.tbPromocaoDados = this;
		}

		/// <summary>
		/// Called when a partner is removed from the set. Setting its reference to null zeroes its
		/// pro_idPromocao; because that association has DeleteOnNull=true, an attached partner left
		/// without a parent is deleted on SubmitChanges.
		/// </summary>
		private void detach_tbPromocaoParceiros(tbPromocaoParceiros entity)
		{
			this.SendPropertyChanging();
			entity.tbPromocaoDados = null;
		}

		/// <summary>
		/// Same as the partner case: the added rule gets this row as parent and takes this row's
		/// pro_idPromocao as its key.
		/// </summary>
		private void attach_tbPromocaoRegras(tbPromocaoRegras entity)
		{
			this.SendPropertyChanging();
			entity.tbPromocaoDados = this;
		}

		/// <summary>
		/// The removed rule loses its parent, and DeleteOnNull on its side of the association marks
		/// it for deletion on submit.
		/// </summary>
		private void detach_tbPromocaoRegras(tbPromocaoRegras entity)
		{
			this.SendPropertyChanging();
			entity.tbPromocaoDados = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPromocaoItens")]
	public partial class tbPromocaoItens : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name changing arguments for this class, with the same role as in
		/// tbPromocaoDados.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _pro_idPromocaoItem;
		
		/// <summary>
		/// Foreign key to the rule row; kept equal to the rule's pro_idPromocaoRegra whenever the
		/// tbPromocaoRegras reference is set.
		/// </summary>
		private System.Guid _pro_idPromocaoRegra;
		
		/// <summary>
		/// Foreign key to the product row; written by the tbProdutoDados setter as well as by its
		/// own setter.
		/// </summary>
		private int _pro_idProduto;
		
		private string _pro_codProduto;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Starts with nothing loaded or assigned; that state is what lets the raw foreign key
		/// setters run.
		/// </summary>
		private EntityRef<tbProdutoDados> _tbProdutoDados;
		
		private EntityRef<tbPromocaoRegras> _tbPromocaoRegras;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onpro_idPromocaoItemChanging(System.Guid value);
		partial void Onpro_idPromocaoItemChanged();
		partial void Onpro_idPromocaoRegraChanging(System.Guid value);
		partial void Onpro_idPromocaoRegraChanged();
		partial void Onpro_idProdutoChanging(int value);
		partial void Onpro_idProdutoChanged();
		partial void Onpro_codProdutoChanging(string value);
		partial void Onpro_codProdutoChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion
		
		/// <summary>
		/// Default EntityRefs mean HasLoadedOrAssignedValue is false, so a fresh item can have its
		/// keys set directly until a reference is assigned or loaded.
		/// </summary>
		public tbPromocaoItens()
		{
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
			this._tbPromocaoRegras = default(EntityRef<tbPromocaoRegras>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocaoItem", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pro_idPromocaoItem
		{
			get
			{
				return this._pro_idPromocaoItem;
			}
			set
			{
				if ((this._pro_idPromocaoItem != value))
				{
					this.Onpro_idPromocaoItemChanging(value);
					this.SendPropertyChanging();
					this._pro_idPromocaoItem = value;
					this.SendPropertyChanged("pro_idPromocaoItem");
					this.Onpro_idPromocaoItemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocaoRegra", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid pro_idPromocaoRegra
		{
			get
			{
				return this._pro_idPromocaoRegra;
			}
			set
			{
				if ((this._pro_idPromocaoRegra != value))
				{
					// Once the referenced rule is loaded or assigned, the key may change only
					// through the tbPromocaoRegras property; setting the raw key would leave key
					// and reference disagreeing, so the exception is thrown before any hook or
					// event runs.
					if (this._tbPromocaoRegras.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpro_idPromocaoRegraChanging(value);
					this.SendPropertyChanging();
					this._pro_idPromocaoRegra = value;
					this.SendPropertyChanged("pro_idPromocaoRegra");
					this.Onpro_idPromocaoRegraChanged();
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
					// Same guard for the product link: after tbProdutoDados is loaded or assigned,
					// a new pro_idProduto must come from assigning a different product.
					if (this._tbProdutoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpro_idProdutoChanging(value);
					this.SendPropertyChanging();
					this._pro_idProduto = value;
					this.SendPropertyChanged("pro_idProduto");
					this.Onpro_idProdutoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(30) with no CanBeNull setting, so null is accepted and stored as SQL
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30)")]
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
					this.Onpro_codProdutoChanging(value);
					this.SendPropertyChanging();
					this._pro_codProduto = value;
					this.SendPropertyChanged("pro_codProduto");
					this.Onpro_codProdutoChanged();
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
		/// Child side of the product link: IsForeignKey=true means this row's pro_idProduto holds
		/// the key. There is no DeleteOnNull, so clearing the reference only zeroes the key and
		/// doesn't delete the item.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbPromocaoItens", Storage="_tbProdutoDados", ThisKey="pro_idProduto", OtherKey="pro_idProduto", IsForeignKey=true)]
		public tbProdutoDados tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados.Entity;
				// The body also runs when the values match but the reference was never loaded or
				// assigned. For a new item, setting tbProdutoDados to null finds previousValue
				// null, yet HasLoadedOrAssignedValue is false, so the reference becomes assigned,
				// pro_idProduto becomes 0 and events fire.
				if (((previousValue != value) 
							|| (this._tbProdutoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if removing from the old
						// parent's set leads back into this setter, that call finds no previous
						// value and stops.
						this._tbProdutoDados.Entity = null;
						previousValue.tbPromocaoItens.Remove(this);
					}
					// The new parent is stored before Add, so a callback that assigns this same
					// parent back finds the values equal and already assigned and does nothing.
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbPromocaoItens.Add(this);
						// The key is copied from the new parent, so a product with pro_idProduto
						// 42 leaves this item's pro_idProduto at 42 without passing through the
						// guarded key setter.
						this._pro_idProduto = value.pro_idProduto;
					}
					else
					{
						// A null product resets the key to default(int), which is 0.
						this._pro_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true makes LINQ to SQL delete this item on SubmitChanges when its rule
		/// reference is set to null. DeleteRule is used only when the schema is created from this
		/// mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPromocaoRegras_tbPromocaoItens", Storage="_tbPromocaoRegras", ThisKey="pro_idPromocaoRegra", OtherKey="pro_idPromocaoRegra", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPromocaoRegras tbPromocaoRegras
		{
			get
			{
				return this._tbPromocaoRegras.Entity;
			}
			set
			{
				tbPromocaoRegras previousValue = this._tbPromocaoRegras.Entity;
				// Same condition as the product setter: it runs on a real change, or on the first
				// assignment even when the value equals the current null.
				if (((previousValue != value) 
							|| (this._tbPromocaoRegras.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first because Remove calls
						// tbPromocaoRegras.detach_tbPromocaoItens, which sets this property to
						// null again; with previousValue already null and the reference now
						// counted as assigned, that nested call exits at the condition.
						this._tbPromocaoRegras.Entity = null;
						previousValue.tbPromocaoItens.Remove(this);
					}
					// Stored before Add because Add calls attach_tbPromocaoItens, which sets this
					// property to the same rule; the nested call sees an equal, assigned value and
					// returns without adding twice.
					this._tbPromocaoRegras.Entity = value;
					if ((value != null))
					{
						value.tbPromocaoItens.Add(this);
						// Copies the rule's key, so the item row carries the link on insert or
						// update.
						this._pro_idPromocaoRegra = value.pro_idPromocaoRegra;
					}
					else
					{
						// Without a rule the key falls back to default(Guid); together with
						// DeleteOnNull, the item is then deleted on submit if it is tracked.
						this._pro_idPromocaoRegra = default(System.Guid);
					}
					this.SendPropertyChanged("tbPromocaoRegras");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPromocaoParceiros")]
	public partial class tbPromocaoParceiros : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name changing arguments, used the same way as in the other classes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _pro_idPromocaoParceiro;
		
		/// <summary>
		/// Foreign key to the promotion; written by the tbPromocaoDados setter, or directly only
		/// while that reference is unset.
		/// </summary>
		private System.Guid _pro_idPromocao;
		
		private int _pro_idPagamento;
		
		private int _pro_indStatus;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Child-side reference to the promotion; starts unloaded and unassigned.
		/// </summary>
		private EntityRef<tbPromocaoDados> _tbPromocaoDados;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onpro_idPromocaoParceiroChanging(System.Guid value);
		partial void Onpro_idPromocaoParceiroChanged();
		partial void Onpro_idPromocaoChanging(System.Guid value);
		partial void Onpro_idPromocaoChanged();
		partial void Onpro_idPagamentoChanging(int value);
		partial void Onpro_idPagamentoChanged();
		partial void Onpro_indStatusChanging(int value);
		partial void Onpro_indStatusChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion
		
		/// <summary>
		/// With a default EntityRef the pro_idPromocao setter is usable until a promotion is loaded
		/// or assigned.
		/// </summary>
		public tbPromocaoParceiros()
		{
			this._tbPromocaoDados = default(EntityRef<tbPromocaoDados>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocaoParceiro", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pro_idPromocaoParceiro
		{
			get
			{
				return this._pro_idPromocaoParceiro;
			}
			set
			{
				if ((this._pro_idPromocaoParceiro != value))
				{
					this.Onpro_idPromocaoParceiroChanging(value);
					this.SendPropertyChanging();
					this._pro_idPromocaoParceiro = value;
					this.SendPropertyChanged("pro_idPromocaoParceiro");
					this.Onpro_idPromocaoParceiroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid pro_idPromocao
		{
			get
			{
				return this._pro_idPromocao;
			}
			set
			{
				if ((this._pro_idPromocao != value))
				{
					// Throws when a promotion is already loaded or assigned, so the key and the
					// reference can't point at different promotions; a partner is moved by
					// assigning tbPromocaoDados instead.
					if (this._tbPromocaoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpro_idPromocaoChanging(value);
					this.SendPropertyChanging();
					this._pro_idPromocao = value;
					this.SendPropertyChanged("pro_idPromocao");
					this.Onpro_idPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPagamento", DbType="Int NOT NULL")]
		public int pro_idPagamento
		{
			get
			{
				return this._pro_idPagamento;
			}
			set
			{
				if ((this._pro_idPagamento != value))
				{
					this.Onpro_idPagamentoChanging(value);
					this.SendPropertyChanging();
					this._pro_idPagamento = value;
					this.SendPropertyChanged("pro_idPagamento");
					this.Onpro_idPagamentoChanged();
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
					this.Onpro_indStatusChanging(value);
					this.SendPropertyChanging();
					this._pro_indStatus = value;
					this.SendPropertyChanged("pro_indStatus");
					this.Onpro_indStatusChanged();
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
		/// Child side of the partner link: this row holds the key, and DeleteOnNull=true deletes
		/// the partner on submit once its promotion is set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPromocaoDados_tbPromocaoParceiros", Storage="_tbPromocaoDados", ThisKey="pro_idPromocao", OtherKey="pro_idPromocao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPromocaoDados tbPromocaoDados
		{
			get
			{
				return this._tbPromocaoDados.Entity;
			}
			set
			{
				tbPromocaoDados previousValue = this._tbPromocaoDados.Entity;
				// Runs on a real change or on the first assignment of an unassigned reference,
				// including an assignment of null.
				if (((previousValue != value) 
							|| (this._tbPromocaoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove makes the detach_tbPromocaoParceiros callback,
						// which sets this property to null, find nothing to change and stop.
						this._tbPromocaoDados.Entity = null;
						previousValue.tbPromocaoParceiros.Remove(this);
					}
					// Stored before Add so attach_tbPromocaoParceiros, which assigns this same
					// promotion back, finds the values equal and returns.
					this._tbPromocaoDados.Entity = value;
					if ((value != null))
					{
						value.tbPromocaoParceiros.Add(this);
						// The key follows the new promotion, so the partner is saved under that
						// promotion's pro_idPromocao.
						this._pro_idPromocao = value.pro_idPromocao;
					}
					else
					{
						// No promotion leaves default(Guid) in the key, and DeleteOnNull marks a
						// tracked partner for deletion.
						this._pro_idPromocao = default(System.Guid);
					}
					this.SendPropertyChanged("tbPromocaoDados");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPromocaoRegras")]
	public partial class tbPromocaoRegras : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name changing arguments for rule rows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key of the rule; items copy it into their pro_idPromocaoRegra when attached.
		/// </summary>
		private System.Guid _pro_idPromocaoRegra;
		
		private System.Guid _pro_idPromocao;
		
		private int _pro_tpPromocao;
		
		/// <summary>
		/// Mapped to Decimal(16,4) NOT NULL, so four decimal places are kept in the column.
		/// </summary>
		private decimal _pro_qPromocao;
		
		/// <summary>
		/// Mapped to Decimal(21,10) NOT NULL, a wider scale than pro_qPromocao; values are stored
		/// at ten decimal places.
		/// </summary>
		private decimal _pro_vPromocao;
		
		/// <summary>
		/// Both audit ids here are NOT NULL int, unlike the nullable sys_idInsert of
		/// tbPromocaoDados, so an unset value is written as 0.
		/// </summary>
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Item rows of this rule, with callbacks that keep each item's back reference and key in
		/// step.
		/// </summary>
		private EntitySet<tbPromocaoItens> _tbPromocaoItens;
		
		/// <summary>
		/// Reference to the owning promotion; the guarded pro_idPromocao setter depends on its
		/// loaded or assigned state.
		/// </summary>
		private EntityRef<tbPromocaoDados> _tbPromocaoDados;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onpro_idPromocaoRegraChanging(System.Guid value);
		partial void Onpro_idPromocaoRegraChanged();
		partial void Onpro_idPromocaoChanging(System.Guid value);
		partial void Onpro_idPromocaoChanged();
		partial void Onpro_tpPromocaoChanging(int value);
		partial void Onpro_tpPromocaoChanged();
		partial void Onpro_qPromocaoChanging(decimal value);
		partial void Onpro_qPromocaoChanged();
		partial void Onpro_vPromocaoChanging(decimal value);
		partial void Onpro_vPromocaoChanged();
		partial void Onsys_idInsertChanging(int value);
		partial void Onsys_idInsertChanged();
		partial void Onsys_idUpdateChanging(int value);
		partial void Onsys_idUpdateChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion
		
		/// <summary>
		/// The item set gets attach and detach callbacks and the promotion reference starts empty;
		/// OnCreated runs after both are ready.
		/// </summary>
		public tbPromocaoRegras()
		{
			this._tbPromocaoItens = new EntitySet<tbPromocaoItens>(new Action<tbPromocaoItens>(this.attach_tbPromocaoItens), new Action<tbPromocaoItens>(this.detach_tbPromocaoItens));
			this._tbPromocaoDados = default(EntityRef<tbPromocaoDados>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocaoRegra", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pro_idPromocaoRegra
		{
			get
			{
				return this._pro_idPromocaoRegra;
			}
			set
			{
				if ((this._pro_idPromocaoRegra != value))
				{
					this.Onpro_idPromocaoRegraChanging(value);
					this.SendPropertyChanging();
					this._pro_idPromocaoRegra = value;
					this.SendPropertyChanged("pro_idPromocaoRegra");
					this.Onpro_idPromocaoRegraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid pro_idPromocao
		{
			get
			{
				return this._pro_idPromocao;
			}
			set
			{
				if ((this._pro_idPromocao != value))
				{
					// Once the owning promotion is loaded or assigned, changing the raw key would
					// split key and reference, so it throws; a rule is moved by assigning
					// tbPromocaoDados.
					if (this._tbPromocaoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onpro_idPromocaoChanging(value);
					this.SendPropertyChanging();
					this._pro_idPromocao = value;
					this.SendPropertyChanged("pro_idPromocao");
					this.Onpro_idPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpPromocao", DbType="Int NOT NULL")]
		public int pro_tpPromocao
		{
			get
			{
				return this._pro_tpPromocao;
			}
			set
			{
				if ((this._pro_tpPromocao != value))
				{
					this.Onpro_tpPromocaoChanging(value);
					this.SendPropertyChanging();
					this._pro_tpPromocao = value;
					this.SendPropertyChanged("pro_tpPromocao");
					this.Onpro_tpPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qPromocao", DbType="Decimal(16,4) NOT NULL")]
		public decimal pro_qPromocao
		{
			get
			{
				return this._pro_qPromocao;
			}
			set
			{
				if ((this._pro_qPromocao != value))
				{
					this.Onpro_qPromocaoChanging(value);
					this.SendPropertyChanging();
					this._pro_qPromocao = value;
					this.SendPropertyChanged("pro_qPromocao");
					this.Onpro_qPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vPromocao", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vPromocao
		{
			get
			{
				return this._pro_vPromocao;
			}
			set
			{
				if ((this._pro_vPromocao != value))
				{
					this.Onpro_vPromocaoChanging(value);
					this.SendPropertyChanging();
					this._pro_vPromocao = value;
					this.SendPropertyChanged("pro_vPromocao");
					this.Onpro_vPromocaoChanged();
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
					this.Onsys_idUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_idUpdate = value;
					this.SendPropertyChanged("sys_idUpdate");
					this.Onsys_idUpdateChanged();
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
		/// Parent side of the rule-to-items link, joined on pro_idPromocaoRegra; the key lives in
		/// the item rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPromocaoRegras_tbPromocaoItens", Storage="_tbPromocaoItens", ThisKey="pro_idPromocaoRegra", OtherKey="pro_idPromocaoRegra")]
		public EntitySet<tbPromocaoItens> tbPromocaoItens
		{
			get
			{
				return this._tbPromocaoItens;
			}
			set
			{
				// Assign replaces the contents, keeping the same EntitySet and its callbacks, so
				// each item added to it is attached to this rule.
				this._tbPromocaoItens.Assign(value);
			}
		}
		
		/// <summary>
		/// Child side of the promotion link: this rule holds the key, and DeleteOnNull=true deletes
		/// it on submit once its promotion is cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPromocaoDados_tbPromocaoRegras", Storage="_tbPromocaoDados", ThisKey="pro_idPromocao", OtherKey="pro_idPromocao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPromocaoDados tbPromocaoDados
		{
			get
			{
				return this._tbPromocaoDados.Entity;
			}
			set
			{
				tbPromocaoDados previousValue = this._tbPromocaoDados.Entity;
				// Runs on a real change or on the first assignment of an unassigned reference; an
				// equal, already assigned value exits here, which is what stops the nested calls
				// from the promotion's callbacks.
				if (((previousValue != value) 
							|| (this._tbPromocaoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so detach_tbPromocaoRegras, which nulls this
						// property, re-enters and exits at once.
						this._tbPromocaoDados.Entity = null;
						previousValue.tbPromocaoRegras.Remove(this);
					}
					// Stored before Add, so attach_tbPromocaoRegras, which assigns this same
					// promotion, finds an equal, assigned value and does nothing more.
					this._tbPromocaoDados.Entity = value;
					if ((value != null))
					{
						value.tbPromocaoRegras.Add(this);
						// The rule takes the promotion's key, so it is saved under that
						// pro_idPromocao.
						this._pro_idPromocao = value.pro_idPromocao;
					}
					else
					{
						// Without a promotion the key becomes default(Guid), and DeleteOnNull
						// marks a tracked rule for deletion.
						this._pro_idPromocao = default(System.Guid);
					}
					this.SendPropertyChanged("tbPromocaoDados");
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
		/// Called when an item is added to tbPromocaoItens. Assigning this rule as the item's
		/// tbPromocaoRegras copies this rule's pro_idPromocaoRegra into the item, moving it out of
		/// any previous rule's set first.
		/// </summary>
		private void attach_tbPromocaoItens(tbPromocaoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbPromocaoRegras = this;
		}

		/// <summary>
		/// Called when an item is removed from tbPromocaoItens. Clearing its reference zeroes its
		/// pro_idPromocaoRegra, and the item's DeleteOnNull mapping deletes it on the next
		/// SubmitChanges if it is tracked.
		/// </summary>
		private void detach_tbPromocaoItens(tbPromocaoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbPromocaoRegras = null;
		}
	}
}
#pragma warning restore 1591
