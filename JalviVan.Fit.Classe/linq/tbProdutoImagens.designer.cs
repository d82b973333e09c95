#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoImagens")]
	public class tbProdutoImagens : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_idImagem;
		
		private int _pro_idProduto;
		
		private System.Nullable<int> _pro_idProdutoCodigo;
		
		private string _pro_localImagem;
		
		private int _pro_favorito;
		
		private int _pro_indStatus;
		
		private int _pro_indSinc;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbProdutoDados> _tbProdutoDados;
		
		private EntityRef<tbProdutoCodigos> _tbProdutoCodigos;

		public tbProdutoImagens()
		{
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
			this._tbProdutoCodigos = default(EntityRef<tbProdutoCodigos>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImagem", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idImagem
		{
			get
			{
				return this._pro_idImagem;
			}
			set
			{
				if ((this._pro_idImagem != value))
				{
					this.SendPropertyChanging();
					this._pro_idImagem = value;
					this.SendPropertyChanged("pro_idImagem");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProdutoCodigo", DbType="Int")]
		public System.Nullable<int> pro_idProdutoCodigo
		{
			get
			{
				return this._pro_idProdutoCodigo;
			}
			set
			{
				if ((this._pro_idProdutoCodigo != value))
				{
					if (this._tbProdutoCodigos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idProdutoCodigo = value;
					this.SendPropertyChanged("pro_idProdutoCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_localImagem", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string pro_localImagem
		{
			get
			{
				return this._pro_localImagem;
			}
			set
			{
				if ((this._pro_localImagem != value))
				{
					this.SendPropertyChanging();
					this._pro_localImagem = value;
					this.SendPropertyChanged("pro_localImagem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_favorito", DbType="Int NOT NULL")]
		public int pro_favorito
		{
			get
			{
				return this._pro_favorito;
			}
			set
			{
				if ((this._pro_favorito != value))
				{
					this.SendPropertyChanging();
					this._pro_favorito = value;
					this.SendPropertyChanged("pro_favorito");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indSinc", DbType="Int NOT NULL")]
		public int pro_indSinc
		{
			get
			{
				return this._pro_indSinc;
			}
			set
			{
				if ((this._pro_indSinc != value))
				{
					this.SendPropertyChanging();
					this._pro_indSinc = value;
					this.SendPropertyChanged("pro_indSinc");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoImagens", Storage="_tbProdutoDados", ThisKey="pro_idProduto", OtherKey="pro_idProduto", IsForeignKey=true)]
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
						previousValue.tbProdutoImagens.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbProdutoImagens.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoCodigos_tbProdutoImagens", Storage="_tbProdutoCodigos", ThisKey="pro_idProdutoCodigo", OtherKey="pro_idCodigo", IsForeignKey=true, DeleteRule="CASCADE")]
		public tbProdutoCodigos tbProdutoCodigos
		{
			get
			{
				return this._tbProdutoCodigos.Entity;
			}
			set
			{
				tbProdutoCodigos previousValue = this._tbProdutoCodigos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoCodigos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoCodigos.Entity = null;
						previousValue.tbProdutoImagens.Remove(this);
					}
					this._tbProdutoCodigos.Entity = value;
					if ((value != null))
					{
						value.tbProdutoImagens.Add(this);
						this._pro_idProdutoCodigo = value.pro_idCodigo;
					}
					else
					{
						this._pro_idProdutoCodigo = default(Nullable<int>);
					}
					this.SendPropertyChanged("tbProdutoCodigos");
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
}

#pragma warning restore 1591
