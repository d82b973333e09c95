/*
 * Maps one row of dbo.tbProdutoPagamentos for LINQ to SQL, with a parent login reference and three
 * child collections of invoices, payment options and products. The constructor wires each
 * EntitySet with attach and detach callbacks, so adding or removing a child re-points that child's
 * back-reference at this row or clears it. Scalar setters follow the same compare, notify and
 * write pattern as the other entity classes. The login reference setter keeps sys_idInsert and the
 * login's tbProdutoPagamentos set consistent.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoPagamentos")]
	public class tbProdutoPagamentos : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _pro_idPagamento;

		private string _pro_descPagamento;

		private int _sys_idInsert;

		private System.DateTime _sys_dInsert;

		private System.DateTime _sys_dUpdate;

		private EntitySet<tbMovFaturas> _tbMovFaturas;

		private EntitySet<tbPagOpcoes> _tbPagOpcoes;

		private EntitySet<tbProdutoDados> _tbProdutoDados;

		private EntityRef<tbCadastroLogins> _tbCadastroLogins;

		/// <summary>
		/// Each collection must be built here with its callbacks. Without them, Add and Remove
		/// would not touch the child's back-reference.
		/// </summary>
		public tbProdutoPagamentos()
		{
			this._tbMovFaturas = new EntitySet<tbMovFaturas>(new Action<tbMovFaturas>(this.attach_tbMovFaturas), new Action<tbMovFaturas>(this.detach_tbMovFaturas));
			this._tbPagOpcoes = new EntitySet<tbPagOpcoes>(new Action<tbPagOpcoes>(this.attach_tbPagOpcoes), new Action<tbPagOpcoes>(this.detach_tbPagOpcoes));
			this._tbProdutoDados = new EntitySet<tbProdutoDados>(new Action<tbProdutoDados>(this.attach_tbProdutoDados), new Action<tbProdutoDados>(this.detach_tbProdutoDados));
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPagamento", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._pro_idPagamento = value;
					this.SendPropertyChanged("pro_idPagamento");
				}
			}
		}

		/// <summary>
		/// CanBeNull=false with NVarChar(30): the column rejects null and holds at most 30
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descPagamento", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_descPagamento
		{
			get
			{
				return this._pro_descPagamento;
			}
			set
			{
				// The string != operator compares contents, so re-assigning an equal string raises
				// no events.
				if ((this._pro_descPagamento != value))
				{
					this.SendPropertyChanging();
					this._pro_descPagamento = value;
					this.SendPropertyChanged("pro_descPagamento");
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
					// Once the login reference is loaded or assigned, the inserter id can only
					// change through tbCadastroLogins.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoPagamentos_tbMovFaturas", Storage="_tbMovFaturas", ThisKey="pro_idPagamento", OtherKey="fat_idProdutoPag")]
		public EntitySet<tbMovFaturas> tbMovFaturas
		{
			get
			{
				return this._tbMovFaturas;
			}
			set
			{
				// Assign replaces the collection contents, running detach for each removed child
				// and attach for each added one.
				this._tbMovFaturas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoPagamentos_tbPagOpcoes", Storage="_tbPagOpcoes", ThisKey="pro_idPagamento", OtherKey="pag_idProdutoPag")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoPagamentos_tbProdutoDados", Storage="_tbProdutoDados", ThisKey="pro_idPagamento", OtherKey="pro_idPagamento")]
		public EntitySet<tbProdutoDados> tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados;
			}
			set
			{
				this._tbProdutoDados.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoPagamentos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				// Also true on a first assignment, so an unloaded reference set to null still
				// becomes assigned and zeroes sys_idInsert.
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The field is cleared before Remove so the login's detach callback finds
						// nothing left to change.
						this._tbCadastroLogins.Entity = null;
						previousValue.tbProdutoPagamentos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoPagamentos.Add(this);
						// The key is copied straight into the field, skipping the id setter's
						// guard, which would throw once the reference is assigned.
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
		/// Called by the EntitySet on Add. It announces a change on this row, then points the added
		/// invoice's back-reference here.
		/// </summary>
		private void attach_tbMovFaturas(tbMovFaturas entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoPagamentos = this;
		}

		/// <summary>
		/// Called on Remove: it clears the removed invoice's back-reference to this row.
		/// </summary>
		private void detach_tbMovFaturas(tbMovFaturas entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoPagamentos = null;
		}

		/// <summary>
		/// Same attach pattern for payment options added to tbPagOpcoes.
		/// </summary>
		private void attach_tbPagOpcoes(tbPagOpcoes entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoPagamentos = this;
		}

		private void detach_tbPagOpcoes(tbPagOpcoes entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoPagamentos = null;
		}

		/// <summary>
		/// Same attach pattern for products added to tbProdutoDados.
		/// </summary>
		private void attach_tbProdutoDados(tbProdutoDados entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoPagamentos = this;
		}

		/// <summary>
		/// Clears the removed product's back-reference to this payment row.
		/// </summary>
		private void detach_tbProdutoDados(tbProdutoDados entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoPagamentos = null;
		}
	}
}
#pragma warning restore 1591
