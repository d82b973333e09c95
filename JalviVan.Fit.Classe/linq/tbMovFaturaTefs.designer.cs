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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovFaturaTefs")]
	public class tbMovFaturaTefs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _fat_idFaturaTef;
		
		private System.Nullable<System.Guid> _fat_idFaturaPag;
		
		private int _fat_tpTransacao;
		
		private int _fat_tpComando;
		
		private string _fat_idTef;
		
		private string _fat_codNSU;
		
		private string _fat_codAut;
		
		private System.Nullable<System.DateTime> _fat_dRetorno;
		
		private string _fat_codControle;
		
		private string _fat_msgOperador;
		
		private string _fat_viaCliente;
		
		private string _fat_viaEstabelecimento;
		
		private System.Nullable<int> _fat_tpConfirmacao;
		
		private string _fat_numCartao;
		
		private string _fat_bandeira;
		
		private string _fat_rede;
		
		private string _fat_financiamento;
		
		private System.Nullable<System.DateTime> _fat_dataTransacao;
		
		private int _fat_numeroTef;
		
		private int _fat_indStatus;
		
		private string _fat_arqRetorno;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private System.DateTime _sys_dUpdate;
		
		private System.Nullable<System.Guid> _sys_idEnvioPag;
		
		private EntityRef<tbMovFaturaPags> _tbMovFaturaPags;

		public tbMovFaturaTefs()
		{
			this._tbMovFaturaPags = default(EntityRef<tbMovFaturaPags>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaTef", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid fat_idFaturaTef
		{
			get
			{
				return this._fat_idFaturaTef;
			}
			set
			{
				if ((this._fat_idFaturaTef != value))
				{
					this.SendPropertyChanging();
					this._fat_idFaturaTef = value;
					this.SendPropertyChanged("fat_idFaturaTef");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaPag", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> fat_idFaturaPag
		{
			get
			{
				return this._fat_idFaturaPag;
			}
			set
			{
				if ((this._fat_idFaturaPag != value))
				{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_tpTransacao", DbType="Int NOT NULL")]
		public int fat_tpTransacao
		{
			get
			{
				return this._fat_tpTransacao;
			}
			set
			{
				if ((this._fat_tpTransacao != value))
				{
					this.SendPropertyChanging();
					this._fat_tpTransacao = value;
					this.SendPropertyChanged("fat_tpTransacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_tpComando", DbType="Int NOT NULL")]
		public int fat_tpComando
		{
			get
			{
				return this._fat_tpComando;
			}
			set
			{
				if ((this._fat_tpComando != value))
				{
					this.SendPropertyChanging();
					this._fat_tpComando = value;
					this.SendPropertyChanged("fat_tpComando");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idTef", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string fat_idTef
		{
			get
			{
				return this._fat_idTef;
			}
			set
			{
				if ((this._fat_idTef != value))
				{
					this.SendPropertyChanging();
					this._fat_idTef = value;
					this.SendPropertyChanged("fat_idTef");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_codNSU", DbType="NVarChar(20)")]
		public string fat_codNSU
		{
			get
			{
				return this._fat_codNSU;
			}
			set
			{
				if ((this._fat_codNSU != value))
				{
					this.SendPropertyChanging();
					this._fat_codNSU = value;
					this.SendPropertyChanged("fat_codNSU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_codAut", DbType="NVarChar(20)")]
		public string fat_codAut
		{
			get
			{
				return this._fat_codAut;
			}
			set
			{
				if ((this._fat_codAut != value))
				{
					this.SendPropertyChanging();
					this._fat_codAut = value;
					this.SendPropertyChanged("fat_codAut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_dRetorno", DbType="DateTime")]
		public System.Nullable<System.DateTime> fat_dRetorno
		{
			get
			{
				return this._fat_dRetorno;
			}
			set
			{
				if ((this._fat_dRetorno != value))
				{
					this.SendPropertyChanging();
					this._fat_dRetorno = value;
					this.SendPropertyChanged("fat_dRetorno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_codControle", DbType="NVarChar(30)")]
		public string fat_codControle
		{
			get
			{
				return this._fat_codControle;
			}
			set
			{
				if ((this._fat_codControle != value))
				{
					this.SendPropertyChanging();
					this._fat_codControle = value;
					this.SendPropertyChanged("fat_codControle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_msgOperador", DbType="NVarChar(40)")]
		public string fat_msgOperador
		{
			get
			{
				return this._fat_msgOperador;
			}
			set
			{
				if ((this._fat_msgOperador != value))
				{
					this.SendPropertyChanging();
					this._fat_msgOperador = value;
					this.SendPropertyChanged("fat_msgOperador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_viaCliente", DbType="NVarChar(MAX)")]
		public string fat_viaCliente
		{
			get
			{
				return this._fat_viaCliente;
			}
			set
			{
				if ((this._fat_viaCliente != value))
				{
					this.SendPropertyChanging();
					this._fat_viaCliente = value;
					this.SendPropertyChanged("fat_viaCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_viaEstabelecimento", DbType="NVarChar(MAX)")]
		public string fat_viaEstabelecimento
		{
			get
			{
				return this._fat_viaEstabelecimento;
			}
			set
			{
				if ((this._fat_viaEstabelecimento != value))
				{
					this.SendPropertyChanging();
					this._fat_viaEstabelecimento = value;
					this.SendPropertyChanged("fat_viaEstabelecimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_tpConfirmacao", DbType="Int")]
		public System.Nullable<int> fat_tpConfirmacao
		{
			get
			{
				return this._fat_tpConfirmacao;
			}
			set
			{
				if ((this._fat_tpConfirmacao != value))
				{
					this.SendPropertyChanging();
					this._fat_tpConfirmacao = value;
					this.SendPropertyChanged("fat_tpConfirmacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_numCartao", DbType="NVarChar(19)")]
		public string fat_numCartao
		{
			get
			{
				return this._fat_numCartao;
			}
			set
			{
				if ((this._fat_numCartao != value))
				{
					this.SendPropertyChanging();
					this._fat_numCartao = value;
					this.SendPropertyChanged("fat_numCartao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_bandeira", DbType="NVarChar(15)")]
		public string fat_bandeira
		{
			get
			{
				return this._fat_bandeira;
			}
			set
			{
				if ((this._fat_bandeira != value))
				{
					this.SendPropertyChanging();
					this._fat_bandeira = value;
					this.SendPropertyChanged("fat_bandeira");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_rede", DbType="NVarChar(25)")]
		public string fat_rede
		{
			get
			{
				return this._fat_rede;
			}
			set
			{
				if ((this._fat_rede != value))
				{
					this.SendPropertyChanging();
					this._fat_rede = value;
					this.SendPropertyChanged("fat_rede");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_financiamento", DbType="NVarChar(20)")]
		public string fat_financiamento
		{
			get
			{
				return this._fat_financiamento;
			}
			set
			{
				if ((this._fat_financiamento != value))
				{
					this.SendPropertyChanging();
					this._fat_financiamento = value;
					this.SendPropertyChanged("fat_financiamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_dataTransacao", DbType="DateTime")]
		public System.Nullable<System.DateTime> fat_dataTransacao
		{
			get
			{
				return this._fat_dataTransacao;
			}
			set
			{
				if ((this._fat_dataTransacao != value))
				{
					this.SendPropertyChanging();
					this._fat_dataTransacao = value;
					this.SendPropertyChanged("fat_dataTransacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_numeroTef", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int fat_numeroTef
		{
			get
			{
				return this._fat_numeroTef;
			}
			set
			{
				if ((this._fat_numeroTef != value))
				{
					this.SendPropertyChanging();
					this._fat_numeroTef = value;
					this.SendPropertyChanged("fat_numeroTef");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_indStatus", DbType="Int NOT NULL")]
		public int fat_indStatus
		{
			get
			{
				return this._fat_indStatus;
			}
			set
			{
				if ((this._fat_indStatus != value))
				{
					this.SendPropertyChanging();
					this._fat_indStatus = value;
					this.SendPropertyChanged("fat_indStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_arqRetorno", DbType="NVarChar(MAX)")]
		public string fat_arqRetorno
		{
			get
			{
				return this._fat_arqRetorno;
			}
			set
			{
				if ((this._fat_arqRetorno != value))
				{
					this.SendPropertyChanging();
					this._fat_arqRetorno = value;
					this.SendPropertyChanged("fat_arqRetorno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idEnvio", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> sys_idEnvio
		{
			get
			{
				return this._sys_idEnvio;
			}
			set
			{
				if ((this._sys_idEnvio != value))
				{
					this.SendPropertyChanging();
					this._sys_idEnvio = value;
					this.SendPropertyChanged("sys_idEnvio");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idEnvioPag", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> sys_idEnvioPag
		{
			get
			{
				return this._sys_idEnvioPag;
			}
			set
			{
				if ((this._sys_idEnvioPag != value))
				{
					this.SendPropertyChanging();
					this._sys_idEnvioPag = value;
					this.SendPropertyChanged("sys_idEnvioPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovFaturaPags_tbMovFaturaTefs", Storage="_tbMovFaturaPags", ThisKey="fat_idFaturaPag", OtherKey="fat_idFaturaPag", IsForeignKey=true, DeleteRule="CASCADE")]
		public tbMovFaturaPags tbMovFaturaPags
		{
			get
			{
				return this._tbMovFaturaPags.Entity;
			}
			set
			{
				tbMovFaturaPags previousValue = this._tbMovFaturaPags.Entity;
				if (((previousValue != value) 
							|| (this._tbMovFaturaPags.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovFaturaPags.Entity = null;
						previousValue.tbMovFaturaTefs.Remove(this);
					}
					this._tbMovFaturaPags.Entity = value;
					if ((value != null))
					{
						value.tbMovFaturaTefs.Add(this);
						this._fat_idFaturaPag = value.fat_idFaturaPag;
					}
					else
					{
						this._fat_idFaturaPag = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("tbMovFaturaPags");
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
