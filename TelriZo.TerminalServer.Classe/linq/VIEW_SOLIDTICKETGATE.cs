#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VIEW_SOLIDTICKETGATE")]
	public partial class VIEW_SOLIDTICKETGATE
	{
		
		private string _NCOMANDA;
		
		private string _STATUSCOMANDA;
		
		public VIEW_SOLIDTICKETGATE()
		{
		}
		
		/// <summary>
		/// When LINQ to SQL reads rows it writes _NCOMANDA directly, through the Storage name. The
		/// setter does not check the three-character width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NCOMANDA", DbType="NVarChar(3)")]
		public string NCOMANDA
		{
			get
			{
				return this._NCOMANDA;
			}
			set
			{
				if ((this._NCOMANDA != value))
				{
					this._NCOMANDA = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATUSCOMANDA", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string STATUSCOMANDA
		{
			get
			{
				return this._STATUSCOMANDA;
			}
			set
			{
				if ((this._STATUSCOMANDA != value))
				{
					this._STATUSCOMANDA = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
