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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovFaturas")]
	public class tbMovFaturas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _fat_idFatura;
		
		private System.Guid _fat_idMov;
		
		private int _fat_idProdutoPag;
		
		private System.Nullable<int> _fat_indImposto;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbMovFaturaPags> _tbMovFaturaPags;
		
		private EntitySet<tbMovFaturaProds> _tbMovFaturaProds;
		
		private EntitySet<tbMovFaturaTrocos> _tbMovFaturaTrocos;
		
		private EntityRef<tbMovDados> _tbMovDados;
		
		private EntityRef<tbProdutoPagamentos> _tbProdutoPagamentos;

		public tbMovFaturas()
		{
			this._tbMovFaturaPags = new EntitySet<tbMovFaturaPags>(new Action<tbMovFaturaPags>(this.attach_tbMovFaturaPags), new Action<tbMovFaturaPags>(this.detach_tbMovFaturaPags));
			this._tbMovFaturaProds = new EntitySet<tbMovFaturaProds>(new Action<tbMovFaturaProds>(this.attach_tbMovFaturaProds), new Action<tbMovFaturaProds>(this.detach_tbMovFaturaProds));
			this._tbMovFaturaTrocos = new EntitySet<tbMovFaturaTrocos>(new Action<tbMovFaturaTrocos>(this.attach_tbMovFaturaTrocos), new Action<tbMovFaturaTrocos>(this.detach_tbMovFaturaTrocos));
			this._tbMovDados = default(EntityRef<tbMovDados>);
			this._tbProdutoPagamentos = default(EntityRef<tbProdutoPagamentos>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFatura", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid fat_idFatura
		{
			get
			{
				return this._fat_idFatura;
			}
			set
			{
				if ((this._fat_idFatura != value))
				{
					this.SendPropertyChanging();
					this._fat_idFatura = value;
					this.SendPropertyChanged("fat_idFatura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idMov
		{
			get
			{
				return this._fat_idMov;
			}
			set
			{
				if ((this._fat_idMov != value))
				{
					if (this._tbMovDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fat_idMov = value;
					this.SendPropertyChanged("fat_idMov");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idProdutoPag", DbType="Int NOT NULL")]
		public int fat_idProdutoPag
		{
			get
			{
				return this._fat_idProdutoPag;
			}
			set
			{
				if ((this._fat_idProdutoPag != value))
				{
					if (this._tbProdutoPagamentos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fat_idProdutoPag = value;
					this.SendPropertyChanged("fat_idProdutoPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_indImposto", DbType="Int")]
		public System.Nullable<int> fat_indImposto
		{
			get
			{
				return this._fat_indImposto;
			}
			set
			{
				if ((this._fat_indImposto != value))
				{
					this.SendPropertyChanging();
					this._fat_indImposto = value;
					this.SendPropertyChanged("fat_indImposto");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturas_tbMovFaturaPags", Storage="_tbMovFaturaPags", ThisKey="fat_idFatura", OtherKey="fat_idFatura")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturas_tbMovFaturaProds", Storage="_tbMovFaturaProds", ThisKey="fat_idFatura", OtherKey="fat_idFatura")]
		public EntitySet<tbMovFaturaProds> tbMovFaturaProds
		{
			get
			{
				return this._tbMovFaturaProds;
			}
			set
			{
				this._tbMovFaturaProds.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturas_tbMovFaturaTrocos", Storage="_tbMovFaturaTrocos", ThisKey="fat_idFatura", OtherKey="fat_idFatura")]
		public EntitySet<tbMovFaturaTrocos> tbMovFaturaTrocos
		{
			get
			{
				return this._tbMovFaturaTrocos;
			}
			set
			{
				this._tbMovFaturaTrocos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovFaturas", Storage="_tbMovDados", ThisKey="fat_idMov", OtherKey="mov_idMov", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovDados tbMovDados
		{
			get
			{
				return this._tbMovDados.Entity;
			}
			set
			{
				tbMovDados previousValue = this._tbMovDados.Entity;
				if (((previousValue != value) 
							|| (this._tbMovDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovDados.Entity = null;
						previousValue.tbMovFaturas.Remove(this);
					}
					this._tbMovDados.Entity = value;
					if ((value != null))
					{
						value.tbMovFaturas.Add(this);
						this._fat_idMov = value.mov_idMov;
					}
					else
					{
						this._fat_idMov = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovDados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoPagamentos_tbMovFaturas", Storage="_tbProdutoPagamentos", ThisKey="fat_idProdutoPag", OtherKey="pro_idPagamento", IsForeignKey=true)]
		public tbProdutoPagamentos tbProdutoPagamentos
		{
			get
			{
				return this._tbProdutoPagamentos.Entity;
			}
			set
			{
				tbProdutoPagamentos previousValue = this._tbProdutoPagamentos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoPagamentos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoPagamentos.Entity = null;
						previousValue.tbMovFaturas.Remove(this);
					}
					this._tbProdutoPagamentos.Entity = value;
					if ((value != null))
					{
						value.tbMovFaturas.Add(this);
						this._fat_idProdutoPag = value.pro_idPagamento;
					}
					else
					{
						this._fat_idProdutoPag = default(int);
					}
					this.SendPropertyChanged("tbProdutoPagamentos");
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

		private void attach_tbMovFaturaPags(tbMovFaturaPags entity)
		{
			this.SendPropertyChanging();
			entity.tbMovFaturas = this;
		}
		
		private void detach_tbMovFaturaPags(tbMovFaturaPags entity)
		{
			this.SendPropertyChanging();
			entity.tbMovFaturas = null;
		}

		private void attach_tbMovFaturaProds(tbMovFaturaProds entity)
		{
			this.SendPropertyChanging();
			entity.tbMovFaturas = this;
		}
		
		private void detach_tbMovFaturaProds(tbMovFaturaProds entity)
		{
			this.SendPropertyChanging();
			entity.tbMovFaturas = null;
		}

		private void attach_tbMovFaturaTrocos(tbMovFaturaTrocos entity)
		{
			this.SendPropertyChanging();
			entity.tbMovFaturas = this;
		}
		
		private void detach_tbMovFaturaTrocos(tbMovFaturaTrocos entity)
		{
			this.SendPropertyChanging();
			entity.tbMovFaturas = null;
		}
	}
}
#pragma warning restore 1591
