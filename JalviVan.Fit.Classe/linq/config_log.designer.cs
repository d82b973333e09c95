#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_log")]
	public class config_log
	{
		
		private System.Nullable<System.Guid> _cfgid_log;
		
		private int _cfg_nseq;
		
		private string _cfg_funcao;
		
		private string _cfg_descricao;
		
		private System.Nullable<System.DateTime> _cfg_data;
		
		public config_log()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_log", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> cfgid_log
		{
			get
			{
				return this._cfgid_log;
			}
			set
			{
				if ((this._cfgid_log != value))
				{
					this._cfgid_log = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nseq", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int cfg_nseq
		{
			get
			{
				return this._cfg_nseq;
			}
			set
			{
				if ((this._cfg_nseq != value))
				{
					this._cfg_nseq = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_funcao", DbType="NVarChar(30)")]
		public string cfg_funcao
		{
			get
			{
				return this._cfg_funcao;
			}
			set
			{
				if ((this._cfg_funcao != value))
				{
					this._cfg_funcao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descricao", DbType="NVarChar(MAX)")]
		public string cfg_descricao
		{
			get
			{
				return this._cfg_descricao;
			}
			set
			{
				if ((this._cfg_descricao != value))
				{
					this._cfg_descricao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_data", DbType="DateTime")]
		public System.Nullable<System.DateTime> cfg_data
		{
			get
			{
				return this._cfg_data;
			}
			set
			{
				if ((this._cfg_data != value))
				{
					this._cfg_data = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
