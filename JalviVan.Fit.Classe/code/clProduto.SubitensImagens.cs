/*
 * Maps product sub-items and product images to their database tables and views, and reports each
 * outcome through the RetNumero and RetTexto members inherited from clPropriedades. Every public
 * method first clears those two members and stops when Id_Master is not positive, so a caller sets
 * the user and the connection string before calling anything. Saving and deleting a sub-item both
 * go through one stored-procedure helper that differs only in its type letter. Loading one
 * sub-item reads its row by idSubItem, while listing builds a SELECT over a view from where and
 * order-by fragments. Images are read from a view with a caller-chosen column list, and receipt is
 * confirmed by sending XML to a procedure.
 */
using System;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.linq;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        public partial class Produto_Subitens : clPropriedades
        {
            /// <summary>
            /// Ordem and the quantity properties below pass both the incoming and the outgoing
            /// value through Converte, so whatever is assigned is normalized before it reaches the
            /// backing field sent to the stored procedure.
            /// </summary>
            public int Ordem
            {
                get
                {
                    return Converte.ToInt(ordem);
                }
                set
                {
                    ordem = Converte.ToInt(value);
                }
            }

            /// <summary>
            /// Fator goes through Converte.ToDecimal with 4 on both get and set, and
            /// Registro_LocalizarID reads pro_fator with the same argument, so a loaded value and
            /// an assigned value are treated alike.
            /// </summary>
            public decimal Fator
            {
                get
                {
                    return Converte.ToDecimal(fator, 4);
                }
                set
                {
                    fator = Converte.ToDecimal(value, 4);
                }
            }

            public int Qtd
            {
                get
                {
                    return Converte.ToInt(qtd);
                }
                set
                {
                    qtd = Converte.ToInt(value);
                }
            }

            /// <summary>
            /// QtdMin and QtdMax are passed to sp_tbProdutoSubItens as stored; this class never
            /// compares them with each other or with Qtd.
            /// </summary>
            public int QtdMin
            {
                get
                {
                    return Converte.ToInt(qtdMin);
                }
                set
                {
                    qtdMin = Converte.ToInt(value);
                }
            }

            public int QtdMax
            {
                get
                {
                    return Converte.ToInt(qtdMax);
                }
                set
                {
                    qtdMax = Converte.ToInt(value);
                }
            }

            /// <summary>
            /// Filled by Registro_RetXmlProdutoSubItens; it stays null when the function returns no
            /// row, because that method reads the row with the null-conditional operator.
            /// </summary>
            public XElement XmlModificadores { get; set; }

            /// <summary>
            /// Filled together with XmlModificadores from the same first row of
            /// fn_retProdutoSubItensXml.
            /// </summary>
            public XElement XmlProdutoSubItens { get; set; }

            //Procedures

            private void Registro_Procedure(char? xTipo)
            {
                // Shared by Registro_Salvar ('S') and Registro_Deletar ('D'), which differ only in
                // this letter. The procedure gets every backing field plus Id_Master and
                // Id_LojaMaster, and it answers through the two ref outputs.
                RetNumero = 0;
                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                try
                {
                    dbPDVDataContext _dbPdv = new dbPDVDataContext(StringConexao);
                    //saida 

                    string mensagem = string.Empty;
                    // retorno is the procedure's output id, and it starts as null before the call.
                    Int32? retorno;

                    retorno = null;

                    // The procedure's message becomes RetTexto on both success and failure, so a
                    // caller reads RetNumero to tell which one happened.
                    _dbPdv.sp_tbProdutoSubItens(xTipo, idSubItem, idProduto, idItem, idModificador, tpSubItem, ordem, fator, qtd, qtdMin, qtdMax, Id_Master, Id_LojaMaster, ref mensagem, ref retorno);

                    RetTexto = mensagem;

                    // 0 para erro
                    if (retorno == 0)
                    {
                        RetNumero = 1;
                    }

                    // On success this keeps the id the procedure returned, so a save of a new
                    // record leaves the object pointing at the row just written.
                    idSubItem = Converte.ToInt(retorno);

                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }
            }

            public void Registro_Salvar()
            {
                //salvar registro procedure
                Registro_Procedure('S');
            }

            public void Registro_Deletar()
            {
                //codigo usado em métodos de deletar do cadastro
                Registro_Procedure('D');
            }

            /// <summary>
            /// Loads the row whose pro_idSubItem equals the current idSubItem and copies its
            /// columns into the public properties. Set IdSubItem before calling.
            /// </summary>
            public void Registro_LocalizarID()
            {

                RetNumero = 0;
                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                try
                {
                    dbPDVDataContext _dbPdv = new dbPDVDataContext(StringConexao);
                    //saida 


                    //integracao
                    tbProdutoSubItens objLinq = _dbPdv.tbProdutoSubItens.Where(tb => tb.pro_idSubItem == idSubItem).FirstOrDefault();

                    //verifica se algo foi encontrado
                    if (objLinq == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }

                    //PEENCHE PROPRIEDADES

                    //tb_ProdutoSubitens	

                    IdSubItem = Converte.ToInt(objLinq.pro_idSubItem);

                    IdProduto = Converte.ToInt(objLinq.pro_idProduto);

                    // IdItem is the only column read as nullable, so a sub-item without an item
                    // keeps null instead of a number.
                    IdItem = Converte.ToIntNullable(objLinq.pro_idItem);

                    IdModificador = Converte.ToInt(objLinq.pro_idModificador);

                    Ordem = Converte.ToInt(objLinq.pro_ordem);

                    Fator = Converte.ToDecimal(objLinq.pro_fator, 4);

                    Qtd = Converte.ToInt(objLinq.pro_qtd);

                    QtdMin = Converte.ToInt(objLinq.pro_qtdMin);

                    QtdMax = Converte.ToInt(objLinq.pro_qtdMax);
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }

            }

            /// <summary>
            /// Returns how many sub-item rows the given product has, counting every row of that
            /// product. A 0 comes back both for a product with no rows and for a failure, so a
            /// caller checks RetNumero to tell them apart.
            /// </summary>
            public int Registro_OrdemCount(int xIdProduto)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return 0;
                }

                try
                {
                    dbPDVDataContext _dbPdv = new dbPDVDataContext(StringConexao);

                    return _dbPdv.tbProdutoSubItens.Where(tb => tb.pro_idProduto == xIdProduto).Count();
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return 0;
                }
            }

            /// <summary>
            /// Returns the rows of vwProdutoSubItens as a DataTable, or null on failure. The
            /// caller's fragments are joined into the query text as they are.
            /// </summary>
            public DataTable Registro_Consulta(
                string xWhere = ""
                , string xOrderby = ""
                , int xTopRegistros = 0
                )
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                try
                {

                    Conexao myCon = new Conexao();
                    myCon.StringConexao = StringConexao;
                    myCon.AbreConexao();

                    string myQuery = string.Empty;

                    myQuery = " SELECT ";

                    //consulta top registros
                    if (xTopRegistros > 0)
                    {
                        myQuery = myQuery + "TOP " + xTopRegistros.ToString() + " ";
                    }

                    myQuery = myQuery + @" * FROM [vwProdutoSubItens] WITH (NOLOCK) ";

                    //corta o AND
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }

                    myQuery = myQuery + xWhere;

                    if (xOrderby.Length > 0)
                    {
                        myQuery = myQuery + " ORDER BY " + xOrderby;
                    }


                    DataTable myDt = myCon.MDataTable(myQuery);

                    // Conexao reports its own failures through RetNumero 1 and RetTexto rather
                    // than by throwing, so those are copied here and null is returned.
                    if (myCon.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = myCon.RetTexto;
                        return null;
                    }
                    else
                    {
                        RetTexto = "Busca Efetuada com Sucesso";
                        myCon.FecharConexao();
                        return myDt;
                    }


                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }


            }

            /// <summary>
            /// Asks fn_retProdutoSubItensXml for the current idProduto and the given id, and stores
            /// the two XML columns of the first result row in XmlModificadores and
            /// XmlProdutoSubItens.
            /// </summary>
            public void Registro_RetXmlProdutoSubItens(int xIdCadastro)
            {

                RetNumero = 0;

                RetTexto = string.Empty;

                // verifica se o objeto de usuário foi preenchido 
                if (Id_Master <= 0)
                {
                    RetNumero = 1;

                    RetTexto = "Informe o Usuário";

                    return;
                }

                // The data context is created before the try block, so an exception from its
                // constructor is not handled by either catch below.
                var _dbPdv = new dbPDVDataContext(StringConexao);

                try
                {

                    string mensagem = string.Empty;

                    var xml = _dbPdv.fn_retProdutoSubItensXml(idProduto, xIdCadastro);

                    // FirstOrDefault is called once for each property, and both properties become
                    // null when the function returns no rows.
                    XmlModificadores = xml.FirstOrDefault()?.xml_modificadores;

                    XmlProdutoSubItens = xml.FirstOrDefault()?.xml_prodSubItens;

                    // mensagem is never assigned in this method, so RetTexto ends empty on
                    // success.
                    RetTexto = mensagem;

                }
                catch (SqlException ex)
                {
                    RetNumero = 1;

                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);


                }
                catch (Exception ex)
                {

                    RetNumero = 1;

                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);

                }
            }

            /// <summary>
            /// Overload of Registro_Salvar that sends a whole XML document to sp_evMovProdSubItens
            /// and returns the XML that the procedure produces.
            /// </summary>
            public XElement Registro_Salvar(XElement xProdutos)
            {

                RetNumero = 0;

                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;

                    RetTexto = "Informe o Usuário";

                    return null;
                }

                try
                {
                    var _dbPdv = new dbPDVDataContext(StringConexao);

                    string mensagem = string.Empty;

                    Guid? retorno = null;

                    XElement xmlMovProd = null;

                    _dbPdv.sp_evMovProdSubItens(xProdutos, ref mensagem, ref retorno, ref xmlMovProd);

                    RetTexto = mensagem;

                    // A null Guid output marks failure. The returned XML is still handed back, so
                    // a caller checks RetNumero before using it.
                    if (retorno == null)
                    {

                        RetNumero = 1;
                    }

                    return xmlMovProd;

                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);

                    return null;
                }

            }


        }

        /// <summary>
        /// Holds the fields of one product image and reads pending images from vwImagens. Receipt
        /// is confirmed back to the database through sp_evAtualizarImagens.
        /// </summary>
        public class Produto_Imagens : clPropriedades
        {
            private string tipo;
            private string referencia;
            private string urlImagem;
            private int idImagem;

            /// <summary>
            /// UrlImagem and Referencia pass through Converte.CString with 4000, and Tipo uses 20,
            /// on both get and set.
            /// </summary>
            public string UrlImagem
            {
                get
                {
                    return Converte.CString(urlImagem, 4000);
                }
                set
                {
                    urlImagem = Converte.CString(value, 4000);
                }
            }

            public string Tipo
            {
                get
                {
                    return Converte.CString(tipo, 20);
                }
                set
                {
                    tipo = Converte.CString(value, 20);
                }
            }

            public string Referencia
            {
                get
                {
                    return Converte.CString(referencia, 4000);
                }
                set
                {
                    referencia = Converte.CString(value, 4000);
                }
            }

            public int IdImagem
            {
                get
                {
                    return Converte.ToInt(idImagem);
                }
                set
                {
                    idImagem = Converte.ToInt(value);
                }
            }

            /// <summary>
            /// Like Registro_Consulta, but the caller also chooses the column list. The finally
            /// block closes the connection on every path after the Conexao is created, including
            /// the early return when opening fails.
            /// </summary>
            public DataTable Registro_RetornaImagensPendentes(
               string xColunas = " * "
               , string xWhere = ""
               , string xOrderby = ""
               , int xTopRegistros = 0
               )
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao myCon = new Conexao();

                try
                {
                    myCon.StringConexao = StringConexao;
                    myCon.AbreConexao();

                    // AbreConexao reports through RetNumero and RetTexto, so its result is checked
                    // here before any query is built.
                    RetTexto = myCon.RetTexto;

                    if (myCon.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    string myQuery = string.Empty;

                    myQuery = " SELECT ";

                    //consulta top registros
                    if (xTopRegistros > 0)
                    {
                        myQuery = myQuery + "TOP " + xTopRegistros.ToString() + " ";
                    }

                    //insert na consulta
                    if (string.IsNullOrWhiteSpace(xColunas))
                        xColunas = "*";

                    myQuery = myQuery + xColunas + "  FROM [vwImagens] ";

                    //corta o AND
                    if (xWhere.Length > 0)
                        xWhere = " WHERE " + xWhere.Substring(4);

                    myQuery = myQuery + xWhere;

                    if (xOrderby.Length > 0)
                        myQuery = myQuery + " ORDER BY " + xOrderby;


                    // A larger timeout argument is passed here than in Registro_Consulta, which
                    // uses the Conexao default.
                    DataTable myDt = myCon.MDataTable(myQuery, 60000);

                    if (myCon.RetNumero == 1)
                    {
                        RetTexto = myCon.RetTexto;
                        RetNumero = myCon.RetNumero;

                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";

                    return myDt;
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    myCon.FecharConexao();
                }
            }

            /// <summary>
            /// Sends the received-image XML to sp_evAtualizarImagens together with Id_Master. As in
            /// the sub-item overload of Registro_Salvar, a null Guid output marks failure, and the
            /// procedure's message becomes RetTexto either way.
            /// </summary>
            public void Registro_NotificarRecebimento(XElement xml)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                //verifica se o objeto de usuário foi preenchido
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                try
                {
                    dbPDVDataContext _dbPdv = new dbPDVDataContext(StringConexao);
                    //saida 

                    string mensagem = string.Empty;
                    Guid? retorno;

                    retorno = null;

                    _dbPdv.sp_evAtualizarImagens(xml, Id_Master, ref mensagem, ref retorno);

                    RetTexto = mensagem;

                    // nulo para erro
                    if (retorno == null)
                    {
                        RetNumero = 1;
                    }
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }
            }
        }
    }
}
