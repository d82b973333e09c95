/*
 * Drives the Scanntech sync for this till: it sends sales movements and daily closings and handles
 * server resend requests. Each send serializes the payload and compares it with a ".log" copy in
 * the ScanntechEnvios folder. An unchanged payload is skipped, and the copy is saved only after a
 * successful send. Sync records are read and updated through Sincronizar, and the resend handlers
 * delete the copy and reset the record so the next send goes through.
 */
using TorleRix.Util;
using JalviVan.Fit.Code.Integracoes.Scanntech.Helper;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using JalviVan.Fit.Classe.code;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Sincronizar = JalviVan.Fit.Classe.code.clCampanha.Sincronizar;
using EnumTabela = JalviVan.Fit.Classe.code.clCampanha.EnumTabela;
using EnumTpIntegracao = JalviVan.Fit.Classe.code.clCampanha.EnumTpIntegracao;
using JalviVan.Fit.Classe.code.Integracoes.Campanha;
using Newtonsoft.Json;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Services
{
    public static class ScanntechService
    {
        /// <summary>
        /// Returns Guid.Empty for a movement without payments or for a 400 reply, and null when the
        /// authorization is still unsent or another error stops the loop. Otherwise it returns a
        /// fresh guid, even when every item was skipped as already sent.
        /// </summary>
        public static (Guid? IdEnvio, string Retorno) EnviarMovimentacoes(Guid? idMov, int indStatus)
        {
            var movimentacoes = new List<MovimentacaoModel>();
            // ObterMovimentacao must return a movement with a non-null Pagos list, or Any throws.
            var movimentacao = MovimentacaoHelper.ObterMovimentacao(idMov, indStatus);
            if (!movimentacao.Pagos.Any())
                return (Guid.Empty, "Movimentação sem Pagamento - Envio Ignorado");
            movimentacoes.Add(movimentacao);
            // A cancellation needs its authorizing sale on the server first, so that sale's sync
            // record is looked up under "<idMov>|2".
            if (movimentacao.Cancelacion)
            {
                var anulledVenda = CampanhaSincHelper.LocalizaReferencia(idMov + "|2");
                if (anulledVenda == null)
                {
                    // No record found: the object already in the list becomes the authorization,
                    // and a fresh fetch with the same arguments is appended, so the authorization
                    // goes out before the cancellation.
                    movimentacao.Autorizar();
                    var anulled = MovimentacaoHelper.ObterMovimentacao(idMov, indStatus);
                    movimentacoes.Add(anulled);
                }
                else
                {
                    // Record present but not yet sent: the cancellation waits, and null is
                    // returned without any request.
                    if (anulledVenda.SysEnvioId == null)
                        return (null, "Autorização ainda não enviada");
                }
            }

            var service = new MovimentacaoService(Configuracoes.Scanntech.IdLoja, Configuracoes.Scanntech.IdLocal, Configuracoes.Scanntech.Usuario, Configuracoes.Scanntech.Senha, Configuracoes.VersaoApp.ToString("#'.'##'.'##'.'###"), clPDV.VersaoDatabase.ToString("#'.'##'.'##'.'###"));
            var retorno = "";
            // One id covers every item sent in this call.
            Guid? idEnvio = Guid.NewGuid();
            foreach (var item in movimentacoes)
            {
                try
                {
                    // This string serves only as the local comparison copy; it is not passed to
                    // the service.
                    string json = JsonConvert.SerializeObject(item);
                    // The copy key is "<idMov>-3" for a cancellation and "<idMov>-2" otherwise,
                    // which matches the dashed form of the sync reference. A missing copy never
                    // matches, so a first send always goes out.
                    if (json != GetFile(idMov + "-" + (item.Cancelacion ? "3" : "2")))
                    {
                        service.EnviarMovimentacao(idEnvio, Configuracoes.Nro_Caixa, item);
                        // Written only after the send returns, so a failed send leaves no copy to
                        // block a later one.
                        SaveFile(idMov + "-" + (item.Cancelacion ? "3" : "2"), json);
                        retorno = "Enviado com Sucesso!";
                    }
                    else
                    {
                        retorno = "Já Enviado, abortado.";
                    }
                }
                catch (Exception ex)
                {
                    retorno = ex.Message;
                    // A "(400)" in the message returns Guid.Empty at once. Any other failure nulls
                    // the id and skips the remaining items, so a failed authorization also holds
                    // back its cancellation.
                    if (Regex.IsMatch(retorno, @"\(400\)"))
                        return (Guid.Empty, retorno);
                    idEnvio = null;
                    break;
                }
            }
            return (idEnvio, retorno);
        }

        /// <summary>
        /// Creates the ScanntechEnvios folder under the current directory on first use; each file
        /// helper goes through this method.
        /// </summary>
        public static string RetPath()
        {
            string strPath = Path.Combine(Funcoes.CurrentDirectory, "ScanntechEnvios");
            if (!Directory.Exists(strPath)) Directory.CreateDirectory(strPath);
            return strPath;
        }

        /// <summary>
        /// Returns the saved copy, or an empty string when there is none.
        /// </summary>
        public static string GetFile(string fileName)
        {
            string filePath = Path.Combine(RetPath(), fileName + ".log");
            if (!File.Exists(filePath)) return "";
            else return File.ReadAllText(filePath);
        }

        public static void SaveFile(string fileName, string content)
        {
            string filePath = Path.Combine(RetPath(), fileName + ".log");
            File.WriteAllText(filePath, content);
        }

        public static void DeleteFile(string fileName)
        {
            // File.Delete does nothing for an absent file, so resend handling can drop copies that
            // were never saved.
            File.Delete(Path.Combine(RetPath(), fileName + ".log"));
        }

        /// <summary>
        /// The closing copy is keyed by day as "yyyy-MM-dd", e.g. "2024-03-05", so a day is sent
        /// again only when its totals change or a resend request drops its copy.
        /// </summary>
        public static (Guid? IdEnvio, string Retorno) EnviarFechamentos(DateTime referencia)
        {
            // An unchanged day returns a fresh guid and a message without building the service.
            var fechamento = FechamentoHelper.ObterFechamento(referencia);
            string json = JsonConvert.SerializeObject(fechamento);
            if(json == GetFile(referencia.ToString("yyyy-MM-dd")))
            {
                return (Guid.NewGuid(), "Fechamento já enviado, envio abortado");
            }
            var service = new FechamentoService(Configuracoes.Scanntech.IdLoja, Configuracoes.Scanntech.IdLocal, Configuracoes.Scanntech.Usuario, Configuracoes.Scanntech.Senha, Configuracoes.VersaoApp.ToString("#'.'##'.'##'.'###"), clPDV.VersaoDatabase.ToString("#'.'##'.'##'.'###"));
            try
            {
                // The copy is saved only after the service returns an id; any exception yields
                // null and its message.
                Guid idEnvio = service.EnviarFechamento(Configuracoes.Nro_Caixa, fechamento);
                SaveFile(referencia.ToString("yyyy-MM-dd"), json);
                return (idEnvio, "Envio realizado com Sucesso!");
            }
            catch (Exception ex)
            {
                return (null, ex.Message);
            }

        }

        /// <summary>
        /// Both resend queries throw when the service recorded any error, so a failed query stops
        /// resend handling instead of acting on a null or partial list.
        /// </summary>
        private static List<ReenvioModel> ObterSolicitacoesReenvioMovimentos()
        {
            var service = new ReenvioService(Configuracoes.Scanntech.IdLoja, Configuracoes.Scanntech.IdLocal, Configuracoes.Scanntech.Usuario, Configuracoes.Scanntech.Senha, Configuracoes.VersaoApp.ToString("#'.'##'.'##'.'###"), clPDV.VersaoDatabase.ToString("#'.'##'.'##'.'###"));
            var resultado = service.ObterMovimentos();
            if (!service.ValidarProcessamento())
            {
                throw new Exception("Erro ao enviar reenvios movimentacoes: " + string.Join(", ", service.ObterErros()));
            }
            return resultado;
        }

        private static List<ReenvioModel> ObterSolicitacoesReenvioFechamentos()
        {
            var service = new ReenvioService(Configuracoes.Scanntech.IdLoja, Configuracoes.Scanntech.IdLocal, Configuracoes.Scanntech.Usuario, Configuracoes.Scanntech.Senha, Configuracoes.VersaoApp.ToString("#'.'##'.'##'.'###"), clPDV.VersaoDatabase.ToString("#'.'##'.'##'.'###"));
            var resultado = service.ObterFechamentos();
            if (!service.ValidarProcessamento())
            {
                throw new Exception("Erro ao consultar reenvios fechamentos: " + string.Join(", ", service.ObterErros()));
            }
            return resultado;
        }

        /// <summary>
        /// Store and master ids not above zero fall back to 1. A RetNumero of 1 marks a failure,
        /// which is thrown with its RetTexto.
        /// </summary>
        public static List<CampanhaModel> ObterPendentes(EnumTabela xTabela)
        {
            var objSinc = new Sincronizar
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja > 0 ? Configuracoes.Id_Loja : 1,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
            };

            var dados = objSinc.Registro_ObterPendentes(EnumTpIntegracao.Scanntech, xTabela);
            if (objSinc.RetNumero == 1)
                throw new Exception(objSinc.RetTexto);
            return dados;
        }

        /// <summary>
        /// A save failure is only written to the day log, not thrown, unlike the read helpers.
        /// </summary>
        public static void AtualizarCampanhaSinc(Guid idSinc, Guid? idEnvio, string retorno = "Enviado com sucesso")
        {
            var objSinc = new Sincronizar
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja > 0 ? Configuracoes.Id_Loja : 1,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
            };

            objSinc.IdSinc = idSinc;
            objSinc.Retorno = retorno;
            objSinc.IdEnvio = idEnvio;
            objSinc.TpIntegracao = EnumTpIntegracao.Scanntech;
            objSinc.Registro_Salvar();
            if (objSinc.RetNumero == 1)
            {
                Log.SalvarLogDia("-Scanntech", $"AtualizarCampanhaSinc-Erro ao salvar envio da campanha: " + objSinc.RetTexto);
            }
        }


        /// <summary>
        /// Returns the Scanntech sync records of one table for one day; both resend handlers use
        /// it.
        /// </summary>
        private static List<CampanhaModel> ObterPeriodo(EnumTabela xTabela, DateTime xPeriodo)
        {
            var objSinc = new Sincronizar
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja > 0 ? Configuracoes.Id_Loja : 1,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
            };

            var dados = objSinc.Registro_ObterPeriodo(EnumTpIntegracao.Scanntech, xTabela, xPeriodo);
            if (objSinc.RetNumero == 1)
                throw new Exception(objSinc.RetTexto);
            return dados;
        }
        /// <summary>
        /// Resend requests for other tills are ignored; each requested day's sales lose their local
        /// copy and are set back to pending with an empty message so the normal loop sends them again.
        /// </summary>
        public static void ValidarMovimentacaoReenvios()
        {
            var reenvios = ObterSolicitacoesReenvioMovimentos();
            if (reenvios.Any())
            {
                var caixas = reenvios.Where(x => x.CodigoCaja == Configuracoes.Nro_Caixa);
                foreach (var reenvio in caixas)
                {
                    var movimentacoes = ObterPeriodo(EnumTabela.tbMovDados, reenvio.Fecha);
                    foreach (var movimentacao in movimentacoes)
                    {
                        // The local ".log" copy ("<idMov>-<indStatus>") is dropped, so the send
                        // path does not skip the unchanged payload as already sent.
                        DeleteFile(movimentacao.Referencia.Replace('|', '-'));
                        AtualizarCampanhaSinc(movimentacao.IdSinc, null, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors movement resends, but over the session-values table. Each record's Referencia is
        /// read as a date and turned into the "yyyy-MM-dd" key used by EnviarFechamentos, so
        /// deleting that file lets the day's totals go out again.
        /// </summary>
        public static void ValidarFechamentosReenvios()
        {
            var reenvios = ObterSolicitacoesReenvioFechamentos();
            if (reenvios.Any())
            {
                var caixas = reenvios.Where(x => x.CodigoCaja == Configuracoes.Nro_Caixa);
                foreach (var reenvio in caixas)
                {
                    var fechamentos = ObterPeriodo(EnumTabela.tbMovSessaoValores, reenvio.Fecha);
                    foreach (var fechamento in fechamentos)
                    {
                        DeleteFile(Converte.ToDate(fechamento.Referencia, false).ToString("yyyy-MM-dd"));
                        AtualizarCampanhaSinc(fechamento.IdSinc, null, string.Empty);
                    }
                }
            }
        }
    }
}
