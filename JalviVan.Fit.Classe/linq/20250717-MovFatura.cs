/*
 * Maps three SQL Server tables to LINQ to SQL entity classes: tbMovFaturaPags, its child rows in
 * tbMovFaturaParcs, and tbMovFaturaProds, which links a tbMovFaturas row to a tbMovProd row. Each
 * column is a private field behind a property. The setter does nothing when the value is
 * unchanged; otherwise it raises PropertyChanging before the write and PropertyChanged after it,
 * so a DataContext can track edits. Foreign keys are kept in step with EntityRef fields: assigning
 * a related object copies its key into the field, while writing the raw key throws once that
 * object is loaded or assigned. Child collections are EntitySets whose add and remove callbacks
 * set or clear the child's back-reference, so a link stays consistent whichever side is edited.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;
    
    
    /// <summary>
    /// Maps dbo.tbMovFaturaPags, keyed by the Guid fat_idFaturaPag. A row points to one
    /// tbMovFaturas, one tbPagDados, optionally one tbPagPlanos, and one tbCadastroLogins through
    /// the inserting login. It owns three child collections whose rows carry this key in their own
    /// fat_idFaturaPag column.
    /// </summary>
    [Table(Name="dbo.tbMovFaturaPags")]
    public class tbMovFaturaPags : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// A single static instance with an empty property name is reused for every
        /// PropertyChanging raise, so handlers learn that the object is about to change but not
        /// which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Primary key; the child sets match on this value, and a tbMovFaturaParcs child copies it
        /// into its own column when it is linked.
        /// </summary>
        private System.Guid _fat_idFaturaPag;
        
        private System.Guid _fat_idFatura;
        
        /// <summary>
        /// Key of the tbPagDados row; it is a plain int, so it reads 0 until a number or a
        /// tbPagDados object is assigned.
        /// </summary>
        private int _fat_idPag;
        
        /// <summary>
        /// Optional key of a tbPagPlanos row; null means no plan row is linked, and clearing the
        /// tbPagPlanos reference sets it back to null.
        /// </summary>
        private System.Nullable<int> _fat_idPlano;
        
        /// <summary>
        /// Nullable column with no association in this class, so unlike the id columns beside it,
        /// its setter has no foreign-key check.
        /// </summary>
        private System.Nullable<int> _fat_idConta;
        
        private decimal _fat_vPago;
        
        private System.Nullable<int> _fat_indStatus;
        
        /// <summary>
        /// Id of the inserting login, mirrored by the tbCadastroLogins reference through
        /// cad_idLogin.
        /// </summary>
        private int _sys_idInsert;
        
        private System.DateTime _sys_dInsert;
        
        private System.DateTime _sys_dUpdate;
        
        /// <summary>
        /// Child collections are created once in the constructor, and the property setters only
        /// call Assign on them, so the set objects themselves stay the same for the entity's life.
        /// </summary>
        private EntitySet<tbMovFaturaPagProds> _tbMovFaturaPagProds;
        
        private EntitySet<tbMovFaturaParcs> _tbMovFaturaParcs;

        private EntitySet<tbMovFaturaTefs> _tbMovFaturaTefs;

        /// <summary>
        /// Parent references start empty and report HasLoadedOrAssignedValue as false until the
        /// DataContext loads them or a setter assigns them; that flag decides whether the matching
        /// key setter may still run.
        /// </summary>
        private EntityRef<tbCadastroLogins> _tbCadastroLogins;
        
        private EntityRef<tbMovFaturas> _tbMovFaturas;
        
        private EntityRef<tbPagDados> _tbPagDados;
        
        private EntityRef<tbPagPlanos> _tbPagPlanos;

        public tbMovFaturaPags()
        {
            // Handing the attach and detach methods to each EntitySet means every Add or Remove on
            // the collection also sets or clears the child's back-reference, so the link is
            // visible from both ends.
            this._tbMovFaturaPagProds = new EntitySet<tbMovFaturaPagProds>(new Action<tbMovFaturaPagProds>(this.attach_tbMovFaturaPagProds), new Action<tbMovFaturaPagProds>(this.detach_tbMovFaturaPagProds));
            this._tbMovFaturaParcs = new EntitySet<tbMovFaturaParcs>(new Action<tbMovFaturaParcs>(this.attach_tbMovFaturaParcs), new Action<tbMovFaturaParcs>(this.detach_tbMovFaturaParcs));
            this._tbMovFaturaTefs = new EntitySet<tbMovFaturaTefs>(new Action<tbMovFaturaTefs>(this.attach_tbMovFaturaTefs), new Action<tbMovFaturaTefs>(this.detach_tbMovFaturaTefs));
            // A default EntityRef holds no entity and no assigned flag, which leaves the plain key
            // setters usable until a parent object is set or loaded.
            this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
            this._tbMovFaturas = default(EntityRef<tbMovFaturas>);
            this._tbPagDados = default(EntityRef<tbPagDados>);
            this._tbPagPlanos = default(EntityRef<tbPagPlanos>);
        }
        
        /// <summary>
        /// Primary key with no foreign-key guard; change events are raised only when the new Guid
        /// differs.
        /// </summary>
        [Column(Storage="_fat_idFaturaPag", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid fat_idFaturaPag
        {
            get
            {
                return this._fat_idFaturaPag;
            }
            set
            {
                // Skipping equal values keeps a no-op assignment from raising events, so the
                // change tracker does not see the row as modified.
                if ((this._fat_idFaturaPag != value))
                {
                    // PropertyChanging has to fire before the field is written so a listener such
                    // as the DataContext can still capture the old value.
                    this.SendPropertyChanging();
                    this._fat_idFaturaPag = value;
                    this.SendPropertyChanged("fat_idFaturaPag");
                }
            }
        }
        
        /// <summary>
        /// Foreign key to tbMovFaturas.fat_idFatura; the tbMovFaturas association below fills it
        /// from an assigned object.
        /// </summary>
        [Column(Storage="_fat_idFatura", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid fat_idFatura
        {
            get
            {
                return this._fat_idFatura;
            }
            set
            {
                if ((this._fat_idFatura != value))
                {
                    // Once the tbMovFaturas reference is loaded or assigned, changing the raw key
                    // would let key and object disagree, so the setter throws; to move the row,
                    // assign the tbMovFaturas property instead.
                    if (this._tbMovFaturas.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._fat_idFatura = value;
                    this.SendPropertyChanged("fat_idFatura");
                }
            }
        }
        
        /// <summary>
        /// Foreign key to tbPagDados.pag_idPag, guarded the same way as fat_idFatura.
        /// </summary>
        [Column(Storage="_fat_idPag", DbType="Int NOT NULL")]
        public int fat_idPag
        {
            get
            {
                return this._fat_idPag;
            }
            set
            {
                if ((this._fat_idPag != value))
                {
                    if (this._tbPagDados.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._fat_idPag = value;
                    this.SendPropertyChanged("fat_idPag");
                }
            }
        }
        
        /// <summary>
        /// Optional foreign key to tbPagPlanos.pag_idPlano.
        /// </summary>
        [Column(Storage="_fat_idPlano", DbType="Int")]
        public System.Nullable<int> fat_idPlano
        {
            get
            {
                return this._fat_idPlano;
            }
            set
            {
                // The lifted != on Nullable<int> treats null as its own value: null against 5 is
                // unequal and raises events, null against null is equal and does nothing.
                if ((this._fat_idPlano != value))
                {
                    if (this._tbPagPlanos.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._fat_idPlano = value;
                    this.SendPropertyChanged("fat_idPlano");
                }
            }
        }
        
        [Column(Storage="_fat_idConta", DbType="Int")]
        public System.Nullable<int> fat_idConta
        {
            get
            {
                return this._fat_idConta;
            }
            set
            {
                if ((this._fat_idConta != value))
                {
                    this.SendPropertyChanging();
                    this._fat_idConta = value;
                    this.SendPropertyChanged("fat_idConta");
                }
            }
        }
        
        /// <summary>
        /// Decimal(15,2) keeps two digits after the point and at most 13 before it, so a value such
        /// as 12345.678 cannot be stored exactly as given.
        /// </summary>
        [Column(Storage="_fat_vPago", DbType="Decimal(15,2) NOT NULL")]
        public decimal fat_vPago
        {
            get
            {
                return this._fat_vPago;
            }
            set
            {
                if ((this._fat_vPago != value))
                {
                    this.SendPropertyChanging();
                    this._fat_vPago = value;
                    this.SendPropertyChanged("fat_vPago");
                }
            }
        }
        
        /// <summary>
        /// Nullable here, while the column of the same name in tbMovFaturaParcs is a non-null int.
        /// </summary>
        [Column(Storage="_fat_indStatus", DbType="Int")]
        public System.Nullable<int> fat_indStatus
        {
            get
            {
                return this._fat_indStatus;
            }
            set
            {
                if ((this._fat_indStatus != value))
                {
                    this.SendPropertyChanging();
                    this._fat_indStatus = value;
                    this.SendPropertyChanged("fat_indStatus");
                }
            }
        }
        
        /// <summary>
        /// Foreign key to tbCadastroLogins.cad_idLogin, blocked like the other keys once that
        /// reference holds a value.
        /// </summary>
        [Column(Storage="_sys_idInsert", DbType="Int NOT NULL")]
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
                    this.SendPropertyChanging();
                    this._sys_idInsert = value;
                    this.SendPropertyChanged("sys_idInsert");
                }
            }
        }
        
        /// <summary>
        /// Both audit dates are NOT NULL columns, and an unset DateTime holds DateTime.MinValue,
        /// which is below the range the SQL DateTime type accepts, so each must be set before the
        /// row is inserted.
        /// </summary>
        [Column(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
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
        
        [Column(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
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
        
        /// <summary>
        /// Rows of tbMovFaturaPagProds whose fat_idFaturaPag equals this row's key.
        /// </summary>
        [Association(Name="tbMovFaturaPags_tbMovFaturaPagProds", Storage="_tbMovFaturaPagProds", ThisKey="fat_idFaturaPag", OtherKey="fat_idFaturaPag")]
        public EntitySet<tbMovFaturaPagProds> tbMovFaturaPagProds
        {
            get
            {
                return this._tbMovFaturaPagProds;
            }
            set
            {
                // Assign replaces the set's contents with the given sequence; removed and added
                // entities pass through the detach and attach callbacks, so their back-references
                // follow.
                this._tbMovFaturaPagProds.Assign(value);
            }
        }
        
        [Association(Name="tbMovFaturaPags_tbMovFaturaParcs", Storage="_tbMovFaturaParcs", ThisKey="fat_idFaturaPag", OtherKey="fat_idFaturaPag")]
        public EntitySet<tbMovFaturaParcs> tbMovFaturaParcs
        {
            get
            {
                return this._tbMovFaturaParcs;
            }
            set
            {
                this._tbMovFaturaParcs.Assign(value);
            }
        }


        /// <summary>
        /// Rows of tbMovFaturaTefs linked on fat_idFaturaPag, wired like the other two sets.
        /// </summary>
        [Association(Name = "tbMovFaturaPags_tbMovFaturaTefs", Storage = "_tbMovFaturaTefs", ThisKey = "fat_idFaturaPag", OtherKey = "fat_idFaturaPag")]
        public EntitySet<tbMovFaturaTefs> tbMovFaturaTefs
        {
            get
            {
                return this._tbMovFaturaTefs;
            }
            set
            {
                this._tbMovFaturaTefs.Assign(value);
            }
        }

        /// <summary>
        /// Reference to the inserting login; it and sys_idInsert describe the same link, and the
        /// setter below keeps them equal.
        /// </summary>
        [Association(Name="tbCadastroLogins_tbMovFaturaPags", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
        public tbCadastroLogins tbCadastroLogins
        {
            get
            {
                return this._tbCadastroLogins.Entity;
            }
            set
            {
                tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
                // The second test lets the body run on the first assignment even when the value
                // matches the current entity, for example null over an unloaded reference; this
                // marks the reference as assigned and from then on locks the sys_idInsert setter.
                if (((previousValue != value) 
                            || (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The entity is cleared before Remove, in the same order used by
                        // tbMovFaturaParcs.tbMovFaturaPags, so that a callback on the other side
                        // that sets this property again finds no old value to undo.
                        this._tbCadastroLogins.Entity = null;
                        previousValue.tbMovFaturaPags.Remove(this);
                    }
                    this._tbCadastroLogins.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the login's collection keeps the other end in step; if that
                        // leads back into this setter, the guard above finds the entity already
                        // set and stops.
                        value.tbMovFaturaPags.Add(this);
                        // The key is written to the field rather than through sys_idInsert,
                        // because that setter would throw now that the reference is assigned; no
                        // PropertyChanged is raised for sys_idInsert itself. A login with
                        // cad_idLogin 42 leaves sys_idInsert at 42.
                        this._sys_idInsert = value.cad_idLogin;
                    }
                    else
                    {
                        // Clearing the login resets the key to 0, the int default.
                        this._sys_idInsert = default(int);
                    }
                    this.SendPropertyChanged("tbCadastroLogins");
                }
            }
        }
        
        /// <summary>
        /// DeleteOnNull means that setting this reference to null, directly or through the parent's
        /// collection, marks the row for deletion on SubmitChanges instead of leaving it without a
        /// parent; DeleteRule records the cascade for the database key.
        /// </summary>
        [Association(Name="tbMovFaturas_tbMovFaturaPags", Storage="_tbMovFaturas", ThisKey="fat_idFatura", OtherKey="fat_idFatura", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
        public tbMovFaturas tbMovFaturas
        {
            get
            {
                return this._tbMovFaturas.Entity;
            }
            set
            {
                tbMovFaturas previousValue = this._tbMovFaturas.Entity;
                if (((previousValue != value) 
                            || (this._tbMovFaturas.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._tbMovFaturas.Entity = null;
                        previousValue.tbMovFaturaPags.Remove(this);
                    }
                    this._tbMovFaturas.Entity = value;
                    if ((value != null))
                    {
                        value.tbMovFaturaPags.Add(this);
                        // Copied to the field for the same reason as sys_idInsert above: a parent
                        // whose fat_idFatura is G leaves this row's fat_idFatura at G.
                        this._fat_idFatura = value.fat_idFatura;
                    }
                    else
                    {
                        this._fat_idFatura = default(System.Guid);
                    }
                    this.SendPropertyChanged("tbMovFaturas");
                }
            }
        }
        
        /// <summary>
        /// Reference to the tbPagDados row named by fat_idPag.
        /// </summary>
        [Association(Name="tbPagDados_tbMovFaturaPags", Storage="_tbPagDados", ThisKey="fat_idPag", OtherKey="pag_idPag", IsForeignKey=true)]
        public tbPagDados tbPagDados
        {
            get
            {
                return this._tbPagDados.Entity;
            }
            set
            {
                tbPagDados previousValue = this._tbPagDados.Entity;
                if (((previousValue != value) 
                            || (this._tbPagDados.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._tbPagDados.Entity = null;
                        previousValue.tbMovFaturaPags.Remove(this);
                    }
                    this._tbPagDados.Entity = value;
                    if ((value != null))
                    {
                        value.tbMovFaturaPags.Add(this);
                        // A tbPagDados with pag_idPag 7 sets fat_idPag to 7; assigning null
                        // afterwards sets it to 0.
                        this._fat_idPag = value.pag_idPag;
                    }
                    else
                    {
                        this._fat_idPag = default(int);
                    }
                    this.SendPropertyChanged("tbPagDados");
                }
            }
        }
        
        /// <summary>
        /// Optional plan reference; unlike the other three parents its key is nullable, so clearing
        /// it gives null rather than a number.
        /// </summary>
        [Association(Name="tbPagPlanos_tbMovFaturaPags", Storage="_tbPagPlanos", ThisKey="fat_idPlano", OtherKey="pag_idPlano", IsForeignKey=true)]
        public tbPagPlanos tbPagPlanos
        {
            get
            {
                return this._tbPagPlanos.Entity;
            }
            set
            {
                tbPagPlanos previousValue = this._tbPagPlanos.Entity;
                if (((previousValue != value) 
                            || (this._tbPagPlanos.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._tbPagPlanos.Entity = null;
                        previousValue.tbMovFaturaPags.Remove(this);
                    }
                    this._tbPagPlanos.Entity = value;
                    if ((value != null))
                    {
                        value.tbMovFaturaPags.Add(this);
                        // pag_idPlano is copied as is into the nullable field.
                        this._fat_idPlano = value.pag_idPlano;
                    }
                    else
                    {
                        this._fat_idPlano = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("tbPagPlanos");
                }
            }
        }
        
        /// <summary>
        /// Raised through SendPropertyChanging, with no property name, before any column or
        /// reference changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised through SendPropertyChanged, with the changed property's name, after the write.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Being virtual, it can be overridden by a subclass to observe every change; the null test
        /// skips the raise when nobody has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new PropertyChangedEventArgs is built for each call and carries the name of the column
        /// or association that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// EntitySet runs this when a row is added to tbMovFaturaPagProds: it signals that this row
        /// is changing, then points the child back at this row.
        /// </summary>
        private void attach_tbMovFaturaPagProds(tbMovFaturaPagProds entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaPags = this;
        }
        
        /// <summary>
        /// Runs when a row leaves tbMovFaturaPagProds and clears that child's back-reference to
        /// this row.
        /// </summary>
        private void detach_tbMovFaturaPagProds(tbMovFaturaPagProds entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaPags = null;
        }
        
        /// <summary>
        /// Runs when a tbMovFaturaParcs is added here; its tbMovFaturaPags setter then takes this
        /// row as parent and copies fat_idFaturaPag into the child.
        /// </summary>
        private void attach_tbMovFaturaParcs(tbMovFaturaParcs entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaPags = this;
        }
        
        /// <summary>
        /// Runs when a tbMovFaturaParcs is removed; setting its parent to null triggers that
        /// association's DeleteOnNull, so the child row is deleted on the next SubmitChanges rather
        /// than left without a parent.
        /// </summary>
        private void detach_tbMovFaturaParcs(tbMovFaturaParcs entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaPags = null;
        }


        /// <summary>
        /// Same wiring for tbMovFaturaTefs rows added to the set.
        /// </summary>
        private void attach_tbMovFaturaTefs(tbMovFaturaTefs entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaPags = this;
        }

        /// <summary>
        /// Clears the back-reference of a tbMovFaturaTefs row removed from the set.
        /// </summary>
        private void detach_tbMovFaturaTefs(tbMovFaturaTefs entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaPags = null;
        }
    }
    
    /// <summary>
    /// Maps dbo.tbMovFaturaParcs, keyed by fat_idFaturaParc. Each row belongs to one
    /// tbMovFaturaPags through fat_idFaturaPag, records its inserting login, and owns tbFinDadosPag
    /// rows that point back to it through fin_idFaturaParc.
    /// </summary>
    [Table(Name="dbo.tbMovFaturaParcs")]
    public class tbMovFaturaParcs : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Shared empty-name event args, used the same way as in tbMovFaturaPags.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private System.Guid _fat_idFaturaParc;
        
        /// <summary>
        /// Key of the parent tbMovFaturaPags; it is set by that association, or directly while the
        /// reference is still empty.
        /// </summary>
        private System.Guid _fat_idFaturaPag;
        
        private System.DateTime _fat_dVenc;
        
        private decimal _fat_vParc;
        
        /// <summary>
        /// Text column of up to 250 characters that rejects null; a new instance holds null here,
        /// so it must be given a value before insert.
        /// </summary>
        private string _fat_infAdic;
        
        /// <summary>
        /// Two optional integers stored separately; nothing in this class checks one against the
        /// other.
        /// </summary>
        private System.Nullable<int> _fat_nParc;
        
        private System.Nullable<int> _fat_tParc;
        
        /// <summary>
        /// Nullable decimal with the same Decimal(15,2) precision as fat_vParc; null is distinct
        /// from 0.
        /// </summary>
        private System.Nullable<decimal> _fat_vParcPago;
        
        /// <summary>
        /// Non-null int, so a new row holds 0 until it is set.
        /// </summary>
        private int _fat_indStatus;
        
        private int _sys_idInsert;
        
        private System.DateTime _sys_dInsert;
        
        private System.DateTime _sys_dUpdate;
        
        private EntitySet<tbFinDadosPag> _tbFinDadosPag;
        
        private EntityRef<tbMovFaturaPags> _tbMovFaturaPags;

        private EntityRef<tbCadastroLogins> _tbCadastroLogins;

        /// <summary>
        /// Only the tbFinDadosPag set needs callbacks; the two parent references start empty.
        /// </summary>
        public tbMovFaturaParcs()
        {
            this._tbFinDadosPag = new EntitySet<tbFinDadosPag>(new Action<tbFinDadosPag>(this.attach_tbFinDadosPag), new Action<tbFinDadosPag>(this.detach_tbFinDadosPag));
            this._tbMovFaturaPags = default(EntityRef<tbMovFaturaPags>);
            this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
        }
        
        /// <summary>
        /// Primary key; child tbFinDadosPag rows match it in fin_idFaturaParc.
        /// </summary>
        [Column(Storage="_fat_idFaturaParc", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid fat_idFaturaParc
        {
            get
            {
                return this._fat_idFaturaParc;
            }
            set
            {
                if ((this._fat_idFaturaParc != value))
                {
                    this.SendPropertyChanging();
                    this._fat_idFaturaParc = value;
                    this.SendPropertyChanged("fat_idFaturaParc");
                }
            }
        }
        
        [Column(Storage="_fat_idFaturaPag", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid fat_idFaturaPag
        {
            get
            {
                return this._fat_idFaturaPag;
            }
            set
            {
                if ((this._fat_idFaturaPag != value))
                {
                    // Throws once the parent reference is loaded or assigned; to move the row to
                    // another parent, assign tbMovFaturaPags instead.
                    if (this._tbMovFaturaPags.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._fat_idFaturaPag = value;
                    this.SendPropertyChanged("fat_idFaturaPag");
                }
            }
        }
        
        [Column(Storage="_fat_dVenc", DbType="DateTime NOT NULL")]
        public System.DateTime fat_dVenc
        {
            get
            {
                return this._fat_dVenc;
            }
            set
            {
                if ((this._fat_dVenc != value))
                {
                    this.SendPropertyChanging();
                    this._fat_dVenc = value;
                    this.SendPropertyChanged("fat_dVenc");
                }
            }
        }
        
        [Column(Storage="_fat_vParc", DbType="Decimal(15,2) NOT NULL")]
        public decimal fat_vParc
        {
            get
            {
                return this._fat_vParc;
            }
            set
            {
                if ((this._fat_vParc != value))
                {
                    this.SendPropertyChanging();
                    this._fat_vParc = value;
                    this.SendPropertyChanged("fat_vParc");
                }
            }
        }
        
        [Column(Storage="_fat_infAdic", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
        public string fat_infAdic
        {
            get
            {
                return this._fat_infAdic;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // instance raises no events.
                if ((this._fat_infAdic != value))
                {
                    this.SendPropertyChanging();
                    this._fat_infAdic = value;
                    this.SendPropertyChanged("fat_infAdic");
                }
            }
        }
        
        [Column(Storage="_fat_nParc", DbType="Int")]
        public System.Nullable<int> fat_nParc
        {
            get
            {
                return this._fat_nParc;
            }
            set
            {
                if ((this._fat_nParc != value))
                {
                    this.SendPropertyChanging();
                    this._fat_nParc = value;
                    this.SendPropertyChanged("fat_nParc");
                }
            }
        }
        
        [Column(Storage="_fat_tParc", DbType="Int")]
        public System.Nullable<int> fat_tParc
        {
            get
            {
                return this._fat_tParc;
            }
            set
            {
                if ((this._fat_tParc != value))
                {
                    this.SendPropertyChanging();
                    this._fat_tParc = value;
                    this.SendPropertyChanged("fat_tParc");
                }
            }
        }
        
        [Column(Storage="_fat_vParcPago", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> fat_vParcPago
        {
            get
            {
                return this._fat_vParcPago;
            }
            set
            {
                // Lifted comparison: replacing null with 0m counts as a change, while replacing 0m
                // with 0.00m does not, because decimal equality ignores scale.
                if ((this._fat_vParcPago != value))
                {
                    this.SendPropertyChanging();
                    this._fat_vParcPago = value;
                    this.SendPropertyChanged("fat_vParcPago");
                }
            }
        }
        
        [Column(Storage="_fat_indStatus", DbType="Int NOT NULL")]
        public int fat_indStatus
        {
            get
            {
                return this._fat_indStatus;
            }
            set
            {
                if ((this._fat_indStatus != value))
                {
                    this.SendPropertyChanging();
                    this._fat_indStatus = value;
                    this.SendPropertyChanged("fat_indStatus");
                }
            }
        }
        
        /// <summary>
        /// Key of the inserting login, guarded like fat_idFaturaPag.
        /// </summary>
        [Column(Storage="_sys_idInsert", DbType="Int NOT NULL")]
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
                    this.SendPropertyChanging();
                    this._sys_idInsert = value;
                    this.SendPropertyChanged("sys_idInsert");
                }
            }
        }
        
        [Column(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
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
        
        [Column(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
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
        
        /// <summary>
        /// tbFinDadosPag rows whose fin_idFaturaParc equals this row's fat_idFaturaParc.
        /// </summary>
        [Association(Name="tbMovFaturaParcs_tbFinDadosPag", Storage="_tbFinDadosPag", ThisKey="fat_idFaturaParc", OtherKey="fin_idFaturaParc")]
        public EntitySet<tbFinDadosPag> tbFinDadosPag
        {
            get
            {
                return this._tbFinDadosPag;
            }
            set
            {
                // Assign routes each removed and added row through detach_tbFinDadosPag and
                // attach_tbFinDadosPag.
                this._tbFinDadosPag.Assign(value);
            }
        }
        
        /// <summary>
        /// Cascading parent link: setting it to null, including through
        /// tbMovFaturaPags.detach_tbMovFaturaParcs, marks this row for deletion on SubmitChanges.
        /// </summary>
        [Association(Name="tbMovFaturaPags_tbMovFaturaParcs", Storage="_tbMovFaturaPags", ThisKey="fat_idFaturaPag", OtherKey="fat_idFaturaPag", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
        public tbMovFaturaPags tbMovFaturaPags
        {
            get
            {
                return this._tbMovFaturaPags.Entity;
            }
            set
            {
                tbMovFaturaPags previousValue = this._tbMovFaturaPags.Entity;
                // Runs on a real change, or on the first assignment to a reference that was never
                // loaded.
                if (((previousValue != value) 
                            || (this._tbMovFaturaPags.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing first matters for re-entry: Remove calls
                        // detach_tbMovFaturaParcs, which sets this property to null again; that
                        // nested call sees null over an assigned reference and returns at once.
                        this._tbMovFaturaPags.Entity = null;
                        previousValue.tbMovFaturaParcs.Remove(this);
                    }
                    this._tbMovFaturaPags.Entity = value;
                    if ((value != null))
                    {
                        // Add calls attach_tbMovFaturaParcs on the parent, which sets this
                        // property to the same parent; the nested call finds previousValue equal
                        // to value on an assigned reference and does nothing.
                        value.tbMovFaturaParcs.Add(this);
                        // Written to the field because the public setter would now throw; a parent
                        // whose key is P leaves fat_idFaturaPag at P.
                        this._fat_idFaturaPag = value.fat_idFaturaPag;
                    }
                    else
                    {
                        // With no parent, the key falls back to the Guid default.
                        this._fat_idFaturaPag = default(System.Guid);
                    }
                    this.SendPropertyChanged("tbMovFaturaPags");
                }
            }
        }
        
        /// <summary>
        /// Inserting login, kept in step with sys_idInsert in the same way as the login reference
        /// of tbMovFaturaPags.
        /// </summary>
        [Association(Name="tbCadastroLogins_tbMovFaturaParcs", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
                        previousValue.tbMovFaturaParcs.Remove(this);
                    }
                    this._tbCadastroLogins.Entity = value;
                    if ((value != null))
                    {
                        value.tbMovFaturaParcs.Add(this);
                        // cad_idLogin is copied into the field, so sys_idInsert reports the
                        // login's id without raising its own change event.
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
        
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args when anyone has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Raises PropertyChanged with the given name when anyone has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when a tbFinDadosPag is added here and points it at this row through its
        /// tbMovFaturaParcs property.
        /// </summary>
        private void attach_tbFinDadosPag(tbFinDadosPag entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaParcs = this;
        }
        
        /// <summary>
        /// Runs on removal and clears that property on the removed row.
        /// </summary>
        private void detach_tbFinDadosPag(tbFinDadosPag entity)
        {
            this.SendPropertyChanging();
            entity.tbMovFaturaParcs = null;
        }

    }

    /// <summary>
    /// Maps dbo.tbMovFaturaProds: a key plus two Guid foreign keys, one to a tbMovFaturas row and
    /// one to a tbMovProd row, with no data columns of its own. Type names are written with
    /// global::, which resolves them from the root namespace so nothing declared in this namespace
    /// can shadow them.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.tbMovFaturaProds")]
    public class tbMovFaturaProds : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared empty-name args for PropertyChanging, as in the two classes above.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private global::System.Guid _fat_idFaturaProd;

        private global::System.Guid _fat_idFatura;

        private global::System.Guid _fat_idProd;

        private global::System.Data.Linq.EntityRef<tbMovFaturas> _tbMovFaturas;

        private global::System.Data.Linq.EntityRef<tbMovProd> _tbMovProd;

        /// <summary>
        /// No child sets here, so the constructor only clears the two parent references.
        /// </summary>
        public tbMovFaturaProds()
        {
            this._tbMovFaturas = default(global::System.Data.Linq.EntityRef<tbMovFaturas>);
            this._tbMovProd = default(global::System.Data.Linq.EntityRef<tbMovProd>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fat_idFaturaProd", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public global::System.Guid fat_idFaturaProd
        {
            get
            {
                return this._fat_idFaturaProd;
            }
            set
            {
                if ((this._fat_idFaturaProd != value))
                {
                    this.SendPropertyChanging();
                    this._fat_idFaturaProd = value;
                    this.SendPropertyChanged("fat_idFaturaProd");
                }
            }
        }

        /// <summary>
        /// Key of the tbMovFaturas row; it can be written directly only until that reference is
        /// loaded or assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fat_idFatura", DbType = "UniqueIdentifier NOT NULL")]
        public global::System.Guid fat_idFatura
        {
            get
            {
                return this._fat_idFatura;
            }
            set
            {
                if ((this._fat_idFatura != value))
                {
                    if (this._tbMovFaturas.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._fat_idFatura = value;
                    this.SendPropertyChanged("fat_idFatura");
                }
            }
        }

        /// <summary>
        /// Key of the tbMovProd row, matched against its prod_idProd.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fat_idProd", DbType = "UniqueIdentifier NOT NULL")]
        public global::System.Guid fat_idProd
        {
            get
            {
                return this._fat_idProd;
            }
            set
            {
                if ((this._fat_idProd != value))
                {
                    if (this._tbMovProd.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._fat_idProd = value;
                    this.SendPropertyChanged("fat_idProd");
                }
            }
        }

        /// <summary>
        /// Same cascading rule as tbMovFaturaPags.tbMovFaturas: nulling this reference marks the
        /// row for deletion on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "tbMovFaturas_tbMovFaturaProds", Storage = "_tbMovFaturas", ThisKey = "fat_idFatura", OtherKey = "fat_idFatura", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public tbMovFaturas tbMovFaturas
        {
            get
            {
                return this._tbMovFaturas.Entity;
            }
            set
            {
                tbMovFaturas previousValue = this._tbMovFaturas.Entity;
                if (((previousValue != value)
                            || (this._tbMovFaturas.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._tbMovFaturas.Entity = null;
                        previousValue.tbMovFaturaProds.Remove(this);
                    }
                    this._tbMovFaturas.Entity = value;
                    if ((value != null))
                    {
                        value.tbMovFaturaProds.Add(this);
                        // Copied into the field, bypassing the guarded fat_idFatura setter.
                        this._fat_idFatura = value.fat_idFatura;
                    }
                    else
                    {
                        this._fat_idFatura = default(global::System.Guid);
                    }
                    this.SendPropertyChanged("tbMovFaturas");
                }
            }
        }

        /// <summary>
        /// Reference to the tbMovProd row; unlike the tbMovFaturas link, it has no DeleteOnNull, so
        /// clearing it only resets fat_idProd.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "tbMovProd_tbMovFaturaProds", Storage = "_tbMovProd", ThisKey = "fat_idProd", OtherKey = "prod_idProd", IsForeignKey = true)]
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
                        previousValue.tbMovFaturaProds.Remove(this);
                    }
                    this._tbMovProd.Entity = value;
                    if ((value != null))
                    {
                        // The tbMovProd side's collection is updated so both ends list the link.
                        value.tbMovFaturaProds.Add(this);
                        // prod_idProd is copied into the field, bypassing the guarded fat_idProd
                        // setter.
                        this._fat_idProd = value.prod_idProd;
                    }
                    else
                    {
                        this._fat_idProd = default(global::System.Guid);
                    }
                    this.SendPropertyChanged("tbMovProd");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared args when anyone has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name when anyone has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
