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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroPagamentos")]
	public class tbCadastroPagamentos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cad_idPagamento;
		
		private int _cad_idTabPreco;
		
		private string _cad_descPagamento;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbCadastroDados> _tbCadastroDados;
		
		private EntitySet<tbPagOpcoes> _tbPagOpcoes;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbProdutoTabPrecos> _tbProdutoTabPrecos;
		
    public tbCadastroPagamentos()
    {
      _tbCadastroDados = new EntitySet<tbCadastroDados>(new Action<tbCadastroDados>(this.attach_tbCadastroDados), new Action<tbCadastroDados>(this.detach_tbCadastroDados));
      _tbPagOpcoes = new EntitySet<tbPagOpcoes>(new Action<tbPagOpcoes>(this.attach_tbPagOpcoes), new Action<tbPagOpcoes>(this.detach_tbPagOpcoes));
      this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
      this._tbProdutoTabPrecos = default(EntityRef<tbProdutoTabPrecos>);
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idPagamento", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cad_idPagamento
		{
			get
			{
				return this._cad_idPagamento;
			}
			set
			{
        if ((this._cad_idPagamento != value))
        {
          this.SendPropertyChanging();
          this._cad_idPagamento = value;
          this.SendPropertyChanged("cad_idPagamento");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idTabPreco", DbType="Int NOT NULL")]
		public int cad_idTabPreco
		{
			get
			{
				return this._cad_idTabPreco;
			}
			set
			{
        if ((this._cad_idTabPreco != value))
        {
          if (this._tbProdutoTabPrecos.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._cad_idTabPreco = value;
          this.SendPropertyChanged("cad_idTabPreco");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_descPagamento", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string cad_descPagamento
		{
			get
			{
				return this._cad_descPagamento;
			}
			set
			{
        if ((this._cad_descPagamento != value))
        {
          this.SendPropertyChanging();
          this._cad_descPagamento = value;
          this.SendPropertyChanged("cad_descPagamento");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroPagamentos_tbCadastroDados", Storage="_tbCadastroDados", ThisKey="cad_idPagamento", OtherKey="cad_idPagamento")]
		public EntitySet<tbCadastroDados> tbCadastroDados
		{
			get
			{
				return this._tbCadastroDados;
			}
			set
			{
				this._tbCadastroDados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroPagamentos_tbPagOpcoes", Storage="_tbPagOpcoes", ThisKey="cad_idPagamento", OtherKey="pag_idCadastroPag")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbCadastroPagamentos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.tbCadastroPagamentos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbCadastroPagamentos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoTabPrecos_tbCadastroPagamentos", Storage="_tbProdutoTabPrecos", ThisKey="cad_idTabPreco", OtherKey="pro_idTabPreco", IsForeignKey=true)]
		public tbProdutoTabPrecos tbProdutoTabPrecos
		{
			get
			{
        return this._tbProdutoTabPrecos.Entity;
			}
			set
			{
				tbProdutoTabPrecos previousValue = this._tbProdutoTabPrecos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoTabPrecos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoTabPrecos.Entity = null;
						previousValue.tbCadastroPagamentos.Remove(this);
					}
					this._tbProdutoTabPrecos.Entity = value;
					if ((value != null))
					{
						value.tbCadastroPagamentos.Add(this);
						this._cad_idTabPreco = value.pro_idTabPreco;
					}
					else
					{
						this._cad_idTabPreco = default(int);
					}
					this.SendPropertyChanged("tbProdutoTabPrecos");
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

    private void attach_tbCadastroDados(tbCadastroDados entity)
    {
      this.SendPropertyChanging();
      entity.tbCadastroPagamentos = this;
    }

    private void detach_tbCadastroDados(tbCadastroDados entity)
    {
      this.SendPropertyChanging();
      entity.tbCadastroPagamentos = null;
    }

    private void attach_tbPagOpcoes(tbPagOpcoes entity)
    {
      this.SendPropertyChanging();
      entity.tbCadastroPagamentos = this;
    }

    private void detach_tbPagOpcoes(tbPagOpcoes entity)
    {
      this.SendPropertyChanging();
      entity.tbCadastroPagamentos = null;
    }
  }

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroRegimes")]
	public class tbCadastroRegimes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cad_idRegime;
		
		private string _cad_descRegime;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
    public tbCadastroRegimes()
    {
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idRegime", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cad_idRegime
		{
			get
			{
				return this._cad_idRegime;
			}
			set
			{
        if ((this._cad_idRegime != value))
        {
          this.SendPropertyChanging();
          this._cad_idRegime = value;
          this.SendPropertyChanged("cad_idRegime");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_descRegime", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string cad_descRegime
		{
			get
			{
				return this._cad_descRegime;
			}
			set
			{
        if ((this._cad_descRegime != value))
        {
          this.SendPropertyChanging();
          this._cad_descRegime = value;
          this.SendPropertyChanged("cad_descRegime");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCaixaConfigs")]
	public class tbCaixaConfigs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cai_idConfig;
		
		private int _cai_idCaixa;
		
		private int _cai_cod;
		
		private string _cai_descConfig;
		
		private string _cai_vConfig;
		
		private string _cai_xGrupoConfig;
		
		private int _cai_xWidth;
		
		private decimal _cai_xVmin;
		
		private decimal _cai_xVmax;
		
		private decimal _cai_xAcresc;
		
		private int _cai_xTpControle;
		
		private string _cai_xTpTxtZenlenex;
		
		private string _cai_xItemDropZenlenex;
		
		private int _cai_xOrdem;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbCaixaDados> _tbCaixaDados;
		
    public tbCaixaConfigs()
    {
      this._tbCaixaDados = default(EntityRef<tbCaixaDados>);
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_idConfig", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cai_idConfig
		{
			get
			{
				return this._cai_idConfig;
			}
			set
			{
        if ((this._cai_idConfig != value))
        {
          this.SendPropertyChanging();
          this._cai_idConfig = value;
          this.SendPropertyChanged("cai_idConfig");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_idCaixa", DbType="Int NOT NULL")]
		public int cai_idCaixa
		{
			get
			{
				return this._cai_idCaixa;
			}
			set
			{
        if ((this._cai_idCaixa != value))
        {
          if (this._tbCaixaDados.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._cai_idCaixa = value;
          this.SendPropertyChanged("cai_idCaixa");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_cod", DbType="Int NOT NULL")]
		public int cai_cod
		{
			get
			{
				return this._cai_cod;
			}
			set
			{
        if ((this._cai_cod != value))
        {
          this.SendPropertyChanging();
          this._cai_cod = value;
          this.SendPropertyChanged("cai_cod");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_descConfig", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cai_descConfig
		{
			get
			{
				return this._cai_descConfig;
			}
			set
			{
        if ((this._cai_descConfig != value))
        {
          this.SendPropertyChanging();
          this._cai_descConfig = value;
          this.SendPropertyChanged("cai_descConfig");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_vConfig", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cai_vConfig
		{
			get
			{
				return this._cai_vConfig;
			}
			set
			{
        if ((this._cai_vConfig != value))
        {
          this.SendPropertyChanging();
          this._cai_vConfig = value;
          this.SendPropertyChanged("cai_vConfig");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xGrupoConfig", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cai_xGrupoConfig
		{
			get
			{
				return this._cai_xGrupoConfig;
			}
			set
			{
        if ((this._cai_xGrupoConfig != value))
        {
          this.SendPropertyChanging();
          this._cai_xGrupoConfig = value;
          this.SendPropertyChanged("cai_xGrupoConfig");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xWidth", DbType="Int NOT NULL")]
		public int cai_xWidth
		{
			get
			{
				return this._cai_xWidth;
			}
			set
			{
        if ((this._cai_xWidth != value))
        {
          this.SendPropertyChanging();
          this._cai_xWidth = value;
          this.SendPropertyChanged("cai_xWidth");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xVmin", DbType="Decimal(15,4) NOT NULL")]
		public decimal cai_xVmin
		{
			get
			{
				return this._cai_xVmin;
			}
			set
			{
        if ((this._cai_xVmin != value))
        {
          this.SendPropertyChanging();
          this._cai_xVmin = value;
          this.SendPropertyChanged("cai_xVmin");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xVmax", DbType="Decimal(15,4) NOT NULL")]
		public decimal cai_xVmax
		{
			get
			{
				return this._cai_xVmax;
			}
			set
			{
        if ((this._cai_xVmax != value))
        {
          this.SendPropertyChanging();
          this._cai_xVmax = value;
          this.SendPropertyChanged("cai_xVmax");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xAcresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal cai_xAcresc
		{
			get
			{
				return this._cai_xAcresc;
			}
			set
			{
        if ((this._cai_xAcresc != value))
        {
          this.SendPropertyChanging();
          this._cai_xAcresc = value;
          this.SendPropertyChanged("cai_xAcresc");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xTpControle", DbType="Int NOT NULL")]
		public int cai_xTpControle
		{
			get
			{
				return this._cai_xTpControle;
			}
			set
			{
        if ((this._cai_xTpControle != value))
        {
          this.SendPropertyChanging();
          this._cai_xTpControle = value;
          this.SendPropertyChanged("cai_xTpControle");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xTpTxtZenlenex", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cai_xTpTxtZenlenex
		{
			get
			{
				return this._cai_xTpTxtZenlenex;
			}
			set
			{
        if ((this._cai_xTpTxtZenlenex != value))
        {
          this.SendPropertyChanging();
          this._cai_xTpTxtZenlenex = value;
          this.SendPropertyChanged("cai_xTpTxtZenlenex");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xItemDropZenlenex", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cai_xItemDropZenlenex
		{
			get
			{
				return this._cai_xItemDropZenlenex;
			}
			set
			{
        if ((this._cai_xItemDropZenlenex != value))
        {
          this.SendPropertyChanging();
          this._cai_xItemDropZenlenex = value;
          this.SendPropertyChanged("cai_xItemDropZenlenex");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_xOrdem", DbType="Int NOT NULL")]
		public int cai_xOrdem
		{
			get
			{
				return this._cai_xOrdem;
			}
			set
			{
        if ((this._cai_xOrdem != value))
        {
          this.SendPropertyChanging();
          this._cai_xOrdem = value;
          this.SendPropertyChanged("cai_xOrdem");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCaixaDados_tbCaixaConfigs", Storage="_tbCaixaDados", ThisKey="cai_idCaixa", OtherKey="cai_idCaixa", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbCaixaDados tbCaixaDados
		{
			get
			{
        return this._tbCaixaDados.Entity;
			}
			set
			{
				tbCaixaDados previousValue = this._tbCaixaDados.Entity;
				if (((previousValue != value) 
							|| (this._tbCaixaDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCaixaDados.Entity = null;
						previousValue.tbCaixaConfigs.Remove(this);
					}
					this._tbCaixaDados.Entity = value;
					if ((value != null))
					{
						value.tbCaixaConfigs.Add(this);
						this._cai_idCaixa = value.cai_idCaixa;
					}
					else
					{
						this._cai_idCaixa = default(int);
					}
					this.SendPropertyChanged("tbCaixaDados");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCaixaDados")]
	public class tbCaixaDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cai_idCaixa;
		
		private int _cai_numCaixa;
		
		private string _cai_chave;
		
		private int _cai_indStatus;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbCadastroDadoTefs> _tbCadastroDadoTefs;
		
		private EntitySet<tbCaixaConfigs> _tbCaixaConfigs;
		
		private EntitySet<tbMovSessoes> _tbMovSessoes;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
    public tbCaixaDados()
    {
      _tbCadastroDadoTefs = new EntitySet<tbCadastroDadoTefs>(new Action<tbCadastroDadoTefs>(this.attach_tbCadastroDadoTefs), new Action<tbCadastroDadoTefs>(this.detach_tbCadastroDadoTefs));
      _tbCaixaConfigs = new EntitySet<tbCaixaConfigs>(new Action<tbCaixaConfigs>(this.attach_tbCaixaConfigs), new Action<tbCaixaConfigs>(this.detach_tbCaixaConfigs));
      _tbMovSessoes = new EntitySet<tbMovSessoes>(new Action<tbMovSessoes>(this.attach_tbMovSessoes), new Action<tbMovSessoes>(this.detach_tbMovSessoes));
      this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_idCaixa", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cai_idCaixa
		{
			get
			{
				return this._cai_idCaixa;
			}
			set
			{
        if ((this._cai_idCaixa != value))
        {
          this.SendPropertyChanging();
          this._cai_idCaixa = value;
          this.SendPropertyChanged("cai_idCaixa");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_numCaixa", DbType="Int NOT NULL")]
		public int cai_numCaixa
		{
			get
			{
				return this._cai_numCaixa;
			}
			set
			{
        if ((this._cai_numCaixa != value))
        {
          this.SendPropertyChanging();
          this._cai_numCaixa = value;
          this.SendPropertyChanged("cai_numCaixa");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_chave", DbType="NVarChar(60)")]
		public string cai_chave
		{
			get
			{
				return this._cai_chave;
			}
			set
			{
        if ((this._cai_chave != value))
        {
          this.SendPropertyChanging();
          this._cai_chave = value;
          this.SendPropertyChanged("cai_chave");
        }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_indStatus", DbType="Int NOT NULL")]
		public int cai_indStatus
		{
			get
			{
				return this._cai_indStatus;
			}
			set
			{
        if ((this._cai_indStatus != value))
        {
          this.SendPropertyChanging();
          this._cai_indStatus = value;
          this.SendPropertyChanged("cai_indStatus");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCaixaDados_tbCadastroDadoTefs", Storage="_tbCadastroDadoTefs", ThisKey="cai_idCaixa", OtherKey="cad_idCaixa")]
		public EntitySet<tbCadastroDadoTefs> tbCadastroDadoTefs
		{
			get
			{
				return this._tbCadastroDadoTefs;
			}
			set
			{
				this._tbCadastroDadoTefs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCaixaDados_tbCaixaConfigs", Storage="_tbCaixaConfigs", ThisKey="cai_idCaixa", OtherKey="cai_idCaixa")]
		public EntitySet<tbCaixaConfigs> tbCaixaConfigs
		{
			get
			{
				return this._tbCaixaConfigs;
			}
			set
			{
				this._tbCaixaConfigs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCaixaDados_tbMovSessoes", Storage="_tbMovSessoes", ThisKey="cai_idCaixa", OtherKey="mov_idCaixa")]
		public EntitySet<tbMovSessoes> tbMovSessoes
		{
			get
			{
				return this._tbMovSessoes;
			}
			set
			{
				this._tbMovSessoes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbCaixaDados", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbCaixaDados.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbCaixaDados.Add(this);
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

    private void attach_tbCadastroDadoTefs(tbCadastroDadoTefs entity)
    {
      this.SendPropertyChanging();
      entity.tbCaixaDados = this;
    }

    private void detach_tbCadastroDadoTefs(tbCadastroDadoTefs entity)
    {
      this.SendPropertyChanging();
      entity.tbCaixaDados = null;
    }

    private void attach_tbCaixaConfigs(tbCaixaConfigs entity)
    {
      this.SendPropertyChanging();
      entity.tbCaixaDados = this;
    }

    private void detach_tbCaixaConfigs(tbCaixaConfigs entity)
    {
      this.SendPropertyChanging();
      entity.tbCaixaDados = null;
    }

    private void attach_tbMovSessoes(tbMovSessoes entity)
    {
      this.SendPropertyChanging();
      entity.tbCaixaDados = this;
    }

    private void detach_tbMovSessoes(tbMovSessoes entity)
    {
      this.SendPropertyChanging();
      entity.tbCaixaDados = null;
    }
  }
}

#pragma warning restore 1591
