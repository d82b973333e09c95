/*
 * Holds one result row of values for an item, keyed by nItem and idProd, with a CST code and five
 * nullable decimals. LINQ to SQL fills the row from columns whose names match the properties,
 * because no ColumnAttribute here sets a Name. The Storage setting on each attribute makes LINQ to
 * SQL read and write the private fields directly when it builds a row, so the property setters run
 * only when other code assigns them. Instances share no state, and no call order is required.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
    /// <summary>
    /// The constructor does nothing, so every field starts as null. A SQL NULL in any column also
    /// arrives as null rather than 0, so readers must check HasValue before using a number.
    /// </summary>
    public class fn_informacoesDetCOFINSResult {
    private System.Nullable<int> _nItem;

    private System.Nullable<System.Guid> _idProd;

    private string _CST;

    private System.Nullable<decimal> _vBC;

    private System.Nullable<decimal> _pCOFINS;

    private System.Nullable<decimal> _qBCProd;

    private System.Nullable<decimal> _vAliqProd;

    private System.Nullable<decimal> _vCOFINS;

    public fn_informacoesDetCOFINSResult() {
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
    public System.Nullable<int> nItem {
        get {
        return this._nItem;
        }
        set {
        // The lifted != treats two nulls as equal, so assigning null over null, or 5 over 5, skips
        // the write. Going from null to a value, or from a value to null, counts as a change.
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

    /// <summary>
    /// NVarChar(2) caps the column at two characters, so a value read here is null or at most two
    /// characters long.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CST", DbType="NVarChar(2)")]
    public string CST {
        get {
        return this._CST;
        }
        set {
        if ((this._CST != value)) {
            this._CST = value;
        }
        }
    }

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
    /// Decimal(7,4) keeps four fractional digits and at most three integer digits, so values run up
    /// to 999.9999, whereas the Decimal(15,2) amounts keep only two places.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pCOFINS", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pCOFINS {
        get {
        return this._pCOFINS;
        }
        set {
        if ((this._pCOFINS != value)) {
            this._pCOFINS = value;
        }
        }
    }

    /// <summary>
    /// qBCProd has room for up to 999,999,999,999.9999 as Decimal(16,4), which is wider than
    /// vAliqProd's Decimal(15,4).
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qBCProd", DbType="Decimal(16,4)")]
    public System.Nullable<decimal> qBCProd {
        get {
        return this._qBCProd;
        }
        set {
        if ((this._qBCProd != value)) {
            this._qBCProd = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vAliqProd", DbType="Decimal(15,4)")]
    public System.Nullable<decimal> vAliqProd {
        get {
        return this._vAliqProd;
        }
        set {
        if ((this._vAliqProd != value)) {
            this._vAliqProd = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCOFINS", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vCOFINS {
        get {
        return this._vCOFINS;
        }
        set {
        if ((this._vCOFINS != value)) {
            this._vCOFINS = value;
        }
        }
    }
}
}
