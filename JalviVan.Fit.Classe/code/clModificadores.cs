/*
 * Two nested record classes keep one modifier row or one modifier-to-product link row in private
 * fields and move it to and from the database. Save and delete both go through one
 * stored-procedure call, with a type character choosing the action. Lookup by id reads through the
 * LINQ data context, and listing builds SQL text over a view. Every public method first clears
 * RetNumero and RetTexto and stops early when Id_Master is not positive. SqlException failures
 * become RetNumero 1 plus a message from ErrosXml, so callers read RetNumero after each call.
 */
using JalviVan.Fit.Classe.linq;
using TorleRix.Util;
using System.Data.SqlClient;
using System.Linq;
using System.Data;

namespace JalviVan.Fit.Classe.code
{
  public class clModificadores : TorleRix.Util.clPropriedades
  {
    public clModificadores() { }

    /// <summary>
    /// Holds one modifier: its id, its description and TpValor. Set the fields first, then call one
    /// of the Registro_ methods.
    /// </summary>
    public class Modificador_Dados: clModificadores
    {
      int idModificador;
      public int IdModificador
      {
        get { return Converte.ToInt(idModificador); }
        set { idModificador = Converte.ToInt(value); }
      }
      string descModificador;
      public string DescModificador
      {
        get { return Converte.CString(descModificador, 30); }
        set { descModificador = Converte.CString(value, 30); }
      }
      int tpValor;
      public int TpValor
      {
        get { return Converte.ToInt(tpValor); }
        set { tpValor = Converte.ToInt(value); }
      }
      /// <summary>
      /// Sends the current field values, with Id_Master and Id_LojaMaster, to the stored procedure;
      /// Registro_Salvar passes 'S' and Registro_Deletar passes 'D'.
      /// </summary>
      void Registro_Procedure(char? xTipo)
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        // With no user id set, the database is never reached and RetNumero 1 reports the failure.
        if (Id_Master <= 0)  {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
              return;
        }
        try
        {
          string rTexto =string.Empty;
          int? O_RetNumero = null;

          dbPDVDataContext ctx = new dbPDVDataContext(this.StringConexao);
          // The procedure writes back a message into rTexto and a number into O_RetNumero through
          // the ref arguments.
          ctx.sp_tbModificadorDados( xTipo, idModificador, descModificador, tpValor, Id_Master, Id_LojaMaster, ref rTexto, ref O_RetNumero);
          RetTexto = rTexto;
          // An output number of 0 marks failure, while RetTexto still carries the procedure's own
          // message; a null output leaves RetNumero at 0.
          if (O_RetNumero == 0) { RetNumero = 1; }

          // The same output number is stored as the id, so after a save that returns 42 the object
          // holds id 42 and can be saved again or deleted.
          IdModificador= Converte.ToInt(O_RetNumero);

        }
        catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
        }
      }

      public void Registro_Salvar()
      {
        Registro_Procedure('S');
      }

      public void Registro_Deletar()
      {
        Registro_Procedure('D');
      }

