/*
 * Maps rows of dbo.tbProdutoDados for LINQ to SQL: product ids, descriptions, prices, several
 * optional codes and percentages, a status and audit columns. Each property reads or writes a
 * private field named in its Column attribute. Each setter skips equal values and otherwise raises
 * PropertyChanging, stores the value, then raises PropertyChanged, so a DataContext can track
 * edits. pro_idProduto is the primary key, and the database assigns it. The column attributes
 * carry the widths and precisions the database enforces, while the class itself checks no ranges
 * or lengths.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
namespace JalviVan.Opcoes.Database
{
	[System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoDados")]
	public class tbProdutoDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// LINQ to SQL reads and writes these fields directly through each Column's Storage name,
		/// bypassing the setters when it loads rows. Renaming a field therefore means renaming its
		/// Storage value too.
		/// </summary>
		private int _pro_idProduto;
		
		private int _pro_idImposto;
		
		private int _pro_idPagamento;
		
		private int _pro_idNcm;
		
		private int _pro_origem;
		
		private string _pro_descProduto;
		
		private string _pro_descCategoria;
		
		private string _pro_descSubCategoria;
		
		private string _pro_descMarca;
		
		private string _pro_descMedida;
		
		private string _pro_descLocal;
		
		private string _pro_urlImpressora;
		
		private decimal _pro_vCompra;
		
		private System.Nullable<decimal> _pro_vMinimo;
		
		private System.Nullable<int> _pro_tpBalanca;
		
		private System.Nullable<int> _pro_dVal;
		
		private string _pro_infAdic;
		
		private string _pro_cProdANP;
		
		private string _pro_descANP;
		
		private System.Nullable<decimal> _pro_pGLP;
		
		private System.Nullable<decimal> _pro_pGNn;
		
		private System.Nullable<decimal> _pro_pGNi;
		
		private string _pro_CODIF;
		
		private int _pro_indStatus;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

	
		public tbProdutoDados()
		{
		}

		/// <summary>
		/// The database assigns this identity, so it is left out of the INSERT, and
		/// AutoSync.OnInsert copies the new value back after submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				// An equal value returns with no events. Otherwise Changing fires while the old
				// value is still in place and Changed fires afterwards, and every setter here
				// follows that order.
				if ((this._pro_idProduto != value))
				{
					this.SendPropertyChanging();
					this._pro_idProduto = value;
					this.SendPropertyChanged("pro_idProduto");
				}
			}
		}

		/// <summary>
		/// This column is non-nullable, so a new instance holds 0 and inserts 0 unless it is set.
		/// No association is mapped, so this id loads no related object; the same holds for the two
		/// ids below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImposto", DbType="Int NOT NULL")]
		public int pro_idImposto
		{
			get
			{
				return this._pro_idImposto;
			}
			set
			{
				if ((this._pro_idImposto != value))
				{
					this.SendPropertyChanging();
					this._pro_idImposto = value;
					this.SendPropertyChanged("pro_idImposto");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPagamento", DbType="Int NOT NULL")]
		public int pro_idPagamento
		{
			get
			{
				return this._pro_idPagamento;
			}
			set
			{
				if ((this._pro_idPagamento != value))
				{
					this.SendPropertyChanging();
					this._pro_idPagamento = value;
					this.SendPropertyChanged("pro_idPagamento");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idNcm", DbType="Int NOT NULL")]
		public int pro_idNcm
		{
			get
			{
				return this._pro_idNcm;
			}
			set
			{
				if ((this._pro_idNcm != value))
				{
					this.SendPropertyChanging();
					this._pro_idNcm = value;
					this.SendPropertyChanged("pro_idNcm");
				}
			}
		}

		/// <summary>
		/// Any int is stored, because the class does not restrict which values are allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_origem", DbType="Int NOT NULL")]
		public int pro_origem
		{
			get
			{
				return this._pro_origem;
			}
			set
			{
				if ((this._pro_origem != value))
				{
					this.SendPropertyChanging();
					this._pro_origem = value;
					this.SendPropertyChanged("pro_origem");
				}
			}
		}

		/// <summary>
		/// Required text of up to 120 characters. String != compares contents, so assigning an
		/// equal string that is a different object raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._pro_descProduto = value;
					this.SendPropertyChanged("pro_descProduto");
				}
			}
		}

		/// <summary>
		/// This column and the next two accept null and hold up to 60 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descCategoria", DbType="NVarChar(60)")]
		public string pro_descCategoria
		{
			get
			{
				return this._pro_descCategoria;
			}
			set
			{
				if ((this._pro_descCategoria != value))
				{
					this.SendPropertyChanging();
					this._pro_descCategoria = value;
					this.SendPropertyChanged("pro_descCategoria");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSubCategoria", DbType="NVarChar(60)")]
		public string pro_descSubCategoria
		{
			get
			{
				return this._pro_descSubCategoria;
			}
			set
			{
				if ((this._pro_descSubCategoria != value))
				{
					this.SendPropertyChanging();
					this._pro_descSubCategoria = value;
					this.SendPropertyChanged("pro_descSubCategoria");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descMarca", DbType="NVarChar(60)")]
		public string pro_descMarca
		{
			get
			{
				return this._pro_descMarca;
			}
			set
			{
				if ((this._pro_descMarca != value))
				{
					this.SendPropertyChanging();
					this._pro_descMarca = value;
					this.SendPropertyChanged("pro_descMarca");
				}
			}
		}

		/// <summary>
		/// Required, at most 6 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descMedida", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string pro_descMedida
		{
			get
			{
				return this._pro_descMedida;
			}
			set
			{
				if ((this._pro_descMedida != value))
				{
					this.SendPropertyChanging();
					this._pro_descMedida = value;
					this.SendPropertyChanged("pro_descMedida");
				}
			}
		}

		/// <summary>
		/// Required, at most 250 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descLocal", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string pro_descLocal
		{
			get
			{
				return this._pro_descLocal;
			}
			set
			{
				if ((this._pro_descLocal != value))
				{
					this.SendPropertyChanging();
					this._pro_descLocal = value;
					this.SendPropertyChanged("pro_descLocal");
				}
			}
		}

		/// <summary>
		/// Optional, at most 120 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_urlImpressora", DbType="NVarChar(120)")]
		public string pro_urlImpressora
		{
			get
			{
				return this._pro_urlImpressora;
			}
			set
			{
				if ((this._pro_urlImpressora != value))
				{
					this.SendPropertyChanging();
					this._pro_urlImpressora = value;
					this.SendPropertyChanged("pro_urlImpressora");
				}
			}
		}

		/// <summary>
		/// Decimal(21,10) keeps 11 digits before the point and 10 after, so SQL Server rounds
		/// 1.23456789012 to 1.2345678901 when storing it. Decimal equality ignores trailing zeros,
		/// so setting 5.00 over 5.0 counts as no change and keeps 5.0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vCompra", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vCompra
		{
			get
			{
				return this._pro_vCompra;
			}
			set
			{
				if ((this._pro_vCompra != value))
				{
					this.SendPropertyChanging();
					this._pro_vCompra = value;
					this.SendPropertyChanged("pro_vCompra");
				}
			}
		}

		/// <summary>
		/// Uses the same precision as pro_vCompra, but null is allowed here and is a different
		/// value from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vMinimo", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_vMinimo
		{
			get
			{
				return this._pro_vMinimo;
			}
			set
			{
				if ((this._pro_vMinimo != value))
				{
					this.SendPropertyChanging();
					this._pro_vMinimo = value;
					this.SendPropertyChanged("pro_vMinimo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpBalanca", DbType="Int")]
		public System.Nullable<int> pro_tpBalanca
		{
			get
			{
				return this._pro_tpBalanca;
			}
			set
			{
				// Comparing a nullable int with != treats null and 0 as different, so changing 0
				// to null raises both events.
				if ((this._pro_tpBalanca != value))
				{
					this.SendPropertyChanging();
					this._pro_tpBalanca = value;
					this.SendPropertyChanged("pro_tpBalanca");
				}
			}
		}

		/// <summary>
		/// Optional int, and the class applies no range to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dVal", DbType="Int")]
		public System.Nullable<int> pro_dVal
		{
			get
			{
				return this._pro_dVal;
			}
			set
			{
				if ((this._pro_dVal != value))
				{
					this.SendPropertyChanging();
					this._pro_dVal = value;
					this.SendPropertyChanged("pro_dVal");
				}
			}
		}

		/// <summary>
		/// Optional free text of up to 1000 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_infAdic", DbType="NVarChar(1000)")]
		public string pro_infAdic
		{
			get
			{
				return this._pro_infAdic;
			}
			set
			{
				if ((this._pro_infAdic != value))
				{
					this.SendPropertyChanging();
					this._pro_infAdic = value;
					this.SendPropertyChanged("pro_infAdic");
				}
			}
		}

		/// <summary>
		/// Optional, at most 9 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cProdANP", DbType="NVarChar(9)")]
		public string pro_cProdANP
		{
			get
			{
				return this._pro_cProdANP;
			}
			set
			{
				if ((this._pro_cProdANP != value))
				{
					this.SendPropertyChanging();
					this._pro_cProdANP = value;
					this.SendPropertyChanged("pro_cProdANP");
				}
			}
		}

		/// <summary>
		/// Optional, at most 95 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descANP", DbType="NVarChar(95)")]
		public string pro_descANP
		{
			get
			{
				return this._pro_descANP;
			}
			set
			{
				if ((this._pro_descANP != value))
				{
					this.SendPropertyChanging();
					this._pro_descANP = value;
					this.SendPropertyChanged("pro_descANP");
				}
			}
		}

		/// <summary>
		/// Decimal(7,4), used by this property and the next two, tops out at 999.9999. SQL Server
		/// rounds 12.34567 to 12.3457 and rejects 1000 with an overflow error.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pGLP", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pGLP
		{
			get
			{
				return this._pro_pGLP;
			}
			set
			{
				if ((this._pro_pGLP != value))
				{
					this.SendPropertyChanging();
					this._pro_pGLP = value;
					this.SendPropertyChanged("pro_pGLP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pGNn", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pGNn
		{
			get
			{
				return this._pro_pGNn;
			}
			set
			{
				if ((this._pro_pGNn != value))
				{
					this.SendPropertyChanging();
					this._pro_pGNn = value;
					this.SendPropertyChanged("pro_pGNn");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pGNi", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pGNi
		{
			get
			{
				return this._pro_pGNi;
			}
			set
			{
				if ((this._pro_pGNi != value))
				{
					this.SendPropertyChanging();
					this._pro_pGNi = value;
					this.SendPropertyChanged("pro_pGNi");
				}
			}
		}

		/// <summary>
		/// Optional, at most 21 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_CODIF", DbType="NVarChar(21)")]
		public string pro_CODIF
		{
			get
			{
				return this._pro_CODIF;
			}
			set
			{
				if ((this._pro_CODIF != value))
				{
					this.SendPropertyChanging();
					this._pro_CODIF = value;
					this.SendPropertyChanged("pro_CODIF");
				}
			}
		}

		/// <summary>
		/// Non-nullable, so a new instance holds 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indStatus", DbType="Int NOT NULL")]
		public int pro_indStatus
		{
			get
			{
				return this._pro_indStatus;
			}
			set
			{
				if ((this._pro_indStatus != value))
				{
					this.SendPropertyChanging();
					this._pro_indStatus = value;
					this.SendPropertyChanged("pro_indStatus");
				}
			}
		}

		/// <summary>
		/// Only the inserting id is mapped here; unlike tbOpcoes, there is no update id column.
		/// </summary>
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

		/// <summary>
		/// A new instance holds DateTime's default, which is below the smallest value SQL Server's
		/// datetime accepts, so both dates need a value before an insert. DateTime != compares
		/// ticks only, so a value differing only in Kind raises no events.
		/// </summary>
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

		/// <summary>
		/// LINQ to SQL subscribes to these events for the entities it tracks, and other listeners
		/// such as data bindings may subscribe too.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every property shares one args instance whose property name is empty.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is built on each call so that listeners learn which property
				// changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Static and created once, since it holds no per-instance or per-call data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
