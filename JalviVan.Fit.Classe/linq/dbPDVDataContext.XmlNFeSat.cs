/*
 * Exposes SQL Server user-defined functions of the dbPDV database as methods on the LINQ to SQL
 * data context, so callers can fetch XML fragments, tax calculations and row sets by passing
 * identifiers, flags and decimal rates. Each method reads its own FunctionAttribute and
 * ParameterAttribute metadata through reflection and hands its arguments, in declaration order, to
 * the DataContext. Methods returning XElement or string go through ExecuteMethodCall, which runs
 * the scalar function and returns its single value, while methods returning IQueryable go through
 * CreateMethodCallQuery, which builds a deferred, composable query over a table-valued function.
 * Every call runs over the context's own connection, so the database behind it must hold these dbo
 * functions.
 */
namespace JalviVan.Fit.Classe.linq
{
    #region dbPDV

    #region dbPDVDataContext

	public partial class dbPDVDataContext : global::System.Data.Linq.DataContext
	{
        /// <summary>
        /// IsComposable = true maps the method to a SQL user-defined function rather than a stored
        /// procedure, so inside a LINQ query the call is translated into SQL instead of being run
        /// on its own. The Name value, not the C# method name, decides which database object is
        /// called. ff_xmlNFePag takes a movement id, a cnpj string declared NVarChar(14) and two
        /// nullable ints, and any argument left null is sent as SQL NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFePag", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFePag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(14)")] string cnpj, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> caixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // GetCurrentMethod must be evaluated inside this very method, because the DataContext
            // reads the attributes on the returned MethodInfo; moving the call into a helper would
            // hand it the helper's metadata instead. The arguments after it must follow the
            // declared parameter order exactly, or values land in the wrong SQL parameters. When
            // the function returns NULL, ReturnValue is null and the cast yields a null XElement,
            // so callers should test it before reading child elements.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov, cnpj, caixa, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeProd is keyed by a product id rather than a movement id, and it shares its
        /// (Guid, int) signature with the next four mappings, which differ only in the SQL function
        /// they name. Swapping one attribute Name for another still compiles but silently fetches a
        /// different fragment.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeProd", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // Called directly, this runs a one-value SELECT each time, so calling it in a loop
            // over many products costs one database round trip per product. Used inside a query
            // over the context, it becomes part of that single SQL statement instead.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeProdIBSCBS takes the same idProd and indID pair as ff_xmlNFeProd, so code
        /// building one product's XML can pass identical arguments to each of these per-product
        /// functions.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeProdIBSCBS", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeProdIBSCBS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // Because idProd is a Nullable<Guid>, a caller may pass null. The result then depends
            // entirely on how the SQL function treats NULL, since nothing here checks the
            // argument.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeProdIcms follows the same product-keyed pattern, and its indID is sent as a SQL
        /// Int, so any int value, including zero or a negative one, reaches the function unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeProdIcms", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeProdIcms([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // The ReturnValue is cast directly to XElement, so the mapping relies on the SQL
            // function returning xml. A function changed to return text would make this cast throw
            // InvalidCastException at run time instead of failing at compile time.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeProdImposto is another (idProd, indID) mapping. Its name in the attribute must
        /// match the database object exactly, including the dbo schema prefix, or the call fails
        /// when the SQL runs.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeProdImposto", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeProdImposto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // Each invocation returns an XElement that is not attached to any document, so the
            // caller can add it under its own parent element.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeProdIS completes the group of per-product XML mappings that all take an idProd
        /// and an indID.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeProdIS", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeProdIS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // Like its siblings, this executes immediately when called outside a query expression;
            // there is no caching, so repeated calls with the same idProd query the database
            // again.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeRespTec is the only XML mapping here that takes a string version instead of an
        /// int flag. versao is declared NVarChar(4), so a four-character value such as 4.00 fills
        /// it completely.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeRespTec", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeRespTec([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(4)")] string versao)
        {
            // Only the two arguments idMov and versao are passed, in that order, matching the two
            // ParameterAttribute entries above.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov, versao).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeTotal is keyed by movement id, like ff_xmlNFePag, rather than by product id, so
        /// the fragment it returns comes from a whole movement instead of a single item.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeTotal", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeTotal([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // A null idMov is passed through as SQL NULL rather than rejected here, so any
            // validation of the id has to happen in the caller.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlNFeTransp has the same (idMov, indID) signature as ff_xmlNFeTotal, so mixing up
        /// the two calls compiles without complaint.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlNFeTransp", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlNFeTransp([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> indID)
        {
            // The function's xml result comes back as the method's ReturnValue and is cast to
            // XElement, so a NULL result reaches the caller as null.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov, indID).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlRelatorioLancamentos takes a caixa number and a date range, in the order nCaixa,
        /// dInicial, dFinal. Since both dates share one type, swapping them compiles without error,
        /// so callers must keep the start date first.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlRelatorioLancamentos", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlRelatorioLancamentos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> dFinal)
        {
            // DateTime arguments are sent as SQL DateTime, which covers a narrower range than the
            // .NET type, so a value like DateTime.MinValue cannot be represented and makes the
            // command fail.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), nCaixa, dInicial, dFinal).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlRelatorioSessao takes a session id plus seven Bit flags. Each flag is a bool?, so
        /// passing null sends SQL NULL, which the function may not treat the same way as false.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlRelatorioSessao", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlRelatorioSessao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indDetalhado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indProdutos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indSubcategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indVendedores, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indVendedoresItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indCancelamentos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Bit")] global::System.Nullable<bool> indEncerrante)
        {
            // The eight arguments are forwarded positionally. Inserting a new flag means adding it
            // here in the same slot as in the method signature, or every later flag shifts by one.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idSessao, indDetalhado, indProdutos, indSubcategoria, indVendedores, indVendedoresItem, indCancelamentos, indEncerrante).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlRelatorioTransportadora puts the date range first and idUsuario last, which is the
        /// reverse of the nCaixa-first order used by ff_xmlRelatorioLancamentos and
        /// ff_xmlRelatorioTributos.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlRelatorioTransportadora", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlRelatorioTransportadora([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> idUsuario)
        {
            // The dates pass through without any adjustment here, so whether the dFinal day is
            // included in the range depends on how the SQL function compares the dates.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), dInicial, dFinal, idUsuario).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlRelatorioTributos has exactly the same (int, DateTime, DateTime) signature as
        /// ff_xmlRelatorioLancamentos, so the attribute Name is the only thing that tells the two
        /// reports apart.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlRelatorioTributos", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlRelatorioTributos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> dFinal)
        {
            // As with the other report mappings, a null nCaixa is sent as SQL NULL.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), nCaixa, dInicial, dFinal).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatDest starts a run of single-argument mappings keyed by a movement id, each
        /// returning one XML fragment for that movement.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatDest", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatDest([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // With only one parameter, the argument list is just idMov, so a mismatch with the
            // attribute list is unlikely, but the Guid still travels as a SQL UniqueIdentifier.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatDet takes the same idMov as ff_xmlSatDest, so one Guid can drive every
        /// movement-level call in this group.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatDet", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatDet([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // Each call opens its own command on the context's connection, so building one
            // complete document from several of these fragments costs several round trips.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatEmit also takes only idMov, so anything it returns is derived from the database
        /// state for that movement at the moment of the call.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatEmit", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatEmit([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // An empty Guid is not null and is sent as a real value, so it does not trigger
            // whatever NULL handling the function has.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatEntrega is another single-idMov mapping; a NULL result from the database comes
        /// back as a null XElement.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatEntrega", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatEntrega([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // Calling this inside a LINQ query instead embeds the function in that query's SQL
            // rather than running it separately.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatIde differs from its neighbours: it is keyed by idSessao, not idMov, so passing
        /// a movement id here type-checks but queries by the wrong key.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatIde", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatIde([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idSessao)
        {
            // The single idSessao argument is forwarded unchanged.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idSessao).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatInfAdic is keyed by idMov, like most of this group.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatInfAdic", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatInfAdic([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // The cast of ReturnValue to XElement assumes an xml-typed result, in the same way as
            // the other ff_ mappings.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatPgto takes idMov, in contrast to ff_xmlNFePag, which also needs cnpj, caixa and
        /// indID.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatPgto", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatPgto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // Only idMov is forwarded, so any other context the SQL function needs has to come
            // from the database itself.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatProd and ff_xmlSatProdImposto are keyed by idProd, so they are called per item,
        /// while the idMov calls run once per movement.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatProd", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd)
        {
            // Calling this for every product of a movement issues one query per product unless it
            // is composed into a larger LINQ query.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatProdImposto takes the same idProd as ff_xmlSatProd, without the indID that the
        /// NFe product mappings require.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatProdImposto", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatProdImposto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idProd)
        {
            // A null idProd is sent as SQL NULL, exactly as in the other nullable mappings.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idProd).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSatTot returns the movement-level fragment for idMov.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSatTot", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSatTot([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idMov)
        {
            // The result is a standalone XElement that is not attached to any document.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idMov).ReturnValue));
        }
        
        /// <summary>
        /// ff_xmlSessaoAgrupamentos is keyed by idSessao, like ff_xmlSatIde and
        /// ff_xmlRelatorioSessao.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ff_xmlSessaoAgrupamentos", IsComposable = true)]
        public global::System.Xml.Linq.XElement ff_xmlSessaoAgrupamentos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] global::System.Nullable<global::System.Guid> idSessao)
        {
            // It executes immediately outside a query expression and returns null when the
            // function yields NULL.
            return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), idSessao).ReturnValue));
        }
        
        /// <summary>
        /// fn_calcProdutoIbsCbsIs is a table-valued mapping with 30 parameters. vBC is
        /// Decimal(15,2) and qTrib is Decimal(15,4), while every rate is Decimal(7,4), which holds
        /// up to 999.9999, so a rate of 12.5 is sent as 12.5000. pAdRemIBSReten and padRemIBSRet
        /// are separate parameters in different positions, so they must not be swapped.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_calcProdutoIbsCbsIs", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_calcProdutoIbsCbsIsResult> fn_calcProdutoIbsCbsIs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> vBC, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> qTrib, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(3)")] string is_cst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(10)")] string is_cClassTrib, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> is_pIS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> is_pISEspec, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(3)")] string cstIbsCbs, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(10)")] string cClassTrib, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pIBSUF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pRedIBSUF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pDifIBSUF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pIBSMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pRedIBSMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pDifIBSMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pCBS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pRedCBS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pDifCBS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pAdRemIBSMono, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pAdRemCBSMono, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pAdRemIBSReten, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pAdRemCBSReten, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> padRemIBSRet, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> padRemCBSRet, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pMonoDifIBS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> pMonoDifCBS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(3)")] string ibsCbs_CSTReg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(10)")] string ibsCbs_cClassTribReg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> ibsCbs_pAliqEfetRegIBSUF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> ibsCbs_pAliqEfetRegIBSMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(7,4)")] global::System.Nullable<decimal> ibsCbs_pAliqEfetRegCBS)
        {
            // CreateMethodCallQuery sends nothing to the database until the IQueryable is
            // enumerated, and each enumeration runs the function again. Callers wanting a single
            // evaluation should materialize it, for example with ToList. Rows are mapped onto
            // fn_calcProdutoIbsCbsIsResult by column name.
            return this.CreateMethodCallQuery<fn_calcProdutoIbsCbsIsResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), vBC, qTrib, is_cst, is_cClassTrib, is_pIS, is_pISEspec, cstIbsCbs, cClassTrib, pIBSUF, pRedIBSUF, pDifIBSUF, pIBSMun, pRedIBSMun, pDifIBSMun, pCBS, pRedCBS, pDifCBS, pAdRemIBSMono, pAdRemCBSMono, pAdRemIBSReten, pAdRemCBSReten, padRemIBSRet, padRemCBSRet, pMonoDifIBS, pMonoDifCBS, ibsCbs_CSTReg, ibsCbs_cClassTribReg, ibsCbs_pAliqEfetRegIBSUF, ibsCbs_pAliqEfetRegIBSMun, ibsCbs_pAliqEfetRegCBS);
        }
        
        /// <summary>
        /// fn_calcProdutoIcms takes icms_cst and the modBC values as Int, so a code with a leading
        /// zero arrives as a plain number. Most rates are Decimal(15,2), but icms_pRedBcEfet and
        /// icms_pIcmsEfet are Decimal(5,2), with a maximum of 999.99, and the two ad rem values are
        /// Decimal(15,4).
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_calcProdutoIcms", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_calcProdutoIcmsResult> fn_calcProdutoIcms([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> vprod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> vipi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> icms_cst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> icms_modbc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_predbc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_picms, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> icms_modbcst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_pmvast, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_predbcst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_picmsst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_pcredsn, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_predsn, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_pFCP, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_pFCPST, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(5,2)")] global::System.Nullable<decimal> icms_pRedBcEfet, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(5,2)")] global::System.Nullable<decimal> icms_pIcmsEfet, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> icms_qBCAdRemRet, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> icms_adRemICMSRet)
        {
            // The 18 arguments are forwarded in signature order. Adding a SQL parameter means
            // inserting it both in the signature and here, in the same position.
            return this.CreateMethodCallQuery<fn_calcProdutoIcmsResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), vprod, vipi, icms_cst, icms_modbc, icms_predbc, icms_picms, icms_modbcst, icms_pmvast, icms_predbcst, icms_picmsst, icms_pcredsn, icms_predsn, icms_pFCP, icms_pFCPST, icms_pRedBcEfet, icms_pIcmsEfet, icms_qBCAdRemRet, icms_adRemICMSRet);
        }
        
        /// <summary>
        /// fn_calcProdutoImpostos takes its cst codes as NVarChar(2) strings rather than ints, so a
        /// value like 01 keeps its leading zero. It also needs an icms_vicms amount as input, so
        /// whatever produces that amount has to run before this call.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_calcProdutoImpostos", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_calcProdutoImpostosResult> fn_calcProdutoImpostos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> vprod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(2)")] string cofins_cst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> cofins_pcofins, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> cofins_qbcprod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> cofins_valiqprod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(2)")] string pis_cst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> pis_ppis, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> pis_qbcprod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,4)")] global::System.Nullable<decimal> pis_valiqprod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(2)")] string ipi_cst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> ipi_pipi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] global::System.Nullable<decimal> icms_vicms)
        {
            // Like the other fn_calc mappings, the query can be composed, for example with
            // FirstOrDefault, so only the combined SQL statement is sent.
            return this.CreateMethodCallQuery<fn_calcProdutoImpostosResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), vprod, cofins_cst, cofins_pcofins, cofins_qbcprod, cofins_valiqprod, pis_cst, pis_ppis, pis_qbcprod, pis_valiqprod, ipi_cst, ipi_pipi, icms_vicms);
        }
        
        /// <summary>
        /// fn_FormataDataXml is the only mapping here that returns a plain string; the formatting
        /// itself happens inside the SQL function.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_FormataDataXml", IsComposable = true)]
        public string fn_FormataDataXml([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] global::System.Nullable<global::System.DateTime> data)
        {
            // A NULL result from the database becomes a null string, and a null data argument is
            // sent as SQL NULL.
            return ((string)(this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), data).ReturnValue));
        }
        
        /// <summary>
        /// fn_informacoesDestNFe starts a group of table-valued mappings that each take a single
        /// Int named retXmlNFe and return rows of their own Result type.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDestNFe", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDestNFeResult> fn_informacoesDestNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // The query is deferred, so filters such as Where applied by the caller become part of
            // the SQL before it runs.
            return this.CreateMethodCallQuery<fn_informacoesDestNFeResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetCbs has the same single-int signature as its neighbours, so only the
        /// attribute Name and the result type tell these mappings apart.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetCbs", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetCbsResult> fn_informacoesDetCbs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // Rows are materialized into fn_informacoesDetCbsResult, whose property names must
            // match the columns the function returns.
            return this.CreateMethodCallQuery<fn_informacoesDetCbsResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetCOFINS takes the same retXmlNFe argument; a null value is sent as SQL
        /// NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetCOFINS", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetCOFINSResult> fn_informacoesDetCOFINS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // Enumerating the returned query twice runs the function twice.
            return this.CreateMethodCallQuery<fn_informacoesDetCOFINSResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetIBSCBSMono is another retXmlNFe-keyed row source.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetIBSCBSMono", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetIBSCBSMonoResult> fn_informacoesDetIBSCBSMono([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // Deferred like the others, this query needs the context to stay undisposed until it
            // is enumerated.
            return this.CreateMethodCallQuery<fn_informacoesDetIBSCBSMonoResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetIBSCBSTribReg follows the same single-parameter pattern.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetIBSCBSTribReg", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetIBSCBSTribRegResult> fn_informacoesDetIBSCBSTribReg([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // Its rows map onto fn_informacoesDetIBSCBSTribRegResult.
            return this.CreateMethodCallQuery<fn_informacoesDetIBSCBSTribRegResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetIbsMun and fn_informacoesDetIbsUF share one signature, so they are easy
        /// to mix up at the call site.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetIbsMun", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetIbsMunResult> fn_informacoesDetIbsMun([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // An empty result set yields an empty sequence, not null.
            return this.CreateMethodCallQuery<fn_informacoesDetIbsMunResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetIbsUF takes the same retXmlNFe int argument as fn_informacoesDetIbsMun.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetIbsUF", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetIbsUFResult> fn_informacoesDetIbsUF([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // The query is composable, so it can be joined with the other fn_informacoes results
            // in a single SQL statement.
            return this.CreateMethodCallQuery<fn_informacoesDetIbsUFResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
        
        /// <summary>
        /// fn_informacoesDetIcms is the last of the retXmlNFe-keyed table-valued mappings.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.fn_informacoesDetIcms", IsComposable = true)]
        public global::System.Linq.IQueryable<fn_informacoesDetIcmsResult> fn_informacoesDetIcms([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] global::System.Nullable<int> retXmlNFe)
        {
            // Its rows map onto fn_informacoesDetIcmsResult and are read lazily as the caller
            // enumerates them.
            return this.CreateMethodCallQuery<fn_informacoesDetIcmsResult>(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodBase.GetCurrentMethod())), retXmlNFe);
        }
	}	

    #endregion

    #endregion
}
