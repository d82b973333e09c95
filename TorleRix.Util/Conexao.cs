using System;
using System.Data;
using System.Data.SqlClient;

namespace TorleRix.Util;

/// <summary>
/// Acesso ao SQL Server pela string de conexão informada. Cada operação deixa RetNumero 0 em
/// sucesso ou 1 em erro, com a mensagem em RetTexto; em erro as consultas devolvem null.
/// </summary>
public class Conexao : Propriedades
{
    /// <summary>Limite de dados do SQL Server Express, em KB (10 GB).</summary>
    private const int TamanhoMaximoExpressKB = 10485760;

    /// <summary>Tempo limite, em segundos, dos comandos (0: sem limite).</summary>
    private int _tempoLimite = 30;

    public string StringConexao { get; set; }

    public SqlConnection cn;

    /// <summary>Abre a conexão; os comandos seguintes usam o tempo limite padrão de 30 segundos.</summary>
    public void AbreConexao()
    {
        AbreConexao(30);
    }

    /// <summary>Abre a conexão; xTempoLimite é o tempo limite dos comandos em segundos (0: sem limite).</summary>
    public void AbreConexao(int xTempoLimite)
    {
        _tempoLimite = Math.Max(xTempoLimite, 0);
        Executar(() =>
        {
            if (cn == null || cn.ConnectionString != StringConexao)
            {
                cn?.Dispose();
                cn = new SqlConnection(StringConexao);
            }
            if (cn.State != ConnectionState.Open)
                cn.Open();
            return true;
        }, "Conexão aberta com Sucesso");
    }

    public void FecharConexao()
    {
        try
        {
            if (cn != null && cn.State != ConnectionState.Closed)
                cn.Close();
            RetNumero = 0;
            RetTexto = "Conexão fechada com Sucesso";
        }
        catch (Exception ex)
        {
            RetNumero = 1;
            RetTexto = ex.Message;
        }
    }

    public DataTable MDataTable(string xSql)
    {
        return MDataTable(xSql, false);
    }

    /// <summary>Resultado da consulta; com xFecharConexao a conexão é fechada em seguida.</summary>
    public DataTable MDataTable(string xSql, bool xFecharConexao)
    {
        DataTable xTabela = Executar(() =>
        {
            DataTable xRetorno = new DataTable();
            using (SqlDataAdapter xAdaptador = new SqlDataAdapter(Comando(xSql)))
            {
                xAdaptador.Fill(xRetorno);
            }
            return xRetorno;
        }, "Consulta realizada com Sucesso");
        if (xFecharConexao)
        {
            int xNumero = RetNumero;
            string xTexto = RetTexto;
            FecharConexao();
            RetNumero = xNumero;
            RetTexto = xTexto;
        }
        return xTabela;
    }

    /// <summary>Resultado da consulta com tempo limite próprio, em segundos.</summary>
    public DataTable MDataTable(string xSql, int xTempoLimite)
    {
        int xAnterior = _tempoLimite;
        _tempoLimite = Math.Max(xTempoLimite, 0);
        try
        {
            return MDataTable(xSql, false);
        }
        finally
        {
            _tempoLimite = xAnterior;
        }
    }

    public DataSet MDataSet(string xSql)
    {
        return Executar(() =>
        {
            DataSet xRetorno = new DataSet();
            using (SqlDataAdapter xAdaptador = new SqlDataAdapter(Comando(xSql)))
            {
                xAdaptador.Fill(xRetorno);
            }
            return xRetorno;
        }, "Consulta realizada com Sucesso");
    }

    /// <summary>Leitor da consulta; a conexão tem de estar aberta e fica com o leitor.</summary>
    public SqlDataReader MSqlDataReader(string xSql)
    {
        return Executar(() => Comando(xSql).ExecuteReader(), "Consulta realizada com Sucesso");
    }

    /// <summary>Executa o comando; devolve as linhas afetadas (-1 em erro).</summary>
    public int ExecutaSql(string xSql)
    {
        return Executar(() => (int?)Comando(xSql).ExecuteNonQuery(), "Comando executado com Sucesso") ?? -1;
    }

