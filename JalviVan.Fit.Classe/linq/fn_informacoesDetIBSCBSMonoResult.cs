/*
 * Holds one result row keyed by nItem and idProd with twenty-one nullable decimals, mapped by LINQ
 * to SQL onto columns that carry the property names. The decimals come in three parallel sets: the
 * unsuffixed names, the Reten names and the Ret names. Each set has one qBC value as
 * Decimal(15,4), two adRem values as Decimal(7,4) and two v amounts as Decimal(15,2). After these
 * come the pDif and Dif pairs for IBS and CBS and two vTot item values. Storage attributes let
 * LINQ to SQL fill the private fields directly, and instances share no state.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
    /// <summary>
    /// The constructor is empty, so all twenty-three fields begin as null. A row whose column is
    /// NULL leaves the matching property null, not 0, so each value needs a HasValue check before
    /// arithmetic.
    /// </summary>
    public class fn_informacoesDetIBSCBSMonoResult {
    private System.Nullable<int> _nItem;

    private System.Nullable<System.Guid> _idProd;

    /// <summary>
    /// This field and the two other qBC fields use Decimal(15,4), so they keep four fractional
    /// digits, while every v amount in this class keeps two. A product of two four-place values,
    /// such as 1.2345 × 0.5000 = 0.61725, has more places than any Decimal(15,2) column here can
    /// hold.
    /// </summary>
    private System.Nullable<decimal> _qBCMono;

    /// <summary>
    /// The adRem fields are Decimal(7,4), which allows at most three integer digits, so their
    /// largest value is 999.9999.
    /// </summary>
    private System.Nullable<decimal> _adRemIBS;

    private System.Nullable<decimal> _adRemCBS;

    private System.Nullable<decimal> _vIBSMono;

    private System.Nullable<decimal> _vCBSMono;

    /// <summary>
    /// The Reten set repeats the unsuffixed set's column types one for one: Decimal(15,4) for
    /// qBCMonoReten, Decimal(7,4) for both adRem values and Decimal(15,2) for both amounts.
    /// </summary>
    private System.Nullable<decimal> _qBCMonoReten;

    private System.Nullable<decimal> _adRemIBSReten;

    private System.Nullable<decimal> _adRemCBSReten;

    private System.Nullable<decimal> _vIBSMonoReten;

    private System.Nullable<decimal> _vCBSMonoReten;

    /// <summary>
    /// The Ret set follows the same layout as the Reten set. Ret and Reten are distinct columns, so
    /// a value is never copied between them by this class.
    /// </summary>
    private System.Nullable<decimal> _qBCMonoRet;

    private System.Nullable<decimal> _adRemIBSRet;

    private System.Nullable<decimal> _adRemCBSRet;

    private System.Nullable<decimal> _vIBSMonoRet;

    private System.Nullable<decimal> _vCBSMonoRet;

    /// <summary>
    /// pDifIBS and pDifCBS share the Decimal(7,4) type of the adRem values, and each is followed by
    /// its Dif amount as Decimal(15,2).
    /// </summary>
    private System.Nullable<decimal> _pDifIBS;

    private System.Nullable<decimal> _vIBSMonoDif;

    private System.Nullable<decimal> _pDifCBS;

    private System.Nullable<decimal> _vCBSMonoDif;

    /// <summary>
    /// The two vTot values are read as the columns deliver them. This class adds up none of the
    /// other amounts, so any total shown here comes entirely from the query result.
    /// </summary>
    private System.Nullable<decimal> _vTotIBSMonoItem;

    private System.Nullable<decimal> _vTotCBSMonoItem;

    public fn_informacoesDetIBSCBSMonoResult() {
    }

    /// <summary>
    /// Because Storage names _nItem, LINQ to SQL writes the field directly while materializing a
    /// row. The setter below therefore runs only on assignments made by other code.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
    public System.Nullable<int> nItem {
        get {
        return this._nItem;
        }
        set {
        // The lifted != on Nullable<int> treats null and null as equal, so the assignment is
        // skipped in that case and whenever the value is unchanged.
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qBCMono", DbType="Decimal(15,4)")]
    public System.Nullable<decimal> qBCMono {
        get {
        return this._qBCMono;
        }
        set {
        if ((this._qBCMono != value)) {
            this._qBCMono = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adRemIBS", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> adRemIBS {
        get {
        return this._adRemIBS;
        }
        set {
        if ((this._adRemIBS != value)) {
            this._adRemIBS = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adRemCBS", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> adRemCBS {
        get {
        return this._adRemCBS;
        }
        set {
        if ((this._adRemCBS != value)) {
            this._adRemCBS = value;
        }
        }
    }

    /// <summary>
    /// Decimal(15,2) allows thirteen integer digits and two fractional digits, so amounts reach up
    /// to 9,999,999,999,999.99.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIBSMono", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vIBSMono {
        get {
        return this._vIBSMono;
        }
        set {
        if ((this._vIBSMono != value)) {
            this._vIBSMono = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCBSMono", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vCBSMono {
        get {
        return this._vCBSMono;
        }
        set {
        if ((this._vCBSMono != value)) {
            this._vCBSMono = value;
        }
        }
    }

    /// <summary>
    /// Same Storage mapping and Decimal(15,4) type as qBCMono, holding up to 99,999,999,999.9999.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qBCMonoReten", DbType="Decimal(15,4)")]
    public System.Nullable<decimal> qBCMonoReten {
        get {
        return this._qBCMonoReten;
        }
        set {
        if ((this._qBCMonoReten != value)) {
            this._qBCMonoReten = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adRemIBSReten", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> adRemIBSReten {
        get {
        return this._adRemIBSReten;
        }
        set {
        if ((this._adRemIBSReten != value)) {
            this._adRemIBSReten = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adRemCBSReten", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> adRemCBSReten {
        get {
        return this._adRemCBSReten;
        }
        set {
        if ((this._adRemCBSReten != value)) {
            this._adRemCBSReten = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIBSMonoReten", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vIBSMonoReten {
        get {
        return this._vIBSMonoReten;
        }
        set {
        if ((this._vIBSMonoReten != value)) {
            this._vIBSMonoReten = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCBSMonoReten", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vCBSMonoReten {
        get {
        return this._vCBSMonoReten;
        }
        set {
        if ((this._vCBSMonoReten != value)) {
            this._vCBSMonoReten = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qBCMonoRet", DbType="Decimal(15,4)")]
    public System.Nullable<decimal> qBCMonoRet {
        get {
        return this._qBCMonoRet;
        }
        set {
        if ((this._qBCMonoRet != value)) {
            this._qBCMonoRet = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adRemIBSRet", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> adRemIBSRet {
        get {
        return this._adRemIBSRet;
        }
        set {
        if ((this._adRemIBSRet != value)) {
            this._adRemIBSRet = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adRemCBSRet", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> adRemCBSRet {
        get {
        return this._adRemCBSRet;
        }
        set {
        if ((this._adRemCBSRet != value)) {
            this._adRemCBSRet = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIBSMonoRet", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vIBSMonoRet {
        get {
        return this._vIBSMonoRet;
        }
        set {
        if ((this._vIBSMonoRet != value)) {
            this._vIBSMonoRet = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCBSMonoRet", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vCBSMonoRet {
        get {
        return this._vCBSMonoRet;
        }
        set {
        if ((this._vCBSMonoRet != value)) {
            this._vCBSMonoRet = value;
        }
        }
    }

    /// <summary>
    /// The type is Decimal(7,4), like the adRem values, so this caps at 999.9999.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDifIBS", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pDifIBS {
        get {
        return this._pDifIBS;
        }
        set {
        if ((this._pDifIBS != value)) {
            this._pDifIBS = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIBSMonoDif", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vIBSMonoDif {
        get {
        return this._vIBSMonoDif;
        }
        set {
        if ((this._vIBSMonoDif != value)) {
            this._vIBSMonoDif = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDifCBS", DbType="Decimal(7,4)")]
    public System.Nullable<decimal> pDifCBS {
        get {
        return this._pDifCBS;
        }
        set {
        if ((this._pDifCBS != value)) {
            this._pDifCBS = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCBSMonoDif", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vCBSMonoDif {
        get {
        return this._vCBSMonoDif;
        }
        set {
        if ((this._vCBSMonoDif != value)) {
            this._vCBSMonoDif = value;
        }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTotIBSMonoItem", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vTotIBSMonoItem {
        get {
        return this._vTotIBSMonoItem;
        }
        set {
        if ((this._vTotIBSMonoItem != value)) {
            this._vTotIBSMonoItem = value;
        }
        }
    }

    /// <summary>
    /// This is the last mapped column. A new column needs a field, a property and a ColumnAttribute
    /// whose Storage string matches the field name exactly, or LINQ to SQL cannot find where to
    /// store the value.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTotCBSMonoItem", DbType="Decimal(15,2)")]
    public System.Nullable<decimal> vTotCBSMonoItem {
        get {
        return this._vTotCBSMonoItem;
        }
        set {
        if ((this._vTotCBSMonoItem != value)) {
            this._vTotCBSMonoItem = value;
        }
        }
    }
}
}
