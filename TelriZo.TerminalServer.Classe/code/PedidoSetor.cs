/*
 * Prints the order items still pending for the sector printers and writes each printed item's new
 * status back to the database. Runs are serialized by the shared Configuracoes.SemaforoSetor
 * semaphore. Pending items are read through a PedidoItens instance bound to the local connection
 * string and handed to ImpressaoSetor together with OnItemImpressoSetor as a callback. The
 * callback receives that same PedidoItens object back and records each item's status through it.
 */
using TelriZo.TerminalServer.Classe.linq;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    public class PedidoSetor
    {
        public static bool Registro_ImprimirPendenciasSetor(out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            // Blocks until no other run holds the shared semaphore; the finally block releases it
            // on every exit path, including the early returns.
            Configuracoes.SemaforoSetor.Wait();
            try
            {
                Log.SalvarLogDia("-Semaforo", "Iniciando execução do metodo Registro_ImprimirPendenciasSetor");
                Log.SalvarLogDia("-ImpressaoSetor", "Inicio da Impressão de Setor");
                PedidoItens itensPendentes = new PedidoItens();
                itensPendentes.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                List<vwPedidoItensPendentesSetor> listPendentes = itensPendentes.Registro_ItensPendentesSetor();
                if (listPendentes != null && listPendentes.Count > 0)
                { 
                    Log.SalvarLogDia("-ImpressaoSetor", "Pendente:" + listPendentes.Count);
                }
                else
                {
                    Log.SalvarLogDia("-ImpressaoSetor", "Pendente: 0");
                }

                // A null list counts as success with an empty message and result code 0.
                if (listPendentes == null) return true;
                // An empty list also succeeds, but it sets a readable message so callers can tell
                // it apart from the null case.
                if (listPendentes.Count <= 0) { xRetTexto = "Nenhum registro pendente."; return true; }

                Log.SalvarLogDia("-ImpressaoSetor", "-----------------------Item Pendente-----------------------");

                foreach (vwPedidoItensPendentesSetor pendente in listPendentes)
                {
                    Log.SalvarLogDia("-ImpressaoSetor", "Pendente: " + pendente.ped_idItemInt.ToString() + "|" + pendente.ped_idPedido + "|" + pendente.ped_codProduto + "|" + pendente.ped_descProduto + "|" + pendente.ped_qCom.ToString() + "|" + pendente.ped_indStatus + "|" + pendente.ped_indProc);
                }
                // The cancellation flag is true only when ImprimirCancelamentoItem is
                // ImprimirSetor or ImprimirAmbos. The method returns true even if the printer
                // reports a nonzero xRetNumero.
                ImpressaoSetor.Registro_ImprimirSetorList(listPendentes, itensPendentes, new ImpressaoSetor.ItemImpressoEvent(OnItemImpressoSetor), Configuracoes.CfgTerminal.CfgPrefixo, Configuracoes.CfgTerminal.CfgImpSetor, Configuracoes.CfgTerminal.CfgLocalBackup, Configuracoes.CfgTerminal.ImprimirCancelamentoItem == ConfigServer.TpCancelamentoItem.ImprimirSetor || Configuracoes.CfgTerminal.ImprimirCancelamentoItem == ConfigServer.TpCancelamentoItem.ImprimirAmbos,  Configuracoes.CfgTerminal.CfgCasasValor, Configuracoes.CfgTerminal.CfgCasasQtde, Configuracoes.CfgTerminal.CfgTpBeepSetor, out xRetTexto, out xRetNumero);

                Log.SalvarLogDia("-ImpressaoSetor", "-----------------------Fim-----------------------");
                return true;
            }
            catch (Exception erro)
            {
                // Any exception becomes result code 1 with its message, and the method returns
                // false.
                xRetNumero = 1;
                xRetTexto = erro.Message;
                Log.SalvarLogDia("-ImpressaoSetor", "Erro Impressão Setor : " + erro.Message.ToString());
                return false;
            }
            finally
            {
                
                Log.SalvarLogDia("-Semaforo", "Terminando execução do metodo e liberando o semaforo");
                Configuracoes.SemaforoSetor.Release();
            }
        }

        private static void OnItemImpressoSetor(Object xClassObject, string xId, int xIndStatus, out int xRetNumero, out string xRetTexto)
        {
            xRetNumero = 0; xRetTexto = "";
            PedidoItens xPedido = xClassObject as PedidoItens;
            // If the object is not a PedidoItens, the method returns code 0 without updating any
            // status.
            if (xPedido == null) return;

            // The string id is converted to an int, and the status is saved while the other fields
            // are passed as null. The repository's result code and text are then passed back to
            // the printer.
            xPedido.Registro_Status(Converte.ToInt(xId), null, xIndStatus, null, null, null);
            xRetNumero = xPedido.RetNumero;
            xRetTexto = xPedido.RetTexto;
        }
    }
}