    /// <summary>A mesma conexão, no banco master.</summary>
    public string GetStringConexaoMaster(string xStringConexao)
    {
        SqlConnectionStringBuilder xConstrutor = new SqlConnectionStringBuilder(xStringConexao) { InitialCatalog = "master" };
        return xConstrutor.ConnectionString;
    }

    #region Manutenção do banco

    /// <summary>Limite de dados por banco da edição do servidor, em KB; -1 quando não há limite.</summary>
    public int TamanhoMaximoPermitidoPorBD()
    {
        int? xLimite = Executar(() =>
        {
            // EngineEdition 4 é o SQL Server Express.
            object xEdicao = Comando("SELECT CONVERT(int, SERVERPROPERTY('EngineEdition'))").ExecuteScalar();
            return (int?)(Converte.CInt(xEdicao) == 4 ? TamanhoMaximoExpressKB : -1);
        }, "Consulta realizada com Sucesso", true);
        return xLimite ?? -1;
    }

    /// <summary>Tamanho dos arquivos de dados do banco e o espaço livre neles, em KB.</summary>
    public void TamanhoBD(string xBanco, ref int xTamanhoKB, ref int xLivreKB)
    {
        int[] xTamanhos = Executar(() =>
        {
            SqlConnectionStringBuilder xConstrutor = new SqlConnectionStringBuilder(StringConexao) { InitialCatalog = xBanco };
            using (SqlConnection xConexao = new SqlConnection(xConstrutor.ConnectionString))
            using (SqlCommand xComando = new SqlCommand("SELECT CONVERT(int, SUM(size) * 8), CONVERT(int, SUM(size - FILEPROPERTY(name, 'SpaceUsed')) * 8) FROM sys.database_files WHERE type = 0", xConexao))
            {
                xConexao.Open();
                using (SqlDataReader xLeitor = xComando.ExecuteReader())
                {
                    xLeitor.Read();
                    return new[] { Converte.CInt(xLeitor[0]), Converte.CInt(xLeitor[1]) };
                }
            }
        }, "Consulta realizada com Sucesso");
        if (xTamanhos != null)
        {
            xTamanhoKB = xTamanhos[0];
            xLivreKB = xTamanhos[1];
        }
    }

    public void Shrink(string xBanco)
    {
        ExecutarManutencao("DECLARE @sql nvarchar(max) = N'DBCC SHRINKDATABASE (' + QUOTENAME(@banco) + N') WITH NO_INFOMSGS'; EXEC (@sql)", "Banco de dados reduzido com Sucesso", ("@banco", xBanco));
    }

    /// <summary>Backup completo em xPasta\xNomeArquivo.bak; com xDataHora o nome leva a data e hora.</summary>
    public void BackupBanco(string xBanco, string xPasta, string xNomeArquivo, bool xDataHora)
    {
        string xArquivo = System.IO.Path.Combine(xPasta, xNomeArquivo + (xDataHora ? DateTime.Now.ToString("_yyyyMMdd_HHmmss") : string.Empty) + ".bak");
        ExecutarManutencao("BACKUP DATABASE @banco TO DISK = @arquivo WITH INIT", "Backup gerado com Sucesso: " + xArquivo, ("@banco", xBanco), ("@arquivo", xArquivo));
    }

