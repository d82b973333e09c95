/*
 * Maps one row of dbo.tbCadastroDados to an object that LINQ to SQL change tracking and data
 * binding can watch. Each column setter raises PropertyChanging before a real change and
 * PropertyChanged after it, and assigning a value equal to the current one raises nothing. The
 * constructor creates three child collections with callbacks that point each added child's
 * back-reference here and clear it on removal. One parent reference, tbCadastroPagamentos, owns
 * the cad_idPagamento key. Once that reference is loaded or assigned, the key can change only
 * through the reference property.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Customer, supplier or employee register.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroDados")]
	public partial class tbCadastroDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static args instance with an empty property name serves every PropertyChanging call
		/// on this type. Listeners learn that the object is about to change but not which property;
		/// only PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbCadastroDados()
		{
			// Each EntitySet gets an add callback and a remove callback. Adding a child raises
			// PropertyChanging here and then sets the child's tbCadastroDados to this object;
			// removing it raises PropertyChanging and sets that reference to null. This keeps both
			// sides of the relation in step whichever side is edited.
			this._tbCadastroCartoes = new EntitySet<tbCadastroCartoes>(e => { this.SendPropertyChanging(); e.tbCadastroDados = this; }, e => { this.SendPropertyChanging(); e.tbCadastroDados = null; });
			this._tbMovDest = new EntitySet<tbMovDest>(e => { this.SendPropertyChanging(); e.tbCadastroDados = this; }, e => { this.SendPropertyChanging(); e.tbCadastroDados = null; });
			this._tbMovDados = new EntitySet<tbMovDados>(e => { this.SendPropertyChanging(); e.tbCadastroDados = this; }, e => { this.SendPropertyChanging(); e.tbCadastroDados = null; });
			// Starts the parent reference with nothing loaded or assigned, so cad_idPagamento can
			// still be written directly on a new object.
			this._tbCadastroPagamentos = default(EntityRef<tbCadastroPagamentos>);
		}

		private int _cad_idCadastro;

		/// <summary>
		/// Identity primary key generated by the database. AutoSync.OnInsert reads the generated
		/// number back into this field after an insert, so a new object holds 0 until then unless
		/// it is set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadastro", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, AutoSync=AutoSync.OnInsert, IsDbGenerated=true)]
		public int cad_idCadastro
		{
			get { return this._cad_idCadastro; }
			set
			{
				// Only a different value passes. Without this check, reassigning the same id would
				// still raise both notifications.
				if ((this._cad_idCadastro != value))
				{
					this.SendPropertyChanging();
					this._cad_idCadastro = value;
					this.SendPropertyChanged("cad_idCadastro");
				}
			}
		}

		private int _cad_idPagamento;

		/// <summary>
		/// Foreign key column whose value must match a tbCadastroPagamentos row's cad_idPagamento,
		/// as declared by the association further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idPagamento", DbType="Int NOT NULL")]
		public int cad_idPagamento
		{
			get { return this._cad_idPagamento; }
			set
			{
				if ((this._cad_idPagamento != value))
				{
					// Once the parent reference is loaded or assigned, a raw key change would
					// leave key and object disagreeing, so this throws
					// ForeignKeyReferenceAlreadyHasValueException. Assign tbCadastroPagamentos
					// instead, which rewrites this key itself. Because the check sits inside the
					// inequality test, re-setting the same number never throws.
					if (this._tbCadastroPagamentos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cad_idPagamento = value;
					this.SendPropertyChanged("cad_idPagamento");
				}
			}
		}

		private int _cad_idRegime;

		/// <summary>
		/// A non-nullable int column. A new object holds 0 here and sends 0 on insert unless
		/// something sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idRegime", DbType="Int NOT NULL")]
		public int cad_idRegime
		{
			get { return this._cad_idRegime; }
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

		private int _cad_tpCadastro;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tpCadastro", DbType="Int NOT NULL")]
		public int cad_tpCadastro
		{
			get { return this._cad_tpCadastro; }
			set
			{
				if ((this._cad_tpCadastro != value))
				{
					this.SendPropertyChanging();
					this._cad_tpCadastro = value;
					this.SendPropertyChanged("cad_tpCadastro");
				}
			}
		}

		private string _cad_doc;

		/// <summary>
		/// The setter checks neither null nor length. The NOT NULL rule and the 20-character limit
		/// come from the mapping and the database, not from this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_doc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string cad_doc
		{
			get { return this._cad_doc; }
			set
			{
				if ((this._cad_doc != value))
				{
					this.SendPropertyChanging();
					this._cad_doc = value;
					this.SendPropertyChanged("cad_doc");
				}
			}
		}

		private int _cad_indIEDest;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indIEDest", DbType="Int NOT NULL")]
		public int cad_indIEDest
		{
			get { return this._cad_indIEDest; }
			set
			{
				if ((this._cad_indIEDest != value))
				{
					this.SendPropertyChanging();
					this._cad_indIEDest = value;
					this.SendPropertyChanged("cad_indIEDest");
				}
			}
		}

		private string _cad_ie;

		/// <summary>
		/// Unlike cad_doc, this column allows null, since CanBeNull keeps its default of true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_ie", DbType="NVarChar(15)")]
		public string cad_ie
		{
			get { return this._cad_ie; }
			set
			{
				if ((this._cad_ie != value))
				{
					this.SendPropertyChanging();
					this._cad_ie = value;
					this.SendPropertyChanged("cad_ie");
				}
			}
		}

		private string _cad_xNome;

		/// <summary>
		/// Like cad_doc, this column is NOT NULL with CanBeNull=false, and the setter itself
		/// accepts any string, including null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cad_xNome
		{
			get { return this._cad_xNome; }
			set
			{
				if ((this._cad_xNome != value))
				{
					this.SendPropertyChanging();
					this._cad_xNome = value;
					this.SendPropertyChanged("cad_xNome");
				}
			}
		}

		private string _cad_cep;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_cep", DbType="NVarChar(8)")]
		public string cad_cep
		{
			get { return this._cad_cep; }
			set
			{
				if ((this._cad_cep != value))
				{
					this.SendPropertyChanging();
					this._cad_cep = value;
					this.SendPropertyChanged("cad_cep");
				}
			}
		}

		private string _cad_xLgr;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xLgr", DbType="NVarChar(60)")]
		public string cad_xLgr
		{
			get { return this._cad_xLgr; }
			set
			{
				if ((this._cad_xLgr != value))
				{
					this.SendPropertyChanging();
					this._cad_xLgr = value;
					this.SendPropertyChanged("cad_xLgr");
				}
			}
		}

		private string _cad_nro;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_nro", DbType="NVarChar(60)")]
		public string cad_nro
		{
			get { return this._cad_nro; }
			set
			{
				if ((this._cad_nro != value))
				{
					this.SendPropertyChanging();
					this._cad_nro = value;
					this.SendPropertyChanged("cad_nro");
				}
			}
		}

		private string _cad_xCpl;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xCpl", DbType="NVarChar(60)")]
		public string cad_xCpl
		{
			get { return this._cad_xCpl; }
			set
			{
				if ((this._cad_xCpl != value))
				{
					this.SendPropertyChanging();
					this._cad_xCpl = value;
					this.SendPropertyChanged("cad_xCpl");
				}
			}
		}

		private string _cad_referencia;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_referencia", DbType="NVarChar(250)")]
		public string cad_referencia
		{
			get { return this._cad_referencia; }
			set
			{
				if ((this._cad_referencia != value))
				{
					this.SendPropertyChanging();
					this._cad_referencia = value;
					this.SendPropertyChanged("cad_referencia");
				}
			}
		}

		private string _cad_xBairro;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xBairro", DbType="NVarChar(60)")]
		public string cad_xBairro
		{
			get { return this._cad_xBairro; }
			set
			{
				if ((this._cad_xBairro != value))
				{
					this.SendPropertyChanging();
					this._cad_xBairro = value;
					this.SendPropertyChanged("cad_xBairro");
				}
			}
		}

		private System.Nullable<int> _cad_cMun;

		/// <summary>
		/// Nullable comparison: null to null counts as equal and raises nothing, while going from
		/// null to 0 counts as a change and raises both notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_cMun", DbType="Int")]
		public System.Nullable<int> cad_cMun
		{
			get { return this._cad_cMun; }
			set
			{
				if ((this._cad_cMun != value))
				{
					this.SendPropertyChanging();
					this._cad_cMun = value;
					this.SendPropertyChanged("cad_cMun");
				}
			}
		}

		private string _cad_xMun;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xMun", DbType="NVarChar(60)")]
		public string cad_xMun
		{
			get { return this._cad_xMun; }
			set
			{
				if ((this._cad_xMun != value))
				{
					this.SendPropertyChanging();
					this._cad_xMun = value;
					this.SendPropertyChanged("cad_xMun");
				}
			}
		}

		private string _cad_uf;

		/// <summary>
		/// A fixed-length Char(2) column. SQL Server pads a shorter value with spaces, so a
		/// one-character value reads back with a trailing space.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_uf", DbType="Char(2)")]
		public string cad_uf
		{
			get { return this._cad_uf; }
			set
			{
				if ((this._cad_uf != value))
				{
					this.SendPropertyChanging();
					this._cad_uf = value;
					this.SendPropertyChanged("cad_uf");
				}
			}
		}

		private string _cad_tel;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tel", DbType="NVarChar(30)")]
		public string cad_tel
		{
			get { return this._cad_tel; }
			set
			{
				if ((this._cad_tel != value))
				{
					this.SendPropertyChanging();
					this._cad_tel = value;
					this.SendPropertyChanged("cad_tel");
				}
			}
		}

		private string _cad_email;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_email", DbType="NVarChar(1000)")]
		public string cad_email
		{
			get { return this._cad_email; }
			set
			{
				if ((this._cad_email != value))
				{
					this.SendPropertyChanging();
					this._cad_email = value;
					this.SendPropertyChanged("cad_email");
				}
			}
		}

		private string _cad_infAdic;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_infAdic", DbType="NVarChar(250)")]
		public string cad_infAdic
		{
			get { return this._cad_infAdic; }
			set
			{
				if ((this._cad_infAdic != value))
				{
					this.SendPropertyChanging();
					this._cad_infAdic = value;
					this.SendPropertyChanged("cad_infAdic");
				}
			}
		}

		private string _cad_numCartao;

		/// <summary>
		/// Held as a string of up to 19 characters, so leading zeros are kept as written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_numCartao", DbType="NVarChar(19)")]
		public string cad_numCartao
		{
			get { return this._cad_numCartao; }
			set
			{
				if ((this._cad_numCartao != value))
				{
					this.SendPropertyChanging();
					this._cad_numCartao = value;
					this.SendPropertyChanged("cad_numCartao");
				}
			}
		}

		private int _cad_indStatus;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indStatus", DbType="Int NOT NULL")]
		public int cad_indStatus
		{
			get { return this._cad_indStatus; }
			set
			{
				if ((this._cad_indStatus != value))
				{
					this.SendPropertyChanging();
					this._cad_indStatus = value;
					this.SendPropertyChanged("cad_indStatus");
				}
			}
		}

		private System.Nullable<System.DateTime> _cad_dtNasc;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_dtNasc", DbType="DateTime")]
		public System.Nullable<System.DateTime> cad_dtNasc
		{
			get { return this._cad_dtNasc; }
			set
			{
				if ((this._cad_dtNasc != value))
				{
					this.SendPropertyChanging();
					this._cad_dtNasc = value;
					this.SendPropertyChanged("cad_dtNasc");
				}
			}
		}

		private System.Nullable<decimal> _cad_limiteCredito;

		/// <summary>
		/// Decimal(15,2) allows 13 digits before the point and 2 after, so the largest value is
		/// 9999999999999.99; null is also allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_limiteCredito", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> cad_limiteCredito
		{
			get { return this._cad_limiteCredito; }
			set
			{
				if ((this._cad_limiteCredito != value))
				{
					this.SendPropertyChanging();
					this._cad_limiteCredito = value;
					this.SendPropertyChanged("cad_limiteCredito");
				}
			}
		}

		/// <summary>
		/// A plain int column in this class. Nothing here links it to a tbCadastroLogins object, so
		/// it can be set freely.
		/// </summary>
		private int _sys_idInsert;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get { return this._sys_idInsert; }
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

		private System.DateTime _sys_dInsert;

		/// <summary>
		/// A non-nullable DateTime starts as DateTime.MinValue, which lies below the range a SQL
		/// Server datetime column accepts, so this must be set before an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get { return this._sys_dInsert; }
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

		private System.DateTime _sys_dUpdate;

		/// <summary>
		/// Stores only what it is given; nothing in this class refreshes it when other columns
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get { return this._sys_dUpdate; }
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

		private EntitySet<tbCadastroCartoes> _tbCadastroCartoes;

		/// <summary>
		/// Cards whose cad_idCadastro equals this row's cad_idCadastro. The setter does not replace
		/// the set object: Assign swaps its contents, and each entity moved in or out passes
		/// through the constructor callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroDados_tbCadastroCartoes", Storage="_tbCadastroCartoes", ThisKey="cad_idCadastro", OtherKey="cad_idCadastro")]
		public EntitySet<tbCadastroCartoes> tbCadastroCartoes
		{
			get { return this._tbCadastroCartoes; }
			set { this._tbCadastroCartoes.Assign(value); }
		}

		private EntitySet<tbMovDest> _tbMovDest;

		/// <summary>
		/// Movement destinations are matched on their dest_idCadastro column, not on a column named
		/// cad_idCadastro.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroDados_tbMovDest", Storage="_tbMovDest", ThisKey="cad_idCadastro", OtherKey="dest_idCadastro")]
		public EntitySet<tbMovDest> tbMovDest
		{
			get { return this._tbMovDest; }
			set { this._tbMovDest.Assign(value); }
		}

		private EntitySet<tbMovDados> _tbMovDados;

		/// <summary>
		/// Matches tbMovDados rows through their mov_idTransp column, so a register appears here
		/// only for rows that carry its id in that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroDados_tbMovDados", Storage="_tbMovDados", ThisKey="cad_idCadastro", OtherKey="mov_idTransp")]
		public EntitySet<tbMovDados> tbMovDados
		{
			get { return this._tbMovDados; }
			set { this._tbMovDados.Assign(value); }
		}

		private EntityRef<tbCadastroPagamentos> _tbCadastroPagamentos;

		/// <summary>
		/// IsForeignKey=true marks this side as holding the key: cad_idPagamento here points to
		/// cad_idPagamento on the parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroPagamentos_tbCadastroDados", Storage="_tbCadastroPagamentos", ThisKey="cad_idPagamento", OtherKey="cad_idPagamento", IsForeignKey=true)]
		public tbCadastroPagamentos tbCadastroPagamentos
		{
			get { return this._tbCadastroPagamentos.Entity; }
			set
			{
				tbCadastroPagamentos previousValue = this._tbCadastroPagamentos.Entity;
				// Runs when a different object is assigned, or when the reference has never been
				// loaded or assigned. In the second case even assigning the current value, such as
				// null, marks it as assigned and rewrites the key.
				if (((previousValue != value) || (this._tbCadastroPagamentos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears Entity before removing this row from the old parent's collection.
						// If that removal calls back into this setter with null, the guard sees
						// null already stored in an assigned reference and returns instead of
						// looping.
						this._tbCadastroPagamentos.Entity = null;
						previousValue.tbCadastroDados.Remove(this);
					}
					this._tbCadastroPagamentos.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new parent's collection first, then copies the
						// parent's key straight into the field. This bypasses the cad_idPagamento
						// setter, which would now throw. For example, a parent with
						// cad_idPagamento 7 sets this key to 7, and only "tbCadastroPagamentos" is
						// named in the change notice.
						value.tbCadastroDados.Add(this);
						this._cad_idPagamento = value.cad_idPagamento;
					}
					else
					{
						// Clearing the reference resets the key to 0, which the NOT NULL column
						// still accepts.
						this._cad_idPagamento = default(int);
					}
					this.SendPropertyChanged("tbCadastroPagamentos");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field is written, so a listener still reads the old value. It is
		/// virtual, so a subclass can change the behaviour, and it is skipped when nobody has
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the field is written, with fresh args carrying the property name;
		/// association setters pass the reference's name, not the key column's.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
