namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbModificadorDados")]
	public class tbModificadorDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _mod_idModificador;
		private string _mod_descModificador;
		private int _mod_tpValor;
		private int _sys_idInsert;
		private int _sys_idUpdate;
		private System.DateTime _sys_dInsert;
		private System.DateTime _sys_dUpdate;
		private EntitySet<tbModificadorProdutos> _tbModificadorProdutos;
		private EntitySet<tbProdutoSubItens> _tbProdutoSubItens;
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		private EntityRef<tbCadastroLogins> _tbCadastroLogins1;
		#region Constructor
		public tbModificadorDados()
		{
			this._tbModificadorProdutos = new EntitySet<tbModificadorProdutos>(new Action<tbModificadorProdutos>(this.attach_tbModificadorProdutos), new Action<tbModificadorProdutos>(this.detach_tbModificadorProdutos));
			this._tbProdutoSubItens = new EntitySet<tbProdutoSubItens>(new Action<tbProdutoSubItens>(this.attach_tbProdutoSubItens), new Action<tbProdutoSubItens>(this.detach_tbProdutoSubItens));
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbCadastroLogins1 = default(EntityRef<tbCadastroLogins>);
		}
		#endregion
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idModificador", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._mod_idModificador = value;
					this.SendPropertyChanged("mod_idModificador");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_descModificador", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mod_descModificador
		{
            get
            {
				return this._mod_descModificador;
			}
			set
			{
				if ((this._mod_descModificador != value))
				{
					this.SendPropertyChanging();
					this._mod_descModificador = value;
					this.SendPropertyChanged("mod_descModificador");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_tpValor", DbType="Int NOT NULL")]
		public int mod_tpValor
		{
            get
            {
				return this._mod_tpValor;
			}
			set
			{
				if ((this._mod_tpValor != value))
				{
					this.SendPropertyChanging();
					this._mod_tpValor = value;
					this.SendPropertyChanged("mod_tpValor");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbModificadorDados_tbModificadorProdutos", Storage="_tbModificadorProdutos", ThisKey="mod_idModificador", OtherKey="mod_idModificador")]
		public EntitySet<tbModificadorProdutos> tbModificadorProdutos
		{
			get
			{
				return this._tbModificadorProdutos;
			}
			set
			{
				this._tbModificadorProdutos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbModificadorDados_tbProdutoSubItens", Storage="_tbProdutoSubItens", ThisKey="mod_idModificador", OtherKey="pro_idModificador")]
		public EntitySet<tbProdutoSubItens> tbProdutoSubItens
		{
			get
			{
				return this._tbProdutoSubItens;
			}
			set
			{
				this._tbProdutoSubItens.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorDados", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbModificadorDados.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbModificadorDados.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorDados1", Storage="_tbCadastroLogins1", ThisKey="sys_idUpdate", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbModificadorDados1.Remove(this);
					}
					this._tbCadastroLogins1.Entity = value;
					if ((value != null))
					{
						value.tbModificadorDados1.Add(this);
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
		
		private void attach_tbModificadorProdutos(tbModificadorProdutos entity)
		{
			this.SendPropertyChanging();
			entity.tbModificadorDados = this;
		}
		
		private void detach_tbModificadorProdutos(tbModificadorProdutos entity)
		{
			this.SendPropertyChanging();
			entity.tbModificadorDados = null;
		}
		
		private void attach_tbProdutoSubItens(tbProdutoSubItens entity)
		{
			this.SendPropertyChanging();
			entity.tbModificadorDados = this;
		}
		
		private void detach_tbProdutoSubItens(tbProdutoSubItens entity)
		{
			this.SendPropertyChanging();
			entity.tbModificadorDados = null;
		}
	}
}
#pragma warning restore 1591