    /// <summary>
    /// Restaura o backup no banco xBanco. Com xPasta, os arquivos do backup são movidos para ela
    /// (xBanco.mdf e xBanco_log.ldf).
    /// </summary>
    public void RestoreBanco(string xBanco, string xArquivo, string xPasta)
    {
        if (string.IsNullOrEmpty(xPasta))
        {
            ExecutarManutencao("RESTORE DATABASE @banco FROM DISK = @arquivo WITH REPLACE", "Banco de dados restaurado com Sucesso", ("@banco", xBanco), ("@arquivo", xArquivo));
            return;
        }
        DataTable xArquivos = MDataTableParametros("RESTORE FILELISTONLY FROM DISK = @arquivo", ("@arquivo", xArquivo));
        if (xArquivos == null)
            return;
        string xDados = null, xLog = null;
        foreach (DataRow xLinha in xArquivos.Rows)
        {
            if (Converte.CString(xLinha["Type"]) == "L")
                xLog = xLog ?? Converte.CString(xLinha["LogicalName"]);
            else
                xDados = xDados ?? Converte.CString(xLinha["LogicalName"]);
        }
        ExecutarManutencao("RESTORE DATABASE @banco FROM DISK = @arquivo WITH REPLACE, MOVE @dados TO @arqDados, MOVE @log TO @arqLog",
            "Banco de dados restaurado com Sucesso",
            ("@banco", xBanco), ("@arquivo", xArquivo), ("@dados", xDados), ("@log", xLog),
            ("@arqDados", System.IO.Path.Combine(xPasta, xBanco + ".mdf")), ("@arqLog", System.IO.Path.Combine(xPasta, xBanco + "_log.ldf")));
    }

    /// <summary>Anexa o banco do arquivo de dados xPasta\xArquivo (o log é recriado se faltar).</summary>
    public void AttachBanco(string xBanco, string xPasta, string xArquivo)
    {
        ExecutarManutencao("DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@banco) + N' ON (FILENAME = ' + QUOTENAME(@arquivo, '''') + N') FOR ATTACH_REBUILD_LOG'; EXEC (@sql)",
            "Banco de dados anexado com Sucesso", ("@banco", xBanco), ("@arquivo", System.IO.Path.Combine(xPasta, xArquivo)));
    }

    /// <summary>Desanexa o banco, derrubando as outras conexões a ele.</summary>
    public void DetachBanco(string xBanco)
    {
        ExecutarManutencao("DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@banco) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE'; EXEC (@sql); EXEC master.dbo.sp_detach_db @dbname = @banco",
            "Banco de dados desanexado com Sucesso", ("@banco", xBanco));
    }

    public void CheckBanco(string xBanco)
    {
        CheckBanco(xBanco, false);
    }

    /// <summary>
    /// Verifica a integridade do banco (RetNumero 1 se houver erros). Com xReparar, corrige-o
    /// com REPAIR_ALLOW_DATA_LOSS em modo de usuário único.
    /// </summary>
    public void CheckBanco(string xBanco, bool xReparar)
    {
        if (xReparar)
            ExecutarManutencao("DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@banco) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DBCC CHECKDB (' + QUOTENAME(@banco) + N', REPAIR_ALLOW_DATA_LOSS) WITH NO_INFOMSGS; ALTER DATABASE ' + QUOTENAME(@banco) + N' SET MULTI_USER'; EXEC (@sql)",
                "Banco de dados corrigido com Sucesso", ("@banco", xBanco));
        else
            ExecutarManutencao("DECLARE @sql nvarchar(max) = N'DBCC CHECKDB (' + QUOTENAME(@banco) + N') WITH NO_INFOMSGS'; EXEC (@sql)", "Banco de dados verificado sem erros", ("@banco", xBanco));
    }

    /// <summary>Confere se a instância do SQL Server responde; RetTexto traz o nome e a versão.</summary>
    public void VerificarInstancias()
    {
        DataTable xInstancia = MDataTableParametros("SELECT @@SERVERNAME AS nome, CONVERT(nvarchar(128), SERVERPROPERTY('ProductVersion')) AS versao");
        if (xInstancia != null && xInstancia.Rows.Count > 0)
            RetTexto = "Instância " + Converte.CString(xInstancia.Rows[0]["nome"]) + " - versão " + Converte.CString(xInstancia.Rows[0]["versao"]);
    }

