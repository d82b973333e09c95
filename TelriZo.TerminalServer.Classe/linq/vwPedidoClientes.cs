/*
 * Maps rows of the view dbo.vwPedidoClientes to objects for LINQ to SQL reads, with five string
 * columns and three nullable DateTime columns. Each property's Storage setting names a private
 * field, and LINQ to SQL fills that field directly when it materializes a row. The setters
 * therefore run only when other code assigns values. No property raises change events, and
 * cli_enderecoFormatado is the only column declared non-null.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoClientes")]
	public partial class vwPedidoClientes
	{
		
		private string _cli_doc;
		
		private string _cli_xnome;
		
		private string _cli_telefone;
		
		private string _cli_endereco;
		
		private string _cli_enderecoFormatado;
		
		private System.Nullable<System.DateTime> _sys_dPedido;
		
		private System.Nullable<System.DateTime> _cli_dPedido;
		
		private System.Nullable<System.DateTime> _cli_dUltimoPedido;
		
		public vwPedidoClientes()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_doc", DbType="NVarChar(20)")]
		public string cli_doc
		{
			get
			{
				return this._cli_doc;
			}
			// The setter skips the store when the new string equals the stored one by value.
			// Assigning an equal but distinct string instance therefore keeps the old reference.
			set
			{
				if ((this._cli_doc != value))
				{
					this._cli_doc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_xnome", DbType="NVarChar(60)")]
		public string cli_xnome
		{
			get
			{
				return this._cli_xnome;
			}
			set
			{
				if ((this._cli_xnome != value))
				{
					this._cli_xnome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefone", DbType="NVarChar(30)")]
		public string cli_telefone
		{
			get
			{
				return this._cli_telefone;
			}
			set
			{
				if ((this._cli_telefone != value))
				{
					this._cli_telefone = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_endereco", DbType="NVarChar(319)")]
		public string cli_endereco
		{
			get
			{
				return this._cli_endereco;
			}
			set
			{
				if ((this._cli_endereco != value))
				{
					this._cli_endereco = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike cli_endereco above it, this column is declared NOT NULL with CanBeNull=false. The
		/// setter does not enforce this, so an instance built by hand can still leave it null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_enderecoFormatado", DbType="NVarChar(327) NOT NULL", CanBeNull=false)]
		public string cli_enderecoFormatado
		{
			get
			{
				return this._cli_enderecoFormatado;
			}
			set
			{
				if ((this._cli_enderecoFormatado != value))
				{
					this._cli_enderecoFormatado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dPedido", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dPedido
		{
			get
			{
				return this._sys_dPedido;
			}
			// The comparison on nullable dates is lifted. Null against null counts as equal and
			// skips the store, while null against a date counts as different. Two DateTimes with
			// equal ticks but a different Kind also compare equal, so the Kind is left unchanged.
			set
			{
				if ((this._sys_dPedido != value))
				{
					this._sys_dPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dPedido", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dPedido
		{
			get
			{
				return this._cli_dPedido;
			}
			set
			{
				if ((this._cli_dPedido != value))
				{
					this._cli_dPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dUltimoPedido", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dUltimoPedido
		{
			get
			{
				return this._cli_dUltimoPedido;
			}
			set
			{
				if ((this._cli_dUltimoPedido != value))
				{
					this._cli_dUltimoPedido = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
