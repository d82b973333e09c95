#pragma warning disable 1591

namespace TorsaNo.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbtorsano")]
	public partial class dbsaurusDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Construtores de Extensibilidade
    partial void OnCreated();
    #endregion
    
		public dbsaurusDataContext() : 
				base(global::TorsaNo.Classe.Properties.Settings.Default.dbtorsanoConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public dbsaurusDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbsaurusDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbsaurusDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbsaurusDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public System.Data.Linq.Table<config_audit> config_audit
		{
			get
			{
				return this.GetTable<config_audit>();
			}
		}

		public System.Data.Linq.Table<tbPostoRevisar> tbPostoRevisar
		{
			get
			{
				return this.GetTable<tbPostoRevisar>();
			}
		}

        public System.Data.Linq.Table<config_coluna> config_coluna
        {
            get
            {
                return this.GetTable<config_coluna>();
            }
        }

        public System.Data.Linq.Table<config_log> config_log
        {
            get
            {
                return this.GetTable<config_log>();
            }
        }

        public System.Data.Linq.Table<config_logErro> config_logErro
        {
            get
            {
                return this.GetTable<config_logErro>();
            }
        }

        public System.Data.Linq.Table<config_prog> config_prog
		{
			get
			{
				return this.GetTable<config_prog>();
			}
		}

		public System.Data.Linq.Table<config_tabela> config_tabela
		{
			get
			{
				return this.GetTable<config_tabela>();
			}
		}

		public System.Data.Linq.Table<config_tipo> config_tipo
		{
			get
			{
				return this.GetTable<config_tipo>();
			}
		}

		public System.Data.Linq.Table<config_versao> config_versao
		{
			get
			{
				return this.GetTable<config_versao>();
			}
		}


        public System.Data.Linq.Table<tbPostoAbast> tbPostoAbast
        {
            get
            {
                return this.GetTable<tbPostoAbast>();
            }
        }

        public System.Data.Linq.Table<tbPostoReceber> tbPostoReceber
        {
            get
            {
                return this.GetTable<tbPostoReceber>();
            }
        }

        public System.Data.Linq.Table<tbPostoReceberLog> tbPostoReceberLog
        {
            get
            {
                return this.GetTable<tbPostoReceberLog>();
            }
        }

        public System.Data.Linq.Table<vwPostoEncerrantesFinais> vwPostoEncerrantesFinais
        {
            get
            {
                return this.GetTable<vwPostoEncerrantesFinais>();
            }
        }

        public System.Data.Linq.Table<vwRelatorioBasePosto> vwRelatorioBasePosto
        {
            get
            {
                return this.GetTable<vwRelatorioBasePosto>();
            }
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarLocalXML")]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
        public int config_atualizarLocalXML([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xml, ret, retid);
            ret = ((string)(result.GetParameterValue(1)));
            retid = ((System.Nullable<int>)(result.GetParameterValue(2)));
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPostoConfirmarImportacao")]
        public int sp_tbPostoConfirmarImportacao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idAbastecida, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idAbastecida, idProd, ret, retId);
            ret = ((string)(result.GetParameterValue(3)));
            retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(4)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criarcoluna")]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
        public int config_criarcoluna([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idlog, idtabela, desctabela, ret, retid);
            ret = ((string)(result.GetParameterValue(3)));
            retid = ((System.Nullable<int>)(result.GetParameterValue(4)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criarindex")]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
        public int config_criarindex([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retid)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idlog, idtabela, desctabela, ret, retid);
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criartabela")]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
        public int config_criartabela([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idlog, idtabela, desctabela, ret, retid);
            ret = ((string)(result.GetParameterValue(3)));
            retid = ((System.Nullable<int>)(result.GetParameterValue(4)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_erro")]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")]
        public int config_erro([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string err, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sql, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string local, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xml)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), err, sql, local, xml);
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.if_xmlArqAbastecidas")]
        public int if_xmlArqAbastecidas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idLanc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLanc, retXml, ret, retId);
            retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(1)));
            ret = ((string)(result.GetParameterValue(2)));
            retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(3)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evAferirAbastecimento")]
        public int sp_evAferirAbastecimento([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idAbastecimento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idAbastecimento, ret, retId);
            ret = ((string)(result.GetParameterValue(1)));
            retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(2)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPostoProcessar")]
        public int sp_evPostoProcessar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idReceber, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idReceber, ret, retId);
            ret = ((string)(result.GetParameterValue(1)));
            retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(2)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPostoReceber")]
        public int sp_evPostoReceber([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(200)")] string arqRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), arqRetorno, ret, retId);
            ret = ((string)(result.GetParameterValue(1)));
            retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(2)));
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbLancEnvioXmls")]
        public int sp_tbLancEnvioXmls([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpXml, arqXml, idEnvio, ret, retId);
            ret = ((string)(result.GetParameterValue(3)));
            retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(4)));
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_msg", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")]
        public string config_msg([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> num, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string msg)
        {
            return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), num, msg).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_xmlUltimosEncerrantes", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")]
        public System.Xml.Linq.XElement fn_xmlUltimosEncerrantes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhAtual)
        {
            return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dhAtual).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_tbPostoAbast", IsComposable=true)]
        public IQueryable<fc_tbPostoAbastResult> fc_tbPostoAbast([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string nBico)
        {
            return this.CreateMethodCallQuery<fc_tbPostoAbastResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), nBico);
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_tbPostoValidaAbast", IsComposable=true)]
        public IQueryable<fc_tbPostoValidaAbastResult> fc_tbPostoValidaAbast([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(200)")] string arqRetorno)
        {
            return this.CreateMethodCallQuery<fc_tbPostoValidaAbastResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), arqRetorno);
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_xmlImportarAbastecida", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")]
        public System.Xml.Linq.XElement fc_xmlImportarAbastecida([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idAbast)
        {
            return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idAbast).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlRelatorioPostoAbastecidasImportadaForaDoPeriodo", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")]
        public System.Xml.Linq.XElement ff_xmlRelatorioPostoAbastecidasImportadaForaDoPeriodo([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> tpData, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(120)")] string login)
        {
            return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpData, dtInicial, dtFinal, idProduto, login).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlRelatorioPostoAbastecidasPorVenda", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")]
        public System.Xml.Linq.XElement ff_xmlRelatorioPostoAbastecidasPorVenda([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> tpData, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(120)")] string login)
        {
            return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpData, dtInicial, dtFinal, idProduto, login).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retiraCaracteresInvalidosASCII", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")]
        public string fn_retiraCaracteresInvalidosASCII([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string nstring)
        {
            return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), nstring).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retiraCaracteresInvalidosXML", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")]
        public string fn_retiraCaracteresInvalidosXML([global::System.Data.Linq.Mapping.ParameterAttribute(Name="InputString", DbType="NVarChar(4000)")] string inputString)
        {
            return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), inputString).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbPendenciasEnvio", IsComposable=true)]
        public IQueryable<fn_tbPendenciasEnvioResult> fn_tbPendenciasEnvio([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpSync)
        {
            return this.CreateMethodCallQuery<fn_tbPendenciasEnvioResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpSync);
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_xmlAfericoesPeriodo", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")]
        public System.Xml.Linq.XElement fn_xmlAfericoesPeriodo([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhFinal)
        {
            return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dhInicial, dhFinal).ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_xmlQtdPendenciasEnvio", IsComposable=true)]
        [return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")]
        public System.Xml.Linq.XElement fn_xmlQtdPendenciasEnvio()
        {
            return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
        }
    }

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_audit")]
	public partial class config_audit : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfg_idAudit;
		
		private string _cfg_origem;
		
		private string _cfg_tabela;
		
		private System.Xml.Linq.XElement _cfg_xml;
		
		private System.Nullable<System.DateTime> _sys_dInsert;

		#region Construtores de Extensibilidade
		partial void OnCreated();
		partial void OncfgidAuditChanging(System.Guid value);
		partial void OncfgidAuditChanged();
		partial void Oncfg_origemChanging(string value);
		partial void Oncfg_origemChanged();
		partial void Oncfg_tabelaChanging(string value);
		partial void Oncfg_tabelaChanged();
		partial void Oncfg_xmlChanging(System.Xml.Linq.XElement value);
		partial void Oncfg_xmlChanged();
		partial void Onsys_dInsertChanging(System.Nullable<System.DateTime> value);
		partial void Onsys_dInsertChanged();
		#endregion
		
		public config_audit()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_idAudit", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfg_idAudit
		{
			get
			{
				return this._cfg_idAudit;
			}
			set
			{
				if ((this._cfg_idAudit != value))
				{
					this.OncfgidAuditChanging(value);
					this.SendPropertyChanging();
					this._cfg_idAudit = value;
					this.SendPropertyChanged("cfg_idAudit");
					this.OncfgidAuditChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_origem", DbType="NVarChar(60)")]
		public string cfg_origem
		{
			get
			{
				return this._cfg_origem;
			}
			set
			{
				if ((this._cfg_origem != value))
				{
					this.Oncfg_origemChanging(value);
					this.SendPropertyChanging();
					this._cfg_origem = value;
					this.SendPropertyChanged("cfg_origem");
					this.Oncfg_origemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tabela", DbType="NVarChar(60)")]
		public string cfg_tabela
		{
			get
			{
				return this._cfg_tabela;
			}
			set
			{
				if ((this._cfg_tabela != value))
				{
					this.Oncfg_tabelaChanging(value);
					this.SendPropertyChanging();
					this._cfg_tabela = value;
					this.SendPropertyChanged("cfg_tabela");
					this.Oncfg_tabelaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_xml", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement cfg_xml
		{
			get
			{
				return this._cfg_xml;
			}
			set
			{
				if ((this._cfg_xml != value))
				{
					this.Oncfg_xmlChanging(value);
					this.SendPropertyChanging();
					this._cfg_xml = value;
					this.SendPropertyChanged("cfg_xml");
					this.Oncfg_xmlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dInsert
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

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPostoRevisar")]
    public partial class tbPostoRevisar
    {

        private System.Guid _pos_idRevisar;

        private string _pos_arqRetorno;

        private string _pos_motRevisao;

        private System.DateTime _sys_dInsert;

        private System.DateTime _sys_dUpdate;

        #region Construtores de Extensibilidade
        partial void pos_idRevisarChanging(System.Guid value);
        partial void pos_idRevisarChanged();
        partial void pos_arqRetornoChanging(string value);
        partial void pos_arqRetornoChanged();
        partial void pos_motRevisaoChanging(string value);
        partial void pos_motRevisaoChanged();
        partial void sys_dInsertChanging(System.DateTime value);
        partial void sys_dInsertChanged();
        partial void sys_dUpdateChanging(System.DateTime value);
        partial void sys_dUpdateChanged();
        #endregion

        public tbPostoRevisar()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pos_idRevisar", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid pos_idRevisar
        {
            get
            {
                return this._pos_idRevisar;
            }
            set
            {
                if ((this._pos_idRevisar != value))
                {
                    this.pos_idRevisarChanging(value);
                    this._pos_idRevisar = value;
                    this.pos_idRevisarChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pos_arqRetorno", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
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
                    this.pos_arqRetornoChanging(value);
                    this._pos_arqRetorno = value;
                    this.pos_arqRetornoChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_motRevisao", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string pos_motRevisao
        {
            get
            {
                return this._pos_motRevisao;
            }
            set
            {
                if ((this._pos_motRevisao != value))
                {
                    this.pos_motRevisaoChanging(value);
                    this._pos_motRevisao = value;
                    this.pos_motRevisaoChanged();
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
                    this.sys_dInsertChanging(value);
                    this._sys_dInsert = value;
                    this.sys_dInsertChanged();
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
                    this.sys_dUpdateChanging(value);
                    this._sys_dUpdate = value;
                    this.sys_dUpdateChanged();
                }
            }
        }

        #region Códigos de Extensibilidade
        partial void OnCreated();
        #endregion
    }
}
#pragma warning restore 1591
