#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoDados")]
	public class tbPedidoDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ped_idPedido;
		
		private string _ped_nroComanda;
		
		private System.Nullable<int> _ped_nroMesa;
		
		private System.Nullable<int> _ped_nroClientes;
		
		private System.Nullable<decimal> _ped_percGarcon;
		
		private System.Nullable<decimal> _ped_vCouvert;
		
		private string _ped_codVendedor;
		
		private string _ped_codEntregador;
		
		private string _ped_docCliente;
		
		private string _ped_xNomeCliente;
		
		private string _ped_tel;
		
		private string _ped_cep;
		
		private string _ped_xLgr;
		
		private string _ped_nro;
		
		private string _ped_xCpl;
		
		private string _ped_xBairro;
		
		private System.Nullable<int> _ped_cMun;
		
		private string _ped_xMun;
		
		private string _ped_uf;
		
		private string _ped_infAdic;
		
		private int _ped_indStatus;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private System.Nullable<System.Guid> _SID;
		
		private System.Nullable<System.Guid> _SIDC;
		
		private System.Nullable<System.DateTime> _ped_dReabertura;
		
		private string _ped_referencia;
		
		private string _ped_ie;
		
		private System.Nullable<int> _ped_indIEDest;
		
		private EntitySet<tbPedidoPagamentos> _tbPedidoPagamentos;
		
		private EntitySet<tbPedidoEntregas> _tbPedidoEntregas;
		
		private EntitySet<tbPedidoItens> _tbPedidoItens;
		
		private EntitySet<tbPedidoLog> _tbPedidoLog;

    #region Construtores

    public tbPedidoDados()
		{
			this._tbPedidoPagamentos = new EntitySet<tbPedidoPagamentos>(new Action<tbPedidoPagamentos>(this.attach_tbPedidoPagamentos), new Action<tbPedidoPagamentos>(this.detach_tbPedidoPagamentos));
			this._tbPedidoEntregas = new EntitySet<tbPedidoEntregas>(new Action<tbPedidoEntregas>(this.attach_tbPedidoEntregas), new Action<tbPedidoEntregas>(this.detach_tbPedidoEntregas));
			this._tbPedidoItens = new EntitySet<tbPedidoItens>(new Action<tbPedidoItens>(this.attach_tbPedidoItens), new Action<tbPedidoItens>(this.detach_tbPedidoItens));
			this._tbPedidoLog = new EntitySet<tbPedidoLog>(new Action<tbPedidoLog>(this.attach_tbPedidoLog), new Action<tbPedidoLog>(this.detach_tbPedidoLog));
		}

		#endregion
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				if ((this._ped_idPedido != value))
				{
					this.SendPropertyChanging();
					this._ped_idPedido = value;
					this.SendPropertyChanged("ped_idPedido");
				}
			}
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
					this.SendPropertyChanging();
					this._ped_nroComanda = value;
					this.SendPropertyChanged("ped_nroComanda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroMesa", DbType="Int")]
		public System.Nullable<int> ped_nroMesa
		{
			get
			{
				return this._ped_nroMesa;
			}
			set
			{
				if ((this._ped_nroMesa != value))
				{
					this.SendPropertyChanging();
					this._ped_nroMesa = value;
					this.SendPropertyChanged("ped_nroMesa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroClientes", DbType="Int")]
		public System.Nullable<int> ped_nroClientes
		{
			get
			{
				return this._ped_nroClientes;
			}
			set
			{
				if ((this._ped_nroClientes != value))
				{
					this.SendPropertyChanging();
					this._ped_nroClientes = value;
					this.SendPropertyChanged("ped_nroClientes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_percGarcon", DbType="Decimal(6,3)")]
		public System.Nullable<decimal> ped_percGarcon
		{
			get
			{
				return this._ped_percGarcon;
			}
			set
			{
				if ((this._ped_percGarcon != value))
				{
					this.SendPropertyChanging();
					this._ped_percGarcon = value;
					this.SendPropertyChanged("ped_percGarcon");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vCouvert", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ped_vCouvert
		{
			get
			{
				return this._ped_vCouvert;
			}
			set
			{
				if ((this._ped_vCouvert != value))
				{
					this.SendPropertyChanging();
					this._ped_vCouvert = value;
					this.SendPropertyChanged("ped_vCouvert");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedor", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ped_codVendedor
		{
			get
			{
				return this._ped_codVendedor;
			}
			set
			{
				if ((this._ped_codVendedor != value))
				{
					this.SendPropertyChanging();
					this._ped_codVendedor = value;
					this.SendPropertyChanged("ped_codVendedor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codEntregador", DbType="NVarChar(30)")]
		public string ped_codEntregador
		{
			get
			{
				return this._ped_codEntregador;
			}
			set
			{
				if ((this._ped_codEntregador != value))
				{
					this.SendPropertyChanging();
					this._ped_codEntregador = value;
					this.SendPropertyChanged("ped_codEntregador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_docCliente", DbType="NVarChar(20)")]
		public string ped_docCliente
		{
			get
			{
				return this._ped_docCliente;
			}
			set
			{
				if ((this._ped_docCliente != value))
				{
					this.SendPropertyChanging();
					this._ped_docCliente = value;
					this.SendPropertyChanged("ped_docCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xNomeCliente", DbType="NVarChar(60)")]
		public string ped_xNomeCliente
		{
			get
			{
				return this._ped_xNomeCliente;
			}
			set
			{
				if ((this._ped_xNomeCliente != value))
				{
					this.SendPropertyChanging();
					this._ped_xNomeCliente = value;
					this.SendPropertyChanged("ped_xNomeCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tel", DbType="NVarChar(30)")]
		public string ped_tel
		{
			get
			{
				return this._ped_tel;
			}
			set
			{
				if ((this._ped_tel != value))
				{
					this.SendPropertyChanging();
					this._ped_tel = value;
					this.SendPropertyChanged("ped_tel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_cep", DbType="NVarChar(8)")]
		public string ped_cep
		{
			get
			{
				return this._ped_cep;
			}
			set
			{
				if ((this._ped_cep != value))
				{
					this.SendPropertyChanging();
					this._ped_cep = value;
					this.SendPropertyChanged("ped_cep");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xLgr", DbType="NVarChar(60)")]
		public string ped_xLgr
		{
			get
			{
				return this._ped_xLgr;
			}
			set
			{
				if ((this._ped_xLgr != value))
				{
					this.SendPropertyChanging();
					this._ped_xLgr = value;
					this.SendPropertyChanged("ped_xLgr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nro", DbType="NVarChar(60)")]
		public string ped_nro
		{
			get
			{
				return this._ped_nro;
			}
			set
			{
				if ((this._ped_nro != value))
				{
					this.SendPropertyChanging();
					this._ped_nro = value;
					this.SendPropertyChanged("ped_nro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xCpl", DbType="NVarChar(60)")]
		public string ped_xCpl
		{
			get
			{
				return this._ped_xCpl;
			}
			set
			{
				if ((this._ped_xCpl != value))
				{
					this.SendPropertyChanging();
					this._ped_xCpl = value;
					this.SendPropertyChanged("ped_xCpl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xBairro", DbType="NVarChar(60)")]
		public string ped_xBairro
		{
			get
			{
				return this._ped_xBairro;
			}
			set
			{
				if ((this._ped_xBairro != value))
				{
					this.SendPropertyChanging();
					this._ped_xBairro = value;
					this.SendPropertyChanged("ped_xBairro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_cMun", DbType="Int")]
		public System.Nullable<int> ped_cMun
		{
			get
			{
				return this._ped_cMun;
			}
			set
			{
				if ((this._ped_cMun != value))
				{
					this.SendPropertyChanging();
					this._ped_cMun = value;
					this.SendPropertyChanged("ped_cMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xMun", DbType="NVarChar(60)")]
		public string ped_xMun
		{
			get
			{
				return this._ped_xMun;
			}
			set
			{
				if ((this._ped_xMun != value))
				{
					this.SendPropertyChanging();
					this._ped_xMun = value;
					this.SendPropertyChanged("ped_xMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_uf", DbType="NVarChar(2)")]
		public string ped_uf
		{
			get
			{
				return this._ped_uf;
			}
			set
			{
				if ((this._ped_uf != value))
				{
					this.SendPropertyChanging();
					this._ped_uf = value;
					this.SendPropertyChanged("ped_uf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdic", DbType="NVarChar(4000)")]
		public string ped_infAdic
		{
			get
			{
				return this._ped_infAdic;
			}
			set
			{
				if ((this._ped_infAdic != value))
				{
					this.SendPropertyChanging();
					this._ped_infAdic = value;
					this.SendPropertyChanged("ped_infAdic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indStatus", DbType="Int NOT NULL")]
		public int ped_indStatus
		{
			get
			{
				return this._ped_indStatus;
			}
			set
			{
				if ((this._ped_indStatus != value))
				{
					this.SendPropertyChanging();
					this._ped_indStatus = value;
					this.SendPropertyChanged("ped_indStatus");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> SID
		{
			get
			{
				return this._SID;
			}
			set
			{
				if ((this._SID != value))
				{
					this.SendPropertyChanging();
					this._SID = value;
					this.SendPropertyChanged("SID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SIDC", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> SIDC
		{
			get
			{
				return this._SIDC;
			}
			set
			{
				if ((this._SIDC != value))
				{
					this.SendPropertyChanging();
					this._SIDC = value;
					this.SendPropertyChanged("SIDC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_dReabertura", DbType="DateTime")]
		public System.Nullable<System.DateTime> ped_dReabertura
		{
			get
			{
				return this._ped_dReabertura;
			}
			set
			{
				if ((this._ped_dReabertura != value))
				{
					this.SendPropertyChanging();
					this._ped_dReabertura = value;
					this.SendPropertyChanged("ped_dReabertura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_referencia", DbType="NVarChar(250)")]
		public string ped_referencia
		{
			get
			{
				return this._ped_referencia;
			}
			set
			{
				if ((this._ped_referencia != value))
				{
					this.SendPropertyChanging();
					this._ped_referencia = value;
					this.SendPropertyChanged("ped_referencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ped_ie", Storage="_ped_ie", DbType="NVarChar(15)")]
		public string ped_ie
		{
			get
			{
				return this._ped_ie;
			}
			set
			{
				if ((this._ped_ie != value))
				{
					this.SendPropertyChanging();
					this._ped_ie = value;
					this.SendPropertyChanged("ped_ie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ped_indIEDest", Storage="_ped_indIEDest", DbType="Int")]
		public System.Nullable<int> ped_indIEDest
		{
			get
			{
				return this._ped_indIEDest;
			}
			set
			{
				if ((this._ped_indIEDest != value))
				{
					this.SendPropertyChanging();
					this._ped_indIEDest = value;
					this.SendPropertyChanged("ped_indIEDest");
				}
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoPagamentos", Storage="_tbPedidoPagamentos", ThisKey="ped_idPedido", OtherKey="ped_idPedido")]
		public EntitySet<tbPedidoPagamentos> tbPedidoPagamentos
		{
			get
			{
				return this._tbPedidoPagamentos;
			}
			set
			{
				this._tbPedidoPagamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoEntregas", Storage="_tbPedidoEntregas", ThisKey="ped_idPedido", OtherKey="ped_idPedido")]
		public EntitySet<tbPedidoEntregas> tbPedidoEntregas
		{
			get
			{
				return this._tbPedidoEntregas;
			}
			set
			{
				this._tbPedidoEntregas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoItens", Storage="_tbPedidoItens", ThisKey="ped_idPedido", OtherKey="ped_idPedido")]
		public EntitySet<tbPedidoItens> tbPedidoItens
		{
			get
			{
				return this._tbPedidoItens;
			}
			set
			{
				this._tbPedidoItens.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoLog", Storage="_tbPedidoLog", ThisKey="ped_idPedido", OtherKey="ped_idPedido")]
		public EntitySet<tbPedidoLog> tbPedidoLog
		{
			get
			{
				return this._tbPedidoLog;
			}
			set
			{
				this._tbPedidoLog.Assign(value);
			}
		}

    #region INotifyPropertyChanging, INotifyPropertyChanged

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
        #endregion

        #region Método para associar, e desassociar PK|FK de cada tabela FILHO (Pagamento, Itens, Entregas, Log)

        private void attach_tbPedidoPagamentos(tbPedidoPagamentos entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = this;
		}
		
		private void detach_tbPedidoPagamentos(tbPedidoPagamentos entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = null;
		}
		
		private void attach_tbPedidoEntregas(tbPedidoEntregas entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = this;
		}
		
		private void detach_tbPedidoEntregas(tbPedidoEntregas entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = null;
		}
		
		private void attach_tbPedidoItens(tbPedidoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = this;
		}
		
		private void detach_tbPedidoItens(tbPedidoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = null;
		}
		
		private void attach_tbPedidoLog(tbPedidoLog entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = this;
		}
		
		private void detach_tbPedidoLog(tbPedidoLog entity)
		{
			this.SendPropertyChanging();
			entity.tbPedidoDados = null;
		}

		#endregion

	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoEntregas")]
	public class tbPedidoEntregas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ped_idEntrega;
		
		private int _ped_idPedido;
		
		private int _ped_tpEntrega;
		
		private string _ped_idReferencia;
		
		private int _ped_indStatus;
		
		private System.DateTime _sys_dInsert;
		
		private EntityRef<tbPedidoDados> _tbPedidoDados;

    #region Construtores

    public tbPedidoEntregas()
		{
			this._tbPedidoDados = default(EntityRef<tbPedidoDados>);
		}
    #endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idEntrega", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idEntrega
		{
			get
			{
				return this._ped_idEntrega;
			}
			set
			{
				if ((this._ped_idEntrega != value))
				{
					this.SendPropertyChanging();
					this._ped_idEntrega = value;
					this.SendPropertyChanged("ped_idEntrega");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", DbType="Int NOT NULL")]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				if ((this._ped_idPedido != value))
				{
					if (this._tbPedidoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ped_idPedido = value;
					this.SendPropertyChanged("ped_idPedido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tpEntrega", DbType="Int NOT NULL")]
		public int ped_tpEntrega
		{
			get
			{
				return this._ped_tpEntrega;
			}
			set
			{
				if ((this._ped_tpEntrega != value))
				{
					this.SendPropertyChanging();
					this._ped_tpEntrega = value;
					this.SendPropertyChanged("ped_tpEntrega");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idReferencia", DbType="NVarChar(200)")]
		public string ped_idReferencia
		{
			get
			{
				return this._ped_idReferencia;
			}
			set
			{
				if ((this._ped_idReferencia != value))
				{
					this.SendPropertyChanging();
					this._ped_idReferencia = value;
					this.SendPropertyChanged("ped_idReferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indStatus", DbType="Int NOT NULL")]
		public int ped_indStatus
		{
			get
			{
				return this._ped_indStatus;
			}
			set
			{
				if ((this._ped_indStatus != value))
				{
					this.SendPropertyChanging();
					this._ped_indStatus = value;
					this.SendPropertyChanged("ped_indStatus");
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
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoEntregas", Storage="_tbPedidoDados", ThisKey="ped_idPedido", OtherKey="ped_idPedido", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbPedidoDados tbPedidoDados
		{
			get
			{
				return this._tbPedidoDados.Entity;
			}
			set
			{
				tbPedidoDados previousValue = this._tbPedidoDados.Entity;
				if (((previousValue != value) 
							|| (this._tbPedidoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbPedidoDados.Entity = null;
						previousValue.tbPedidoEntregas.Remove(this);
					}
					this._tbPedidoDados.Entity = value;
					if ((value != null))
					{
						value.tbPedidoEntregas.Add(this);
						this._ped_idPedido = value.ped_idPedido;
					}
					else
					{
						this._ped_idPedido = default(int);
					}
					this.SendPropertyChanged("tbPedidoDados");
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
}
#pragma warning restore 1591
