using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovProdImpostosIbsCbsIs")]
	public partial class tbMovProdImpostosIbsCbsIs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _prod_impostosIbsCbsIs;
		
		private System.Guid _prod_idProd;
		
		private string _prod_is_cst;
		
		private string _prod_is_cClassTrib;
		
		private System.Nullable<decimal> _prod_is_vBCIS;
		
		private System.Nullable<decimal> _prod_is_pIs;
		
		private System.Nullable<decimal> _prod_is_pISEspec;
		
		private System.Nullable<decimal> _prod_is_vIS;
		
		private string _prod_ibsCbs_cst;
		
		private string _prod_ibsCbs_cClassTrib;
		
		private System.Nullable<decimal> _prod_ibsCbs_vBC;
		
		private System.Nullable<decimal> _prod_ibsUf_pIBSUF;
		
		private System.Nullable<decimal> _prod_ibsUF_pDif;
		
		private System.Nullable<decimal> _prod_ibsUf_vDif;
		
		private System.Nullable<decimal> _prod_ibsUf_vDevTrib;
		
		private System.Nullable<decimal> _prod_ibsUf_pRedAliq;
		
		private System.Nullable<decimal> _prod_ibsUf_pAliqEfet;
		
		private System.Nullable<decimal> _prod_ibsUf_vIBSUF;
		
		private System.Nullable<decimal> _prod_ibsMun_pIBSMun;
		
		private System.Nullable<decimal> _prod_ibsMun_pDif;
		
		private System.Nullable<decimal> _prod_ibsMun_vDif;
		
		private System.Nullable<decimal> _prod_ibsMun_vDevTrib;
		
		private System.Nullable<decimal> _prod_ibsMun_pRedAliq;
		
		private System.Nullable<decimal> _prod_ibsMun_pAliqEfet;
		
		private System.Nullable<decimal> _prod_ibsMun_vIBSMun;
		
		private System.Nullable<decimal> _prod_ibsCbs_vIBS;
		
		private System.Nullable<decimal> _prod_cbs_pCBS;
		
		private System.Nullable<decimal> _prod_cbs_pDif;
		
		private System.Nullable<decimal> _prod_cbs_vDif;
		
		private System.Nullable<decimal> _prod_cbs_vDevTrib;
		
		private System.Nullable<decimal> _prod_cbs_pRedAliq;
		
		private System.Nullable<decimal> _prod_cbs_pAliqEfet;
		
		private System.Nullable<decimal> _prod_cbs_vCBS;
		
		private string _prod_ibsCbs_CSTReg;
		
		private string _prod_ibsCbs_cClassTribReg;
		
		private System.Nullable<decimal> _prod_ibsCbs_pAliqEfetRegIBSUF;
		
		private System.Nullable<decimal> _prod_ibsCbs_vTribRegIBSUF;
		
		private System.Nullable<decimal> _prod_ibsCbs_pAliqEfetRegIBSMun;
		
		private System.Nullable<decimal> _prod_ibsCbs_vTribRegIBSMun;
		
		private System.Nullable<decimal> _prod_ibsCbs_pAliqEfetRegCBS;
		
		private System.Nullable<decimal> _prod_ibsCbs_vTribRegCBS;
		
		private System.Nullable<decimal> _prod_ibsCbs_qBCMono;
		
		private System.Nullable<decimal> _prod_ibsCbs_adRemIBS;
		
		private System.Nullable<decimal> _prod_ibsCbs_adRemCBS;
		
		private System.Nullable<decimal> _prod_ibsCbs_vIBSMono;
		
		private System.Nullable<decimal> _prod_ibsCbs_vCBSMono;
		
		private System.Nullable<decimal> _prod_ibsCbs_qBCMonoReten;
		
		private System.Nullable<decimal> _prod_ibsCbs_adRemIBSReten;
		
		private System.Nullable<decimal> _prod_ibsCbs_vIBSMonoReten;
		
		private System.Nullable<decimal> _prod_ibsCbs_adRemCBSReten;
		
		private System.Nullable<decimal> _prod_ibsCbs_vCBSMonoReten;
		
		private System.Nullable<decimal> _prod_ibsCbs_qBCMonoRet;
		
		private System.Nullable<decimal> _prod_ibsCbs_adRemIBSRet;
		
		private System.Nullable<decimal> _prod_ibsCbs_vIBSMonoRet;
		
		private System.Nullable<decimal> _prod_ibsCbs_adRemCBSRet;
		
		private System.Nullable<decimal> _prod_ibsCbs_vCBSMonoRet;
		
		private System.Nullable<decimal> _prod_ibsCbs_pMonoDifIBS;
		
		private System.Nullable<decimal> _prod_ibsCbs_vIBSMonoDif;
		
		private System.Nullable<decimal> _prod_ibsCbs_pMonoDifCBS;
		
		private System.Nullable<decimal> _prod_ibsCbs_vCBSMonoDif;
		
		private System.Nullable<decimal> _prod_ibsCbs_vTotIBSMonoItem;
		
		private System.Nullable<decimal> _prod_ibsCbs_vTotCBSMonoItem;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbMovProd> _tbMovProd;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onprod_impostosIbsCbsIsChanging(System.Guid value);
    partial void Onprod_impostosIbsCbsIsChanged();
    partial void Onprod_idProdChanging(System.Guid value);
    partial void Onprod_idProdChanged();
    partial void Onprod_is_cstChanging(string value);
    partial void Onprod_is_cstChanged();
    partial void Onprod_is_cClassTribChanging(string value);
    partial void Onprod_is_cClassTribChanged();
    partial void Onprod_is_vBCISChanging(System.Nullable<decimal> value);
    partial void Onprod_is_vBCISChanged();
    partial void Onprod_is_pIsChanging(System.Nullable<decimal> value);
    partial void Onprod_is_pIsChanged();
    partial void Onprod_is_pISEspecChanging(System.Nullable<decimal> value);
    partial void Onprod_is_pISEspecChanged();
    partial void Onprod_is_vISChanging(System.Nullable<decimal> value);
    partial void Onprod_is_vISChanged();
    partial void Onprod_ibsCbs_cstChanging(string value);
    partial void Onprod_ibsCbs_cstChanged();
    partial void Onprod_ibsCbs_cClassTribChanging(string value);
    partial void Onprod_ibsCbs_cClassTribChanged();
    partial void Onprod_ibsCbs_vBCChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vBCChanged();
    partial void Onprod_ibsUf_pIBSUFChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUf_pIBSUFChanged();
    partial void Onprod_ibsUF_pDifChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUF_pDifChanged();
    partial void Onprod_ibsUf_vDifChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUf_vDifChanged();
    partial void Onprod_ibsUf_vDevTribChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUf_vDevTribChanged();
    partial void Onprod_ibsUf_pRedAliqChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUf_pRedAliqChanged();
    partial void Onprod_ibsUf_pAliqEfetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUf_pAliqEfetChanged();
    partial void Onprod_ibsUf_vIBSUFChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsUf_vIBSUFChanged();
    partial void Onprod_ibsMun_pIBSMunChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_pIBSMunChanged();
    partial void Onprod_ibsMun_pDifChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_pDifChanged();
    partial void Onprod_ibsMun_vDifChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_vDifChanged();
    partial void Onprod_ibsMun_vDevTribChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_vDevTribChanged();
    partial void Onprod_ibsMun_pRedAliqChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_pRedAliqChanged();
    partial void Onprod_ibsMun_pAliqEfetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_pAliqEfetChanged();
    partial void Onprod_ibsMun_vIBSMunChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsMun_vIBSMunChanged();
    partial void Onprod_ibsCbs_vIBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vIBSChanged();
    partial void Onprod_cbs_pCBSChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_pCBSChanged();
    partial void Onprod_cbs_pDifChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_pDifChanged();
    partial void Onprod_cbs_vDifChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_vDifChanged();
    partial void Onprod_cbs_vDevTribChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_vDevTribChanged();
    partial void Onprod_cbs_pRedAliqChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_pRedAliqChanged();
    partial void Onprod_cbs_pAliqEfetChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_pAliqEfetChanged();
    partial void Onprod_cbs_vCBSChanging(System.Nullable<decimal> value);
    partial void Onprod_cbs_vCBSChanged();
    partial void Onprod_ibsCbs_CSTRegChanging(string value);
    partial void Onprod_ibsCbs_CSTRegChanged();
    partial void Onprod_ibsCbs_cClassTribRegChanging(string value);
    partial void Onprod_ibsCbs_cClassTribRegChanged();
    partial void Onprod_ibsCbs_pAliqEfetRegIBSUFChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_pAliqEfetRegIBSUFChanged();
    partial void Onprod_ibsCbs_vTribRegIBSUFChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vTribRegIBSUFChanged();
    partial void Onprod_ibsCbs_pAliqEfetRegIBSMunChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_pAliqEfetRegIBSMunChanged();
    partial void Onprod_ibsCbs_vTribRegIBSMunChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vTribRegIBSMunChanged();
    partial void Onprod_ibsCbs_pAliqEfetRegCBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_pAliqEfetRegCBSChanged();
    partial void Onprod_ibsCbs_vTribRegCBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vTribRegCBSChanged();
    partial void Onprod_ibsCbs_qBCMonoChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_qBCMonoChanged();
    partial void Onprod_ibsCbs_adRemIBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_adRemIBSChanged();
    partial void Onprod_ibsCbs_adRemCBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_adRemCBSChanged();
    partial void Onprod_ibsCbs_vIBSMonoChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vIBSMonoChanged();
    partial void Onprod_ibsCbs_vCBSMonoChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vCBSMonoChanged();
    partial void Onprod_ibsCbs_qBCMonoRetenChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_qBCMonoRetenChanged();
    partial void Onprod_ibsCbs_adRemIBSRetenChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_adRemIBSRetenChanged();
    partial void Onprod_ibsCbs_vIBSMonoRetenChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vIBSMonoRetenChanged();
    partial void Onprod_ibsCbs_adRemCBSRetenChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_adRemCBSRetenChanged();
    partial void Onprod_ibsCbs_vCBSMonoRetenChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vCBSMonoRetenChanged();
    partial void Onprod_ibsCbs_qBCMonoRetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_qBCMonoRetChanged();
    partial void Onprod_ibsCbs_adRemIBSRetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_adRemIBSRetChanged();
    partial void Onprod_ibsCbs_vIBSMonoRetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vIBSMonoRetChanged();
    partial void Onprod_ibsCbs_adRemCBSRetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_adRemCBSRetChanged();
    partial void Onprod_ibsCbs_vCBSMonoRetChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vCBSMonoRetChanged();
    partial void Onprod_ibsCbs_pMonoDifIBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_pMonoDifIBSChanged();
    partial void Onprod_ibsCbs_vIBSMonoDifChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vIBSMonoDifChanged();
    partial void Onprod_ibsCbs_pMonoDifCBSChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_pMonoDifCBSChanged();
    partial void Onprod_ibsCbs_vCBSMonoDifChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vCBSMonoDifChanged();
    partial void Onprod_ibsCbs_vTotIBSMonoItemChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vTotIBSMonoItemChanged();
    partial void Onprod_ibsCbs_vTotCBSMonoItemChanging(System.Nullable<decimal> value);
    partial void Onprod_ibsCbs_vTotCBSMonoItemChanged();
    partial void Onsys_idInsertChanging(int value);
    partial void Onsys_idInsertChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion

		public tbMovProdImpostosIbsCbsIs()
		{
			this._tbMovProd = default(EntityRef<tbMovProd>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_impostosIbsCbsIs", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid prod_impostosIbsCbsIs
		{
			get
			{
				return this._prod_impostosIbsCbsIs;
			}
			set
			{
				if ((this._prod_impostosIbsCbsIs != value))
				{
					this.Onprod_impostosIbsCbsIsChanging(value);
					this.SendPropertyChanging();
					this._prod_impostosIbsCbsIs = value;
					this.SendPropertyChanged("prod_impostosIbsCbsIs");
					this.Onprod_impostosIbsCbsIsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid prod_idProd
		{
			get
			{
				return this._prod_idProd;
			}
			set
			{
				if ((this._prod_idProd != value))
				{
					if (this._tbMovProd.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onprod_idProdChanging(value);
					this.SendPropertyChanging();
					this._prod_idProd = value;
					this.SendPropertyChanged("prod_idProd");
					this.Onprod_idProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_is_cst", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string prod_is_cst
		{
			get
			{
				return this._prod_is_cst;
			}
			set
			{
				if ((this._prod_is_cst != value))
				{
					this.Onprod_is_cstChanging(value);
					this.SendPropertyChanging();
					this._prod_is_cst = value;
					this.SendPropertyChanged("prod_is_cst");
					this.Onprod_is_cstChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_is_cClassTrib", DbType="NVarChar(10)")]
		public string prod_is_cClassTrib
		{
			get
			{
				return this._prod_is_cClassTrib;
			}
			set
			{
				if ((this._prod_is_cClassTrib != value))
				{
					this.Onprod_is_cClassTribChanging(value);
					this.SendPropertyChanging();
					this._prod_is_cClassTrib = value;
					this.SendPropertyChanged("prod_is_cClassTrib");
					this.Onprod_is_cClassTribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_is_vBCIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_is_vBCIS
		{
			get
			{
				return this._prod_is_vBCIS;
			}
			set
			{
				if ((this._prod_is_vBCIS != value))
				{
					this.Onprod_is_vBCISChanging(value);
					this.SendPropertyChanging();
					this._prod_is_vBCIS = value;
					this.SendPropertyChanged("prod_is_vBCIS");
					this.Onprod_is_vBCISChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_is_pIs", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_is_pIs
		{
			get
			{
				return this._prod_is_pIs;
			}
			set
			{
				if ((this._prod_is_pIs != value))
				{
					this.Onprod_is_pIsChanging(value);
					this.SendPropertyChanging();
					this._prod_is_pIs = value;
					this.SendPropertyChanged("prod_is_pIs");
					this.Onprod_is_pIsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_is_pISEspec", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_is_pISEspec
		{
			get
			{
				return this._prod_is_pISEspec;
			}
			set
			{
				if ((this._prod_is_pISEspec != value))
				{
					this.Onprod_is_pISEspecChanging(value);
					this.SendPropertyChanging();
					this._prod_is_pISEspec = value;
					this.SendPropertyChanged("prod_is_pISEspec");
					this.Onprod_is_pISEspecChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_is_vIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_is_vIS
		{
			get
			{
				return this._prod_is_vIS;
			}
			set
			{
				if ((this._prod_is_vIS != value))
				{
					this.Onprod_is_vISChanging(value);
					this.SendPropertyChanging();
					this._prod_is_vIS = value;
					this.SendPropertyChanged("prod_is_vIS");
					this.Onprod_is_vISChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_cst", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string prod_ibsCbs_cst
		{
			get
			{
				return this._prod_ibsCbs_cst;
			}
			set
			{
				if ((this._prod_ibsCbs_cst != value))
				{
					this.Onprod_ibsCbs_cstChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_cst = value;
					this.SendPropertyChanged("prod_ibsCbs_cst");
					this.Onprod_ibsCbs_cstChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_cClassTrib", DbType="NVarChar(10)")]
		public string prod_ibsCbs_cClassTrib
		{
			get
			{
				return this._prod_ibsCbs_cClassTrib;
			}
			set
			{
				if ((this._prod_ibsCbs_cClassTrib != value))
				{
					this.Onprod_ibsCbs_cClassTribChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_cClassTrib = value;
					this.SendPropertyChanged("prod_ibsCbs_cClassTrib");
					this.Onprod_ibsCbs_cClassTribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vBC", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vBC
		{
			get
			{
				return this._prod_ibsCbs_vBC;
			}
			set
			{
				if ((this._prod_ibsCbs_vBC != value))
				{
					this.Onprod_ibsCbs_vBCChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vBC = value;
					this.SendPropertyChanged("prod_ibsCbs_vBC");
					this.Onprod_ibsCbs_vBCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUf_pIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsUf_pIBSUF
		{
			get
			{
				return this._prod_ibsUf_pIBSUF;
			}
			set
			{
				if ((this._prod_ibsUf_pIBSUF != value))
				{
					this.Onprod_ibsUf_pIBSUFChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUf_pIBSUF = value;
					this.SendPropertyChanged("prod_ibsUf_pIBSUF");
					this.Onprod_ibsUf_pIBSUFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUF_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsUF_pDif
		{
			get
			{
				return this._prod_ibsUF_pDif;
			}
			set
			{
				if ((this._prod_ibsUF_pDif != value))
				{
					this.Onprod_ibsUF_pDifChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUF_pDif = value;
					this.SendPropertyChanged("prod_ibsUF_pDif");
					this.Onprod_ibsUF_pDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUf_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsUf_vDif
		{
			get
			{
				return this._prod_ibsUf_vDif;
			}
			set
			{
				if ((this._prod_ibsUf_vDif != value))
				{
					this.Onprod_ibsUf_vDifChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUf_vDif = value;
					this.SendPropertyChanged("prod_ibsUf_vDif");
					this.Onprod_ibsUf_vDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUf_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsUf_vDevTrib
		{
			get
			{
				return this._prod_ibsUf_vDevTrib;
			}
			set
			{
				if ((this._prod_ibsUf_vDevTrib != value))
				{
					this.Onprod_ibsUf_vDevTribChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUf_vDevTrib = value;
					this.SendPropertyChanged("prod_ibsUf_vDevTrib");
					this.Onprod_ibsUf_vDevTribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUf_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsUf_pRedAliq
		{
			get
			{
				return this._prod_ibsUf_pRedAliq;
			}
			set
			{
				if ((this._prod_ibsUf_pRedAliq != value))
				{
					this.Onprod_ibsUf_pRedAliqChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUf_pRedAliq = value;
					this.SendPropertyChanged("prod_ibsUf_pRedAliq");
					this.Onprod_ibsUf_pRedAliqChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUf_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsUf_pAliqEfet
		{
			get
			{
				return this._prod_ibsUf_pAliqEfet;
			}
			set
			{
				if ((this._prod_ibsUf_pAliqEfet != value))
				{
					this.Onprod_ibsUf_pAliqEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUf_pAliqEfet = value;
					this.SendPropertyChanged("prod_ibsUf_pAliqEfet");
					this.Onprod_ibsUf_pAliqEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsUf_vIBSUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsUf_vIBSUF
		{
			get
			{
				return this._prod_ibsUf_vIBSUF;
			}
			set
			{
				if ((this._prod_ibsUf_vIBSUF != value))
				{
					this.Onprod_ibsUf_vIBSUFChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsUf_vIBSUF = value;
					this.SendPropertyChanged("prod_ibsUf_vIBSUF");
					this.Onprod_ibsUf_vIBSUFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_pIBSMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsMun_pIBSMun
		{
			get
			{
				return this._prod_ibsMun_pIBSMun;
			}
			set
			{
				if ((this._prod_ibsMun_pIBSMun != value))
				{
					this.Onprod_ibsMun_pIBSMunChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_pIBSMun = value;
					this.SendPropertyChanged("prod_ibsMun_pIBSMun");
					this.Onprod_ibsMun_pIBSMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsMun_pDif
		{
			get
			{
				return this._prod_ibsMun_pDif;
			}
			set
			{
				if ((this._prod_ibsMun_pDif != value))
				{
					this.Onprod_ibsMun_pDifChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_pDif = value;
					this.SendPropertyChanged("prod_ibsMun_pDif");
					this.Onprod_ibsMun_pDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsMun_vDif
		{
			get
			{
				return this._prod_ibsMun_vDif;
			}
			set
			{
				if ((this._prod_ibsMun_vDif != value))
				{
					this.Onprod_ibsMun_vDifChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_vDif = value;
					this.SendPropertyChanged("prod_ibsMun_vDif");
					this.Onprod_ibsMun_vDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsMun_vDevTrib
		{
			get
			{
				return this._prod_ibsMun_vDevTrib;
			}
			set
			{
				if ((this._prod_ibsMun_vDevTrib != value))
				{
					this.Onprod_ibsMun_vDevTribChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_vDevTrib = value;
					this.SendPropertyChanged("prod_ibsMun_vDevTrib");
					this.Onprod_ibsMun_vDevTribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsMun_pRedAliq
		{
			get
			{
				return this._prod_ibsMun_pRedAliq;
			}
			set
			{
				if ((this._prod_ibsMun_pRedAliq != value))
				{
					this.Onprod_ibsMun_pRedAliqChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_pRedAliq = value;
					this.SendPropertyChanged("prod_ibsMun_pRedAliq");
					this.Onprod_ibsMun_pRedAliqChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsMun_pAliqEfet
		{
			get
			{
				return this._prod_ibsMun_pAliqEfet;
			}
			set
			{
				if ((this._prod_ibsMun_pAliqEfet != value))
				{
					this.Onprod_ibsMun_pAliqEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_pAliqEfet = value;
					this.SendPropertyChanged("prod_ibsMun_pAliqEfet");
					this.Onprod_ibsMun_pAliqEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsMun_vIBSMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsMun_vIBSMun
		{
			get
			{
				return this._prod_ibsMun_vIBSMun;
			}
			set
			{
				if ((this._prod_ibsMun_vIBSMun != value))
				{
					this.Onprod_ibsMun_vIBSMunChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsMun_vIBSMun = value;
					this.SendPropertyChanged("prod_ibsMun_vIBSMun");
					this.Onprod_ibsMun_vIBSMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vIBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vIBS
		{
			get
			{
				return this._prod_ibsCbs_vIBS;
			}
			set
			{
				if ((this._prod_ibsCbs_vIBS != value))
				{
					this.Onprod_ibsCbs_vIBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vIBS = value;
					this.SendPropertyChanged("prod_ibsCbs_vIBS");
					this.Onprod_ibsCbs_vIBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_pCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_cbs_pCBS
		{
			get
			{
				return this._prod_cbs_pCBS;
			}
			set
			{
				if ((this._prod_cbs_pCBS != value))
				{
					this.Onprod_cbs_pCBSChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_pCBS = value;
					this.SendPropertyChanged("prod_cbs_pCBS");
					this.Onprod_cbs_pCBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_cbs_pDif
		{
			get
			{
				return this._prod_cbs_pDif;
			}
			set
			{
				if ((this._prod_cbs_pDif != value))
				{
					this.Onprod_cbs_pDifChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_pDif = value;
					this.SendPropertyChanged("prod_cbs_pDif");
					this.Onprod_cbs_pDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_cbs_vDif
		{
			get
			{
				return this._prod_cbs_vDif;
			}
			set
			{
				if ((this._prod_cbs_vDif != value))
				{
					this.Onprod_cbs_vDifChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_vDif = value;
					this.SendPropertyChanged("prod_cbs_vDif");
					this.Onprod_cbs_vDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_cbs_vDevTrib
		{
			get
			{
				return this._prod_cbs_vDevTrib;
			}
			set
			{
				if ((this._prod_cbs_vDevTrib != value))
				{
					this.Onprod_cbs_vDevTribChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_vDevTrib = value;
					this.SendPropertyChanged("prod_cbs_vDevTrib");
					this.Onprod_cbs_vDevTribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_cbs_pRedAliq
		{
			get
			{
				return this._prod_cbs_pRedAliq;
			}
			set
			{
				if ((this._prod_cbs_pRedAliq != value))
				{
					this.Onprod_cbs_pRedAliqChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_pRedAliq = value;
					this.SendPropertyChanged("prod_cbs_pRedAliq");
					this.Onprod_cbs_pRedAliqChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_cbs_pAliqEfet
		{
			get
			{
				return this._prod_cbs_pAliqEfet;
			}
			set
			{
				if ((this._prod_cbs_pAliqEfet != value))
				{
					this.Onprod_cbs_pAliqEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_pAliqEfet = value;
					this.SendPropertyChanged("prod_cbs_pAliqEfet");
					this.Onprod_cbs_pAliqEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cbs_vCBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_cbs_vCBS
		{
			get
			{
				return this._prod_cbs_vCBS;
			}
			set
			{
				if ((this._prod_cbs_vCBS != value))
				{
					this.Onprod_cbs_vCBSChanging(value);
					this.SendPropertyChanging();
					this._prod_cbs_vCBS = value;
					this.SendPropertyChanged("prod_cbs_vCBS");
					this.Onprod_cbs_vCBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_CSTReg", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string prod_ibsCbs_CSTReg
		{
			get
			{
				return this._prod_ibsCbs_CSTReg;
			}
			set
			{
				if ((this._prod_ibsCbs_CSTReg != value))
				{
					this.Onprod_ibsCbs_CSTRegChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_CSTReg = value;
					this.SendPropertyChanged("prod_ibsCbs_CSTReg");
					this.Onprod_ibsCbs_CSTRegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_cClassTribReg", DbType="NVarChar(10)")]
		public string prod_ibsCbs_cClassTribReg
		{
			get
			{
				return this._prod_ibsCbs_cClassTribReg;
			}
			set
			{
				if ((this._prod_ibsCbs_cClassTribReg != value))
				{
					this.Onprod_ibsCbs_cClassTribRegChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_cClassTribReg = value;
					this.SendPropertyChanged("prod_ibsCbs_cClassTribReg");
					this.Onprod_ibsCbs_cClassTribRegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_pAliqEfetRegIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_pAliqEfetRegIBSUF
		{
			get
			{
				return this._prod_ibsCbs_pAliqEfetRegIBSUF;
			}
			set
			{
				if ((this._prod_ibsCbs_pAliqEfetRegIBSUF != value))
				{
					this.Onprod_ibsCbs_pAliqEfetRegIBSUFChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_pAliqEfetRegIBSUF = value;
					this.SendPropertyChanged("prod_ibsCbs_pAliqEfetRegIBSUF");
					this.Onprod_ibsCbs_pAliqEfetRegIBSUFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vTribRegIBSUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vTribRegIBSUF
		{
			get
			{
				return this._prod_ibsCbs_vTribRegIBSUF;
			}
			set
			{
				if ((this._prod_ibsCbs_vTribRegIBSUF != value))
				{
					this.Onprod_ibsCbs_vTribRegIBSUFChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vTribRegIBSUF = value;
					this.SendPropertyChanged("prod_ibsCbs_vTribRegIBSUF");
					this.Onprod_ibsCbs_vTribRegIBSUFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_pAliqEfetRegIBSMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_pAliqEfetRegIBSMun
		{
			get
			{
				return this._prod_ibsCbs_pAliqEfetRegIBSMun;
			}
			set
			{
				if ((this._prod_ibsCbs_pAliqEfetRegIBSMun != value))
				{
					this.Onprod_ibsCbs_pAliqEfetRegIBSMunChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_pAliqEfetRegIBSMun = value;
					this.SendPropertyChanged("prod_ibsCbs_pAliqEfetRegIBSMun");
					this.Onprod_ibsCbs_pAliqEfetRegIBSMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vTribRegIBSMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vTribRegIBSMun
		{
			get
			{
				return this._prod_ibsCbs_vTribRegIBSMun;
			}
			set
			{
				if ((this._prod_ibsCbs_vTribRegIBSMun != value))
				{
					this.Onprod_ibsCbs_vTribRegIBSMunChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vTribRegIBSMun = value;
					this.SendPropertyChanged("prod_ibsCbs_vTribRegIBSMun");
					this.Onprod_ibsCbs_vTribRegIBSMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_pAliqEfetRegCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_pAliqEfetRegCBS
		{
			get
			{
				return this._prod_ibsCbs_pAliqEfetRegCBS;
			}
			set
			{
				if ((this._prod_ibsCbs_pAliqEfetRegCBS != value))
				{
					this.Onprod_ibsCbs_pAliqEfetRegCBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_pAliqEfetRegCBS = value;
					this.SendPropertyChanged("prod_ibsCbs_pAliqEfetRegCBS");
					this.Onprod_ibsCbs_pAliqEfetRegCBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vTribRegCBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vTribRegCBS
		{
			get
			{
				return this._prod_ibsCbs_vTribRegCBS;
			}
			set
			{
				if ((this._prod_ibsCbs_vTribRegCBS != value))
				{
					this.Onprod_ibsCbs_vTribRegCBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vTribRegCBS = value;
					this.SendPropertyChanged("prod_ibsCbs_vTribRegCBS");
					this.Onprod_ibsCbs_vTribRegCBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_qBCMono", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_ibsCbs_qBCMono
		{
			get
			{
				return this._prod_ibsCbs_qBCMono;
			}
			set
			{
				if ((this._prod_ibsCbs_qBCMono != value))
				{
					this.Onprod_ibsCbs_qBCMonoChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_qBCMono = value;
					this.SendPropertyChanged("prod_ibsCbs_qBCMono");
					this.Onprod_ibsCbs_qBCMonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_adRemIBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_adRemIBS
		{
			get
			{
				return this._prod_ibsCbs_adRemIBS;
			}
			set
			{
				if ((this._prod_ibsCbs_adRemIBS != value))
				{
					this.Onprod_ibsCbs_adRemIBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_adRemIBS = value;
					this.SendPropertyChanged("prod_ibsCbs_adRemIBS");
					this.Onprod_ibsCbs_adRemIBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_adRemCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_adRemCBS
		{
			get
			{
				return this._prod_ibsCbs_adRemCBS;
			}
			set
			{
				if ((this._prod_ibsCbs_adRemCBS != value))
				{
					this.Onprod_ibsCbs_adRemCBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_adRemCBS = value;
					this.SendPropertyChanged("prod_ibsCbs_adRemCBS");
					this.Onprod_ibsCbs_adRemCBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vIBSMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vIBSMono
		{
			get
			{
				return this._prod_ibsCbs_vIBSMono;
			}
			set
			{
				if ((this._prod_ibsCbs_vIBSMono != value))
				{
					this.Onprod_ibsCbs_vIBSMonoChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vIBSMono = value;
					this.SendPropertyChanged("prod_ibsCbs_vIBSMono");
					this.Onprod_ibsCbs_vIBSMonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vCBSMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vCBSMono
		{
			get
			{
				return this._prod_ibsCbs_vCBSMono;
			}
			set
			{
				if ((this._prod_ibsCbs_vCBSMono != value))
				{
					this.Onprod_ibsCbs_vCBSMonoChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vCBSMono = value;
					this.SendPropertyChanged("prod_ibsCbs_vCBSMono");
					this.Onprod_ibsCbs_vCBSMonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_qBCMonoReten", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_ibsCbs_qBCMonoReten
		{
			get
			{
				return this._prod_ibsCbs_qBCMonoReten;
			}
			set
			{
				if ((this._prod_ibsCbs_qBCMonoReten != value))
				{
					this.Onprod_ibsCbs_qBCMonoRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_qBCMonoReten = value;
					this.SendPropertyChanged("prod_ibsCbs_qBCMonoReten");
					this.Onprod_ibsCbs_qBCMonoRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_adRemIBSReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_adRemIBSReten
		{
			get
			{
				return this._prod_ibsCbs_adRemIBSReten;
			}
			set
			{
				if ((this._prod_ibsCbs_adRemIBSReten != value))
				{
					this.Onprod_ibsCbs_adRemIBSRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_adRemIBSReten = value;
					this.SendPropertyChanged("prod_ibsCbs_adRemIBSReten");
					this.Onprod_ibsCbs_adRemIBSRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vIBSMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vIBSMonoReten
		{
			get
			{
				return this._prod_ibsCbs_vIBSMonoReten;
			}
			set
			{
				if ((this._prod_ibsCbs_vIBSMonoReten != value))
				{
					this.Onprod_ibsCbs_vIBSMonoRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vIBSMonoReten = value;
					this.SendPropertyChanged("prod_ibsCbs_vIBSMonoReten");
					this.Onprod_ibsCbs_vIBSMonoRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_adRemCBSReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_adRemCBSReten
		{
			get
			{
				return this._prod_ibsCbs_adRemCBSReten;
			}
			set
			{
				if ((this._prod_ibsCbs_adRemCBSReten != value))
				{
					this.Onprod_ibsCbs_adRemCBSRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_adRemCBSReten = value;
					this.SendPropertyChanged("prod_ibsCbs_adRemCBSReten");
					this.Onprod_ibsCbs_adRemCBSRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vCBSMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vCBSMonoReten
		{
			get
			{
				return this._prod_ibsCbs_vCBSMonoReten;
			}
			set
			{
				if ((this._prod_ibsCbs_vCBSMonoReten != value))
				{
					this.Onprod_ibsCbs_vCBSMonoRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vCBSMonoReten = value;
					this.SendPropertyChanged("prod_ibsCbs_vCBSMonoReten");
					this.Onprod_ibsCbs_vCBSMonoRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_qBCMonoRet", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_ibsCbs_qBCMonoRet
		{
			get
			{
				return this._prod_ibsCbs_qBCMonoRet;
			}
			set
			{
				if ((this._prod_ibsCbs_qBCMonoRet != value))
				{
					this.Onprod_ibsCbs_qBCMonoRetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_qBCMonoRet = value;
					this.SendPropertyChanged("prod_ibsCbs_qBCMonoRet");
					this.Onprod_ibsCbs_qBCMonoRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_adRemIBSRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_adRemIBSRet
		{
			get
			{
				return this._prod_ibsCbs_adRemIBSRet;
			}
			set
			{
				if ((this._prod_ibsCbs_adRemIBSRet != value))
				{
					this.Onprod_ibsCbs_adRemIBSRetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_adRemIBSRet = value;
					this.SendPropertyChanged("prod_ibsCbs_adRemIBSRet");
					this.Onprod_ibsCbs_adRemIBSRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vIBSMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vIBSMonoRet
		{
			get
			{
				return this._prod_ibsCbs_vIBSMonoRet;
			}
			set
			{
				if ((this._prod_ibsCbs_vIBSMonoRet != value))
				{
					this.Onprod_ibsCbs_vIBSMonoRetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vIBSMonoRet = value;
					this.SendPropertyChanged("prod_ibsCbs_vIBSMonoRet");
					this.Onprod_ibsCbs_vIBSMonoRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_adRemCBSRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_adRemCBSRet
		{
			get
			{
				return this._prod_ibsCbs_adRemCBSRet;
			}
			set
			{
				if ((this._prod_ibsCbs_adRemCBSRet != value))
				{
					this.Onprod_ibsCbs_adRemCBSRetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_adRemCBSRet = value;
					this.SendPropertyChanged("prod_ibsCbs_adRemCBSRet");
					this.Onprod_ibsCbs_adRemCBSRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vCBSMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vCBSMonoRet
		{
			get
			{
				return this._prod_ibsCbs_vCBSMonoRet;
			}
			set
			{
				if ((this._prod_ibsCbs_vCBSMonoRet != value))
				{
					this.Onprod_ibsCbs_vCBSMonoRetChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vCBSMonoRet = value;
					this.SendPropertyChanged("prod_ibsCbs_vCBSMonoRet");
					this.Onprod_ibsCbs_vCBSMonoRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_pMonoDifIBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_pMonoDifIBS
		{
			get
			{
				return this._prod_ibsCbs_pMonoDifIBS;
			}
			set
			{
				if ((this._prod_ibsCbs_pMonoDifIBS != value))
				{
					this.Onprod_ibsCbs_pMonoDifIBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_pMonoDifIBS = value;
					this.SendPropertyChanged("prod_ibsCbs_pMonoDifIBS");
					this.Onprod_ibsCbs_pMonoDifIBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vIBSMonoDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vIBSMonoDif
		{
			get
			{
				return this._prod_ibsCbs_vIBSMonoDif;
			}
			set
			{
				if ((this._prod_ibsCbs_vIBSMonoDif != value))
				{
					this.Onprod_ibsCbs_vIBSMonoDifChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vIBSMonoDif = value;
					this.SendPropertyChanged("prod_ibsCbs_vIBSMonoDif");
					this.Onprod_ibsCbs_vIBSMonoDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_pMonoDifCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_ibsCbs_pMonoDifCBS
		{
			get
			{
				return this._prod_ibsCbs_pMonoDifCBS;
			}
			set
			{
				if ((this._prod_ibsCbs_pMonoDifCBS != value))
				{
					this.Onprod_ibsCbs_pMonoDifCBSChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_pMonoDifCBS = value;
					this.SendPropertyChanged("prod_ibsCbs_pMonoDifCBS");
					this.Onprod_ibsCbs_pMonoDifCBSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vCBSMonoDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vCBSMonoDif
		{
			get
			{
				return this._prod_ibsCbs_vCBSMonoDif;
			}
			set
			{
				if ((this._prod_ibsCbs_vCBSMonoDif != value))
				{
					this.Onprod_ibsCbs_vCBSMonoDifChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vCBSMonoDif = value;
					this.SendPropertyChanged("prod_ibsCbs_vCBSMonoDif");
					this.Onprod_ibsCbs_vCBSMonoDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vTotIBSMonoItem", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vTotIBSMonoItem
		{
			get
			{
				return this._prod_ibsCbs_vTotIBSMonoItem;
			}
			set
			{
				if ((this._prod_ibsCbs_vTotIBSMonoItem != value))
				{
					this.Onprod_ibsCbs_vTotIBSMonoItemChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vTotIBSMonoItem = value;
					this.SendPropertyChanged("prod_ibsCbs_vTotIBSMonoItem");
					this.Onprod_ibsCbs_vTotIBSMonoItemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ibsCbs_vTotCBSMonoItem", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_ibsCbs_vTotCBSMonoItem
		{
			get
			{
				return this._prod_ibsCbs_vTotCBSMonoItem;
			}
			set
			{
				if ((this._prod_ibsCbs_vTotCBSMonoItem != value))
				{
					this.Onprod_ibsCbs_vTotCBSMonoItemChanging(value);
					this.SendPropertyChanging();
					this._prod_ibsCbs_vTotCBSMonoItem = value;
					this.SendPropertyChanged("prod_ibsCbs_vTotCBSMonoItem");
					this.Onprod_ibsCbs_vTotCBSMonoItemChanged();
				}
			}
		}
		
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
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onsys_idInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
					this.Onsys_idInsertChanged();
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
					this.Onsys_dInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
					this.Onsys_dInsertChanged();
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
					this.Onsys_dUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
					this.Onsys_dUpdateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdImpostosIbsCbsIs", Storage="_tbMovProd", ThisKey="prod_idProd", OtherKey="prod_idProd", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovProd tbMovProd
		{
			get
			{
				return this._tbMovProd.Entity;
			}
			set
			{
				tbMovProd previousValue = this._tbMovProd.Entity;
				if (((previousValue != value) 
							|| (this._tbMovProd.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovProd.Entity = null;
						previousValue.tbMovProdImpostosIbsCbsIs.Remove(this);
					}
					this._tbMovProd.Entity = value;
					if ((value != null))
					{
						value.tbMovProdImpostosIbsCbsIs.Add(this);
						this._prod_idProd = value.prod_idProd;
					}
					else
					{
						this._prod_idProd = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdImpostosIbsCbsIs", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins.Entity = null;
						previousValue.tbMovProdImpostosIbsCbsIs.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovProdImpostosIbsCbsIs.Add(this);
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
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
