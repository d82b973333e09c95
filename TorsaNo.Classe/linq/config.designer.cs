#pragma warning disable 1591

namespace TorsaNo.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;

	// Structure tables of the database version control (dbo.config_*), mapped by dbsaurusDataContext.

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_coluna")]
	public class config_coluna
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_coluna { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL")]
		public System.Guid cfgid_tabela { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfgid_tipo { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_nseq { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_desccoluna { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_tamanho { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_casas { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_nulo { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_index { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_fk_tabela { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_fk_coluna { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_fk_delete { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_fk_update { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_log")]
	public class config_log
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> cfgid_log { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int cfg_nseq { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(30)")]
		public string cfg_funcao { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)")]
		public string cfg_descricao { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime")]
		public System.Nullable<System.DateTime> cfg_data { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_logErro")]
	public class config_logErro
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfg_idlogErro { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(60)")]
		public string cfg_local { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
		public System.Nullable<int> cfg_num { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(4000)")]
		public string cfg_err { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement cfg_xml { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dInsert { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_prog")]
	public class config_prog
	{
		private EntityRef<config_versao> _config_versao;

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_prog { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL")]
		public System.Guid cfgid_versao { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_seqprog { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int cfg_tpprog { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_descprog { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)")]
		public string cfg_delete { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cfg_create { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data { get; set; }

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_prog", Storage="_config_versao", ThisKey="cfgid_versao", OtherKey="cfgid_versao", IsForeignKey=true)]
		public config_versao config_versao
		{
			get
			{
				return this._config_versao.Entity;
			}
			set
			{
				this._config_versao.Entity = value;
				if ((value != null))
				{
					this.cfgid_versao = value.cfgid_versao;
				}
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_tabela")]
	public class config_tabela
	{
		private EntityRef<config_versao> _config_versao;

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_tabela { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier NOT NULL")]
		public System.Guid cfgid_versao { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_desctabela { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data { get; set; }

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_tabela", Storage="_config_versao", ThisKey="cfgid_versao", OtherKey="cfgid_versao", IsForeignKey=true)]
		public config_versao config_versao
		{
			get
			{
				return this._config_versao.Entity;
			}
			set
			{
				this._config_versao.Entity = value;
				if ((value != null))
				{
					this.cfgid_versao = value.cfgid_versao;
				}
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_tipo")]
	public class config_tipo
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cfgid_tipo { get; set; }
	}
}
#pragma warning restore 1591
