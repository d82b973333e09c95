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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoTabPrecos")]
	public partial class tbProdutoTabPrecos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_idTabPreco;
		
		private string _pro_descTabPreco;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbCadastroPagamentos> _tbCadastroPagamentos;
		
		private EntitySet<tbMovProd> _tbMovProd;
		
		private EntitySet<tbProdutoPrecos> _tbProdutoPrecos;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPro_idTabPrecoChanging(int value);
    partial void OnPro_idTabPrecoChanged();
    partial void OnPro_descTabPrecoChanging(string value);
    partial void OnPro_descTabPrecoChanged();
    partial void Onsys_idInsertChanging(int value);
    partial void Onsys_idInsertChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion
		
		public tbProdutoTabPrecos()
		{
			this._tbCadastroPagamentos = new EntitySet<tbCadastroPagamentos>(new Action<tbCadastroPagamentos>(this.attach_tbCadastroPagamentos), new Action<tbCadastroPagamentos>(this.detach_tbCadastroPagamentos));
			this._tbMovProd = new EntitySet<tbMovProd>(new Action<tbMovProd>(this.attach_tbMovProd), new Action<tbMovProd>(this.detach_tbMovProd));
			this._tbProdutoPrecos = new EntitySet<tbProdutoPrecos>(new Action<tbProdutoPrecos>(this.attach_tbProdutoPrecos), new Action<tbProdutoPrecos>(this.detach_tbProdutoPrecos));
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnPro_idTabPrecoChanging(value);
					this.SendPropertyChanging();
					this._pro_idTabPreco = value;
					this.SendPropertyChanged("pro_idTabPreco");
					this.OnPro_idTabPrecoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descTabPreco", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_descTabPreco
		{
			get
			{
				return this._pro_descTabPreco;
			}
			set
			{
				if ((this._pro_descTabPreco != value))
				{
					this.OnPro_descTabPrecoChanging(value);
					this.SendPropertyChanging();
					this._pro_descTabPreco = value;
					this.SendPropertyChanged("pro_descTabPreco");
					this.OnPro_descTabPrecoChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoTabPrecos_tbCadastroPagamentos", Storage="_tbCadastroPagamentos", ThisKey="pro_idTabPreco", OtherKey="cad_idTabPreco")]
		public EntitySet<tbCadastroPagamentos> tbCadastroPagamentos
		{
			get
			{
				return this._tbCadastroPagamentos;
			}
			set
			{
				this._tbCadastroPagamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoTabPrecos_tbMovProd", Storage="_tbMovProd", ThisKey="pro_idTabPreco", OtherKey="prod_idTabPreco")]
		public EntitySet<tbMovProd> tbMovProd
		{
			get
			{
				return this._tbMovProd;
			}
			set
			{
				this._tbMovProd.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoTabPrecos_tbProdutoPrecos", Storage="_tbProdutoPrecos", ThisKey="pro_idTabPreco", OtherKey="pro_idTabPreco")]
		public EntitySet<tbProdutoPrecos> tbProdutoPrecos
		{
			get
			{
				return this._tbProdutoPrecos;
			}
			set
			{
				this._tbProdutoPrecos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoTabPrecos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbProdutoTabPrecos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoTabPrecos.Add(this);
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
		
		private void attach_tbCadastroPagamentos(tbCadastroPagamentos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoTabPrecos = this;
		}
		
		private void detach_tbCadastroPagamentos(tbCadastroPagamentos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoTabPrecos = null;
		}
		
		private void attach_tbMovProd(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoTabPrecos = this;
		}
		
		private void detach_tbMovProd(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoTabPrecos = null;
		}
		
		private void attach_tbProdutoPrecos(tbProdutoPrecos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoTabPrecos = this;
		}
		
		private void detach_tbProdutoPrecos(tbProdutoPrecos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoTabPrecos = null;
		}
	}
}
#pragma warning restore 1591
