/*
 * Maps dbo.tbMovTpStatus for LINQ to SQL as a two-column lookup: an int key mov_tpStatus and a
 * description of at most 60 characters. Each setter acts only when the value differs, raising
 * PropertyChanging before the write and PropertyChanged, with the property name, after it.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Movement status type.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovTpStatus")]
	public partial class tbMovTpStatus : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared args with an empty property name: PropertyChanging listeners are told a change is
		/// coming, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbMovTpStatus()
		{
		}

		private int _mov_tpStatus;

		/// <summary>
		/// The caller supplies the key, since it is not database-generated; an unset key is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpStatus", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int mov_tpStatus
		{
			get { return this._mov_tpStatus; }
			set
			{
				if ((this._mov_tpStatus != value))
				{
					this.SendPropertyChanging();
					this._mov_tpStatus = value;
					this.SendPropertyChanged("mov_tpStatus");
				}
			}
		}

		private string _mov_descTpStatus;

		/// <summary>
		/// Null and overlong text pass the setter unchecked; the NOT NULL NVarChar(60) column
		/// rejects them when saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTpStatus", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_descTpStatus
		{
			get { return this._mov_descTpStatus; }
			set
			{
				if ((this._mov_descTpStatus != value))
				{
					this.SendPropertyChanging();
					this._mov_descTpStatus = value;
					this.SendPropertyChanged("mov_descTpStatus");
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
