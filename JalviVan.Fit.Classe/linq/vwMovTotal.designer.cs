namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwMovTotal")]
	public partial class vwMovTotal
	{
		
		private System.Guid _tot_idMov;
		
		private System.Nullable<int> _tot_qtdItens;

		private System.Nullable<decimal> _tot_qCom;

		private System.Nullable<decimal> _tot_vCusto;

		private System.Nullable<decimal> _tot_vProd;
		
		private System.Nullable<decimal> _tot_vSeg;
		
		private System.Nullable<decimal> _tot_vFrete;
		
		private System.Nullable<decimal> _tot_vBcIcms;
		
		private System.Nullable<decimal> _tot_vIcms;

		private System.Nullable<decimal> _tot_vIcmsDeson;

		private System.Nullable<decimal> _tot_vBcIcmsSt;

		private System.Nullable<decimal> _tot_vIcmsSt;

		private System.Nullable<decimal> _tot_pCredSn;

		private System.Nullable<decimal> _tot_vCredIcmsSn;

		private System.Nullable<decimal> _tot_vTotTrib;
		
		private System.Nullable<decimal> _tot_pTotTrib;

		private System.Nullable<decimal> _prod_pTotTribFed;

		private System.Nullable<decimal> _tot_vTotTribFed;

		private System.Nullable<decimal> _prod_pTotTribEst;

		private System.Nullable<decimal> _tot_vTotTribEst;

		private System.Nullable<decimal> _prod_pTotTribMun;

		private System.Nullable<decimal> _tot_vTotTribMun;
		
		private System.Nullable<decimal> _tot_vCofins;
		
		private System.Nullable<decimal> _tot_vPis;

		private System.Nullable<decimal> _tot_vRatDesc;

		private System.Nullable<decimal> _tot_vRatAcr;
		
		private System.Nullable<decimal> _tot_vDesc;
		
		private System.Nullable<decimal> _tot_vOutro;
		
		private System.Nullable<decimal> _tot_vNF;

		private System.Nullable<decimal> _tot_vFCP;

		private System.Nullable<decimal> _tot_vFCPST;

		private System.Nullable<decimal> _tot_qBCMono;

		private System.Nullable<decimal> _tot_vICMSMono;

		private System.Nullable<decimal> _tot_qBCMonoReten;

		private System.Nullable<decimal> _tot_vICMSMonoReten;

		private System.Nullable<decimal> _tot_qBCMonoRet;

		private System.Nullable<decimal> _tot_vICMSMonoRet;

		private System.Nullable<decimal> _tot_vBCIS;
	
		private System.Nullable<decimal> _tot_vIS;

		private System.Nullable<decimal> _tot_ibsCbs_vBC;

		private System.Nullable<decimal> _tot_ibsCbs_vIBS;

		private System.Nullable<decimal> _tot_ibsUf_vDif;

		private System.Nullable<decimal> _tot_ibsUf_vDevTrib;

		private System.Nullable<decimal> _tot_ibsUf_vIBSUF;

		private System.Nullable<decimal> _tot_ibsMun_vDif;

		private System.Nullable<decimal> _tot_ibsMun_vDevTrib;

		private System.Nullable<decimal> _tot_ibsMun_vIBSMun;

		private System.Nullable<decimal> _tot_Cbs_vDif;
	
		private System.Nullable<decimal> _tot_cbs_vDevTrib;

		private System.Nullable<decimal> _tot_cbs_vCBS;

		private System.Nullable<decimal> _tot_ibsCbs_vTribRegCBS;

		private System.Nullable<decimal> _tot_ibsCbs_vTribRegIBSMun;

		private System.Nullable<decimal> _tot_ibsCbs_vTribRegIBSUF;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Ontot_idMovChanging(System.Guid value);
		partial void Ontot_idMovChanged();
		partial void Ontot_qtdItensChanging(System.Nullable<int> value);
		partial void Ontot_qtdItensChanged();
		partial void Ontot_qComChanging(System.Nullable<decimal> value);
		partial void Ontot_qComChanged();
		partial void Ontot_vCustoChanging(System.Nullable<decimal> value);
		partial void Ontot_vCustoChanged();
		partial void Ontot_vProdChanging(System.Nullable<decimal> value);
		partial void Ontot_vProdChanged();
		partial void Ontot_vSegChanging(System.Nullable<decimal> value);
		partial void Ontot_vSegChanged();
		partial void Ontot_vFreteChanging(System.Nullable<decimal> value);
		partial void Ontot_vFreteChanged();
		partial void Ontot_vBcIcmsChanging(System.Nullable<decimal> value);
		partial void Ontot_vBcIcmsChanged();
		partial void Ontot_vIcmsChanging(System.Nullable<decimal> value);
		partial void Ontot_vIcmsChanged();
		partial void Ontot_vIcmsDesonChanging(System.Nullable<decimal> value);
		partial void Ontot_vIcmsDesonChanged();
		partial void Ontot_vBcIcmsStChanging(System.Nullable<decimal> value);
		partial void Ontot_vBcIcmsStChanged();
		partial void Ontot_vIcmsStChanging(System.Nullable<decimal> value);
		partial void Ontot_vIcmsStChanged();
		partial void Ontot_pCredSnChanging(System.Nullable<decimal> value);
		partial void Ontot_pCredSnChanged();
		partial void Ontot_vCredIcmsSnChanging(System.Nullable<decimal> value);
		partial void Ontot_vCredIcmsSnChanged();
		partial void Ontot_vTotTribChanging(System.Nullable<decimal> value);
		partial void Ontot_vTotTribChanged();
		partial void Ontot_pTotTribChanging(System.Nullable<decimal> value);
		partial void Ontot_pTotTribChanged();
		partial void Onprod_pTotTribFedChanging(System.Nullable<decimal> value);
		partial void Onprod_pTotTribFedChanged();
		partial void Ontot_vTotTribFedChanging(System.Nullable<decimal> value);
		partial void Ontot_vTotTribFedChanged();
		partial void Onprod_pTotTribEstChanging(System.Nullable<decimal> value);
		partial void Onprod_pTotTribEstChanged();
		partial void Ontot_vTotTribEstChanging(System.Nullable<decimal> value);
		partial void Ontot_vTotTribEstChanged();
		partial void Onprod_pTotTribMunChanging(System.Nullable<decimal> value);
		partial void Onprod_pTotTribMunChanged();
		partial void Ontot_vTotTribMunChanging(System.Nullable<decimal> value);
		partial void Ontot_vTotTribMunChanged();
		partial void Ontot_vCofinsChanging(System.Nullable<decimal> value);
		partial void Ontot_vCofinsChanged();
		partial void Ontot_vPisChanging(System.Nullable<decimal> value);
		partial void Ontot_vPisChanged();
		partial void Ontot_vRatDescChanging(System.Nullable<decimal> value);
		partial void Ontot_vRatDescChanged();
		partial void Ontot_vRatAcrChanging(System.Nullable<decimal> value);
		partial void Ontot_vRatAcrChanged();
		partial void Ontot_vDescChanging(System.Nullable<decimal> value);
		partial void Ontot_vDescChanged();
		partial void Ontot_vOutroChanging(System.Nullable<decimal> value);
		partial void Ontot_vOutroChanged();
		partial void Ontot_vNFChanging(System.Nullable<decimal> value);
		partial void Ontot_vNFChanged();
		partial void Ontot_vFCPChanging(System.Nullable<decimal> value);
		partial void Ontot_vFCPChanged();
		partial void Ontot_vFCPSTChanging(System.Nullable<decimal> value);
		partial void Ontot_vFCPSTChanged();
		partial void Ontot_qBCMonoChanging(System.Nullable<decimal> value);
		partial void Ontot_qBCMonoChanged();
		partial void Ontot_vICMSMonoChanging(System.Nullable<decimal> value);
		partial void Ontot_vICMSMonoChanged();
		partial void Ontot_qBCMonoRetenChanging(System.Nullable<decimal> value);
		partial void Ontot_qBCMonoRetenChanged();
		partial void Ontot_vICMSMonoRetenChanging(System.Nullable<decimal> value);
		partial void Ontot_vICMSMonoRetenChanged();
		partial void Ontot_qBCMonoRetChanging(System.Nullable<decimal> value);
		partial void Ontot_qBCMonoRetChanged();
		partial void Ontot_vICMSMonoRetChanging(System.Nullable<decimal> value);
		partial void Ontot_vICMSMonoRetChanged();
		partial void Ontot_vBCISChanging(System.Nullable<decimal> value);
		partial void Ontot_vBCISChanged();
		partial void Ontot_vISChanging(System.Nullable<decimal> value);
		partial void Ontot_vISChanged();
		partial void Ontot_ibsCbs_vBCChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsCbs_vBCChanged();
		partial void Ontot_ibsCbs_vIBSChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsCbs_vIBSChanged();
		partial void Ontot_ibsUf_vDifChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsUf_vDifChanged();
		partial void Ontot_ibsUf_vDevTribChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsUf_vDevTribChanged();
		partial void Ontot_ibsUf_vIBSUFChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsUf_vIBSUFChanged();
		partial void Ontot_ibsMun_vDifChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsMun_vDifChanged();
		partial void Ontot_ibsMun_vDevTribChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsMun_vDevTribChanged();
		partial void Ontot_ibsMun_vIBSMunChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsMun_vIBSMunChanged();
		partial void Ontot_Cbs_vDifChanging(System.Nullable<decimal> value);
		partial void Ontot_Cbs_vDifChanged();
		partial void Ontot_cbs_vDevTribChanging(System.Nullable<decimal> value);
		partial void Ontot_cbs_vDevTribChanged();
		partial void Ontot_cbs_vCBSChanging(System.Nullable<decimal> value);
		partial void Ontot_cbs_vCBSChanged();
		partial void Ontot_ibsCbs_vTribRegCBSChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsCbs_vTribRegCBSChanged();
		partial void Ontot_ibsCbs_vTribRegIBSMunChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsCbs_vTribRegIBSMunChanged();
		partial void Ontot_ibsCbs_vTribRegIBSUFChanging(System.Nullable<decimal> value);
		partial void Ontot_ibsCbs_vTribRegIBSUFChanged();
		#endregion

		public vwMovTotal()
		{
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid tot_idMov
		{
			get
			{
				return this._tot_idMov;
			}
			set
			{
				if ((this._tot_idMov != value))
				{
					this.Ontot_idMovChanging(value);
					this._tot_idMov = value;
					this.Ontot_idMovChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qtdItens", DbType="Int")]
		public System.Nullable<int> tot_qtdItens
		{
			get
			{
				return this._tot_qtdItens;
			}
			set
			{
				if ((this._tot_qtdItens != value))
				{
					this.Ontot_qtdItensChanging(value);
					this._tot_qtdItens = value;
					this.Ontot_qtdItensChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qCom", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> tot_qCom
		{
			get
			{
				return this._tot_qCom;
			}
			set
			{
				if ((this._tot_qCom != value))
				{
					this.Ontot_qComChanging(value);
					this._tot_qCom = value;
					this.Ontot_qComChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vCusto", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> tot_vCusto
		{
			get
			{
				return this._tot_vCusto;
			}
			set
			{
				if ((this._tot_vCusto != value))
				{
					this.Ontot_vCustoChanging(value);
					this._tot_vCusto = value;
					this.Ontot_vCustoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vProd", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vProd
		{
			get
			{
				return this._tot_vProd;
			}
			set
			{
				if ((this._tot_vProd != value))
				{
					this.Ontot_vProdChanging(value);
					this._tot_vProd = value;
					this.Ontot_vProdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vSeg", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vSeg
		{
			get
			{
				return this._tot_vSeg;
			}
			set
			{
				if ((this._tot_vSeg != value))
				{
					this.Ontot_vSegChanging(value);
					this._tot_vSeg = value;
					this.Ontot_vSegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vFrete", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vFrete
		{
			get
			{
				return this._tot_vFrete;
			}
			set
			{
				if ((this._tot_vFrete != value))
				{
					this.Ontot_vFreteChanging(value);
					this._tot_vFrete = value;
					this.Ontot_vFreteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vBcIcms", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vBcIcms
		{
			get
			{
				return this._tot_vBcIcms;
			}
			set
			{
				if ((this._tot_vBcIcms != value))
				{
					this.Ontot_vBcIcmsChanging(value);
					this._tot_vBcIcms = value;
					this.Ontot_vBcIcmsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIcms", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vIcms
		{
			get
			{
				return this._tot_vIcms;
			}
			set
			{
				if ((this._tot_vIcms != value))
				{
					this.Ontot_vIcmsChanging(value);
					this._tot_vIcms = value;
					this.Ontot_vIcmsChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIcmsDeson", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vIcmsDeson
		{
			get
			{
				return this._tot_vIcmsDeson;
			}
			set
			{
				if ((this._tot_vIcmsDeson != value))
				{
					this.Ontot_vIcmsDesonChanging(value);
					this._tot_vIcmsDeson = value;
					this.Ontot_vIcmsDesonChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vBcIcmsSt", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vBcIcmsSt
		{
			get
			{
				return this._tot_vBcIcmsSt;
			}
			set
			{
				if ((this._tot_vBcIcmsSt != value))
				{
					this.Ontot_vBcIcmsStChanging(value);
					this._tot_vBcIcmsSt = value;
					this.Ontot_vBcIcmsStChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIcmsSt", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vIcmsSt
		{
			get
			{
				return this._tot_vIcmsSt;
			}
			set
			{
				if ((this._tot_vIcmsSt != value))
				{
					this.Ontot_vIcmsStChanging(value);
					this._tot_vIcmsSt = value;
					this.Ontot_vIcmsStChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_pCredSn", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_pCredSn
		{
			get
			{
				return this._tot_pCredSn;
			}
			set
			{
				if ((this._tot_pCredSn != value))
				{
					this.Ontot_pCredSnChanging(value);
					this._tot_pCredSn = value;
					this.Ontot_pCredSnChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vCredIcmsSn", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vCredIcmsSn
		{
			get
			{
				return this._tot_vCredIcmsSn;
			}
			set
			{
				if ((this._tot_vCredIcmsSn != value))
				{
					this.Ontot_vCredIcmsSnChanging(value);
					this._tot_vCredIcmsSn = value;
					this.Ontot_vCredIcmsSnChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTrib", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vTotTrib
		{
			get
			{
				return this._tot_vTotTrib;
			}
			set
			{
				if ((this._tot_vTotTrib != value))
				{
					this.Ontot_vTotTribChanging(value);
					this._tot_vTotTrib = value;
					this.Ontot_vTotTribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_pTotTrib", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> tot_pTotTrib
		{
			get
			{
				return this._tot_pTotTrib;
			}
			set
			{
				if ((this._tot_pTotTrib != value))
				{
					this.Ontot_pTotTribChanging(value);
					this._tot_pTotTrib = value;
					this.Ontot_pTotTribChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTribFed", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> prod_pTotTribFed
		{
			get
			{
				return this._prod_pTotTribFed;
			}
			set
			{
				if ((this._prod_pTotTribFed != value))
				{
					this.Onprod_pTotTribFedChanging(value);
					this._prod_pTotTribFed = value;
					this.Onprod_pTotTribFedChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTribFed", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vTotTribFed
		{
			get
			{
				return this._tot_vTotTribFed;
			}
			set
			{
				if ((this._tot_vTotTribFed != value))
				{
					this.Ontot_vTotTribFedChanging(value);
					this._tot_vTotTribFed = value;
					this.Ontot_vTotTribFedChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTribEst", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> prod_pTotTribEst
		{
			get
			{
				return this._prod_pTotTribEst;
			}
			set
			{
				if ((this._prod_pTotTribEst != value))
				{
					this.Onprod_pTotTribEstChanging(value);
					this._prod_pTotTribEst = value;
					this.Onprod_pTotTribEstChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTribEst", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vTotTribEst
		{
			get
			{
				return this._tot_vTotTribEst;
			}
			set
			{
				if ((this._tot_vTotTribEst != value))
				{
					this.Ontot_vTotTribEstChanging(value);
					this._tot_vTotTribEst = value;
					this.Ontot_vTotTribEstChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTribMun", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> prod_pTotTribMun
		{
			get
			{
				return this._prod_pTotTribMun;
			}
			set
			{
				if ((this._prod_pTotTribMun != value))
				{
					this.Onprod_pTotTribMunChanging(value);
					this._prod_pTotTribMun = value;
					this.Onprod_pTotTribMunChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTribMun", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vTotTribMun
		{
			get
			{
				return this._tot_vTotTribMun;
			}
			set
			{
				if ((this._tot_vTotTribMun != value))
				{
					this.Ontot_vTotTribMunChanging(value);
					this._tot_vTotTribMun = value;
					this.Ontot_vTotTribMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vCofins", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vCofins
		{
			get
			{
				return this._tot_vCofins;
			}
			set
			{
				if ((this._tot_vCofins != value))
				{
					this.Ontot_vCofinsChanging(value);
					this._tot_vCofins = value;
					this.Ontot_vCofinsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vPis", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vPis
		{
			get
			{
				return this._tot_vPis;
			}
			set
			{
				if ((this._tot_vPis != value))
				{
					this.Ontot_vPisChanging(value);
					this._tot_vPis = value;
					this.Ontot_vPisChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vRatDesc", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vRatDesc
		{
			get
			{
				return this._tot_vRatDesc;
			}
			set
			{
				if ((this._tot_vRatDesc != value))
				{
					this.Ontot_vRatDescChanging(value);
					this._tot_vRatDesc = value;
					this.Ontot_vRatDescChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vRatAcr", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vRatAcr
		{
			get
			{
				return this._tot_vRatAcr;
			}
			set
			{
				if ((this._tot_vRatAcr != value))
				{
					this.Ontot_vRatAcrChanging(value);
					this._tot_vRatAcr = value;
					this.Ontot_vRatAcrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vDesc", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vDesc
		{
			get
			{
				return this._tot_vDesc;
			}
			set
			{
				if ((this._tot_vDesc != value))
				{
					this.Ontot_vDescChanging(value);
					this._tot_vDesc = value;
					this.Ontot_vDescChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vOutro", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vOutro
		{
			get
			{
				return this._tot_vOutro;
			}
			set
			{
				if ((this._tot_vOutro != value))
				{
					this.Ontot_vOutroChanging(value);
					this._tot_vOutro = value;
					this.Ontot_vOutroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vNF", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vNF
		{
			get
			{
				return this._tot_vNF;
			}
			set
			{
				if ((this._tot_vNF != value))
				{
					this.Ontot_vNFChanging(value);
					this._tot_vNF = value;
					this.Ontot_vNFChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vFCP", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vFCP
		{
			get
			{
				return this._tot_vFCP;
			}
			set
			{
				if ((this._tot_vFCP != value))
				{
					this.Ontot_vFCPChanging(value);
					this._tot_vFCP = value;
					this.Ontot_vFCPChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vFCPST", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vFCPST
		{
			get
			{
				return this._tot_vFCPST;
			}
			set
			{
				if ((this._tot_vFCPST != value))
				{
					this.Ontot_vFCPSTChanging(value);
					this._tot_vFCPST = value;
					this.Ontot_vFCPSTChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qBCMono", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_qBCMono
		{
			get
			{
				return this._tot_qBCMono;
			}
			set
			{
				if ((this._tot_qBCMono != value))
				{
					this.Ontot_qBCMonoChanging(value);
					this._tot_qBCMono = value;
					this.Ontot_qBCMonoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vICMSMono", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vICMSMono
		{
			get
			{
				return this._tot_vICMSMono;
			}
			set
			{
				if ((this._tot_vICMSMono != value))
				{
					this.Ontot_vICMSMonoChanging(value);
					this._tot_vICMSMono = value;
					this.Ontot_vICMSMonoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qBCMonoReten", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_qBCMonoReten
		{
			get
			{
				return this._tot_qBCMonoReten;
			}
			set
			{
				if ((this._tot_qBCMonoReten != value))
				{
					this.Ontot_qBCMonoRetenChanging(value);
					this._tot_qBCMonoReten = value;
					this.Ontot_qBCMonoRetenChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vICMSMonoReten", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vICMSMonoReten
		{
			get
			{
				return this._tot_vICMSMonoReten;
			}
			set
			{
				if ((this._tot_vICMSMonoReten != value))
				{
					this.Ontot_vICMSMonoRetenChanging(value);
					this._tot_vICMSMonoReten = value;
					this.Ontot_vICMSMonoRetenChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qBCMonoRet", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_qBCMonoRet
		{
			get
			{
				return this._tot_qBCMonoRet;
			}
			set
			{
				if ((this._tot_qBCMonoRet != value))
				{
					this.Ontot_qBCMonoRetChanging(value);
					this._tot_qBCMonoRet = value;
					this.Ontot_qBCMonoRetChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vICMSMonoRet", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vICMSMonoRet
		{
			get
			{
				return this._tot_vICMSMonoRet;
			}
			set
			{
				if ((this._tot_vICMSMonoRet != value))
				{
					this.Ontot_vICMSMonoRetChanging(value);
					this._tot_vICMSMonoRet = value;
					this.Ontot_vICMSMonoRetChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vBCIS", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vBCIS
		{
			get
			{
				return this._tot_vBCIS;
			}
			set
			{
				if ((this._tot_vBCIS != value))
				{
					this.Ontot_vBCISChanging(value);
					this._tot_vBCIS = value;
					this.Ontot_vBCISChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIS", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_vIS
		{
			get
			{
				return this._tot_vIS;
			}
			set
			{
				if ((this._tot_vIS != value))
				{
					this.Ontot_vISChanging(value);
					this._tot_vIS = value;
					this.Ontot_vISChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vBC", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vBC
		{
			get
			{
				return this._tot_ibsCbs_vBC;
			}
			set
			{
				if ((this._tot_ibsCbs_vBC != value))
				{
					this.Ontot_ibsCbs_vBCChanging(value);
					this._tot_ibsCbs_vBC = value;
					this.Ontot_ibsCbs_vBCChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vIBS", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vIBS
		{
			get
			{
				return this._tot_ibsCbs_vIBS;
			}
			set
			{
				if ((this._tot_ibsCbs_vIBS != value))
				{
					this.Ontot_ibsCbs_vIBSChanging(value);
					this._tot_ibsCbs_vIBS = value;
					this.Ontot_ibsCbs_vIBSChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsUf_vDif", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsUf_vDif
		{
			get
			{
				return this._tot_ibsUf_vDif;
			}
			set
			{
				if ((this._tot_ibsUf_vDif != value))
				{
					this.Ontot_ibsUf_vDifChanging(value);
					this._tot_ibsUf_vDif = value;
					this.Ontot_ibsUf_vDifChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsUf_vDevTrib", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsUf_vDevTrib
		{
			get
			{
				return this._tot_ibsUf_vDevTrib;
			}
			set
			{
				if ((this._tot_ibsUf_vDevTrib != value))
				{
					this.Ontot_ibsUf_vDevTribChanging(value);
					this._tot_ibsUf_vDevTrib = value;
					this.Ontot_ibsUf_vDevTribChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsUf_vIBSUF", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsUf_vIBSUF
		{
			get
			{
				return this._tot_ibsUf_vIBSUF;
			}
			set
			{
				if ((this._tot_ibsUf_vIBSUF != value))
				{
					this.Ontot_ibsUf_vIBSUFChanging(value);
					this._tot_ibsUf_vIBSUF = value;
					this.Ontot_ibsUf_vIBSUFChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsMun_vDif", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsMun_vDif
		{
			get
			{
				return this._tot_ibsMun_vDif;
			}
			set
			{
				if ((this._tot_ibsMun_vDif != value))
				{
					this.Ontot_ibsMun_vDifChanging(value);
					this._tot_ibsMun_vDif = value;
					this.Ontot_ibsMun_vDifChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsMun_vDevTrib", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsMun_vDevTrib
		{
			get
			{
				return this._tot_ibsMun_vDevTrib;
			}
			set
			{
				if ((this._tot_ibsMun_vDevTrib != value))
				{
					this.Ontot_ibsMun_vDevTribChanging(value);
					this._tot_ibsMun_vDevTrib = value;
					this.Ontot_ibsMun_vDevTribChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsMun_vIBSMun", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsMun_vIBSMun
		{
			get
			{
				return this._tot_ibsMun_vIBSMun;
			}
			set
			{
				if ((this._tot_ibsMun_vIBSMun != value))
				{
					this.Ontot_ibsMun_vIBSMunChanging(value);
					this._tot_ibsMun_vIBSMun = value;
					this.Ontot_ibsMun_vIBSMunChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_Cbs_vDif", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_Cbs_vDif
		{
			get
			{
				return this._tot_Cbs_vDif;
			}
			set
			{
				if ((this._tot_Cbs_vDif != value))
				{
					this.Ontot_Cbs_vDifChanging(value);
					this._tot_Cbs_vDif = value;
					this.Ontot_Cbs_vDifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_cbs_vDevTrib", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_cbs_vDevTrib
		{
			get
			{
				return this._tot_cbs_vDevTrib;
			}
			set
			{
				if ((this._tot_cbs_vDevTrib != value))
				{
					this.Ontot_cbs_vDevTribChanging(value);
					this._tot_cbs_vDevTrib = value;
					this.Ontot_cbs_vDevTribChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_cbs_vCBS", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_cbs_vCBS
		{
			get
			{
				return this._tot_cbs_vCBS;
			}
			set
			{
				if ((this._tot_cbs_vCBS != value))
				{
					this.Ontot_cbs_vCBSChanging(value);
					this._tot_cbs_vCBS = value;
					this.Ontot_cbs_vCBSChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTribRegCBS", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vTribRegCBS
		{
			get
			{
				return this._tot_ibsCbs_vTribRegCBS;
			}
			set
			{
				if ((this._tot_ibsCbs_vTribRegCBS != value))
				{
					this.Ontot_ibsCbs_vTribRegCBSChanging(value);
					this._tot_ibsCbs_vTribRegCBS = value;
					this.Ontot_ibsCbs_vTribRegCBSChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTribRegIBSMun", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vTribRegIBSMun
		{
			get
			{
				return this._tot_ibsCbs_vTribRegIBSMun;
			}
			set
			{
				if ((this._tot_ibsCbs_vTribRegIBSMun != value))
				{
					this.Ontot_ibsCbs_vTribRegIBSMunChanging(value);
					this._tot_ibsCbs_vTribRegIBSMun = value;
					this.Ontot_ibsCbs_vTribRegIBSMunChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTribRegIBSUF", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vTribRegIBSUF
		{
			get
			{
				return this._tot_ibsCbs_vTribRegIBSUF;
			}
			set
			{
				if ((this._tot_ibsCbs_vTribRegIBSUF != value))
				{
					this.Ontot_ibsCbs_vTribRegIBSUFChanging(value);
					this._tot_ibsCbs_vTribRegIBSUF = value;
					this.Ontot_ibsCbs_vTribRegIBSUFChanged();
				}
			}
		}
	}
}
