namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbLojaConfigs")]
	public class tbLojaConfigs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _loj_idConfig;
		private int _loj_cod;
		private string _loj_descConfig;
		private string _loj_vConfig;
		private string _loj_xGrupoConfig;
		private int _loj_xWidth;
		private decimal _loj_xVmin;
		private decimal _loj_xVmax;
		private decimal _loj_xAcresc;
		private int _loj_xTpControle;
		private string _loj_xTpTxtZenlenex;
		private string _loj_xItemDropZenlenex;
		private int _loj_xOrdem;
		private System.DateTime _sys_dUpdate;
		#region Constructor
		public tbLojaConfigs()
		{
		}
		#endregion
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_idConfig", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int loj_idConfig
		{
            get
            {
				return this._loj_idConfig;
			}
			set
			{
				if ((this._loj_idConfig != value))
				{
					this.SendPropertyChanging();
					this._loj_idConfig = value;
					this.SendPropertyChanged("loj_idConfig");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_cod", DbType="Int NOT NULL")]
		public int loj_cod
		{
            get
            {
				return this._loj_cod;
			}
			set
			{
				if ((this._loj_cod != value))
				{
					this.SendPropertyChanging();
					this._loj_cod = value;
					this.SendPropertyChanged("loj_cod");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_descConfig", DbType="NVarChar(60)")]
		public string loj_descConfig
		{
            get
            {
				return this._loj_descConfig;
			}
			set
			{
				if ((this._loj_descConfig != value))
				{
					this.SendPropertyChanging();
					this._loj_descConfig = value;
					this.SendPropertyChanged("loj_descConfig");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_vConfig", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string loj_vConfig
		{
            get
            {
				return this._loj_vConfig;
			}
			set
			{
				if ((this._loj_vConfig != value))
				{
					this.SendPropertyChanging();
					this._loj_vConfig = value;
					this.SendPropertyChanged("loj_vConfig");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xGrupoConfig", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_xGrupoConfig
		{
            get
            {
				return this._loj_xGrupoConfig;
			}
			set
			{
				if ((this._loj_xGrupoConfig != value))
				{
					this.SendPropertyChanging();
					this._loj_xGrupoConfig = value;
					this.SendPropertyChanged("loj_xGrupoConfig");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xWidth", DbType="Int NOT NULL")]
		public int loj_xWidth
		{
            get
            {
				return this._loj_xWidth;
			}
			set
			{
				if ((this._loj_xWidth != value))
				{
					this.SendPropertyChanging();
					this._loj_xWidth = value;
					this.SendPropertyChanged("loj_xWidth");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xVmin", DbType="Decimal(15,4) NOT NULL")]
		public decimal loj_xVmin
		{
            get
            {
				return this._loj_xVmin;
			}
			set
			{
				if ((this._loj_xVmin != value))
				{
					this.SendPropertyChanging();
					this._loj_xVmin = value;
					this.SendPropertyChanged("loj_xVmin");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xVmax", DbType="Decimal(15,4) NOT NULL")]
		public decimal loj_xVmax
		{
            get
            {
				return this._loj_xVmax;
			}
			set
			{
				if ((this._loj_xVmax != value))
				{
					this.SendPropertyChanging();
					this._loj_xVmax = value;
					this.SendPropertyChanged("loj_xVmax");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xAcresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal loj_xAcresc
		{
            get
            {
				return this._loj_xAcresc;
			}
			set
			{
				if ((this._loj_xAcresc != value))
				{
					this.SendPropertyChanging();
					this._loj_xAcresc = value;
					this.SendPropertyChanged("loj_xAcresc");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xTpControle", DbType="Int NOT NULL")]
		public int loj_xTpControle
		{
            get
            {
				return this._loj_xTpControle;
			}
			set
			{
				if ((this._loj_xTpControle != value))
				{
					this.SendPropertyChanging();
					this._loj_xTpControle = value;
					this.SendPropertyChanged("loj_xTpControle");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xTpTxtZenlenex", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string loj_xTpTxtZenlenex
		{
            get
            {
				return this._loj_xTpTxtZenlenex;
			}
			set
			{
				if ((this._loj_xTpTxtZenlenex != value))
				{
					this.SendPropertyChanging();
					this._loj_xTpTxtZenlenex = value;
					this.SendPropertyChanged("loj_xTpTxtZenlenex");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xItemDropZenlenex", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string loj_xItemDropZenlenex
		{
            get
            {
				return this._loj_xItemDropZenlenex;
			}
			set
			{
				if ((this._loj_xItemDropZenlenex != value))
				{
					this.SendPropertyChanging();
					this._loj_xItemDropZenlenex = value;
					this.SendPropertyChanged("loj_xItemDropZenlenex");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xOrdem", DbType="Int NOT NULL")]
		public int loj_xOrdem
		{
            get
            {
				return this._loj_xOrdem;
			}
			set
			{
				if ((this._loj_xOrdem != value))
				{
					this.SendPropertyChanging();
					this._loj_xOrdem = value;
					this.SendPropertyChanged("loj_xOrdem");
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
