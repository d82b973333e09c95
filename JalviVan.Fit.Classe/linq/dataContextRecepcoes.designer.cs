#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;
	
	public partial class fn_tbProdutoKitsResult
	{
		
		private System.Nullable<int> _idProduto;
		
		private string _cProd;
		
		private string _xProd;
		
		private System.Nullable<decimal> _vOrig;
		
		private System.Nullable<decimal> _qCom;
		
		private System.Nullable<decimal> _vProd;
		
		private System.Nullable<decimal> _vFrete;
		
		private System.Nullable<decimal> _vDesc;
		
		private System.Nullable<decimal> _vSeg;
		
		private System.Nullable<decimal> _vOutro;
		
		private System.Nullable<int> _adMov;
		
		private System.Nullable<int> _nSeqAdMov;
		
		private System.Nullable<int> _qTotAdMov;
		
		public fn_tbProdutoKitsResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProduto", DbType="Int")]
		public System.Nullable<int> idProduto
		{
			get
			{
				return this._idProduto;
			}
			set
			{
				if ((this._idProduto != value))
				{
					this._idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProd", DbType="NVarChar(60)")]
		public string cProd
		{
			get
			{
				return this._cProd;
			}
			set
			{
				if ((this._cProd != value))
				{
					this._cProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xProd", DbType="NVarChar(120)")]
		public string xProd
		{
			get
			{
				return this._xProd;
			}
			set
			{
				if ((this._xProd != value))
				{
					this._xProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOrig", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> vOrig
		{
			get
			{
				return this._vOrig;
			}
			set
			{
				if ((this._vOrig != value))
				{
					this._vOrig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qCom", DbType="Decimal(16,4)")]
		public System.Nullable<decimal> qCom
		{
			get
			{
				return this._qCom;
			}
			set
			{
				if ((this._qCom != value))
				{
					this._qCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProd", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vProd
		{
			get
			{
				return this._vProd;
			}
			set
			{
				if ((this._vProd != value))
				{
					this._vProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFrete", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vFrete
		{
			get
			{
				return this._vFrete;
			}
			set
			{
				if ((this._vFrete != value))
				{
					this._vFrete = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDesc
		{
			get
			{
				return this._vDesc;
			}
			set
			{
				if ((this._vDesc != value))
				{
					this._vDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vSeg", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vSeg
		{
			get
			{
				return this._vSeg;
			}
			set
			{
				if ((this._vSeg != value))
				{
					this._vSeg = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutro", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vOutro
		{
			get
			{
				return this._vOutro;
			}
			set
			{
				if ((this._vOutro != value))
				{
					this._vOutro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adMov", DbType="Int")]
		public System.Nullable<int> adMov
		{
			get
			{
				return this._adMov;
			}
			set
			{
				if ((this._adMov != value))
				{
					this._adMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nSeqAdMov", DbType="Int")]
		public System.Nullable<int> nSeqAdMov
		{
			get
			{
				return this._nSeqAdMov;
			}
			set
			{
				if ((this._nSeqAdMov != value))
				{
					this._nSeqAdMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qTotAdMov", DbType="Int")]
		public System.Nullable<int> qTotAdMov
		{
			get
			{
				return this._qTotAdMov;
			}
			set
			{
				if ((this._qTotAdMov != value))
				{
					this._qTotAdMov = value;
				}
			}
		}
	}
	
	public partial class fn_tbPromocaoRegrasResult
	{
		
		private System.Guid _prom_idPromocaoRegra;
		
		private System.Guid _prom_idPromocao;
		
		private int _prom_tpPromocao;
		
		private decimal _prom_qPromocao;
		
		private decimal _prom_vPromocao;
		
		private int _prom_idProduto;
		
		private string _prom_codProduto;
		
		private string _prom_descProduto;
		
		private decimal _prom_vProd;

		private int _prom_qItens;
		
		public fn_tbPromocaoRegrasResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_idPromocaoRegra", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid prom_idPromocaoRegra
		{
			get
			{
				return this._prom_idPromocaoRegra;
			}
			set
			{
				if ((this._prom_idPromocaoRegra != value))
				{
					this._prom_idPromocaoRegra = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_idPromocao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid prom_idPromocao
		{
			get
			{
				return this._prom_idPromocao;
			}
			set
			{
				if ((this._prom_idPromocao != value))
				{
					this._prom_idPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_tpPromocao", DbType="Int NOT NULL")]
		public int prom_tpPromocao
		{
			get
			{
				return this._prom_tpPromocao;
			}
			set
			{
				if ((this._prom_tpPromocao != value))
				{
					this._prom_tpPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_qPromocao", DbType="Decimal(16,4) NOT NULL")]
		public decimal prom_qPromocao
		{
			get
			{
				return this._prom_qPromocao;
			}
			set
			{
				if ((this._prom_qPromocao != value))
				{
					this._prom_qPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_vPromocao", DbType="Decimal(16,4) NOT NULL")]
		public decimal prom_vPromocao
		{
			get
			{
				return this._prom_vPromocao;
			}
			set
			{
				if ((this._prom_vPromocao != value))
				{
					this._prom_vPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_idProduto", DbType="Int NOT NULL")]
		public int prom_idProduto
		{
			get
			{
				return this._prom_idProduto;
			}
			set
			{
				if ((this._prom_idProduto != value))
				{
					this._prom_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_codProduto", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string prom_codProduto
		{
			get
			{
				return this._prom_codProduto;
			}
			set
			{
				if ((this._prom_codProduto != value))
				{
					this._prom_codProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string prom_descProduto
		{
			get
			{
				return this._prom_descProduto;
			}
			set
			{
				if ((this._prom_descProduto != value))
				{
					this._prom_descProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_vProd", DbType="Decimal(21,10) NOT NULL")]
		public decimal prom_vProd
		{
			get
			{
				return this._prom_vProd;
			}
			set
			{
				if ((this._prom_vProd != value))
				{
					this._prom_vProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prom_qItens", DbType="Int NOT NULL")]
		public int prom_qItens
		{
			get
			{
				return this._prom_qItens;
			}
			set
			{
				if ((this._prom_qItens != value))
				{
					this._prom_qItens = value;
				}
			}
		}
	}
	
	public partial class fn_tbPromocaoRegrasItensResult
	{
		
		private System.Guid _pro_idPromocaoItem;
		
		private int _pro_idProduto;
		
		private string _pro_codProduto;
		
		private string _pro_descProduto;
		
		private decimal _pro_vProd;
		
		public fn_tbPromocaoRegrasItensResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPromocaoItem", DbType="UniqueIdentifier NOT NULL")]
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
					this._pro_idPromocaoItem = value;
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
					this._pro_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
					this._pro_codProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="NVarChar(124) NOT NULL", CanBeNull=false)]
		public string pro_descProduto
		{
			get
			{
				return this._pro_descProduto;
			}
			set
			{
				if ((this._pro_descProduto != value))
				{
					this._pro_descProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vProd", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vProd
		{
			get
			{
				return this._pro_vProd;
			}
			set
			{
				if ((this._pro_vProd != value))
				{
					this._pro_vProd = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbsaurus_recepcoes")]
	public partial class dbRecepcoesDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		partial void OnCreated();
		
		public dbRecepcoesDataContext() : 
				base(global::JalviVan.Fit.Classe.Properties.Settings.Default.dbsaurus_recepcoesConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public dbRecepcoesDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbRecepcoesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbRecepcoesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbRecepcoesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<tbMovRecepcoes> tbMovRecepcoes
		{
			get
			{
				return this.GetTable<tbMovRecepcoes>();
			}
		}
		
		public System.Data.Linq.Table<tbMovRecepcoesLog> tbMovRecepcoesLog
		{
			get
			{
				return this.GetTable<tbMovRecepcoesLog>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovRecepcoes")]
	public partial class tbMovRecepcoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _mov_idRecepcao;
		
		private System.Nullable<System.Guid> _mov_idReg;
		
		private string _mov_chave;
		
		private int _mov_tpLanc;
		
		private int _mov_tpArqXml;
		
		private System.Xml.Linq.XElement _mov_arqXml;
		
		private int _mov_indStatus;
		
		private string _mov_motRevisao;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		partial void OnCreated();
		partial void Onmov_idRecepcaoChanging(System.Guid value);
		partial void Onmov_idRecepcaoChanged();
		partial void Onmov_idRegChanging(System.Nullable<System.Guid> value);
		partial void Onmov_idRegChanged();
		partial void Onmov_chaveChanging(string value);
		partial void Onmov_chaveChanged();
		partial void Onmov_tpLancChanging(int value);
		partial void Onmov_tpLancChanged();
		partial void Onmov_tpArqXmlChanging(int value);
		partial void Onmov_tpArqXmlChanged();
		partial void Onmov_arqXmlChanging(System.Xml.Linq.XElement value);
		partial void Onmov_arqXmlChanged();
		partial void Onmov_indStatusChanging(int value);
		partial void Onmov_indStatusChanged();
		partial void Onmov_motRevisaoChanging(string value);
		partial void Onmov_motRevisaoChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		
		public tbMovRecepcoes()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idRecepcao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid mov_idRecepcao
		{
			get
			{
				return this._mov_idRecepcao;
			}
			set
			{
				if ((this._mov_idRecepcao != value))
				{
					this.Onmov_idRecepcaoChanging(value);
					this.SendPropertyChanging();
					this._mov_idRecepcao = value;
					this.SendPropertyChanged("mov_idRecepcao");
					this.Onmov_idRecepcaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idReg", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> mov_idReg
		{
			get
			{
				return this._mov_idReg;
			}
			set
			{
				if ((this._mov_idReg != value))
				{
					this.Onmov_idRegChanging(value);
					this.SendPropertyChanging();
					this._mov_idReg = value;
					this.SendPropertyChanged("mov_idReg");
					this.Onmov_idRegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_chave", DbType="NVarChar(60)")]
		public string mov_chave
		{
			get
			{
				return this._mov_chave;
			}
			set
			{
				if ((this._mov_chave != value))
				{
					this.Onmov_chaveChanging(value);
					this.SendPropertyChanging();
					this._mov_chave = value;
					this.SendPropertyChanged("mov_chave");
					this.Onmov_chaveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpLanc", DbType="Int NOT NULL")]
		public int mov_tpLanc
		{
			get
			{
				return this._mov_tpLanc;
			}
			set
			{
				if ((this._mov_tpLanc != value))
				{
					this.Onmov_tpLancChanging(value);
					this.SendPropertyChanging();
					this._mov_tpLanc = value;
					this.SendPropertyChanged("mov_tpLanc");
					this.Onmov_tpLancChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpArqXml", DbType="Int NOT NULL")]
		public int mov_tpArqXml
		{
			get
			{
				return this._mov_tpArqXml;
			}
			set
			{
				if ((this._mov_tpArqXml != value))
				{
					this.Onmov_tpArqXmlChanging(value);
					this.SendPropertyChanging();
					this._mov_tpArqXml = value;
					this.SendPropertyChanged("mov_tpArqXml");
					this.Onmov_tpArqXmlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_arqXml", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement mov_arqXml
		{
			get
			{
				return this._mov_arqXml;
			}
			set
			{
				if ((this._mov_arqXml != value))
				{
					this.Onmov_arqXmlChanging(value);
					this.SendPropertyChanging();
					this._mov_arqXml = value;
					this.SendPropertyChanged("mov_arqXml");
					this.Onmov_arqXmlChanged();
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
					this.Onmov_indStatusChanging(value);
					this.SendPropertyChanging();
					this._mov_indStatus = value;
					this.SendPropertyChanged("mov_indStatus");
					this.Onmov_indStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_motRevisao", DbType="NVarChar(4000)")]
		public string mov_motRevisao
		{
			get
			{
				return this._mov_motRevisao;
			}
			set
			{
				if ((this._mov_motRevisao != value))
				{
					this.Onmov_motRevisaoChanging(value);
					this.SendPropertyChanging();
					this._mov_motRevisao = value;
					this.SendPropertyChanged("mov_motRevisao");
					this.Onmov_motRevisaoChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovRecepcoesLog")]
	public partial class tbMovRecepcoesLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _mov_idRecepcao;
		
		private System.Nullable<System.Guid> _mov_idReg;
		
		private string _mov_chave;
		
		private int _mov_tpLanc;
		
		private int _mov_tpArqXml;
		
		private System.Xml.Linq.XElement _mov_arqXml;
		
		private int _mov_indStatus;
		
		private string _mov_motRevisao;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		partial void OnCreated();
		partial void Onmov_idRecepcaoChanging(System.Guid value);
		partial void Onmov_idRecepcaoChanged();
		partial void Onmov_idRegChanging(System.Nullable<System.Guid> value);
		partial void Onmov_idRegChanged();
		partial void Onmov_chaveChanging(string value);
		partial void Onmov_chaveChanged();
		partial void Onmov_tpLancChanging(int value);
		partial void Onmov_tpLancChanged();
		partial void Onmov_tpArqXmlChanging(int value);
		partial void Onmov_tpArqXmlChanged();
		partial void Onmov_arqXmlChanging(System.Xml.Linq.XElement value);
		partial void Onmov_arqXmlChanged();
		partial void Onmov_indStatusChanging(int value);
		partial void Onmov_indStatusChanged();
		partial void Onmov_motRevisaoChanging(string value);
		partial void Onmov_motRevisaoChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		
		public tbMovRecepcoesLog()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idRecepcao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid mov_idRecepcao
		{
			get
			{
				return this._mov_idRecepcao;
			}
			set
			{
				if ((this._mov_idRecepcao != value))
				{
					this.Onmov_idRecepcaoChanging(value);
					this.SendPropertyChanging();
					this._mov_idRecepcao = value;
					this.SendPropertyChanged("mov_idRecepcao");
					this.Onmov_idRecepcaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idReg", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> mov_idReg
		{
			get
			{
				return this._mov_idReg;
			}
			set
			{
				if ((this._mov_idReg != value))
				{
					this.Onmov_idRegChanging(value);
					this.SendPropertyChanging();
					this._mov_idReg = value;
					this.SendPropertyChanged("mov_idReg");
					this.Onmov_idRegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_chave", DbType="NVarChar(60)")]
		public string mov_chave
		{
			get
			{
				return this._mov_chave;
			}
			set
			{
				if ((this._mov_chave != value))
				{
					this.Onmov_chaveChanging(value);
					this.SendPropertyChanging();
					this._mov_chave = value;
					this.SendPropertyChanged("mov_chave");
					this.Onmov_chaveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpLanc", DbType="Int NOT NULL")]
		public int mov_tpLanc
		{
			get
			{
				return this._mov_tpLanc;
			}
			set
			{
				if ((this._mov_tpLanc != value))
				{
					this.Onmov_tpLancChanging(value);
					this.SendPropertyChanging();
					this._mov_tpLanc = value;
					this.SendPropertyChanged("mov_tpLanc");
					this.Onmov_tpLancChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpArqXml", DbType="Int NOT NULL")]
		public int mov_tpArqXml
		{
			get
			{
				return this._mov_tpArqXml;
			}
			set
			{
				if ((this._mov_tpArqXml != value))
				{
					this.Onmov_tpArqXmlChanging(value);
					this.SendPropertyChanging();
					this._mov_tpArqXml = value;
					this.SendPropertyChanged("mov_tpArqXml");
					this.Onmov_tpArqXmlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_arqXml", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement mov_arqXml
		{
			get
			{
				return this._mov_arqXml;
			}
			set
			{
				if ((this._mov_arqXml != value))
				{
					this.Onmov_arqXmlChanging(value);
					this.SendPropertyChanging();
					this._mov_arqXml = value;
					this.SendPropertyChanged("mov_arqXml");
					this.Onmov_arqXmlChanged();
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
					this.Onmov_indStatusChanging(value);
					this.SendPropertyChanging();
					this._mov_indStatus = value;
					this.SendPropertyChanged("mov_indStatus");
					this.Onmov_indStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_motRevisao", DbType="NVarChar(4000)")]
		public string mov_motRevisao
		{
			get
			{
				return this._mov_motRevisao;
			}
			set
			{
				if ((this._mov_motRevisao != value))
				{
					this.Onmov_motRevisaoChanging(value);
					this.SendPropertyChanging();
					this._mov_motRevisao = value;
					this.SendPropertyChanged("mov_motRevisao");
					this.Onmov_motRevisaoChanged();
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
