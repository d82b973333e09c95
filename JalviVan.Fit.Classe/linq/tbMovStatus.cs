/*
 * Maps rows of dbo.tbMovStatus to objects that LINQ to SQL can track. Each column has a private
 * field and a property. The setter acts only when the value differs: it raises PropertyChanging,
 * stores the value, then raises PropertyChanged with the property name. The row points to one
 * tbMovDados through mov_idMov. Once that reference is loaded or assigned, the key can change only
 * through the tbMovDados property, which also keeps the parent's tbMovStatus collection in step.
 * The Guid primary key is not marked as database-generated.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Status history of a movement.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovStatus")]
	public partial class tbMovStatus : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging raised by this class shares this one args object with an empty
		/// property name, so listeners learn that something is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbMovStatus()
		{
			// Starts the reference empty and not loaded, so HasLoadedOrAssignedValue is false and
			// mov_idMov can still be set directly until the reference is loaded or assigned.
			this._tbMovDados = default(EntityRef<tbMovDados>);
		}

		private System.Guid _mov_idStatus;

		/// <summary>
		/// The key is not database-generated, so the caller must fill it before insert; left alone
		/// it stays Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idStatus", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid mov_idStatus
		{
			get { return this._mov_idStatus; }
			set
			{
				// Assigning the same value raises no events, so the change tracker sees nothing
				// for it.
				if ((this._mov_idStatus != value))
				{
					// PropertyChanging comes before the write so LINQ to SQL's change tracker can
					// copy the original values before they are lost.
					this.SendPropertyChanging();
					this._mov_idStatus = value;
					this.SendPropertyChanged("mov_idStatus");
				}
			}
		}

		private System.Guid _mov_idMov;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idMov
		{
			get { return this._mov_idMov; }
			set
			{
				if ((this._mov_idMov != value))
				{
					// Once the tbMovDados reference is loaded or assigned, the key must follow it,
					// so a direct change throws ForeignKeyReferenceAlreadyHasValueException;
					// change the tbMovDados property instead.
					if (this._tbMovDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._mov_idMov = value;
					this.SendPropertyChanged("mov_idMov");
				}
			}
		}

		private int _mov_tpStatus;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpStatus", DbType="Int NOT NULL")]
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

		private int _mov_indStatus;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
		public int mov_indStatus
		{
			get { return this._mov_indStatus; }
			set
			{
				if ((this._mov_indStatus != value))
				{
					this.SendPropertyChanging();
					this._mov_indStatus = value;
					this.SendPropertyChanged("mov_indStatus");
				}
			}
		}

		private System.Xml.Linq.XElement _mov_arqXml;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_arqXml", DbType="Xml")]
		public System.Xml.Linq.XElement mov_arqXml
		{
			get { return this._mov_arqXml; }
			set
			{
				// XElement inequality compares references. A different element with the same
				// content still counts as a change, while editing the stored element in place
				// raises no event.
				if ((this._mov_arqXml != value))
				{
					this.SendPropertyChanging();
					this._mov_arqXml = value;
					this.SendPropertyChanged("mov_arqXml");
				}
			}
		}

		private string _mov_nRef;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nRef", DbType="NVarChar(60)")]
		public string mov_nRef
		{
			get { return this._mov_nRef; }
			set
			{
				if ((this._mov_nRef != value))
				{
					this.SendPropertyChanging();
					this._mov_nRef = value;
					this.SendPropertyChanged("mov_nRef");
				}
			}
		}

		private System.Nullable<int> _mov_retNumero;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_retNumero", DbType="Int")]
		public System.Nullable<int> mov_retNumero
		{
			get { return this._mov_retNumero; }
			set
			{
				// Lifted comparison on int?: null equals null, but null and 0 differ, so moving
				// between them raises both events.
				if ((this._mov_retNumero != value))
				{
					this.SendPropertyChanging();
					this._mov_retNumero = value;
					this.SendPropertyChanged("mov_retNumero");
				}
			}
		}

		private System.Nullable<int> _mov_idUsuario;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idUsuario", DbType="Int")]
		public System.Nullable<int> mov_idUsuario
		{
			get { return this._mov_idUsuario; }
			set
			{
				if ((this._mov_idUsuario != value))
				{
					this.SendPropertyChanging();
					this._mov_idUsuario = value;
					this.SendPropertyChanged("mov_idUsuario");
				}
			}
		}

		private string _mov_retTexto;

		/// <summary>
		/// The setter checks neither null nor the 250-character limit; the NOT NULL NVarChar(250)
		/// column enforces them when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_retTexto", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string mov_retTexto
		{
			get { return this._mov_retTexto; }
			set
			{
				if ((this._mov_retTexto != value))
				{
					this.SendPropertyChanging();
					this._mov_retTexto = value;
					this.SendPropertyChanged("mov_retTexto");
				}
			}
		}

		private System.DateTime _sys_dInsert;

		/// <summary>
		/// Nothing here sets this value. Left at default it is DateTime.MinValue, which lies below
		/// the range of the SQL DateTime type, so it must be set before saving.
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

		private EntityRef<tbMovDados> _tbMovDados;

		/// <summary>
		/// IsForeignKey=true puts the key on this side: this row's mov_idMov matches mov_idMov on
		/// tbMovDados.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovStatus", Storage="_tbMovDados", ThisKey="mov_idMov", OtherKey="mov_idMov", IsForeignKey=true)]
		public tbMovDados tbMovDados
		{
			get { return this._tbMovDados.Entity; }
			set
			{
				tbMovDados previousValue = this._tbMovDados.Entity;
				// The second test lets an assignment through even when it equals the current
				// value, if the reference was never loaded or assigned; doing so marks it as
				// assigned.
				if (((previousValue != value) || (this._tbMovDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before this row is removed from the old parent's
					// collection. If that removal calls back into this setter with null, the check
					// above then finds nothing to change.
					if ((previousValue != null))
					{
						this._tbMovDados.Entity = null;
						previousValue.tbMovStatus.Remove(this);
					}
					this._tbMovDados.Entity = value;
					if ((value != null))
					{
						// After joining the new parent's collection, the key is copied into the
						// backing field directly, because the mov_idMov setter would now throw.
						value.tbMovStatus.Add(this);
						this._mov_idMov = value.mov_idMov;
					}
					else
					{
						// Clearing the reference resets the key to Guid.Empty.
						this._mov_idMov = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovDados");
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

		/// <summary>
		/// Unlike the shared changing args, a new args object carrying the property name is built
		/// on each call; with no listener, nothing is allocated.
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
