namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovProdImpostos")]
	public partial class tbMovProdImpostos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _prod_idImposto;
		
		private System.Guid _prod_idProd;
		
		private int _prod_icms_orig;
		
		private string _prod_icms_cst;
		
		private int _prod_icms_modBc;
		
		private decimal _prod_icms_vBc;
		
		private decimal _prod_icms_pRedBc;
		
		private decimal _prod_icms_pIcms;
		
		private decimal _prod_icms_vIcms;
		
		private System.Nullable<int> _prod_icms_motDesIcms;
		
		private System.Nullable<decimal> _prod_icms_vIcmsDeson;
		
		private int _prod_icms_indDeduzDeson;
		
		private int _prod_icms_modBcSt;
		
		private System.Nullable<decimal> _prod_icms_pMvaVunidSt;
		
		private System.Nullable<decimal> _prod_icms_pRedBcSt;
		
		private decimal _prod_icms_vBcSt;
		
		private decimal _prod_icms_pIcmsSt;
		
		private decimal _prod_icms_vIcmsSt;
		
		private decimal _prod_icms_pCreSn;
		
		private decimal _prod_icms_vCredIcmsSn;
		
		private decimal _prod_icms_pRedSn;
		
		private System.Nullable<decimal> _prod_icms_vBCFCP;
		
		private System.Nullable<decimal> _prod_icms_pFCP;
		
		private System.Nullable<decimal> _prod_icms_vFCP;
		
		private System.Nullable<decimal> _prod_icms_vBCFCPST;
		
		private System.Nullable<decimal> _prod_icms_pST;
		
		private System.Nullable<decimal> _prod_icms_pFCPST;
		
		private System.Nullable<decimal> _prod_icms_vFCPST;
		
		private System.Nullable<decimal> _prod_icms_vBCFCPSTRet;
		
		private System.Nullable<decimal> _prod_icms_pFCPSTRet;
		
		private System.Nullable<decimal> _prod_icms_vFCPSTRet;
		
		private System.Nullable<decimal> _prod_icms_pRedBCEfet;
		
		private System.Nullable<decimal> _prod_icms_pICMSEfet;
		
		private System.Nullable<decimal> _prod_icms_vBCEfet;
		
		private System.Nullable<decimal> _prod_icms_vICMSEfet;
		
		private string _prod_pis_cst;
		
		private decimal _prod_pis_vBc;
		
		private decimal _prod_pis_pPis;
		
		private decimal _prod_pis_vPis;
		
		private string _prod_cofins_cst;
		
		private decimal _prod_cofins_vBc;
		
		private decimal _prod_cofins_pCofins;
		
		private decimal _prod_cofins_vCofins;
		
		private System.Nullable<decimal> _prod_icms_qBCMono;
		
		private System.Nullable<decimal> _prod_icms_adRemICMS;
		
		private System.Nullable<decimal> _prod_icms_vIcmsMono;
		
		private System.Nullable<decimal> _prod_icms_qBCMonoRet;
		
		private System.Nullable<decimal> _prod_icms_adRemICMSRet;
		
		private System.Nullable<decimal> _prod_icms_vICMSMonoRet;
		
		private System.Nullable<decimal> _prod_icms_vICMSMonoOp;
		
		private System.Nullable<decimal> _prod_icms_vICMSMonoDif;
		
		private System.Nullable<decimal> _prod_icms_qBCMonoReten;
		
		private System.Nullable<decimal> _prod_icms_adRemICMSReten;
		
		private System.Nullable<decimal> _prod_icms_vICMSMonoReten;
		
		private System.Nullable<decimal> _prod_icms_pRedAdRem;
		
		private System.Nullable<int> _prod_icms_motRedAdRem;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbMovProd> _tbMovProd;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnProd_idImpostoChanging(System.Guid value);
		partial void OnProd_idImpostoChanged();
		partial void Onprod_idProdChanging(System.Guid value);
		partial void Onprod_idProdChanged();
		partial void Onprod_icms_origChanging(int value);
		partial void Onprod_icms_origChanged();
		partial void Onprod_icms_cstChanging(string value);
		partial void Onprod_icms_cstChanged();
		partial void Onprod_icms_modBcChanging(int value);
		partial void Onprod_icms_modBcChanged();
		partial void Onprod_icms_vBcChanging(decimal value);
		partial void Onprod_icms_vBcChanged();
		partial void Onprod_icms_pRedBcChanging(decimal value);
		partial void Onprod_icms_pRedBcChanged();
		partial void Onprod_icms_pIcmsChanging(decimal value);
		partial void Onprod_icms_pIcmsChanged();
		partial void Onprod_icms_vIcmsChanging(decimal value);
		partial void Onprod_icms_vIcmsChanged();
		partial void Onprod_icms_motDesIcmsChanging(System.Nullable<int> value);
		partial void Onprod_icms_motDesIcmsChanged();
		partial void Onprod_icms_vIcmsDesonChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vIcmsDesonChanged();
		partial void Onprod_icms_indDeduzDesonChanging(int value);
		partial void Onprod_icms_indDeduzDesonChanged();
		partial void Onprod_icms_modBcStChanging(int value);
		partial void Onprod_icms_modBcStChanged();
		partial void Onprod_icms_pMvaVunidStChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pMvaVunidStChanged();
		partial void Onprod_icms_pRedBcStChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pRedBcStChanged();
		partial void Onprod_icms_vBcStChanging(decimal value);
		partial void Onprod_icms_vBcStChanged();
		partial void Onprod_icms_pIcmsStChanging(decimal value);
		partial void Onprod_icms_pIcmsStChanged();
		partial void Onprod_icms_vIcmsStChanging(decimal value);
		partial void Onprod_icms_vIcmsStChanged();
		partial void Onprod_icms_pCreSnChanging(decimal value);
		partial void Onprod_icms_pCreSnChanged();
		partial void Onprod_icms_vCredIcmsSnChanging(decimal value);
		partial void Onprod_icms_vCredIcmsSnChanged();
		partial void Onprod_icms_pRedSnChanging(decimal value);
		partial void Onprod_icms_pRedSnChanged();
		partial void Onprod_icms_vBCFCPChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vBCFCPChanged();
		partial void Onprod_icms_pFCPChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pFCPChanged();
		partial void Onprod_icms_vFCPChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vFCPChanged();
		partial void Onprod_icms_vBCFCPSTChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vBCFCPSTChanged();
		partial void Onprod_icms_pSTChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pSTChanged();
		partial void Onprod_icms_pFCPSTChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pFCPSTChanged();
		partial void Onprod_icms_vFCPSTChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vFCPSTChanged();
		partial void Onprod_icms_vBCFCPSTRetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vBCFCPSTRetChanged();
		partial void Onprod_icms_pFCPSTRetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pFCPSTRetChanged();
		partial void Onprod_icms_vFCPSTRetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vFCPSTRetChanged();
		partial void Onprod_icms_pRedBCEfetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pRedBCEfetChanged();
		partial void Onprod_icms_pICMSEfetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pICMSEfetChanged();
		partial void Onprod_icms_vBCEfetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vBCEfetChanged();
		partial void Onprod_icms_vICMSEfetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vICMSEfetChanged();
		partial void Onprod_pis_cstChanging(string value);
		partial void Onprod_pis_cstChanged();
		partial void Onprod_pis_vBcChanging(decimal value);
		partial void Onprod_pis_vBcChanged();
		partial void Onprod_pis_pPisChanging(decimal value);
		partial void Onprod_pis_pPisChanged();
		partial void Onprod_pis_vPisChanging(decimal value);
		partial void Onprod_pis_vPisChanged();
		partial void Onprod_cofins_cstChanging(string value);
		partial void Onprod_cofins_cstChanged();
		partial void Onprod_cofins_vBcChanging(decimal value);
		partial void Onprod_cofins_vBcChanged();
		partial void Onprod_cofins_pCofinsChanging(decimal value);
		partial void Onprod_cofins_pCofinsChanged();
		partial void Onprod_cofins_vCofinsChanging(decimal value);
		partial void Onprod_cofins_vCofinsChanged();
		partial void Onprod_icms_qBCMonoChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_qBCMonoChanged();
		partial void Onprod_icms_adRemICMSChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_adRemICMSChanged();
		partial void Onprod_icms_vIcmsMonoChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vIcmsMonoChanged();
		partial void Onprod_icms_qBCMonoRetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_qBCMonoRetChanged();
		partial void Onprod_icms_adRemICMSRetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_adRemICMSRetChanged();
		partial void Onprod_icms_vICMSMonoRetChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vICMSMonoRetChanged();
		partial void Onprod_icms_vICMSMonoOpChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vICMSMonoOpChanged();
		partial void Onprod_icms_vICMSMonoDifChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vICMSMonoDifChanged();
		partial void Onprod_icms_qBCMonoRetenChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_qBCMonoRetenChanged();
		partial void Onprod_icms_adRemICMSRetenChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_adRemICMSRetenChanged();
		partial void Onprod_icms_vICMSMonoRetenChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_vICMSMonoRetenChanged();
		partial void Onprod_icms_pRedAdRemChanging(System.Nullable<decimal> value);
		partial void Onprod_icms_pRedAdRemChanged();
		partial void Onprod_icms_motRedAdRemChanging(System.Nullable<int> value);
		partial void Onprod_icms_motRedAdRemChanged();
		partial void Onsys_idInsertChanging(int value);
		partial void Onsys_idInsertChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion

		public tbMovProdImpostos()
		{
			this._tbMovProd = default(EntityRef<tbMovProd>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idImposto", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid prod_idImposto
		{
			get
			{
				return this._prod_idImposto;
			}
			set
			{
				if ((this._prod_idImposto != value))
				{
					this.OnProd_idImpostoChanging(value);
					this.SendPropertyChanging();
					this._prod_idImposto = value;
					this.SendPropertyChanged("prod_idImposto");
					this.OnProd_idImpostoChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_orig", DbType="Int NOT NULL")]
		public int prod_icms_orig
		{
			get
			{
				return this._prod_icms_orig;
			}
			set
			{
				if ((this._prod_icms_orig != value))
				{
					this.Onprod_icms_origChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_orig = value;
					this.SendPropertyChanged("prod_icms_orig");
					this.Onprod_icms_origChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_cst", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string prod_icms_cst
		{
			get
			{
				return this._prod_icms_cst;
			}
			set
			{
				if ((this._prod_icms_cst != value))
				{
					this.Onprod_icms_cstChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_cst = value;
					this.SendPropertyChanged("prod_icms_cst");
					this.Onprod_icms_cstChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_modBc", DbType="Int NOT NULL")]
		public int prod_icms_modBc
		{
			get
			{
				return this._prod_icms_modBc;
			}
			set
			{
				if ((this._prod_icms_modBc != value))
				{
					this.Onprod_icms_modBcChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_modBc = value;
					this.SendPropertyChanged("prod_icms_modBc");
					this.Onprod_icms_modBcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBc", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_icms_vBc
		{
			get
			{
				return this._prod_icms_vBc;
			}
			set
			{
				if ((this._prod_icms_vBc != value))
				{
					this.Onprod_icms_vBcChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vBc = value;
					this.SendPropertyChanged("prod_icms_vBc");
					this.Onprod_icms_vBcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pRedBc", DbType="Decimal(7,4) NOT NULL")]
		public decimal prod_icms_pRedBc
		{
			get
			{
				return this._prod_icms_pRedBc;
			}
			set
			{
				if ((this._prod_icms_pRedBc != value))
				{
					this.Onprod_icms_pRedBcChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pRedBc = value;
					this.SendPropertyChanged("prod_icms_pRedBc");
					this.Onprod_icms_pRedBcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pIcms", DbType="Decimal(7,4) NOT NULL")]
		public decimal prod_icms_pIcms
		{
			get
			{
				return this._prod_icms_pIcms;
			}
			set
			{
				if ((this._prod_icms_pIcms != value))
				{
					this.Onprod_icms_pIcmsChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pIcms = value;
					this.SendPropertyChanged("prod_icms_pIcms");
					this.Onprod_icms_pIcmsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vIcms", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_icms_vIcms
		{
			get
			{
				return this._prod_icms_vIcms;
			}
			set
			{
				if ((this._prod_icms_vIcms != value))
				{
					this.Onprod_icms_vIcmsChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vIcms = value;
					this.SendPropertyChanged("prod_icms_vIcms");
					this.Onprod_icms_vIcmsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_motDesIcms", DbType="Int")]
		public System.Nullable<int> prod_icms_motDesIcms
		{
			get
			{
				return this._prod_icms_motDesIcms;
			}
			set
			{
				if ((this._prod_icms_motDesIcms != value))
				{
					this.Onprod_icms_motDesIcmsChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_motDesIcms = value;
					this.SendPropertyChanged("prod_icms_motDesIcms");
					this.Onprod_icms_motDesIcmsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vIcmsDeson", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vIcmsDeson
		{
			get
			{
				return this._prod_icms_vIcmsDeson;
			}
			set
			{
				if ((this._prod_icms_vIcmsDeson != value))
				{
					this.Onprod_icms_vIcmsDesonChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vIcmsDeson = value;
					this.SendPropertyChanged("prod_icms_vIcmsDeson");
					this.Onprod_icms_vIcmsDesonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_indDeduzDeson", DbType="Int NOT NULL")]
		public int prod_icms_indDeduzDeson
		{
			get
			{
				return this._prod_icms_indDeduzDeson;
			}
			set
			{
				if ((this._prod_icms_indDeduzDeson != value))
				{
					this.Onprod_icms_indDeduzDesonChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_indDeduzDeson = value;
					this.SendPropertyChanged("prod_icms_indDeduzDeson");
					this.Onprod_icms_indDeduzDesonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_modBcSt", DbType="Int NOT NULL")]
		public int prod_icms_modBcSt
		{
			get
			{
				return this._prod_icms_modBcSt;
			}
			set
			{
				if ((this._prod_icms_modBcSt != value))
				{
					this.Onprod_icms_modBcStChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_modBcSt = value;
					this.SendPropertyChanged("prod_icms_modBcSt");
					this.Onprod_icms_modBcStChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pMvaVunidSt", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pMvaVunidSt
		{
			get
			{
				return this._prod_icms_pMvaVunidSt;
			}
			set
			{
				if ((this._prod_icms_pMvaVunidSt != value))
				{
					this.Onprod_icms_pMvaVunidStChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pMvaVunidSt = value;
					this.SendPropertyChanged("prod_icms_pMvaVunidSt");
					this.Onprod_icms_pMvaVunidStChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pRedBcSt", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pRedBcSt
		{
			get
			{
				return this._prod_icms_pRedBcSt;
			}
			set
			{
				if ((this._prod_icms_pRedBcSt != value))
				{
					this.Onprod_icms_pRedBcStChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pRedBcSt = value;
					this.SendPropertyChanged("prod_icms_pRedBcSt");
					this.Onprod_icms_pRedBcStChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBcSt", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_icms_vBcSt
		{
			get
			{
				return this._prod_icms_vBcSt;
			}
			set
			{
				if ((this._prod_icms_vBcSt != value))
				{
					this.Onprod_icms_vBcStChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vBcSt = value;
					this.SendPropertyChanged("prod_icms_vBcSt");
					this.Onprod_icms_vBcStChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pIcmsSt", DbType="Decimal(7,4) NOT NULL")]
		public decimal prod_icms_pIcmsSt
		{
			get
			{
				return this._prod_icms_pIcmsSt;
			}
			set
			{
				if ((this._prod_icms_pIcmsSt != value))
				{
					this.Onprod_icms_pIcmsStChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pIcmsSt = value;
					this.SendPropertyChanged("prod_icms_pIcmsSt");
					this.Onprod_icms_pIcmsStChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vIcmsSt", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_icms_vIcmsSt
		{
			get
			{
				return this._prod_icms_vIcmsSt;
			}
			set
			{
				if ((this._prod_icms_vIcmsSt != value))
				{
					this.Onprod_icms_vIcmsStChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vIcmsSt = value;
					this.SendPropertyChanged("prod_icms_vIcmsSt");
					this.Onprod_icms_vIcmsStChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pCreSn", DbType="Decimal(7,2) NOT NULL")]
		public decimal prod_icms_pCreSn
		{
			get
			{
				return this._prod_icms_pCreSn;
			}
			set
			{
				if ((this._prod_icms_pCreSn != value))
				{
					this.Onprod_icms_pCreSnChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pCreSn = value;
					this.SendPropertyChanged("prod_icms_pCreSn");
					this.Onprod_icms_pCreSnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vCredIcmsSn", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_icms_vCredIcmsSn
		{
			get
			{
				return this._prod_icms_vCredIcmsSn;
			}
			set
			{
				if ((this._prod_icms_vCredIcmsSn != value))
				{
					this.Onprod_icms_vCredIcmsSnChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vCredIcmsSn = value;
					this.SendPropertyChanged("prod_icms_vCredIcmsSn");
					this.Onprod_icms_vCredIcmsSnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pRedSn", DbType="Decimal(7,4) NOT NULL")]
		public decimal prod_icms_pRedSn
		{
			get
			{
				return this._prod_icms_pRedSn;
			}
			set
			{
				if ((this._prod_icms_pRedSn != value))
				{
					this.Onprod_icms_pRedSnChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pRedSn = value;
					this.SendPropertyChanged("prod_icms_pRedSn");
					this.Onprod_icms_pRedSnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBCFCP", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vBCFCP
		{
			get
			{
				return this._prod_icms_vBCFCP;
			}
			set
			{
				if ((this._prod_icms_vBCFCP != value))
				{
					this.Onprod_icms_vBCFCPChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vBCFCP = value;
					this.SendPropertyChanged("prod_icms_vBCFCP");
					this.Onprod_icms_vBCFCPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pFCP", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pFCP
		{
			get
			{
				return this._prod_icms_pFCP;
			}
			set
			{
				if ((this._prod_icms_pFCP != value))
				{
					this.Onprod_icms_pFCPChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pFCP = value;
					this.SendPropertyChanged("prod_icms_pFCP");
					this.Onprod_icms_pFCPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vFCP", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vFCP
		{
			get
			{
				return this._prod_icms_vFCP;
			}
			set
			{
				if ((this._prod_icms_vFCP != value))
				{
					this.Onprod_icms_vFCPChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vFCP = value;
					this.SendPropertyChanged("prod_icms_vFCP");
					this.Onprod_icms_vFCPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBCFCPST", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vBCFCPST
		{
			get
			{
				return this._prod_icms_vBCFCPST;
			}
			set
			{
				if ((this._prod_icms_vBCFCPST != value))
				{
					this.Onprod_icms_vBCFCPSTChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vBCFCPST = value;
					this.SendPropertyChanged("prod_icms_vBCFCPST");
					this.Onprod_icms_vBCFCPSTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pST", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pST
		{
			get
			{
				return this._prod_icms_pST;
			}
			set
			{
				if ((this._prod_icms_pST != value))
				{
					this.Onprod_icms_pSTChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pST = value;
					this.SendPropertyChanged("prod_icms_pST");
					this.Onprod_icms_pSTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pFCPST", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pFCPST
		{
			get
			{
				return this._prod_icms_pFCPST;
			}
			set
			{
				if ((this._prod_icms_pFCPST != value))
				{
					this.Onprod_icms_pFCPSTChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pFCPST = value;
					this.SendPropertyChanged("prod_icms_pFCPST");
					this.Onprod_icms_pFCPSTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vFCPST", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vFCPST
		{
			get
			{
				return this._prod_icms_vFCPST;
			}
			set
			{
				if ((this._prod_icms_vFCPST != value))
				{
					this.Onprod_icms_vFCPSTChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vFCPST = value;
					this.SendPropertyChanged("prod_icms_vFCPST");
					this.Onprod_icms_vFCPSTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBCFCPSTRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vBCFCPSTRet
		{
			get
			{
				return this._prod_icms_vBCFCPSTRet;
			}
			set
			{
				if ((this._prod_icms_vBCFCPSTRet != value))
				{
					this.Onprod_icms_vBCFCPSTRetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vBCFCPSTRet = value;
					this.SendPropertyChanged("prod_icms_vBCFCPSTRet");
					this.Onprod_icms_vBCFCPSTRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pFCPSTRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pFCPSTRet
		{
			get
			{
				return this._prod_icms_pFCPSTRet;
			}
			set
			{
				if ((this._prod_icms_pFCPSTRet != value))
				{
					this.Onprod_icms_pFCPSTRetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pFCPSTRet = value;
					this.SendPropertyChanged("prod_icms_pFCPSTRet");
					this.Onprod_icms_pFCPSTRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vFCPSTRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vFCPSTRet
		{
			get
			{
				return this._prod_icms_vFCPSTRet;
			}
			set
			{
				if ((this._prod_icms_vFCPSTRet != value))
				{
					this.Onprod_icms_vFCPSTRetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vFCPSTRet = value;
					this.SendPropertyChanged("prod_icms_vFCPSTRet");
					this.Onprod_icms_vFCPSTRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pRedBCEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pRedBCEfet
		{
			get
			{
				return this._prod_icms_pRedBCEfet;
			}
			set
			{
				if ((this._prod_icms_pRedBCEfet != value))
				{
					this.Onprod_icms_pRedBCEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pRedBCEfet = value;
					this.SendPropertyChanged("prod_icms_pRedBCEfet");
					this.Onprod_icms_pRedBCEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pICMSEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_icms_pICMSEfet
		{
			get
			{
				return this._prod_icms_pICMSEfet;
			}
			set
			{
				if ((this._prod_icms_pICMSEfet != value))
				{
					this.Onprod_icms_pICMSEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pICMSEfet = value;
					this.SendPropertyChanged("prod_icms_pICMSEfet");
					this.Onprod_icms_pICMSEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBCEfet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vBCEfet
		{
			get
			{
				return this._prod_icms_vBCEfet;
			}
			set
			{
				if ((this._prod_icms_vBCEfet != value))
				{
					this.Onprod_icms_vBCEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vBCEfet = value;
					this.SendPropertyChanged("prod_icms_vBCEfet");
					this.Onprod_icms_vBCEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vICMSEfet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vICMSEfet
		{
			get
			{
				return this._prod_icms_vICMSEfet;
			}
			set
			{
				if ((this._prod_icms_vICMSEfet != value))
				{
					this.Onprod_icms_vICMSEfetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vICMSEfet = value;
					this.SendPropertyChanged("prod_icms_vICMSEfet");
					this.Onprod_icms_vICMSEfetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pis_cst", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string prod_pis_cst
		{
			get
			{
				return this._prod_pis_cst;
			}
			set
			{
				if ((this._prod_pis_cst != value))
				{
					this.Onprod_pis_cstChanging(value);
					this.SendPropertyChanging();
					this._prod_pis_cst = value;
					this.SendPropertyChanged("prod_pis_cst");
					this.Onprod_pis_cstChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pis_vBc", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_pis_vBc
		{
			get
			{
				return this._prod_pis_vBc;
			}
			set
			{
				if ((this._prod_pis_vBc != value))
				{
					this.Onprod_pis_vBcChanging(value);
					this.SendPropertyChanging();
					this._prod_pis_vBc = value;
					this.SendPropertyChanged("prod_pis_vBc");
					this.Onprod_pis_vBcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pis_pPis", DbType="Decimal(7,4) NOT NULL")]
		public decimal prod_pis_pPis
		{
			get
			{
				return this._prod_pis_pPis;
			}
			set
			{
				if ((this._prod_pis_pPis != value))
				{
					this.Onprod_pis_pPisChanging(value);
					this.SendPropertyChanging();
					this._prod_pis_pPis = value;
					this.SendPropertyChanged("prod_pis_pPis");
					this.Onprod_pis_pPisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pis_vPis", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_pis_vPis
		{
			get
			{
				return this._prod_pis_vPis;
			}
			set
			{
				if ((this._prod_pis_vPis != value))
				{
					this.Onprod_pis_vPisChanging(value);
					this.SendPropertyChanging();
					this._prod_pis_vPis = value;
					this.SendPropertyChanged("prod_pis_vPis");
					this.Onprod_pis_vPisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cofins_cst", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string prod_cofins_cst
		{
			get
			{
				return this._prod_cofins_cst;
			}
			set
			{
				if ((this._prod_cofins_cst != value))
				{
					this.Onprod_cofins_cstChanging(value);
					this.SendPropertyChanging();
					this._prod_cofins_cst = value;
					this.SendPropertyChanged("prod_cofins_cst");
					this.Onprod_cofins_cstChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cofins_vBc", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_cofins_vBc
		{
			get
			{
				return this._prod_cofins_vBc;
			}
			set
			{
				if ((this._prod_cofins_vBc != value))
				{
					this.Onprod_cofins_vBcChanging(value);
					this.SendPropertyChanging();
					this._prod_cofins_vBc = value;
					this.SendPropertyChanged("prod_cofins_vBc");
					this.Onprod_cofins_vBcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cofins_pCofins", DbType="Decimal(7,4) NOT NULL")]
		public decimal prod_cofins_pCofins
		{
			get
			{
				return this._prod_cofins_pCofins;
			}
			set
			{
				if ((this._prod_cofins_pCofins != value))
				{
					this.Onprod_cofins_pCofinsChanging(value);
					this.SendPropertyChanging();
					this._prod_cofins_pCofins = value;
					this.SendPropertyChanged("prod_cofins_pCofins");
					this.Onprod_cofins_pCofinsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cofins_vCofins", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_cofins_vCofins
		{
			get
			{
				return this._prod_cofins_vCofins;
			}
			set
			{
				if ((this._prod_cofins_vCofins != value))
				{
					this.Onprod_cofins_vCofinsChanging(value);
					this.SendPropertyChanging();
					this._prod_cofins_vCofins = value;
					this.SendPropertyChanged("prod_cofins_vCofins");
					this.Onprod_cofins_vCofinsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_qBCMono", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_icms_qBCMono
		{
			get
			{
				return this._prod_icms_qBCMono;
			}
			set
			{
				if ((this._prod_icms_qBCMono != value))
				{
					this.Onprod_icms_qBCMonoChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_qBCMono = value;
					this.SendPropertyChanged("prod_icms_qBCMono");
					this.Onprod_icms_qBCMonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_adRemICMS", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_icms_adRemICMS
		{
			get
			{
				return this._prod_icms_adRemICMS;
			}
			set
			{
				if ((this._prod_icms_adRemICMS != value))
				{
					this.Onprod_icms_adRemICMSChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_adRemICMS = value;
					this.SendPropertyChanged("prod_icms_adRemICMS");
					this.Onprod_icms_adRemICMSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vIcmsMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vIcmsMono
		{
			get
			{
				return this._prod_icms_vIcmsMono;
			}
			set
			{
				if ((this._prod_icms_vIcmsMono != value))
				{
					this.Onprod_icms_vIcmsMonoChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vIcmsMono = value;
					this.SendPropertyChanged("prod_icms_vIcmsMono");
					this.Onprod_icms_vIcmsMonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_qBCMonoRet", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_icms_qBCMonoRet
		{
			get
			{
				return this._prod_icms_qBCMonoRet;
			}
			set
			{
				if ((this._prod_icms_qBCMonoRet != value))
				{
					this.Onprod_icms_qBCMonoRetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_qBCMonoRet = value;
					this.SendPropertyChanged("prod_icms_qBCMonoRet");
					this.Onprod_icms_qBCMonoRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_adRemICMSRet", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_icms_adRemICMSRet
		{
			get
			{
				return this._prod_icms_adRemICMSRet;
			}
			set
			{
				if ((this._prod_icms_adRemICMSRet != value))
				{
					this.Onprod_icms_adRemICMSRetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_adRemICMSRet = value;
					this.SendPropertyChanged("prod_icms_adRemICMSRet");
					this.Onprod_icms_adRemICMSRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vICMSMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vICMSMonoRet
		{
			get
			{
				return this._prod_icms_vICMSMonoRet;
			}
			set
			{
				if ((this._prod_icms_vICMSMonoRet != value))
				{
					this.Onprod_icms_vICMSMonoRetChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vICMSMonoRet = value;
					this.SendPropertyChanged("prod_icms_vICMSMonoRet");
					this.Onprod_icms_vICMSMonoRetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vICMSMonoOp", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vICMSMonoOp
		{
			get
			{
				return this._prod_icms_vICMSMonoOp;
			}
			set
			{
				if ((this._prod_icms_vICMSMonoOp != value))
				{
					this.Onprod_icms_vICMSMonoOpChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vICMSMonoOp = value;
					this.SendPropertyChanged("prod_icms_vICMSMonoOp");
					this.Onprod_icms_vICMSMonoOpChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vICMSMonoDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vICMSMonoDif
		{
			get
			{
				return this._prod_icms_vICMSMonoDif;
			}
			set
			{
				if ((this._prod_icms_vICMSMonoDif != value))
				{
					this.Onprod_icms_vICMSMonoDifChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vICMSMonoDif = value;
					this.SendPropertyChanged("prod_icms_vICMSMonoDif");
					this.Onprod_icms_vICMSMonoDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_qBCMonoReten", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_icms_qBCMonoReten
		{
			get
			{
				return this._prod_icms_qBCMonoReten;
			}
			set
			{
				if ((this._prod_icms_qBCMonoReten != value))
				{
					this.Onprod_icms_qBCMonoRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_qBCMonoReten = value;
					this.SendPropertyChanged("prod_icms_qBCMonoReten");
					this.Onprod_icms_qBCMonoRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_adRemICMSReten", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> prod_icms_adRemICMSReten
		{
			get
			{
				return this._prod_icms_adRemICMSReten;
			}
			set
			{
				if ((this._prod_icms_adRemICMSReten != value))
				{
					this.Onprod_icms_adRemICMSRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_adRemICMSReten = value;
					this.SendPropertyChanged("prod_icms_adRemICMSReten");
					this.Onprod_icms_adRemICMSRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vICMSMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_vICMSMonoReten
		{
			get
			{
				return this._prod_icms_vICMSMonoReten;
			}
			set
			{
				if ((this._prod_icms_vICMSMonoReten != value))
				{
					this.Onprod_icms_vICMSMonoRetenChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_vICMSMonoReten = value;
					this.SendPropertyChanged("prod_icms_vICMSMonoReten");
					this.Onprod_icms_vICMSMonoRetenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_pRedAdRem", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_icms_pRedAdRem
		{
			get
			{
				return this._prod_icms_pRedAdRem;
			}
			set
			{
				if ((this._prod_icms_pRedAdRem != value))
				{
					this.Onprod_icms_pRedAdRemChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_pRedAdRem = value;
					this.SendPropertyChanged("prod_icms_pRedAdRem");
					this.Onprod_icms_pRedAdRemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_motRedAdRem", DbType="Int")]
		public System.Nullable<int> prod_icms_motRedAdRem
		{
			get
			{
				return this._prod_icms_motRedAdRem;
			}
			set
			{
				if ((this._prod_icms_motRedAdRem != value))
				{
					this.Onprod_icms_motRedAdRemChanging(value);
					this.SendPropertyChanging();
					this._prod_icms_motRedAdRem = value;
					this.SendPropertyChanged("prod_icms_motRedAdRem");
					this.Onprod_icms_motRedAdRemChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdImpostos", Storage="_tbMovProd", ThisKey="prod_idProd", OtherKey="prod_idProd", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.tbMovProdImpostos.Remove(this);
					}
					this._tbMovProd.Entity = value;
					if ((value != null))
					{
						value.tbMovProdImpostos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdImpostos", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbMovProdImpostos.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovProdImpostos.Add(this);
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
