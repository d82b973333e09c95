/*
 * Maps the dbsaurus_sync database for LINQ to SQL and exposes its tbCadastroDados table for
 * querying and change submission. Every constructor hands a connection and a mapping source to
 * DataContext and then calls the OnCreated hook, so another part of this partial class can finish
 * setup whichever constructor is used.
 */
namespace TelriZo.TerminalClient.Client.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbsaurus_sync")]
	public partial class BancoDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// One AttributeMappingSource is shared by all instances, so the mapping is read from the
		/// entity attributes and reused instead of being rebuilt for each context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
    #region Métodos de Extensibilidade
    partial void OnCreated();
    #endregion

		/// <summary>
		/// Takes the connection string from the application settings.
		/// </summary>
		public BancoDataContext() : 
				base(global::TelriZo.TerminalClient.Client.Properties.Settings.Default.dbsaurus_syncConnectionString, mappingSource)
		{
			OnCreated();
		}

		public BancoDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public BancoDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public BancoDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public BancoDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Each read returns the context's table; queries built on it run only when enumerated.
		/// </summary>
		public System.Data.Linq.Table<tbCadastroDados> tbCadastroDados
		{
			get
			{
				return this.GetTable<tbCadastroDados>();
			}
		}
	}
}
