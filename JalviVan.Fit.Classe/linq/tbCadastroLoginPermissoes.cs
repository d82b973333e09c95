/*
 * Maps one row of dbo.tbCadastroLoginPermissoes, which holds the cad_vPermissao text for a login
 * id and an option code. Its setters raise notifications only on real changes. The option code is
 * the foreign key behind the tbAcessoOpcoes reference, whose setter keeps that parent's
 * tbCadastroLoginPermissoes collection and cad_codOpcao in step. cad_idLogin has no reference
 * object here and can be changed at any time.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Permission value of a login for one access option.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroLoginPermissoes")]
	public partial class tbCadastroLoginPermissoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args: PropertyChanging never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbCadastroLoginPermissoes()
		{
			// Starts with nothing loaded or assigned, so cad_codOpcao may still be written
			// directly.
			this._tbAcessoOpcoes = default(EntityRef<tbAcessoOpcoes>);
		}

		private int _cad_idPermissao;

		/// <summary>
		/// Database identity key, read back after an insert through AutoSync.OnInsert; it stays 0
		/// before that.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idPermissao", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, AutoSync=AutoSync.OnInsert, IsDbGenerated=true)]
		public int cad_idPermissao
		{
			get { return this._cad_idPermissao; }
			set
			{
				if ((this._cad_idPermissao != value))
				{
					this.SendPropertyChanging();
					this._cad_idPermissao = value;
					this.SendPropertyChanged("cad_idPermissao");
				}
			}
		}

		private int _cad_idLogin;

		/// <summary>
		/// A plain number with no reference object here, so no guard stops it from changing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idLogin", DbType="Int NOT NULL")]
		public int cad_idLogin
		{
			get { return this._cad_idLogin; }
			set
			{
				if ((this._cad_idLogin != value))
				{
					this.SendPropertyChanging();
					this._cad_idLogin = value;
					this.SendPropertyChanged("cad_idLogin");
				}
			}
		}

		private int _cad_codOpcao;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_codOpcao", DbType="Int NOT NULL")]
		public int cad_codOpcao
		{
			get { return this._cad_codOpcao; }
			set
			{
				if ((this._cad_codOpcao != value))
				{
					// Once tbAcessoOpcoes is loaded or assigned, a direct change here throws
					// ForeignKeyReferenceAlreadyHasValueException; set the reference instead.
					// Re-setting the same value passes silently.
					if (this._tbAcessoOpcoes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cad_codOpcao = value;
					this.SendPropertyChanged("cad_codOpcao");
				}
			}
		}

		private string _cad_vPermissao;

		/// <summary>
		/// NOT NULL with at most 30 characters, limits the setter itself never checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_vPermissao", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string cad_vPermissao
		{
			get { return this._cad_vPermissao; }
			set
			{
				if ((this._cad_vPermissao != value))
				{
					this.SendPropertyChanging();
					this._cad_vPermissao = value;
					this.SendPropertyChanged("cad_vPermissao");
				}
			}
		}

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

		private EntityRef<tbAcessoOpcoes> _tbAcessoOpcoes;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbAcessoOpcoes_tbCadastroLoginPermissoes", Storage="_tbAcessoOpcoes", ThisKey="cad_codOpcao", OtherKey="ace_codOpcao", IsForeignKey=true)]
		public tbAcessoOpcoes tbAcessoOpcoes
		{
			get { return this._tbAcessoOpcoes.Entity; }
			set
			{
				tbAcessoOpcoes previousValue = this._tbAcessoOpcoes.Entity;
				// Proceeds for a different option, or for any value while the reference is still
				// unloaded and unassigned.
				if (((previousValue != value) || (this._tbAcessoOpcoes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is nulled before the old option's collection drops this row, so a
						// re-entrant call with null stops at the guard.
						this._tbAcessoOpcoes.Entity = null;
						previousValue.tbCadastroLoginPermissoes.Remove(this);
					}
					this._tbAcessoOpcoes.Entity = value;
					if ((value != null))
					{
						value.tbCadastroLoginPermissoes.Add(this);
						// Copies the option's ace_codOpcao into the field directly, avoiding the
						// throwing setter. For example, an option with ace_codOpcao 12 sets
						// cad_codOpcao to 12 with no notice named cad_codOpcao.
						this._cad_codOpcao = value.ace_codOpcao;
					}
					else
					{
						// Without an option, the code falls back to 0.
						this._cad_codOpcao = default(int);
					}
					this.SendPropertyChanged("tbAcessoOpcoes");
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