      /// <summary>
      /// Fills the fields from the table row whose id matches the idModificador already set on this
      /// object.
      /// </summary>
      public void Registro_LocalizarID( )
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        if (Id_Master <= 0)
        {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
              return;
        }
        try
        {
          dbPDVDataContext ctx = new dbPDVDataContext(this.StringConexao);

          tbModificadorDados TB = ctx.tbModificadorDados.Where(tb => tb.mod_idModificador == idModificador).FirstOrDefault();

          // FirstOrDefault gives null when no row matches, which is reported as a missing or
          // deleted record and leaves the fields unchanged.
          if (TB == null)
          {
            RetNumero = 1;
            RetTexto = "O Registro não existe ou foi deletado";
            return;
          }
          this.IdModificador = Converte.ToInt(TB.mod_idModificador);
          this.DescModificador = Converte.CString(TB.mod_descModificador, 30);
          this.TpValor = Converte.ToInt(TB.mod_tpValor);
        }
        catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
        }
      }

      /// <summary>
      /// Returns all columns of the view as a DataTable, or null on failure, with optional filter,
      /// sort and row limit.
      /// </summary>
      public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        if (Id_Master <= 0)
        {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
          return null;
        }
        try
        {
          Conexao ClConexao = new Conexao();
          ClConexao.StringConexao = this.StringConexao;
          ClConexao.AbreConexao(0);

          string tSQLComandos = string.Empty;
          tSQLComandos = " SELECT ";
          // A limit of 10 gives "SELECT TOP 10  * FROM ..."; zero or a negative value adds no TOP
          // clause.
          if (xTopRegistros > 0) { tSQLComandos += "TOP " + xTopRegistros.ToString() + " ";  }
          tSQLComandos += " * FROM [vwModificadorDados] WITH (NOLOCK) ";
          // The first four characters of xWhere are dropped, so a caller passes text like " AND
          // mod_tpValor = 1", which becomes " WHERE  mod_tpValor = 1"; a non-empty value shorter
          // than four characters makes Substring throw an exception that the SqlException handler
          // does not catch.
          if (xWhere.Length>0) { xWhere = " WHERE " +xWhere.Substring(4); }
          tSQLComandos += xWhere;
          // xOrderby is added as given after ORDER BY, so it must be valid SQL column text.
          if (xOrderby.Length >0){ tSQLComandos += " ORDER BY "  + xOrderby; }

          DataTable tbRetorno = ClConexao.MDataTable(tSQLComandos);
          
          // Conexao reports its own failure through RetNumero 1 and RetTexto, which are copied
          // here before returning null.
          if (ClConexao.RetNumero == 1)
          {
            RetNumero = 1;
            RetTexto = ClConexao.RetTexto;
            return null;
          }
          RetTexto = "Busca Efetuada com Sucesso";
          ClConexao.FecharConexao();

          return tbRetorno;
              
        }
            catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
          return null;
        }
      }
    }

    /// <summary>
    /// Holds one link between a modifier and a product, with an order value and an optional decimal
    /// value, and uses the same call pattern as Modificador_Dados.
    /// </summary>
    public class Modificador_Produtos : clModificadores
    {
      int idModProd;
      public int IdModProd
      {
        get { return Converte.ToInt(idModProd); }
        set { idModProd = Converte.ToInt(value); }
      }
      int idModificador;
      public int IdModificador
      {
        get { return Converte.ToInt(idModificador); }
        set { idModificador = Converte.ToInt(value); }
      }
      int idProduto;
      public int IdProduto
      {
        get { return Converte.ToInt(idProduto); }
        set { idProduto = Converte.ToInt(value); }
      }
      int ordem;
      public int Ordem
      {
        get { return Converte.ToInt(ordem); }
        set { ordem = Converte.ToInt(value); }
      }
      decimal? valor;
      public decimal? Valor
      {
        get { return Converte.ToDecimalNullable(valor, 4); }
        set { valor = Converte.ToDecimalNullable(value, 4); }
      }
      /// <summary>
      /// Same save and delete path as in Modificador_Dados, but the id passed in and written back
      /// is idModProd.
      /// </summary>
      void Registro_Procedure(char? xTipo)
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        if (Id_Master <= 0)
        {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
              return;
        }
        try
        {
          string rTexto = string.Empty;
          int? O_RetNumero = null;

          dbPDVDataContext ctx = new dbPDVDataContext(this.StringConexao);
          ctx.sp_tbModificadorProdutos( xTipo, idModProd, idModificador, idProduto, ordem, valor, Id_Master, Id_LojaMaster, ref rTexto, ref O_RetNumero);
          RetTexto = rTexto;
          if (O_RetNumero == 0) { RetNumero = 1; }

          // The field is set directly here, so the id from a successful save is kept for a later
          // delete or lookup.
          idModProd = Converte.ToInt(O_RetNumero);

        }
        catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
        }
      }

      public void Registro_Salvar()
      {
        Registro_Procedure('S');
      }

      public void Registro_Deletar()
      {
        Registro_Procedure('D');
      }

      /// <summary>
      /// Looks the link up by the idModProd already set and copies every column into the
      /// properties.
      /// </summary>
      public void Registro_LocalizarID()
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        if (Id_Master <= 0)
        {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
              return;
        }
        try
        {
          dbPDVDataContext ctx = new dbPDVDataContext(this.StringConexao);

          tbModificadorProdutos TB =ctx.tbModificadorProdutos.Where(tb => tb.mod_idModProd == idModProd).FirstOrDefault();

          if (TB == null)
          {
            RetNumero = 1;
            RetTexto = "O Registro não existe ou foi deletado";
            return;
          }
          this.IdModProd = Converte.ToInt(TB.mod_idModProd);
          this.IdModificador = Converte.ToInt(TB.mod_idModificador);
          this.IdProduto = Converte.ToInt(TB.mod_idProduto);
          this.Ordem = Converte.ToInt(TB.mod_ordem);
          // A null mod_valor stays null, since Valor is nullable.
          this.Valor = Converte.ToDecimalNullable(TB.mod_valor, 4);
        }
        catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
        }
      }

      public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        if (Id_Master <= 0)
        {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
          return null;
        }
        try
        {
          Conexao ClConexao = new Conexao();
          ClConexao.StringConexao = this.StringConexao;
          ClConexao.AbreConexao(0);

          string tSQLComandos = string.Empty;
          tSQLComandos = " SELECT ";
          if (xTopRegistros > 0) { tSQLComandos += "TOP " + xTopRegistros.ToString() + " "; }
          tSQLComandos += " * FROM [vwModificadorProdutos] WITH (NOLOCK) ";
          // Same four-character prefix rule for xWhere as in Modificador_Dados.
          if (xWhere.Length > 0) { xWhere = " WHERE " + xWhere.Substring(4); }
          tSQLComandos += xWhere;
          if (xOrderby.Length > 0) { tSQLComandos += " ORDER BY " + xOrderby; }

          DataTable tbRetorno = ClConexao.MDataTable(tSQLComandos);

          if (ClConexao.RetNumero == 1)
          {
            RetNumero = 1;
            RetTexto = ClConexao.RetTexto;
            return null;
          }
          RetTexto = "Busca Efetuada com Sucesso";
          ClConexao.FecharConexao();

          return tbRetorno;

        }
        catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
          return null;
        }
      }
      /// <summary>
      /// Counts link rows for the modifier id passed in, without using this object's own fields.
      /// </summary>
      public int Registro_OrdemCount( int xIdModificador)
      {
        RetNumero = 0;
        RetTexto = string.Empty;
        if (Id_Master <= 0)
        {
          RetNumero = 1;
          RetTexto = "Informe o Usuário";
          return 0;
        }
        try
        {
          dbPDVDataContext ctx = new dbPDVDataContext(this.StringConexao);

          // Zero comes back both for a modifier with no products and for an error, so only
          // RetNumero tells the two apart.
          return ctx.tbModificadorProdutos.Where(tb => tb.mod_idModificador == xIdModificador).Count();
        }
        catch (SqlException erroSQL)
        {
          RetNumero = 1;
          RetTexto = ErrosXml.RetornaErro(erroSQL.Number, erroSQL.Message, true);
          return 0;
        }
      }

    }
  }
}