    /// <summary>Cria o banco com dados em xPastaDados e log em xPastaLog (xCollation vazio: a do servidor).</summary>
    public bool CriarBanco(string xPastaDados, string xPastaLog, string xBanco, string xCollation)
    {
        ExecutarManutencao("DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@banco) + N' ON PRIMARY (NAME = ' + QUOTENAME(@banco) + N', FILENAME = ' + QUOTENAME(@arqDados, '''') + N') LOG ON (NAME = ' + QUOTENAME(@banco + N'_log') + N', FILENAME = ' + QUOTENAME(@arqLog, '''') + N')' + CASE WHEN @collation = N'' THEN N'' ELSE N' COLLATE ' + @collation END; EXEC (@sql)",
            "Banco de dados criado com Sucesso",
            ("@banco", xBanco), ("@arqDados", System.IO.Path.Combine(xPastaDados, xBanco + ".mdf")), ("@arqLog", System.IO.Path.Combine(xPastaLog, xBanco + "_log.ldf")),
            ("@collation", System.Text.RegularExpressions.Regex.IsMatch(xCollation ?? string.Empty, @"^\w*$") ? xCollation ?? string.Empty : string.Empty));
        return RetNumero == 0;
    }

    /// <summary>Cria o login do SQL Server com a senha e o põe no papel sysadmin.</summary>
    public bool CriarLogin(string xUsuario, string xSenha)
    {
        ExecutarManutencao("DECLARE @sql nvarchar(max) = N'CREATE LOGIN ' + QUOTENAME(@usuario) + N' WITH PASSWORD = ' + QUOTENAME(@senha, '''') + N', CHECK_POLICY = OFF'; EXEC (@sql); EXEC master.dbo.sp_addsrvrolemember @loginame = @usuario, @rolename = N'sysadmin'",
            "Login criado com Sucesso", ("@usuario", xUsuario), ("@senha", xSenha));
        return RetNumero == 0;
    }

    #endregion

    private SqlCommand Comando(string xSql)
    {
        if (cn == null)
            cn = new SqlConnection(StringConexao);
        return new SqlCommand(xSql, cn) { CommandTimeout = _tempoLimite };
    }

    private DataTable MDataTableParametros(string xSql, params (string Nome, string Valor)[] xParametros)
    {
        return Executar(() =>
        {
            SqlCommand xComando = Comando(xSql);
            foreach ((string Nome, string Valor) p in xParametros)
                xComando.Parameters.AddWithValue(p.Nome, (object)p.Valor ?? DBNull.Value);
            DataTable xRetorno = new DataTable();
            using (SqlDataAdapter xAdaptador = new SqlDataAdapter(xComando))
            {
                xAdaptador.Fill(xRetorno);
            }
            return xRetorno;
        }, "Consulta realizada com Sucesso", true);
    }

    private void ExecutarManutencao(string xSql, string xSucesso, params (string Nome, string Valor)[] xParametros)
    {
        Executar(() =>
        {
            SqlCommand xComando = Comando(xSql);
            xComando.CommandTimeout = 0;
            foreach ((string Nome, string Valor) p in xParametros)
                xComando.Parameters.AddWithValue(p.Nome, (object)p.Valor ?? DBNull.Value);
            xComando.ExecuteNonQuery();
            return true;
        }, xSucesso, true);
    }

    /// <summary>Executa a operação guardando o retorno; com xAbrir a conexão é aberta (e fechada) se estiver fechada.</summary>
    private T Executar<T>(Func<T> xOperacao, string xSucesso, bool xAbrir = false)
    {
        bool xAbriu = false;
        try
        {
            if (xAbrir)
            {
                if (cn == null)
                    cn = new SqlConnection(StringConexao);
                if (cn.State == ConnectionState.Closed)
                {
                    cn.Open();
                    xAbriu = true;
                }
            }
            T xRetorno = xOperacao();
            RetNumero = 0;
            RetTexto = xSucesso;
            return xRetorno;
        }
        catch (SqlException ex)
        {
            RetNumero = 1;
            RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            return default;
        }
        catch (Exception ex)
        {
            RetNumero = 1;
            RetTexto = ex.Message;
            return default;
        }
        finally
        {
            if (xAbriu)
                cn.Close();
        }
    }
}
