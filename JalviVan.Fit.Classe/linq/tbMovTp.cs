/*
 * Maps dbo.tbMovTp for LINQ to SQL as a two-column lookup: an int key mov_tpMov and a description
 * of at most 60 characters. Each setter raises PropertyChanging, stores the value and raises
 * PropertyChanged, and does so only when the new value differs from the old.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Movement type.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovTp")]
	public partial class tbMovTp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging, so listeners
		/// cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbMovTp()
		{
		}

		private int _mov_tpMov;

		/// <summary>
		/// The key is not database-generated, so the caller supplies it; left unset it is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int mov_tpMov
		{
			get { return this._mov_tpMov; }
			set
			{
				if ((this._mov_tpMov != value))
				{
					this.SendPropertyChanging();
					this._mov_tpMov = value;
					this.SendPropertyChanged("mov_tpMov");
				}
			}
		}

		private string _mov_descTpMov;

		/// <summary>
		/// The setter checks neither null nor length; the NOT NULL NVarChar(60) column enforces
		/// both on save.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTpMov", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_descTpMov
		{
			get { return this._mov_descTpMov; }
			set
			{
				if ((this._mov_descTpMov != value))
				{
					this.SendPropertyChanging();
					this._mov_descTpMov = value;
					this.SendPropertyChanged("mov_descTpMov");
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
