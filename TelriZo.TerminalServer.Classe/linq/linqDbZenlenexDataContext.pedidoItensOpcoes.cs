/*
 * Extends the LINQ to SQL data context with two database routines and their row types.
 * fc_retPedidoItensOpcoes maps a table-valued function that can be composed into larger queries
 * and runs only when enumerated. sp_tbPedidoItensDesvincular executes a stored procedure at once
 * and returns its single result set. The result classes are plain column holders, filled by the
 * mapper through the Storage fields named in their Column attributes.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace TelriZo.TerminalServer.Classe.linq
{
	public partial class dbsaurusDataContext
	{
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPedidoItensOpcoes", IsComposable=true)]
		[global::System.Data.Linq.Mapping.ResultTypeAttribute(typeof(fc_retPedidoItensOpcoesResult))]
		public IQueryable<fc_retPedidoItensOpcoesResult> fc_retPedidoItensOpcoes([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ped_codigo", DbType = "Int")] System.Nullable<int> ped_codigo)
		{
			// GetCurrentMethod hands the mapper this method's Function and Parameter attributes,
			// so renaming or changing them changes the SQL that is built.
			return this.CreateMethodCallQuery<fc_retPedidoItensOpcoesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ped_codigo);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItensDesvincular")]
		[return: global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")]
		public ISingleResult<sp_tbPedidoItensDesvincularResult> sp_tbPedidoItensDesvincular([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ped_codigoItem", DbType="Int")] System.Nullable<int> ped_codigoItem)
		{
			// The procedure runs immediately, unlike the composable function above, and its rows
			// are read through the ISingleResult cast below.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ped_codigoItem);
			return ((ISingleResult<sp_tbPedidoItensDesvincularResult>)(result.ReturnValue));
		}
	}
	
	public partial class fc_retPedidoItensOpcoesResult
	{
		
		private string _descOpcao;
		
		private System.Nullable<int> _idOpcao;
		
		private System.Nullable<decimal> _valorVenda;
		
		public fc_retPedidoItensOpcoesResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descOpcao", DbType="NVarChar(60)")]
		public string descOpcao
		{
			get
			{
				return this._descOpcao;
			}
			set
			{
				// Setters assign only on change and raise no notifications, so these rows are not
				// change-tracked.
				if ((this._descOpcao != value))
				{
					this._descOpcao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOpcao", DbType="Int")]
		public System.Nullable<int> idOpcao
		{
			get
			{
				return this._idOpcao;
			}
			set
			{
				if ((this._idOpcao != value))
				{
					this._idOpcao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valorVenda", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> valorVenda
		{
			get
			{
				return this._valorVenda;
			}
			set
			{
				if ((this._valorVenda != value))
				{
					this._valorVenda = value;
				}
			}
		}
	}
	
	public partial class sp_tbPedidoItensDesvincularResult
	{
		
		private decimal _ped_qCom;
		
		public sp_tbPedidoItensDesvincularResult()
		{
		}
		
		/// <summary>
		/// The NOT NULL mapping is why this column uses a non-nullable decimal, unlike the
		/// function's result columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qCom", DbType="Decimal(16,4) NOT NULL")]
		public decimal ped_qCom
		{
			get
			{
				return this._ped_qCom;
			}
			set
			{
				if ((this._ped_qCom != value))
				{
					this._ped_qCom = value;
				}
			}
		}
	}
}

#pragma warning restore 1591
