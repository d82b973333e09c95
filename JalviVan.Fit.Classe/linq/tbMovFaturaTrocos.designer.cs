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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovFaturaTrocos")]
	public class tbMovFaturaTrocos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _fat_idTroco;
		
		private System.Guid _fat_idFatura;
		
		private int _fat_tpTroco;
		
		private decimal _fat_vTroco;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbMovFaturas> _tbMovFaturas;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;

		public tbMovFaturaTrocos()
		{
			this._tbMovFaturas = default(EntityRef<tbMovFaturas>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idTroco", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid fat_idTroco
		{
			get
			{
				return this._fat_idTroco;
			}
			set
			{
				if ((this._fat_idTroco != value))
				{
					this.SendPropertyChanging();
					this._fat_idTroco = value;
					this.SendPropertyChanged("fat_idTroco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFatura", DbType="UniqueIdentifier NOT NULL")]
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
					if (this._tbMovFaturas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._fat_idFatura = value;
					this.SendPropertyChanged("fat_idFatura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_tpTroco", DbType="Int NOT NULL")]
		public int fat_tpTroco
		{
			get
			{
				return this._fat_tpTroco;
			}
			set
			{
				if ((this._fat_tpTroco != value))
				{
					this.SendPropertyChanging();
					this._fat_tpTroco = value;
					this.SendPropertyChanged("fat_tpTroco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vTroco", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vTroco
		{
			get
			{
				return this._fat_vTroco;
			}
			set
			{
				if ((this._fat_vTroco != value))
				{
					this.SendPropertyChanging();
					this._fat_vTroco = value;
					this.SendPropertyChanged("fat_vTroco");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturas_tbMovFaturaTrocos", Storage="_tbMovFaturas", ThisKey="fat_idFatura", OtherKey="fat_idFatura", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovFaturas tbMovFaturas
		{
			get
			{
				return this._tbMovFaturas.Entity;
			}
			set
			{
				tbMovFaturas previousValue = this._tbMovFaturas.Entity;
				if (((previousValue != value) 
							|| (this._tbMovFaturas.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovFaturas.Entity = null;
						previousValue.tbMovFaturaTrocos.Remove(this);
					}
					this._tbMovFaturas.Entity = value;
					if ((value != null))
					{
						value.tbMovFaturaTrocos.Add(this);
						this._fat_idFatura = value.fat_idFatura;
					}
					else
					{
						this._fat_idFatura = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovFaturas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovFaturaTrocos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbMovFaturaTrocos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovFaturaTrocos.Add(this);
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
	}
}
#pragma warning restore 1591
