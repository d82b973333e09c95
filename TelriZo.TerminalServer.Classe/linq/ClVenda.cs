/*
 * Maps three order-related tables to LINQ to SQL entity classes and defines one plain result type
 * whose client fields carry column mappings. Each mapped property setter follows the same steps.
 * It skips values that did not change, calls a partial Changing hook, raises PropertyChanging,
 * writes the backing field, raises PropertyChanged, and then calls a partial Changed hook. The
 * DataContext's change tracker relies on these events. Items link to their order and to a set of
 * options; options link back to their item; log rows link to an order. Once a reference side has
 * been loaded or assigned, the foreign-key properties throw, so relationships must be changed
 * through the reference properties, which write the key fields directly.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelriZo.TerminalServer.Classe.linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.tbPedidoItens")]
    public partial class tbPedidoItens : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One instance is shared by every PropertyChanging notification of this class, so no
        /// event-args object is allocated per change. Its empty property name tells listeners only
        /// that the object is about to change, not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #region Extensibility Method Definitions
        /// <summary>
        /// Partial hooks for each column. If no other part of this partial class implements a hook,
        /// its calls do nothing and their arguments are not evaluated. A Changing hook runs before
        /// any event or field write, so an exception thrown there leaves the entity untouched.
        /// </summary>
        partial void Onped_idItemChanging(int value);
        partial void Onped_idItemChanged();
        partial void Onped_idPedidoChanging(int value);
        partial void Onped_idPedidoChanged();
        partial void Onped_idPedidoAnteriorChanging(System.Nullable<int> value);
        partial void Onped_idPedidoAnteriorChanged();
        partial void Onped_codVendedorChanging(string value);
        partial void Onped_codVendedorChanged();
        partial void Onped_codProdutoChanging(string value);
        partial void Onped_codProdutoChanged();
        partial void Onped_uComChanging(string value);
        partial void Onped_uComChanged();
        partial void Onped_vOrigChanging(decimal value);
        partial void Onped_vOrigChanged();
        partial void Onped_vUnComChanging(decimal value);
        partial void Onped_vUnComChanged();
        partial void Onped_qComChanging(decimal value);
        partial void Onped_qComChanged();
        partial void Onped_idProdutoChanging(System.Nullable<int> value);
        partial void Onped_idProdutoChanged();
        partial void Onped_vProdChanging(decimal value);
        partial void Onped_vProdChanged();
        partial void Onped_infAdicChanging(string value);
        partial void Onped_infAdicChanged();
        partial void Onped_descProdutoChanging(string value);
        partial void Onped_descProdutoChanged();
        partial void Onped_descCategoriaChanging(string value);
        partial void Onped_descCategoriaChanged();
        partial void Onped_descSubCategoriaChanging(string value);
        partial void Onped_descSubCategoriaChanged();
        partial void Onped_descSetorChanging(string value);
        partial void Onped_descSetorChanged();
        partial void Onped_indProcChanging(int value);
        partial void Onped_indProcChanged();
        partial void Onped_indGrupoChanging(System.Nullable<int> value);
        partial void Onped_indGrupoChanged();
        partial void Onped_indEnvioChanging(int value);
        partial void Onped_indEnvioChanged();
        partial void Onped_indStatusChanging(int value);
        partial void Onped_indStatusChanged();
        partial void Onped_localizacaoChanging(string value);
        partial void Onped_localizacaoChanged();
        partial void Onped_marketCNPJChanging(string value);
        partial void Onped_marketCNPJChanged();
        partial void Onped_marketTpChanging(System.Nullable<int> value);
        partial void Onped_marketTpChanged();
        partial void Onped_marketLojaChanging(string value);
        partial void Onped_marketLojaChanged();
        partial void Onped_marketReferenciaIdChanging(string value);
        partial void Onped_marketReferenciaIdChanged();
        partial void Onsys_dInsertChanging(System.DateTime value);
        partial void Onsys_dInsertChanged();
        partial void Onsys_dUpdateChanging(System.DateTime value);
        partial void Onsys_dUpdateChanged();
        #endregion

        /// <summary>
        /// Sets up both association holders before any row data is loaded. The option set gets
        /// attach and detach callbacks. The order reference starts empty, with
        /// HasLoadedOrAssignedValue false until the order is loaded or a value is assigned.
        /// </summary>
        public tbPedidoItens()
        {
            // Adding an option to this set calls attach_tbPedidoItensOpcoes, which points the
            // option back at this item. Removing one calls detach_tbPedidoItensOpcoes, which
            // clears that back reference.
            this._tbPedidoItensOpcoes = new EntitySet<tbPedidoItensOpcoes>(new Action<tbPedidoItensOpcoes>(this.attach_tbPedidoItensOpcoes), new Action<tbPedidoItensOpcoes>(this.detach_tbPedidoItensOpcoes));
            this._tbPedidoDados = default(EntityRef<tbPedidoDados>);
        }

        /// <summary>
        /// The database generates this identity key. LINQ to SQL leaves it out of the INSERT, and
        /// AutoSync.OnInsert reads the new value back into _ped_idItem after the insert. Until then
        /// a new item holds 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idItem", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ped_idItem
        {
            get
            {
                return this._ped_idItem;
            }
            set
            {
                // The value comparison keeps reassigning the same number from raising events or
                // marking the entity as changed.
                if ((this._ped_idItem != value))
                {
                    this.Onped_idItemChanging(value);
                    // PropertyChanging must be raised before the field is overwritten, so a
                    // listening DataContext can record the original value for the UPDATE it builds
                    // later.
                    this.SendPropertyChanging();
                    this._ped_idItem = value;
                    this.SendPropertyChanged("ped_idItem");
                    this.Onped_idItemChanged();
                }
            }
        }

        /// <summary>
        /// Foreign key to the order. The tbPedidoDados association also writes this value, through
        /// _ped_idPedido.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idPedido", DbType = "Int NOT NULL")]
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
                    // After the order reference has been loaded or assigned, a direct key change
                    // would leave the key and the referenced order out of step, so the setter
                    // refuses it. Reassign the tbPedidoDados property instead; it writes the field
                    // itself and skips this check.
                    if (this._tbPedidoDados.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.Onped_idPedidoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idPedido = value;
                    this.SendPropertyChanged("ped_idPedido");
                    this.Onped_idPedidoChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idPedidoAnterior", DbType = "Int")]
        public System.Nullable<int> ped_idPedidoAnterior
        {
            get
            {
                return this._ped_idPedidoAnterior;
            }
            set
            {
                // Nullable<int> uses lifted comparison. Null against null counts as equal and
                // causes no notification, while null against 5 counts as different and goes
                // through the full sequence.
                if ((this._ped_idPedidoAnterior != value))
                {
                    this.Onped_idPedidoAnteriorChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idPedidoAnterior = value;
                    this.SendPropertyChanged("ped_idPedidoAnterior");
                    this.Onped_idPedidoAnteriorChanged();
                }
            }
        }

        /// <summary>
        /// CanBeNull = false marks this string column as NOT NULL in the mapping. The setter itself
        /// does not check the value, so it still accepts null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_codVendedor", DbType = "NVarChar(30) NOT NULL", CanBeNull = false)]
        public string ped_codVendedor
        {
            get
            {
                return this._ped_codVendedor;
            }
            set
            {
                // String inequality compares text, not references, so assigning an equal string
                // built elsewhere does nothing.
                if ((this._ped_codVendedor != value))
                {
                    this.Onped_codVendedorChanging(value);
                    this.SendPropertyChanging();
                    this._ped_codVendedor = value;
                    this.SendPropertyChanged("ped_codVendedor");
                    this.Onped_codVendedorChanged();
                }
            }
        }

        
        /// <summary>
        /// The column holds at most 20 characters. The setter does not enforce the length, so
        /// longer text is only caught by the database when changes are submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_codProduto", DbType = "NVarChar(20) NOT NULL", CanBeNull = false)]
        public string ped_codProduto
        {
            get
            {
                return this._ped_codProduto;
            }
            set
            {
                if ((this._ped_codProduto != value))
                {
                    this.Onped_codProdutoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_codProduto = value;
                    this.SendPropertyChanged("ped_codProduto");
                    this.Onped_codProdutoChanged();
                }
            }
        }

        /// <summary>
        /// This is a nullable string column, unlike the two code columns above, so null is a valid
        /// stored value here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_uCom", DbType = "NVarChar(10)")]
        public string ped_uCom
        {
            get
            {
                return this._ped_uCom;
            }
            set
            {
                if ((this._ped_uCom != value))
                {
                    this.Onped_uComChanging(value);
                    this.SendPropertyChanging();
                    this._ped_uCom = value;
                    this.SendPropertyChanged("ped_uCom");
                    this.Onped_uComChanged();
                }
            }
        }

        /// <summary>
        /// The column keeps four decimal places. A value set here with more places can read back
        /// differently after a save and reload.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_vOrig", DbType = "Decimal(16,4) NOT NULL")]
        public decimal ped_vOrig
        {
            get
            {
                return this._ped_vOrig;
            }
            set
            {
                if ((this._ped_vOrig != value))
                {
                    this.Onped_vOrigChanging(value);
                    this.SendPropertyChanging();
                    this._ped_vOrig = value;
                    this.SendPropertyChanged("ped_vOrig");
                    this.Onped_vOrigChanged();
                }
            }
        }

        /// <summary>
        /// This column uses the same Decimal(16,4) scale as ped_vOrig and ped_qCom. Nothing in this
        /// class links these three values or recalculates one from another.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_vUnCom", DbType = "Decimal(16,4) NOT NULL")]
        public decimal ped_vUnCom
        {
            get
            {
                return this._ped_vUnCom;
            }
            set
            {
                if ((this._ped_vUnCom != value))
                {
                    this.Onped_vUnComChanging(value);
                    this.SendPropertyChanging();
                    this._ped_vUnCom = value;
                    this.SendPropertyChanged("ped_vUnCom");
                    this.Onped_vUnComChanged();
                }
            }
        }

        /// <summary>
        /// Four decimal places allow fractional quantities, for example 0.3750 of a unit. Each set
        /// raises its own pair of events, independent of the value columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_qCom", DbType = "Decimal(16,4) NOT NULL")]
        public decimal ped_qCom
        {
            get
            {
                return this._ped_qCom;
            }
            set
            {
                if ((this._ped_qCom != value))
                {
                    this.Onped_qComChanging(value);
                    this.SendPropertyChanging();
                    this._ped_qCom = value;
                    this.SendPropertyChanged("ped_qCom");
                    this.Onped_qComChanged();
                }
            }
        }

        /// <summary>
        /// Nullable integer column with no association mapped in this class, so it can be set
        /// freely and no reference check applies.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idProduto", DbType = "Int")]
        public System.Nullable<int> ped_idProduto
        {
            get
            {
                return this._ped_idProduto;
            }
            set
            {
                if ((this._ped_idProduto != value))
                {
                    this.Onped_idProdutoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idProduto = value;
                    this.SendPropertyChanged("ped_idProduto");
                    this.Onped_idProdutoChanged();
                }
            }
        }
        
        /// <summary>
        /// Only two decimal places, fewer than the unit value and quantity columns. This class
        /// never computes the value from them. For example, 1.2345 × 2.5 = 3.08625, which this
        /// column cannot hold exactly, so rounding is up to whoever sets it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_vProd", DbType = "Decimal(15,2) NOT NULL")]
        public decimal ped_vProd
        {
            get
            {
                return this._ped_vProd;
            }
            set
            {
                if ((this._ped_vProd != value))
                {
                    this.Onped_vProdChanging(value);
                    this.SendPropertyChanging();
                    this._ped_vProd = value;
                    this.SendPropertyChanged("ped_vProd");
                    this.Onped_vProdChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional free text up to 250 characters. As with the other strings, the length limit
        /// applies only when the database receives the value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_infAdic", DbType = "NVarChar(250)")]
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
                    this.Onped_infAdicChanging(value);
                    this.SendPropertyChanging();
                    this._ped_infAdic = value;
                    this.SendPropertyChanged("ped_infAdic");
                    this.Onped_infAdicChanged();
                }
            }
        }
        
        /// <summary>
        /// Required column. An item stores its own copy of the product description in this row,
        /// separate from ped_idProduto and ped_codProduto.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_descProduto", DbType = "NVarChar(120) NOT NULL", CanBeNull = false)]
        public string ped_descProduto
        {
            get
            {
                return this._ped_descProduto;
            }
            set
            {
                if ((this._ped_descProduto != value))
                {
                    this.Onped_descProdutoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_descProduto = value;
                    this.SendPropertyChanged("ped_descProduto");
                    this.Onped_descProdutoChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional category text. This column and the next two are plain stored strings with no
        /// link to other tables in this mapping.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_descCategoria", DbType = "NVarChar(60)")]
        public string ped_descCategoria
        {
            get
            {
                return this._ped_descCategoria;
            }
            set
            {
                if ((this._ped_descCategoria != value))
                {
                    this.Onped_descCategoriaChanging(value);
                    this.SendPropertyChanging();
                    this._ped_descCategoria = value;
                    this.SendPropertyChanged("ped_descCategoria");
                    this.Onped_descCategoriaChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_descSubCategoria", DbType = "NVarChar(60)")]
        public string ped_descSubCategoria
        {
            get
            {
                return this._ped_descSubCategoria;
            }
            set
            {
                if ((this._ped_descSubCategoria != value))
                {
                    this.Onped_descSubCategoriaChanging(value);
                    this.SendPropertyChanging();
                    this._ped_descSubCategoria = value;
                    this.SendPropertyChanged("ped_descSubCategoria");
                    this.Onped_descSubCategoriaChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional column up to 2000 characters, much wider than the category columns around it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_descSetor", DbType = "NVarChar(2000)")]
        public string ped_descSetor
        {
            get
            {
                return this._ped_descSetor;
            }
            set
            {
                if ((this._ped_descSetor != value))
                {
                    this.Onped_descSetorChanging(value);
                    this.SendPropertyChanging();
                    this._ped_descSetor = value;
                    this.SendPropertyChanged("ped_descSetor");
                    this.Onped_descSetorChanged();
                }
            }
        }
        
        /// <summary>
        /// This is a non-nullable integer column, so a new item carries 0 here until it is set, and
        /// 0 is saved unless changed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_indProc", DbType = "Int NOT NULL")]
        public int ped_indProc
        {
            get
            {
                return this._ped_indProc;
            }
            set
            {
                if ((this._ped_indProc != value))
                {
                    this.Onped_indProcChanging(value);
                    this.SendPropertyChanging();
                    this._ped_indProc = value;
                    this.SendPropertyChanged("ped_indProc");
                    this.Onped_indProcChanged();
                }
            }
        }
        
        /// <summary>
        /// Nullable integer column. The lifted comparison means moving between null and any number
        /// raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_indGrupo", DbType = "Int")]
        public System.Nullable<int> ped_indGrupo
        {
            get
            {
                return this._ped_indGrupo;
            }
            set
            {
                if ((this._ped_indGrupo != value))
                {
                    this.Onped_indGrupoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_indGrupo = value;
                    this.SendPropertyChanged("ped_indGrupo");
                    this.Onped_indGrupoChanged();
                }
            }
        }

        /// <summary>
        /// Non-nullable integer column with the same 0 default as ped_indProc when left unset on a
        /// new item.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_indEnvio", DbType = "Int NOT NULL")]
        public int ped_indEnvio
        {
            get
            {
                return this._ped_indEnvio;
            }
            set
            {
                if ((this._ped_indEnvio != value))
                {
                    this.Onped_indEnvioChanging(value);
                    this.SendPropertyChanging();
                    this._ped_indEnvio = value;
                    this.SendPropertyChanged("ped_indEnvio");
                    this.Onped_indEnvioChanged();
                }
            }
        }
        
        /// <summary>
        /// Non-nullable integer column. The shown code places no limits on its range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_indStatus", DbType = "Int NOT NULL")]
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
                    this.Onped_indStatusChanging(value);
                    this.SendPropertyChanging();
                    this._ped_indStatus = value;
                    this.SendPropertyChanged("ped_indStatus");
                    this.Onped_indStatusChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional text up to 1000 characters, stored as given.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_localizacao", DbType = "NVarChar(1000)")]
        public string ped_localizacao
        {
            get
            {
                return this._ped_localizacao;
            }
            set
            {
                if ((this._ped_localizacao != value))
                {
                    this.Onped_localizacaoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_localizacao = value;
                    this.SendPropertyChanged("ped_localizacao");
                    this.Onped_localizacaoChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional 20-character column. The setter does not check its format.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_marketCNPJ", DbType = "NVarChar(20)")]
        public string ped_marketCNPJ
        {
            get
            {
                return this._ped_marketCNPJ;
            }
            set
            {
                if ((this._ped_marketCNPJ != value))
                {
                    this.Onped_marketCNPJChanging(value);
                    this.SendPropertyChanging();
                    this._ped_marketCNPJ = value;
                    this.SendPropertyChanged("ped_marketCNPJ");
                    this.Onped_marketCNPJChanged();
                }
            }
        }
        
        /// <summary>
        /// Nullable integer column that sits alongside the other market columns. No constraint ties
        /// it to them here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_marketTp", DbType = "Int")]
        public System.Nullable<int> ped_marketTp
        {
            get
            {
                return this._ped_marketTp;
            }
            set
            {
                if ((this._ped_marketTp != value))
                {
                    this.Onped_marketTpChanging(value);
                    this.SendPropertyChanging();
                    this._ped_marketTp = value;
                    this.SendPropertyChanged("ped_marketTp");
                    this.Onped_marketTpChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional text up to 120 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_marketLoja", DbType = "NVarChar(120)")]
        public string ped_marketLoja
        {
            get
            {
                return this._ped_marketLoja;
            }
            set
            {
                if ((this._ped_marketLoja != value))
                {
                    this.Onped_marketLojaChanging(value);
                    this.SendPropertyChanging();
                    this._ped_marketLoja = value;
                    this.SendPropertyChanged("ped_marketLoja");
                    this.Onped_marketLojaChanged();
                }
            }
        }
        
        /// <summary>
        /// Optional text up to 250 characters. Nothing in this class makes it unique.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_marketReferenciaId", DbType = "NVarChar(250)")]
        public string ped_marketReferenciaId
        {
            get
            {
                return this._ped_marketReferenciaId;
            }
            set
            {
                if ((this._ped_marketReferenciaId != value))
                {
                    this.Onped_marketReferenciaIdChanging(value);
                    this.SendPropertyChanging();
                    this._ped_marketReferenciaId = value;
                    this.SendPropertyChanged("ped_marketReferenciaId");
                    this.Onped_marketReferenciaIdChanged();
                }
            }
        }

        /// <summary>
        /// This column is not generated by the database, so it is part of the INSERT. If it is left
        /// unset, it holds DateTime.MinValue, which is below the earliest value SQL Server's
        /// datetime type accepts, so the insert fails. Set it before submitting a new item.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_sys_dInsert", DbType = "DateTime NOT NULL")]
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

        /// <summary>
        /// The same rule as sys_dInsert applies. This class never updates the value on its own, so
        /// the caller must set it whenever it should change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_sys_dUpdate", DbType = "DateTime NOT NULL")]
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

        /// <summary>
        /// One-to-many link: options whose ped_idItem equals this item's ped_idItem. The
        /// DataContext fills the set from the database when it is first used, provided this entity
        /// came from a DataContext with deferred loading enabled.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "tbPedidoItens_tbPedidoItensOpcoes", Storage = "_tbPedidoItensOpcoes", ThisKey = "ped_idItem", OtherKey = "ped_idItem")]
        public EntitySet<tbPedidoItensOpcoes> tbPedidoItensOpcoes
        {
            get
            {
                return this._tbPedidoItensOpcoes;
            }
            set
            {
                // Assign replaces the contents of the existing set rather than the set object. The
                // callbacks wired in the constructor therefore stay in place, and each option
                // added or dropped goes through attach or detach.
                this._tbPedidoItensOpcoes.Assign(value);
            }
        }
        
        /// <summary>
        /// Many-to-one side that owns the foreign key. With DeleteOnNull, setting this property to
        /// null makes the DataContext delete the item at SubmitChanges instead of keeping a row
        /// with no order. DeleteRule is used only when the DataContext creates the database schema
        /// from this mapping.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "tbPedidoDados_tbPedidoItens", Storage = "_tbPedidoDados", ThisKey = "ped_idPedido", OtherKey = "ped_idPedido", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public tbPedidoDados tbPedidoDados
        {
            get
            {
                return this._tbPedidoDados.Entity;
            }
            set
            {
                tbPedidoDados previousValue = this._tbPedidoDados.Entity;
                // The setter proceeds when the order really changes, or when the reference has
                // never been loaded or assigned. The second case lets a first assignment of null
                // still mark the reference as assigned.
                if (((previousValue != value) 
                            || (this._tbPedidoDados.HasLoadedOrAssignedValue == false)))
                {
                    // Listeners are notified before anything changes, so the tracker sees the old
                    // key value as the original.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removing the item from the old order's
                        // collection. If that removal calls back into this setter with null, the
                        // call sees no change on an already-assigned reference and returns, which
                        // prevents endless recursion.
                        this._tbPedidoDados.Entity = null;
                        previousValue.tbPedidoItens.Remove(this);
                    }
                    this._tbPedidoDados.Entity = value;
                    if ((value != null))
                    {
                        // The item is added to the new order's collection so both sides agree in
                        // memory without a reload.
                        value.tbPedidoItens.Add(this);
                        // The key is written to the field, not through ped_idPedido, because that
                        // setter would now throw with the reference assigned. Assigning an order
                        // whose ped_idPedido is 42 leaves _ped_idPedido at 42. No separate
                        // ped_idPedido event is raised.
                        this._ped_idPedido = value.ped_idPedido;
                    }
                    else
                    {
                        // With no order, the non-nullable key falls back to 0. DeleteOnNull means
                        // such an item is deleted on submit rather than saved with key 0.
                        this._ped_idPedido = default(int);
                    }
                    this.SendPropertyChanged("tbPedidoDados");
                }
            }
        }

        /// <summary>
        /// The DataContext subscribes to this event to learn when to capture original values. Other
        /// listeners receive the same empty-named args.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a derived class can change or add to notification. The null check skips
        /// raising when nothing is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object carrying the property name is built for each change. The name is the
        /// property's, for example "ped_qCom", not the backing field's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an option is added to this item's set. Setting the option's reference runs
        /// that option's setter, which copies this item's current ped_idItem into the option. For
        /// an item not yet inserted, that value is still 0.
        /// </summary>
        private void attach_tbPedidoItensOpcoes(tbPedidoItensOpcoes entity)
        {
            this.SendPropertyChanging();
            entity.tbPedidoItens = this;
        }

        private void detach_tbPedidoItensOpcoes(tbPedidoItensOpcoes entity)
        {
            // This item's PropertyChanging is raised before the link is cut, even though none of
            // this item's own columns change.
            this.SendPropertyChanging();
            // Clearing the back reference also resets the option's key to 0. Because that
            // association has DeleteOnNull, removing an option from this set marks it for deletion
            // at SubmitChanges rather than leaving it unlinked.
            entity.tbPedidoItens = null;
        }

        /// <summary>
        /// These backing fields are the ones named in each column's Storage setting. LINQ to SQL
        /// writes them directly when it loads rows, so loading does not go through the setters and
        /// raises no events.
        /// </summary>
        private int _ped_idItem;
        private int _ped_idPedido;
        private System.Nullable<int> _ped_idPedidoAnterior;
        private string _ped_codVendedor;
        private string _ped_codProduto;
        private string _ped_uCom;
        private decimal _ped_vOrig;
        private decimal _ped_vUnCom;
        private decimal _ped_qCom;
        private System.Nullable<int> _ped_idProduto;
        private decimal _ped_vProd;
        private string _ped_infAdic;
        private string _ped_descProduto;
        private string _ped_descCategoria;
        private string _ped_descSubCategoria;
        private string _ped_descSetor;
        private int _ped_indProc;
        private System.Nullable<int> _ped_indGrupo;
        private int _ped_indEnvio;
        private int _ped_indStatus;
        private string _ped_localizacao;
        private string _ped_marketCNPJ;
        private System.Nullable<int> _ped_marketTp;
        private string _ped_marketLoja;
        private string _ped_marketReferenciaId;
        private System.DateTime _sys_dInsert;
        private System.DateTime _sys_dUpdate;
        /// <summary>
        /// Created once in the constructor and never replaced. Assignments to the property go
        /// through Assign.
        /// </summary>
        private EntitySet<tbPedidoItensOpcoes> _tbPedidoItensOpcoes;
        /// <summary>
        /// A struct holder, so default is an empty reference with HasLoadedOrAssignedValue false,
        /// which is what the foreign-key guards check.
        /// </summary>
        private EntityRef<tbPedidoDados> _tbPedidoDados;
    }


    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.tbPedidoItensOpcoes")]
    public partial class tbPedidoItensOpcoes : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Shared, empty-named args for every changing notification of an option, allocated once
        /// per class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ped_idOpcao;

        /// <summary>
        /// Foreign key to the owning item, copied from the item whenever the tbPedidoItens
        /// reference is assigned.
        /// </summary>
        private int _ped_idItem;

        private string _ped_descOpcao;

        private System.DateTime _sys_dInsert;

        /// <summary>
        /// Nullable, so an option may carry no sale value at all, which is different from a value
        /// of 0.
        /// </summary>
        private System.Nullable<decimal> _ped_valorVenda;

        /// <summary>
        /// Holds the owning item. It stays empty until the item is loaded or assigned.
        /// </summary>
        private EntityRef<tbPedidoItens> _tbPedidoItens;

        #region Extensibility Method Definitions
        /// <summary>
        /// Hooks that no other part of this partial class needs to implement. The Changing hooks
        /// run before PropertyChanging and before the field is written.
        /// </summary>
        partial void Onped_idOpcaoChanging(int value);
        partial void Onped_idOpcaoChanged();
        partial void Onped_idItemChanging(int value);
        partial void Onped_idItemChanged();
        partial void Onped_descOpcaoChanging(string value);
        partial void Onped_descOpcaoChanged();
        partial void Onsys_dInsertChanging(System.DateTime value);
        partial void Onsys_dInsertChanged();
        partial void Onped_valorVendaChanging(System.Nullable<decimal> value);
        partial void Onped_valorVendaChanged();
        #endregion

        /// <summary>
        /// Options have no child collection, so only the empty item reference needs setting up.
        /// </summary>
        public tbPedidoItensOpcoes()
        {
            this._tbPedidoItens = default(EntityRef<tbPedidoItens>);
        }

        #region Class
        /// <summary>
        /// Database-generated identity, read back after insert as with the item key. A new option
        /// holds 0 until then.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idOpcao", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ped_idOpcao
        {
            get
            {
                return this._ped_idOpcao;
            }
            set
            {
                if ((this._ped_idOpcao != value))
                {
                    this.Onped_idOpcaoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idOpcao = value;
                    this.SendPropertyChanged("ped_idOpcao");
                    this.Onped_idOpcaoChanged();
                }
            }
        }

        /// <summary>
        /// The key can be set directly only while the item reference is still untouched. Afterwards
        /// it changes only through tbPedidoItens.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idItem", DbType = "Int NOT NULL")]
        public int ped_idItem
        {
            get
            {
                return this._ped_idItem;
            }
            set
            {
                if ((this._ped_idItem != value))
                {
                    // Throws once the item reference has been loaded or assigned, so the key and
                    // the referenced item cannot drift apart. Assign a different item through
                    // tbPedidoItens instead.
                    if (this._tbPedidoItens.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.Onped_idItemChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idItem = value;
                    this.SendPropertyChanged("ped_idItem");
                    this.Onped_idItemChanged();
                }
            }
        }

        /// <summary>
        /// Required text up to 60 characters. The setter itself does not reject null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_descOpcao", DbType = "NVarChar(60) NOT NULL", CanBeNull = false)]
        public string ped_descOpcao
        {
            get
            {
                return this._ped_descOpcao;
            }
            set
            {
                if ((this._ped_descOpcao != value))
                {
                    this.Onped_descOpcaoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_descOpcao = value;
                    this.SendPropertyChanged("ped_descOpcao");
                    this.Onped_descOpcaoChanged();
                }
            }
        }

        /// <summary>
        /// Not database-generated and never set by this class. An unset value of DateTime.MinValue
        /// falls below the datetime range and fails on insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_sys_dInsert", DbType = "DateTime NOT NULL")]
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

        /// <summary>
        /// Ten of the fifteen digits are decimal places, leaving five before the point, so the
        /// largest storable value is 99999.9999999999. Larger amounts do not fit this column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_valorVenda", DbType = "Decimal(15,10)")]
        public System.Nullable<decimal> ped_valorVenda
        {
            get
            {
                return this._ped_valorVenda;
            }
            set
            {
                // Lifted comparison on a nullable decimal. Going from null to 0 counts as a
                // change, and so does going from 0 to null.
                if ((this._ped_valorVenda != value))
                {
                    this.Onped_valorVendaChanging(value);
                    this.SendPropertyChanging();
                    this._ped_valorVenda = value;
                    this.SendPropertyChanged("ped_valorVenda");
                    this.Onped_valorVendaChanged();
                }
            }
        }

        /// <summary>
        /// Option side of the item-to-options link, and owner of the foreign key. DeleteOnNull
        /// makes clearing this reference, directly or by removing the option from the item's set,
        /// delete the option on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "tbPedidoItens_tbPedidoItensOpcoes", Storage = "_tbPedidoItens", ThisKey = "ped_idItem", OtherKey = "ped_idItem", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public tbPedidoItens tbPedidoItens
        {
            get
            {
                return this._tbPedidoItens.Entity;
            }
            set
            {
                tbPedidoItens previousValue = this._tbPedidoItens.Entity;
                // The setter runs when the item differs, or when the reference was never loaded or
                // assigned. That lets a first assignment record even a null value.
                if (((previousValue != value)
                            || (this._tbPedidoItens.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before calling Remove. Remove triggers the
                        // item's detach callback, which sets this property to null again; that
                        // nested call finds null already assigned and exits.
                        this._tbPedidoItens.Entity = null;
                        // The option leaves the old item's set, so that item no longer lists it in
                        // memory.
                        previousValue.tbPedidoItensOpcoes.Remove(this);
                    }
                    this._tbPedidoItens.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the new item's set fires its attach callback, which assigns
                        // this same item back here. That nested call sees an unchanged, assigned
                        // reference and does nothing.
                        value.tbPedidoItensOpcoes.Add(this);
                        // The key is copied from the item at this moment. An item that has not
                        // been inserted yet gives 0.
                        this._ped_idItem = value.ped_idItem;
                    }
                    else
                    {
                        // Without an item the non-nullable key becomes 0. Because of DeleteOnNull,
                        // the option is then deleted on submit.
                        this._ped_idItem = default(int);
                    }
                    this.SendPropertyChanged("tbPedidoItens");
                }
            }
        }
        #endregion

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips the raise when nothing is subscribed. The method is virtual so
        /// derived classes can alter notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object is built per call and carries the changed property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }



    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.tbPedidoLog")]
    public partial class tbPedidoLog : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Shared, empty-named args for changing notifications of log rows.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ped_idLog;

        private string _ped_usuario;

        /// <summary>
        /// Nullable key, so a log row can exist with no order at all.
        /// </summary>
        private System.Nullable<int> _ped_idPedido;

        private string _ped_descLog;

        /// <summary>
        /// XML payload held as an XElement. The setter compares references, not XML content.
        /// </summary>
        private System.Xml.Linq.XElement _ped_xmlCampos;

        private int _ped_indImportancia;

        private string _ped_tpLog;

        private System.DateTime _sys_dInsert;

        /// <summary>
        /// Holds the order this log row belongs to. It starts empty.
        /// </summary>
        private EntityRef<tbPedidoDados> _tbPedidoDados;

        #region Extensibility Method Definitions
        /// <summary>
        /// Hooks for each log column. A Changing hook runs before the PropertyChanging event and
        /// before the field is written.
        /// </summary>
        partial void Onped_idLogChanging(int value);
        partial void Onped_idLogChanged();
        partial void Onped_usuarioChanging(string value);
        partial void Onped_usuarioChanged();
        partial void Onped_idPedidoChanging(System.Nullable<int> value);
        partial void Onped_idPedidoChanged();
        partial void Onped_descLogChanging(string value);
        partial void Onped_descLogChanged();
        partial void Onped_xmlCamposChanging(System.Xml.Linq.XElement value);
        partial void Onped_xmlCamposChanged();
        partial void Onped_indImportanciaChanging(int value);
        partial void Onped_indImportanciaChanged();
        partial void Onped_tpLogChanging(string value);
        partial void Onped_tpLogChanged();
        partial void Onsys_dInsertChanging(System.DateTime value);
        partial void Onsys_dInsertChanged();
        #endregion

        /// <summary>
        /// Log rows have no child collection, so only the order reference is initialised.
        /// </summary>
        public tbPedidoLog()
        {
            this._tbPedidoDados = default(EntityRef<tbPedidoDados>);
        }

        #region Class
        /// <summary>
        /// Identity key generated on insert and synced back afterwards. It is 0 on a new row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idLog", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ped_idLog
        {
            get
            {
                return this._ped_idLog;
            }
            set
            {
                if ((this._ped_idLog != value))
                {
                    this.Onped_idLogChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idLog = value;
                    this.SendPropertyChanged("ped_idLog");
                    this.Onped_idLogChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_usuario", DbType = "NVarChar(60) NOT NULL", CanBeNull = false)]
        public string ped_usuario
        {
            get
            {
                return this._ped_usuario;
            }
            set
            {
                if ((this._ped_usuario != value))
                {
                    this.Onped_usuarioChanging(value);
                    this.SendPropertyChanging();
                    this._ped_usuario = value;
                    this.SendPropertyChanged("ped_usuario");
                    this.Onped_usuarioChanged();
                }
            }
        }

        /// <summary>
        /// The nullable foreign key allows log rows that are not tied to any order.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_idPedido", DbType = "Int")]
        public System.Nullable<int> ped_idPedido
        {
            get
            {
                return this._ped_idPedido;
            }
            set
            {
                if ((this._ped_idPedido != value))
                {
                    // Same guard as the item's order key: once the order reference is loaded or
                    // assigned, change the order through tbPedidoDados instead.
                    if (this._tbPedidoDados.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.Onped_idPedidoChanging(value);
                    this.SendPropertyChanging();
                    this._ped_idPedido = value;
                    this.SendPropertyChanged("ped_idPedido");
                    this.Onped_idPedidoChanged();
                }
            }
        }

        /// <summary>
        /// Required description of up to 4000 characters. The setter does not check the length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_descLog", DbType = "NVarChar(4000) NOT NULL", CanBeNull = false)]
        public string ped_descLog
        {
            get
            {
                return this._ped_descLog;
            }
            set
            {
                if ((this._ped_descLog != value))
                {
                    this.Onped_descLogChanging(value);
                    this.SendPropertyChanging();
                    this._ped_descLog = value;
                    this.SendPropertyChanged("ped_descLog");
                    this.Onped_descLogChanged();
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never leaves this column out of the WHERE clause of the
        /// optimistic-concurrency check on UPDATE, so a conflicting change to it does not raise a
        /// conflict.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_xmlCampos", DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public System.Xml.Linq.XElement ped_xmlCampos
        {
            get
            {
                return this._ped_xmlCampos;
            }
            set
            {
                // XElement uses reference comparison here. Editing the same element in place
                // raises no event; assigning a different instance does, even one with identical
                // content.
                if ((this._ped_xmlCampos != value))
                {
                    this.Onped_xmlCamposChanging(value);
                    this.SendPropertyChanging();
                    this._ped_xmlCampos = value;
                    this.SendPropertyChanged("ped_xmlCampos");
                    this.Onped_xmlCamposChanged();
                }
            }
        }

        /// <summary>
        /// Non-nullable integer column that stays 0 unless it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_indImportancia", DbType = "Int NOT NULL")]
        public int ped_indImportancia
        {
            get
            {
                return this._ped_indImportancia;
            }
            set
            {
                if ((this._ped_indImportancia != value))
                {
                    this.Onped_indImportanciaChanging(value);
                    this.SendPropertyChanging();
                    this._ped_indImportancia = value;
                    this.SendPropertyChanged("ped_indImportancia");
                    this.Onped_indImportanciaChanged();
                }
            }
        }

        /// <summary>
        /// Required text up to 200 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ped_tpLog", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
        public string ped_tpLog
        {
            get
            {
                return this._ped_tpLog;
            }
            set
            {
                if ((this._ped_tpLog != value))
                {
                    this.Onped_tpLogChanging(value);
                    this.SendPropertyChanging();
                    this._ped_tpLog = value;
                    this.SendPropertyChanged("ped_tpLog");
                    this.Onped_tpLogChanged();
                }
            }
        }

        /// <summary>
        /// This column is not generated by the database. It must be set before insert, since
        /// DateTime.MinValue lies outside the datetime range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_sys_dInsert", DbType = "DateTime NOT NULL")]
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

        /// <summary>
        /// Unlike the item's order link, this one has no DeleteOnNull. Clearing it sets the log
        /// row's key to null, and the row stays in the table instead of being deleted.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "tbPedidoDados_tbPedidoLog", Storage = "_tbPedidoDados", ThisKey = "ped_idPedido", OtherKey = "ped_idPedido", IsForeignKey = true, DeleteRule = "CASCADE")]
        public tbPedidoDados tbPedidoDados
        {
            get
            {
                return this._tbPedidoDados.Entity;
            }
            set
            {
                tbPedidoDados previousValue = this._tbPedidoDados.Entity;
                // The setter proceeds when the order changes, or on the first assignment of a
                // reference that was never loaded.
                if (((previousValue != value) 
                            || (this._tbPedidoDados.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removing the row from the old order's
                        // log collection. Any callback into this setter with null then finds
                        // nothing to change.
                        this._tbPedidoDados.Entity = null;
                        previousValue.tbPedidoLog.Remove(this);
                    }
                    this._tbPedidoDados.Entity = value;
                    if ((value != null))
                    {
                        value.tbPedidoLog.Add(this);
                        // Copies the order's key straight into the field, bypassing the
                        // ped_idPedido setter, which would throw now that the reference is
                        // assigned.
                        this._ped_idPedido = value.ped_idPedido;
                    }
                    else
                    {
                        // With no order the key becomes null, not 0, because the column is
                        // nullable.
                        this._ped_idPedido = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("tbPedidoDados");
                }
            }
        }
        #endregion

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the shared empty-named args only when there are subscribers. Virtual for derived
        /// classes.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds a new args object carrying the changed property's name on every call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A plain holder for client data. It has no Table mapping, no change notification and no
    /// associations. Its Column attributes map returned columns into the storage fields by name,
    /// and every property is nullable.
    /// </summary>
    public class fc_retClientesResult
    {
        private string _cli_doc;

        private string _cli_cep;

        private string _cli_nro;

        private string _cli_xnome;

        private string _cli_maisInfo;

        private string _cli_enderecoFormatado;

        private string _cli_endereco;

        private string _cli_telefone;

        /// <summary>
        /// Nullable, so a client row can carry no date.
        /// </summary>
        private System.Nullable<System.DateTime> _cli_dPedido;

        private string _cli_bairro;

        /// <summary>
        /// Nothing needs initialising: every field starts as null.
        /// </summary>
        public fc_retClientesResult()
        {
        }

        #region Class
        /// <summary>
        /// Only Storage and DbType are declared. There is no key and no CanBeNull setting, so this
        /// type is not set up for inserts or updates.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_doc", DbType="NVarChar(20)")]
        public string cli_doc
        {
            get
            {
                return this._cli_doc;
            }
            set
            {
                // The comparison only skips rewriting an equal value. No events exist on this
                // type, so the check has no other effect.
                if ((this._cli_doc != value))
                {
                    this._cli_doc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_cep", DbType="NVarChar(60)")]
        public string cli_cep
        {
            get
            {
                return this._cli_cep;
            }
            set
            {
                if ((this._cli_cep != value))
                {
                    this._cli_cep = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nro", DbType="NVarChar(60)")]
        public string cli_nro
        {
            get
            {
                return this._cli_nro;
            }
            set
            {
                if ((this._cli_nro != value))
                {
                    this._cli_nro = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_xnome", DbType="NVarChar(60)")]
        public string cli_xnome
        {
            get
            {
                return this._cli_xnome;
            }
            set
            {
                if ((this._cli_xnome != value))
                {
                    this._cli_xnome = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_maisInfo", DbType="NVarChar(200)")]
        public string cli_maisInfo
        {
            get
            {
                return this._cli_maisInfo;
            }
            set
            {
                if ((this._cli_maisInfo != value))
                {
                    this._cli_maisInfo = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(MAX) has no length limit, unlike the 60-character address parts around it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_enderecoFormatado", DbType="NVarChar(MAX)")]
        public string cli_enderecoFormatado
        {
            get
            {
                return this._cli_enderecoFormatado;
            }
            set
            {
                if ((this._cli_enderecoFormatado != value))
                {
                    this._cli_enderecoFormatado = value;
                }
            }
        }
        
        /// <summary>
        /// Also NVarChar(MAX). This field is stored alongside the formatted address, and nothing in
        /// this type derives one from the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_endereco", DbType="NVarChar(MAX)")]
        public string cli_endereco
        {
            get
            {
                return this._cli_endereco;
            }
            set
            {
                if ((this._cli_endereco != value))
                {
                    this._cli_endereco = value;
                }
            }
        }
        
        /// <summary>
        /// Up to 30 characters, stored as given, with no format check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefone", DbType="NVarChar(30)")]
        public string cli_telefone
        {
            get
            {
                return this._cli_telefone;
            }
            set
            {
                if ((this._cli_telefone != value))
                {
                    this._cli_telefone = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dPedido", DbType="DateTime")]
        public System.Nullable<System.DateTime> cli_dPedido
        {
            get
            {
                return this._cli_dPedido;
            }
            set
            {
                // Lifted comparison on a nullable DateTime. Null and a date count as different,
                // and two nulls count as equal.
                if ((this._cli_dPedido != value))
                {
                    this._cli_dPedido = value;
                }
            }
        }
        
        /// <summary>
        /// Up to 60 characters, like the other short address fields.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bairro", DbType="NVarChar(60)")]
        public string cli_bairro
        {
            get
            {
                return this._cli_bairro;
            }
            set
            {
                if ((this._cli_bairro != value))
                {
                    this._cli_bairro = value;
                }
            }
        }
        #endregion
    }

}
