namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbLojaDados")]
	public class tbLojaDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _loj_idLoja;
		private string _loj_doc;
		private string _loj_ie;
		private string _loj_xNome;
		private string _loj_fant;
		private string _loj_cep;
		private string _loj_xLgr;
		private string _loj_nro;
		private string _loj_xCpl;
		private string _loj_xBairro;
		private int _loj_cMun;
		private string _loj_xMun;
		private string _loj_uf;
		private string _loj_fone;
		private string _loj_email;
		private string _loj_site;
		private int _loj_crt;
		private System.Nullable<int> _loj_tpRegimeIBSCBS;
		private System.Nullable<int> _sys_idInsert;
		private System.DateTime _sys_dInsert;
		private System.DateTime _sys_dUpdate;
		private EntitySet<tbMovDados> _tbMovDados;
		#region Constructor
		public tbLojaDados()
		{
			this._tbMovDados = new EntitySet<tbMovDados>(new Action<tbMovDados>(this.attach_tbMovDados), new Action<tbMovDados>(this.detach_tbMovDados));
		}
		#endregion
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_idLoja", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int loj_idLoja
		{
            get
            {
				return this._loj_idLoja;
			}
			set
			{
				if ((this._loj_idLoja != value))
				{
					this.SendPropertyChanging();
					this._loj_idLoja = value;
					this.SendPropertyChanged("loj_idLoja");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_doc", DbType="NVarChar(14) NOT NULL", CanBeNull=false)]
		public string loj_doc
		{
            get
            {
				return this._loj_doc;
			}
			set
			{
				if ((this._loj_doc != value))
				{
					this.SendPropertyChanging();
					this._loj_doc = value;
					this.SendPropertyChanged("loj_doc");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_ie", DbType="NVarChar(15)")]
		public string loj_ie
		{
            get
            {
				return this._loj_ie;
			}
			set
			{
				if ((this._loj_ie != value))
				{
					this.SendPropertyChanging();
					this._loj_ie = value;
					this.SendPropertyChanged("loj_ie");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_xNome
		{
            get
            {
				return this._loj_xNome;
			}
			set
			{
				if ((this._loj_xNome != value))
				{
					this.SendPropertyChanging();
					this._loj_xNome = value;
					this.SendPropertyChanged("loj_xNome");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_fant", DbType="NVarChar(60)")]
		public string loj_fant
		{
            get
            {
				return this._loj_fant;
			}
			set
			{
				if ((this._loj_fant != value))
				{
					this.SendPropertyChanging();
					this._loj_fant = value;
					this.SendPropertyChanged("loj_fant");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_cep", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string loj_cep
		{
            get
            {
				return this._loj_cep;
			}
			set
			{
				if ((this._loj_cep != value))
				{
					this.SendPropertyChanging();
					this._loj_cep = value;
					this.SendPropertyChanged("loj_cep");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xLgr", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_xLgr
		{
            get
            {
				return this._loj_xLgr;
			}
			set
			{
				if ((this._loj_xLgr != value))
				{
					this.SendPropertyChanging();
					this._loj_xLgr = value;
					this.SendPropertyChanged("loj_xLgr");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_nro", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_nro
		{
            get
            {
				return this._loj_nro;
			}
			set
			{
				if ((this._loj_nro != value))
				{
					this.SendPropertyChanging();
					this._loj_nro = value;
					this.SendPropertyChanged("loj_nro");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xCpl", DbType="NVarChar(60)")]
		public string loj_xCpl
		{
            get
            {
				return this._loj_xCpl;
			}
			set
			{
				if ((this._loj_xCpl != value))
				{
					this.SendPropertyChanging();
					this._loj_xCpl = value;
					this.SendPropertyChanged("loj_xCpl");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xBairro", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_xBairro
		{
            get
            {
				return this._loj_xBairro;
			}
			set
			{
				if ((this._loj_xBairro != value))
				{
					this.SendPropertyChanging();
					this._loj_xBairro = value;
					this.SendPropertyChanged("loj_xBairro");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_cMun", DbType="Int NOT NULL")]
		public int loj_cMun
		{
            get
            {
				return this._loj_cMun;
			}
			set
			{
				if ((this._loj_cMun != value))
				{
					this.SendPropertyChanging();
					this._loj_cMun = value;
					this.SendPropertyChanged("loj_cMun");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xMun", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_xMun
		{
            get
            {
				return this._loj_xMun;
			}
			set
			{
				if ((this._loj_xMun != value))
				{
					this.SendPropertyChanging();
					this._loj_xMun = value;
					this.SendPropertyChanged("loj_xMun");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_uf", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string loj_uf
		{
            get
            {
				return this._loj_uf;
			}
			set
			{
				if ((this._loj_uf != value))
				{
					this.SendPropertyChanging();
					this._loj_uf = value;
					this.SendPropertyChanged("loj_uf");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_fone", DbType="NVarChar(30)")]
		public string loj_fone
		{
            get
            {
				return this._loj_fone;
			}
			set
			{
				if ((this._loj_fone != value))
				{
					this.SendPropertyChanging();
					this._loj_fone = value;
					this.SendPropertyChanged("loj_fone");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_email", DbType="NVarChar(250)")]
		public string loj_email
		{
            get
            {
				return this._loj_email;
			}
			set
			{
				if ((this._loj_email != value))
				{
					this.SendPropertyChanging();
					this._loj_email = value;
					this.SendPropertyChanged("loj_email");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_site", DbType="NVarChar(250)")]
		public string loj_site
		{
            get
            {
				return this._loj_site;
			}
			set
			{
				if ((this._loj_site != value))
				{
					this.SendPropertyChanging();
					this._loj_site = value;
					this.SendPropertyChanged("loj_site");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_crt", DbType="Int NOT NULL")]
		public int loj_crt
		{
            get
            {
				return this._loj_crt;
			}
			set
			{
				if ((this._loj_crt != value))
				{
					this.SendPropertyChanging();
					this._loj_crt = value;
					this.SendPropertyChanged("loj_crt");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_tpRegimeIBSCBS", DbType="Int")]
		public System.Nullable<int> loj_tpRegimeIBSCBS
		{
            get
            {
				return this._loj_tpRegimeIBSCBS;
			}
			set
			{
				if ((this._loj_tpRegimeIBSCBS != value))
				{
					this.SendPropertyChanging();
					this._loj_tpRegimeIBSCBS = value;
					this.SendPropertyChanged("loj_tpRegimeIBSCBS");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int")]
		public System.Nullable<int> sys_idInsert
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbLojaDados_tbMovDados", Storage="_tbMovDados", ThisKey="loj_idLoja", OtherKey="mov_idEmit")]
		public EntitySet<tbMovDados> tbMovDados
		{
			get
			{
				return this._tbMovDados;
			}
			set
			{
				this._tbMovDados.Assign(value);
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
		
		private void attach_tbMovDados(tbMovDados entity)
		{
			this.SendPropertyChanging();
			entity.tbLojaDados = this;
		}
		
		private void detach_tbMovDados(tbMovDados entity)
		{
			this.SendPropertyChanging();
			entity.tbLojaDados = null;
		}
	}
}
#pragma warning restore 1591
