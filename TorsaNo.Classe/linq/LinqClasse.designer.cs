#pragma warning disable 1591

namespace TorsaNo.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_versao")]
	public class config_versao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_versao;
		
		private int _cfgid_sistema;
		
		private int _cfg_versao;
		
		private int _cfg_versaoapp;
		
		private string _cfg_descversao;
		
		private System.DateTime _cfg_data;
		
		private int _cfg_tpamb;
		
		private int _cfg_atualizado;
		
		private EntitySet<config_prog> _config_prog;
		
		private EntitySet<config_tabela> _config_tabela;
		
		public config_versao()
		{
			this._config_prog = new EntitySet<config_prog>(new Action<config_prog>(this.attach_config_prog), new Action<config_prog>(this.detach_config_prog));
			this._config_tabela = new EntitySet<config_tabela>(new Action<config_tabela>(this.attach_config_tabela), new Action<config_tabela>(this.detach_config_tabela));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_versao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_versao
		{
			get
			{
				return this._cfgid_versao;
			}
			set
			{
				if ((this._cfgid_versao != value))
				{
					this.SendPropertyChanging();
					this._cfgid_versao = value;
					this.SendPropertyChanged("cfgid_versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_sistema", DbType="Int NOT NULL")]
		public int cfgid_sistema
		{
			get
			{
				return this._cfgid_sistema;
			}
			set
			{
				if ((this._cfgid_sistema != value))
				{
					this.SendPropertyChanging();
					this._cfgid_sistema = value;
					this.SendPropertyChanged("cfgid_sistema");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_versao", DbType="Int NOT NULL")]
		public int cfg_versao
		{
			get
			{
				return this._cfg_versao;
			}
			set
			{
				if ((this._cfg_versao != value))
				{
					this.SendPropertyChanging();
					this._cfg_versao = value;
					this.SendPropertyChanged("cfg_versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_versaoapp", DbType="Int NOT NULL")]
		public int cfg_versaoapp
		{
			get
			{
				return this._cfg_versaoapp;
			}
			set
			{
				if ((this._cfg_versaoapp != value))
				{
					this.SendPropertyChanging();
					this._cfg_versaoapp = value;
					this.SendPropertyChanged("cfg_versaoapp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descversao", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string cfg_descversao
		{
			get
			{
				return this._cfg_descversao;
			}
			set
			{
				if ((this._cfg_descversao != value))
				{
					this.SendPropertyChanging();
					this._cfg_descversao = value;
					this.SendPropertyChanged("cfg_descversao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_data", DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data
		{
			get
			{
				return this._cfg_data;
			}
			set
			{
				if ((this._cfg_data != value))
				{
					this.SendPropertyChanging();
					this._cfg_data = value;
					this.SendPropertyChanged("cfg_data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tpamb", DbType="Int NOT NULL")]
		public int cfg_tpamb
		{
			get
			{
				return this._cfg_tpamb;
			}
			set
			{
				if ((this._cfg_tpamb != value))
				{
					this.SendPropertyChanging();
					this._cfg_tpamb = value;
					this.SendPropertyChanged("cfg_tpamb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_atualizado", DbType="Int NOT NULL")]
		public int cfg_atualizado
		{
			get
			{
				return this._cfg_atualizado;
			}
			set
			{
				if ((this._cfg_atualizado != value))
				{
					this.SendPropertyChanging();
					this._cfg_atualizado = value;
					this.SendPropertyChanged("cfg_atualizado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_prog", Storage="_config_prog", ThisKey="cfgid_versao", OtherKey="cfgid_versao")]
		public EntitySet<config_prog> config_prog
		{
			get
			{
				return this._config_prog;
			}
			set
			{
				this._config_prog.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_tabela", Storage="_config_tabela", ThisKey="cfgid_versao", OtherKey="cfgid_versao")]
		public EntitySet<config_tabela> config_tabela
		{
			get
			{
				return this._config_tabela;
			}
			set
			{
				this._config_tabela.Assign(value);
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
		
		private void attach_config_prog(config_prog entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = this;
		}
		
		private void detach_config_prog(config_prog entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = null;
		}
		
		private void attach_config_tabela(config_tabela entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = this;
		}
		
		private void detach_config_tabela(config_tabela entity)
		{
			this.SendPropertyChanging();
			entity.config_versao = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPostoAbast")]
	public class tbPostoAbast : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _pos_idAbastecida;
		
		private string _pos_nBico;

		private string _pos_arqRetorno;
		
		private decimal _pos_vTot;
		
		private decimal _pos_qLitros;
		
		private decimal _pos_vLitro;
		
		private int _pos_tAbast;
		
		private System.DateTime _pos_dAbast;
		
		private string _pos_nSerie;

		private int _pos_nAbast;

		private decimal _pos_nEncerranteInicial;

		private decimal _pos_nEncerranteFinal;

		private string _pos_idFrentista;

		private string _pos_idCliente;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private int _pos_indStatus;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		public tbPostoAbast()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idAbastecida", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pos_idAbastecida
		{
			get
			{
				return this._pos_idAbastecida;
			}
			set
			{
				if ((this._pos_idAbastecida != value))
				{
					this.SendPropertyChanging();
					this._pos_idAbastecida = value;
					this.SendPropertyChanged("pos_idAbastecida");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nBico", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string pos_nBico
		{
			get
			{
				return this._pos_nBico;
			}
			set
			{
				if ((this._pos_nBico != value))
				{
					this.SendPropertyChanging();
					this._pos_nBico = value;
					this.SendPropertyChanged("pos_nBico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_arqRetorno", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string pos_arqRetorno
		{
			get
			{
				return this._pos_arqRetorno;
			}
			set
			{
				if ((this._pos_arqRetorno != value))
				{
					this.SendPropertyChanging();
					this._pos_arqRetorno = value;
					this.SendPropertyChanged("pos_arqRetorno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vTot", DbType="Decimal(6,2) NOT NULL")]
		public decimal pos_vTot
		{
			get
			{
				return this._pos_vTot;
			}
			set
			{
				if ((this._pos_vTot != value))
				{
					this.SendPropertyChanging();
					this._pos_vTot = value;
					this.SendPropertyChanged("pos_vTot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_qLitros", DbType="Decimal(9,4) NOT NULL")]
		public decimal pos_qLitros
		{
			get
			{
				return this._pos_qLitros;
			}
			set
			{
				if ((this._pos_qLitros != value))
				{
					this.SendPropertyChanging();
					this._pos_qLitros = value;
					this.SendPropertyChanged("pos_qLitros");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vLitro", DbType="Decimal(6,3) NOT NULL")]
		public decimal pos_vLitro
		{
			get
			{
				return this._pos_vLitro;
			}
			set
			{
				if ((this._pos_vLitro != value))
				{
					this.SendPropertyChanging();
					this._pos_vLitro = value;
					this.SendPropertyChanged("pos_vLitro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_tAbast", DbType="Int NOT NULL")]
		public int pos_tAbast
		{
			get
			{
				return this._pos_tAbast;
			}
			set
			{
				if ((this._pos_tAbast != value))
				{
					this.SendPropertyChanging();
					this._pos_tAbast = value;
					this.SendPropertyChanged("pos_tAbast");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_dAbast", DbType="DateTime NOT NULL")]
		public System.DateTime pos_dAbast
		{
			get
			{
				return this._pos_dAbast;
			}
			set
			{
				if ((this._pos_dAbast != value))
				{
					this.SendPropertyChanging();
					this._pos_dAbast = value;
					this.SendPropertyChanged("pos_dAbast");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nSerie", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string pos_nSerie
		{
			get
			{
				return this._pos_nSerie;
			}
			set
			{
				if ((this._pos_nSerie != value))
				{
					this.SendPropertyChanging();
					this._pos_nSerie = value;
					this.SendPropertyChanged("pos_nSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nAbast", DbType="Int NOT NULL")]
		public int pos_nAbast
		{
			get
			{
				return this._pos_nAbast;
			}
			set
			{
				if ((this._pos_nAbast != value))
				{
					this.SendPropertyChanging();
					this._pos_nAbast = value;
					this.SendPropertyChanged("pos_nAbast");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteInicial", DbType="Decimal(16,2) NOT NULL")]
		public decimal pos_nEncerranteInicial
		{
			get
			{
				return this._pos_nEncerranteInicial;
			}
			set
			{
				if ((this._pos_nEncerranteInicial != value))
				{
					this.SendPropertyChanging();
					this._pos_nEncerranteInicial = value;
					this.SendPropertyChanged("pos_nEncerranteInicial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteFinal", DbType="Decimal(16,2) NOT NULL")]
		public decimal pos_nEncerranteFinal
		{
			get
			{
				return this._pos_nEncerranteFinal;
			}
			set
			{
				if ((this._pos_nEncerranteFinal != value))
				{
					this.SendPropertyChanging();
					this._pos_nEncerranteFinal = value;
					this.SendPropertyChanged("pos_nEncerranteFinal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idFrentista", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string pos_idFrentista
		{
			get
			{
				return this._pos_idFrentista;
			}
			set
			{
				if ((this._pos_idFrentista != value))
				{
					this.SendPropertyChanging();
					this._pos_idFrentista = value;
					this.SendPropertyChanged("pos_idFrentista");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idCliente", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string pos_idCliente
		{
			get
			{
				return this._pos_idCliente;
			}
			set
			{
				if ((this._pos_idCliente != value))
				{
					this.SendPropertyChanging();
					this._pos_idCliente = value;
					this.SendPropertyChanged("pos_idCliente");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_indStatus", DbType="Int NOT NULL")]
		public int pos_indStatus
		{
			get
			{
				return this._pos_indStatus;
			}
			set
			{
				if ((this._pos_indStatus != value))
				{
					this.SendPropertyChanging();
					this._pos_indStatus = value;
					this.SendPropertyChanged("pos_indStatus");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPostoReceber")]
	public class tbPostoReceber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _pos_idReceber;
		
		private string _pos_arqRetorno;
		
		private System.DateTime _sys_dInsert;
		
		public tbPostoReceber()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idReceber", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pos_idReceber
		{
			get
			{
				return this._pos_idReceber;
			}
			set
			{
				if ((this._pos_idReceber != value))
				{
					this.SendPropertyChanging();
					this._pos_idReceber = value;
					this.SendPropertyChanged("pos_idReceber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_arqRetorno", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string pos_arqRetorno
		{
			get
			{
				return this._pos_arqRetorno;
			}
			set
			{
				if ((this._pos_arqRetorno != value))
				{
					this.SendPropertyChanging();
					this._pos_arqRetorno = value;
					this.SendPropertyChanged("pos_arqRetorno");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPostoReceberLog")]
	public class tbPostoReceberLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _pos_idLog;
		
		private string _pos_arqRetorno;
		
		private int _pos_indStatus;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		public tbPostoReceberLog()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idLog", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid pos_idLog
		{
			get
			{
				return this._pos_idLog;
			}
			set
			{
				if ((this._pos_idLog != value))
				{
					this.SendPropertyChanging();
					this._pos_idLog = value;
					this.SendPropertyChanged("pos_idLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_arqRetorno", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string pos_arqRetorno
		{
			get
			{
				return this._pos_arqRetorno;
			}
			set
			{
				if ((this._pos_arqRetorno != value))
				{
					this.SendPropertyChanging();
					this._pos_arqRetorno = value;
					this.SendPropertyChanged("pos_arqRetorno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_indStatus", DbType="Int NOT NULL")]
		public int pos_indStatus
		{
			get
			{
				return this._pos_indStatus;
			}
			set
			{
				if ((this._pos_indStatus != value))
				{
					this.SendPropertyChanging();
					this._pos_indStatus = value;
					this.SendPropertyChanged("pos_indStatus");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPostoEncerrantesFinais")]
	public class vwPostoEncerrantesFinais
	{
		
		private string _pos_nBico;
		
		private System.Nullable<decimal> _pos_nEncerranteFinal;
		
		public vwPostoEncerrantesFinais()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nBico", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string pos_nBico
		{
			get
			{
				return this._pos_nBico;
			}
			set
			{
				if ((this._pos_nBico != value))
				{
					this._pos_nBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteFinal", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> pos_nEncerranteFinal
		{
			get
			{
				return this._pos_nEncerranteFinal;
			}
			set
			{
				if ((this._pos_nEncerranteFinal != value))
				{
					this._pos_nEncerranteFinal = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwRelatorioBasePosto")]
	public class vwRelatorioBasePosto
	{
		
		private int _mov_nnf;
		
		private string _mov_tpMov;
		
		private System.DateTime _mov_dhEmi;
		
		private int _mov_indStatus;
		
		private System.DateTime _pos_dAbast;
		
		private decimal _pos_qLitros;
		
		private decimal _pos_nEncerranteInicial;
		
		private decimal _pos_nEncerranteFinal;
		
		private decimal _pos_vTot;
		
		private string _pos_nBico;
		
		private string _pos_descBico;
		
		private int _prod_idProduto;
		
		private string _prod_cProd;
		
		private string _prod_xProd;
		
		private string _cad_login;
		
		public vwRelatorioBasePosto()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nnf", DbType="Int NOT NULL")]
		public int mov_nnf
		{
			get
			{
				return this._mov_nnf;
			}
			set
			{
				if ((this._mov_nnf != value))
				{
					this._mov_nnf = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mov_tpMov
		{
			get
			{
				return this._mov_tpMov;
			}
			set
			{
				if ((this._mov_tpMov != value))
				{
					this._mov_tpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhEmi", DbType="DateTime NOT NULL")]
		public System.DateTime mov_dhEmi
		{
			get
			{
				return this._mov_dhEmi;
			}
			set
			{
				if ((this._mov_dhEmi != value))
				{
					this._mov_dhEmi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
		public int mov_indStatus
		{
			get
			{
				return this._mov_indStatus;
			}
			set
			{
				if ((this._mov_indStatus != value))
				{
					this._mov_indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_dAbast", DbType="DateTime NOT NULL")]
		public System.DateTime pos_dAbast
		{
			get
			{
				return this._pos_dAbast;
			}
			set
			{
				if ((this._pos_dAbast != value))
				{
					this._pos_dAbast = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_qLitros", DbType="Decimal(9,4) NOT NULL")]
		public decimal pos_qLitros
		{
			get
			{
				return this._pos_qLitros;
			}
			set
			{
				if ((this._pos_qLitros != value))
				{
					this._pos_qLitros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteInicial", DbType="Decimal(16,2) NOT NULL")]
		public decimal pos_nEncerranteInicial
		{
			get
			{
				return this._pos_nEncerranteInicial;
			}
			set
			{
				if ((this._pos_nEncerranteInicial != value))
				{
					this._pos_nEncerranteInicial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteFinal", DbType="Decimal(16,2) NOT NULL")]
		public decimal pos_nEncerranteFinal
		{
			get
			{
				return this._pos_nEncerranteFinal;
			}
			set
			{
				if ((this._pos_nEncerranteFinal != value))
				{
					this._pos_nEncerranteFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vTot", DbType="Decimal(6,2) NOT NULL")]
		public decimal pos_vTot
		{
			get
			{
				return this._pos_vTot;
			}
			set
			{
				if ((this._pos_vTot != value))
				{
					this._pos_vTot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nBico", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string pos_nBico
		{
			get
			{
				return this._pos_nBico;
			}
			set
			{
				if ((this._pos_nBico != value))
				{
					this._pos_nBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_descBico", DbType="NVarChar(50)")]
		public string pos_descBico
		{
			get
			{
				return this._pos_descBico;
			}
			set
			{
				if ((this._pos_descBico != value))
				{
					this._pos_descBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProduto", DbType="Int NOT NULL")]
		public int prod_idProduto
		{
			get
			{
				return this._prod_idProduto;
			}
			set
			{
				if ((this._prod_idProduto != value))
				{
					this._prod_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cProd", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string prod_cProd
		{
			get
			{
				return this._prod_cProd;
			}
			set
			{
				if ((this._prod_cProd != value))
				{
					this._prod_cProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_xProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string prod_xProd
		{
			get
			{
				return this._prod_xProd;
			}
			set
			{
				if ((this._prod_xProd != value))
				{
					this._prod_xProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_login", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string cad_login
		{
			get
			{
				return this._cad_login;
			}
			set
			{
				if ((this._cad_login != value))
				{
					this._cad_login = value;
				}
			}
		}
	}
	
	public class fc_tbPostoAbastResult
	{
		
		private System.Guid _pos_idAbastecida;
		
		private string _pos_nBico;
		
		private System.Nullable<decimal> _pos_vTot;
		
		private System.Nullable<decimal> _pos_qLitros;
		
		private System.Nullable<decimal> _pos_vLitro;
		
		private System.DateTime _pos_dAbast;
		
		private string _pos_idFrentista;
		
		public fc_tbPostoAbastResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idAbastecida", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid pos_idAbastecida
		{
			get
			{
				return this._pos_idAbastecida;
			}
			set
			{
				if ((this._pos_idAbastecida != value))
				{
					this._pos_idAbastecida = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nBico", DbType="NVarChar(2)")]
		public string pos_nBico
		{
			get
			{
				return this._pos_nBico;
			}
			set
			{
				if ((this._pos_nBico != value))
				{
					this._pos_nBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vTot", DbType="Decimal(6,2)")]
		public System.Nullable<decimal> pos_vTot
		{
			get
			{
				return this._pos_vTot;
			}
			set
			{
				if ((this._pos_vTot != value))
				{
					this._pos_vTot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_qLitros", DbType="Decimal(9,4)")]
		public System.Nullable<decimal> pos_qLitros
		{
			get
			{
				return this._pos_qLitros;
			}
			set
			{
				if ((this._pos_qLitros != value))
				{
					this._pos_qLitros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vLitro", DbType="Decimal(6,3)")]
		public System.Nullable<decimal> pos_vLitro
		{
			get
			{
				return this._pos_vLitro;
			}
			set
			{
				if ((this._pos_vLitro != value))
				{
					this._pos_vLitro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_dAbast", DbType="DateTime NOT NULL")]
		public System.DateTime pos_dAbast
		{
			get
			{
				return this._pos_dAbast;
			}
			set
			{
				if ((this._pos_dAbast != value))
				{
					this._pos_dAbast = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idFrentista", DbType="NVarChar(100)")]
		public string pos_idFrentista
		{
			get
			{
				return this._pos_idFrentista;
			}
			set
			{
				if ((this._pos_idFrentista != value))
				{
					this._pos_idFrentista = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
