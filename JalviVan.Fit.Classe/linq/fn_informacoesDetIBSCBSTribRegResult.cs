/*
 * Holds one result row keyed by nItem and idProd with two code strings and three pairs of values.
 * Each pair couples a Decimal(7,4) pAliqEfetReg value with a Decimal(15,2) vTribReg amount, one
 * pair each for IBSUF, IBSMun and CBS. LINQ to SQL fills the private fields through the Storage
 * settings on the ColumnAttributes. The properties only read and write those fields, so the class
 * computes nothing itself and holds no shared state.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
    /// <summary>
    /// With an empty constructor, every field starts null. The two strings need no Nullable wrapper
    /// because string is already a reference type, so a NULL column simply leaves them null.
    /// </summary>
    public class fn_informacoesDetIBSCBSTribRegResult {
    private System.Nullable<int> _nItem;

    private System.Nullable<System.Guid> _idProd;

    /// <summary>
    /// CSTReg is NVarChar(3) and cClassTribReg is NVarChar(10), so values read here are at most
    /// three and ten characters long.
    /// </summary>
    private string _CSTReg;

    private string _cClassTribReg;

    private System.Nullable<decimal> _pAliqEfetRegIBSUF;

    private System.Nullable<decimal> _vTribRegIBSUF;

    private System.Nullable<decimal> _pAliqEfetRegIBSMun;

    private System.Nullable<decimal> _vTribRegIBSMun;

    private System.Nullable<decimal> _pAliqEfetRegCBS;

    private System.Nullable<decimal> _vTribRegCBS;

    public fn_informacoesDetIBSCBSTribRegResult() {
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
    public System.Nullable<int> nItem {
        get {
        return this._nItem;
        }
        set {
        // The lifted comparison treats two nulls as equal and skips the write. Null to a value, or
        // a value to null, is a change.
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSTReg", DbType="NVarChar(3)")]
    public string CSTReg {
        get {
        return this._CSTReg;
        }
        set {
        // The string != compares contents ordinally and case-sensitively. An equal string from
        // another instance skips the write, while "ab" replacing "AB" is stored.
        if ((this._CSTReg != value)) {
            this._CSTReg = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cClassTribReg", DbType="NVarChar(10)")]
    public string cClassTribReg {
        get {
        return this._cClassTribReg;
        }
        set {
        if ((this._cClassTribReg != value)) {
            this._cClassTribReg = value;
        }
        }
    }

    /// <summary>
    /// Decimal(7,4) limits each pAliqEfetReg value to 999.9999 with four fractional digits. The
    /// paired vTribReg amount keeps only two.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pAliqEfetRegIBSUF", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pAliqEfetRegIBSUF {
        get {
        return this._pAliqEfetRegIBSUF;
        }
        set {
        if ((this._pAliqEfetRegIBSUF != value)) {
            this._pAliqEfetRegIBSUF = value;
        }
        }
    }

    /// <summary>
    /// Decimal(15,2) gives up to 9,999,999,999,999.99, and as with every field here, a SQL NULL
    /// arrives as null.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTribRegIBSUF", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vTribRegIBSUF {
        get {
        return this._vTribRegIBSUF;
        }
        set {
        if ((this._vTribRegIBSUF != value)) {
            this._vTribRegIBSUF = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pAliqEfetRegIBSMun", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pAliqEfetRegIBSMun {
        get {
        return this._pAliqEfetRegIBSMun;
        }
        set {
        if ((this._pAliqEfetRegIBSMun != value)) {
            this._pAliqEfetRegIBSMun = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTribRegIBSMun", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vTribRegIBSMun {
        get {
        return this._vTribRegIBSMun;
        }
        set {
        if ((this._vTribRegIBSMun != value)) {
            this._vTribRegIBSMun = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pAliqEfetRegCBS", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pAliqEfetRegCBS {
        get {
        return this._pAliqEfetRegCBS;
        }
        set {
        if ((this._pAliqEfetRegCBS != value)) {
            this._pAliqEfetRegCBS = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTribRegCBS", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vTribRegCBS {
        get {
        return this._vTribRegCBS;
        }
        set {
        if ((this._vTribRegCBS != value)) {
            this._vTribRegCBS = value;
        }
        }
    }
}
}
