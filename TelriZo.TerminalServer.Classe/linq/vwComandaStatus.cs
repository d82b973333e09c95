/*
 * Maps rows of the view dbo.vwComandaStatus to objects for LINQ to SQL reads. Each object pairs a
 * string column with a one-character non-null string column. Both properties only store values and
 * raise no change events.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwComandaStatus")]
	public partial class vwComandaStatus
	{
		
		private string _ped_nroComanda;
		
		private string _ped_statusComanda;
		
		public vwComandaStatus()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroComanda", DbType="NVarChar(100)")]
		public string ped_nroComanda
		{
			get
			{
				return this._ped_nroComanda;
			}
			set
			{
				if ((this._ped_nroComanda != value))
				{
					this._ped_nroComanda = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false only describes the column to LINQ to SQL. The setter still accepts null
		/// or a string of any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_statusComanda", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string ped_statusComanda
		{
			get
			{
				return this._ped_statusComanda;
			}
			set
			{
				if ((this._ped_statusComanda != value))
				{
					this._ped_statusComanda = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
