/*
 * Holds one result row keyed by nItem and idProd with CST and cClassTrib code strings and eight
 * nullable decimals, filled by LINQ to SQL through Storage-mapped private fields. The four p
 * values (pIBSMun, pDif, pRedAliq, pAliqEfet) use Decimal(7,4). The four v values (vBC, vDif,
 * vDevTrib, vIBSMun) use Decimal(15,2). Properties only pass values to and from their fields, so
 * the class computes nothing and carries no shared state.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
    /// <summary>
    /// The constructor is empty, so all twelve fields start null. A NULL column leaves its property
    /// null rather than 0.
    /// </summary>
    public class fn_informacoesDetIbsMunResult {
    private System.Nullable<int> _nItem;

    private System.Nullable<System.Guid> _idProd;

    /// <summary>
    /// CST is mapped here as NVarChar(3), while fn_informacoesDetCOFINSResult maps its CST as
    /// NVarChar(2). A three-character code therefore fits this row but not that one.
    /// </summary>
    private string _CST;

    /// <summary>
    /// cClassTrib allows up to ten characters.
    /// </summary>
    private string _cClassTrib;

    private System.Nullable<decimal> _vBC;

    private System.Nullable<decimal> _pIBSMun;

    private System.Nullable<decimal> _pDif;

    private System.Nullable<decimal> _vDif;

    private System.Nullable<decimal> _vDevTrib;

    private System.Nullable<decimal> _pRedAliq;

    private System.Nullable<decimal> _pAliqEfet;

    private System.Nullable<decimal> _vIBSMun;

    public fn_informacoesDetIbsMunResult() {
    }

    /// <summary>
    /// Because Storage names _nItem, LINQ to SQL sets the field directly when reading a row. The
    /// setter only runs for assignments from other code.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
    public System.Nullable<int> nItem {
        get {
        return this._nItem;
        }
        set {
        // The lifted != skips the write when both sides are null or equal, for example 3 over 3.
        // It stores the value when only one side is null.
        if ((this._nItem != value)) {
            this._nItem = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
    public System.Nullable<System.Guid> idProd {
        get {
        return this._idProd;
        }
        set {
        if ((this._idProd != value)) {
            this._idProd = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CST", DbType="NVarChar(3)")]
    public string CST {
        get {
        return this._CST;
        }
        set {
        // String != compares contents ordinally, so only a different sequence of characters is
        // written.
        if ((this._CST != value)) {
            this._CST = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cClassTrib", DbType="NVarChar(10)")]
    public string cClassTrib {
        get {
        return this._cClassTrib;
        }
        set {
        if ((this._cClassTrib != value)) {
            this._cClassTrib = value;
        }
        }
    }

    /// <summary>
    /// Decimal(15,2) allows up to 9,999,999,999,999.99 with two fractional digits.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBC", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vBC {
        get {
        return this._vBC;
        }
        set {
        if ((this._vBC != value)) {
            this._vBC = value;
        }
        }
    }

    /// <summary>
    /// The Decimal(7,4) p values top out at 999.9999 and keep four fractional digits, twice the
    /// places of the v amounts.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pIBSMun", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pIBSMun {
        get {
        return this._pIBSMun;
        }
        set {
        if ((this._pIBSMun != value)) {
            this._pIBSMun = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDif", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pDif {
        get {
        return this._pDif;
        }
        set {
        if ((this._pDif != value)) {
            this._pDif = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDif", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vDif {
        get {
        return this._vDif;
        }
        set {
        if ((this._vDif != value)) {
            this._vDif = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDevTrib", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vDevTrib {
        get {
        return this._vDevTrib;
        }
        set {
        if ((this._vDevTrib != value)) {
            this._vDevTrib = value;
        }
        }
    }

    /// <summary>
    /// pRedAliq and pAliqEfet are stored side by side, but this class derives neither from the
    /// other. Both come straight from their columns.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pRedAliq", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pRedAliq {
        get {
        return this._pRedAliq;
        }
        set {
        if ((this._pRedAliq != value)) {
            this._pRedAliq = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pAliqEfet", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pAliqEfet {
        get {
        return this._pAliqEfet;
        }
        set {
        if ((this._pAliqEfet != value)) {
            this._pAliqEfet = value;
        }
        }
    }

    /// <summary>
    /// vIBSMun is the last mapped column. Adding a column needs a field, a property and a Storage
    /// string that matches the field name exactly.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIBSMun", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vIBSMun {
        get {
        return this._vIBSMun;
        }
        set {
        if ((this._vIBSMun != value)) {
            this._vIBSMun = value;
        }
        }
    }
}
}
