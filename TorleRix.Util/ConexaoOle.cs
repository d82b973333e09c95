/*
 * Gives OleDb access through one shared connection in _cn, with each method reporting its outcome
 * in RetNumero and RetTexto instead of throwing. AbreConexaoOledb creates or opens the connection,
 * OleDataTable fills a table from it, and FecharConexaoOledb closes it.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TorleRix.Util;

/// <summary>
/// Acesso OleDb (planilhas, Access, dBase) pela string de conexão informada. RetNumero 0 é
/// sucesso e 1 é erro, com a mensagem em RetTexto.
/// </summary>
public class ConexaoOle : Propriedades
{
    public string StringConexao { get; set; }

    private OleDbConnection _cn;

    public void AbreConexaoOledb()
    {
        try
        {
            // A changed StringConexao since the last open disposes the old connection and builds a
            // new one, so later calls use the new source.
            if (_cn == null || _cn.ConnectionString != StringConexao)
            {
                _cn?.Dispose();
                _cn = new OleDbConnection(StringConexao);
            }
            if (_cn.State != ConnectionState.Open)
                _cn.Open();
            RetNumero = 0;
            RetTexto = "Conexão aberta com Sucesso";
        }
        catch (Exception ex)
        {
            RetNumero = 1;
            RetTexto = ex.Message;
        }
    }

    /// <summary>Resultado da consulta; null em erro.</summary>
    public DataTable OleDataTable(string xSql)
    {
        try
        {
            // The connection is only created here, not opened, because Fill opens a closed
            // connection itself and closes it again afterwards.
            if (_cn == null)
                _cn = new OleDbConnection(StringConexao);
            DataTable xRetorno = new DataTable();
            using (OleDbDataAdapter xAdaptador = new OleDbDataAdapter(xSql, _cn))
            {
                xAdaptador.Fill(xRetorno);
            }
            RetNumero = 0;
            RetTexto = "Consulta realizada com Sucesso";
            return xRetorno;
        }
        catch (Exception ex)
        {
            RetNumero = 1;
            RetTexto = ex.Message;
            // Returns null, not an empty table, so callers can tell a failure apart from a query
            // with no rows.
            return null;
        }
    }

    public void FecharConexaoOledb()
    {
        try
        {
            // A connection that was never created or is already closed still counts as a success.
            if (_cn != null && _cn.State != ConnectionState.Closed)
                _cn.Close();
            RetNumero = 0;
            RetTexto = "Conexão fechada com Sucesso";
        }
        catch (Exception ex)
        {
            RetNumero = 1;
            RetTexto = ex.Message;
        }
    }
}
