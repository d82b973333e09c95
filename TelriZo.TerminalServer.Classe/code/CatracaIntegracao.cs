/*
 * Watches a configured folder for turnstile XML files and writes order status files back to the
 * same folder. VerificarPastaAdvances polls the folder every two seconds and reads the EVENTO
 * attribute of ROWDATA/ROW in each file. For event V it registers the comanda through
 * MicroTerminal and then calls GerarIntegracaoCatracaAdvances; files marked S are deleted.
 * GerarIntegracaoCatracaAdvances looks up the order, fills an XML template with the comanda and
 * event, and removes the file for the opposite event before writing its own. Both methods read the
 * folder path from Configuracoes.CfgTerminal on every call, so that setting must be loaded before
 * either runs.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Linq;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.servicos;
using System.Threading;

namespace TelriZo.TerminalServer.Classe.code
{
    public class CatracaIntegracao
    {
        /// <summary>
        /// Status sent to the turnstile: EmConsumo is written as event C in a file prefixed C_, and
        /// Liberada as event L in a file prefixed D_.
        /// </summary>
        public enum TpStatusComanda
        {
            EmConsumo,
            Liberada,
        }

        /// <summary>
        /// Runs an endless polling loop on the calling thread. It returns only when the configured
        /// path is blank, and it leaves the loop only when the path is not an existing directory.
        /// </summary>
        public static void VerificarPastaAdvances()
        {
            while (true)
            {
                // The setting is re-read on each pass, so clearing it at runtime stops the loop
                // within one cycle.
                if (string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances))
                    return;

                try
                {
                    if (Directory.Exists(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances))
                    {
                        // Files with events L and C are neither processed nor deleted here, so
                        // they are read and logged again on every two-second pass.
                        foreach (string arquivo in Directory.GetFiles(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances))
                        {
                            Log.SalvarLogDia("-CatracaComunicacao", "Arquivo encontrado: " + Path.GetFileName(arquivo));
                            XElement xmlComanda;
                            try
                            {
                                // An unreadable or malformed file is logged and skipped but left
                                // in place, so it is read again on the next pass.
                                xmlComanda = XElement.Parse(File.ReadAllText(arquivo));
                            }
                            catch (Exception ex)
                            {
                                Log.SalvarLogDia("-CatracaComunicacao", "Erro ao ler o XML: " + ex.Message);
                                continue;
                            }

                            // The null-conditional chain turns a missing ROWDATA, ROW or EVENTO
                            // into null, which falls to the default case instead of throwing.
                            switch (xmlComanda.Element("ROWDATA")?.Element("ROW")?.Attribute("EVENTO")?.Value)
                            {
                                case "L":
                                    //Comanda liberada pela catraca
                                    break;
                                case "C":
                                    //Comanda em consumo pela catraca
                                    break;
                                case "V":
                                    //Comanda transferida pela catraca
                                    try
                                    {
                                        //Abrir e ler o XML
                                        string comanda = "";
                                        try
                                        {
                                            comanda = xmlComanda.Element("ROWDATA").Element("ROW").Attribute("ID_COMANDA").Value;
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.SalvarLogDia("-CatracaComunicacao", "Erro ao ler o XML: " + ex.Message);
                                            // A continue inside the switch moves on to the next
                                            // file in the foreach, not to the next polling cycle.
                                            continue;
                                        }

                                        if (string.IsNullOrWhiteSpace(comanda))
                                        {
                                            Log.SalvarLogDia("-CatracaComunicacao", "Não foi possível ler a comanda");
                                            continue;
                                        }

                                        MicroTerminal mc = new MicroTerminal();
                                        string telefone = string.Empty;
                                        // Registers the comanda. The integer result decides
                                        // whether the file is deleted below and is also the value
                                        // passed on as the order id to
                                        // GerarIntegracaoCatracaAdvances.
                                        int retorno = mc.Registro_TrataDados("zenlenex", comanda, 0, Configuracoes.CfgTerminal.CfgPGarcon, Configuracoes.CfgTerminal.CfgCouvert, telefone, out string comando, out int idpedido, out decimal vl_couvert);

                                        Log.SalvarLogDia("-CatracaComunicacao", "Abertura de comanda: " + comando);
                                        // A zero result leaves the file in the folder, so the same
                                        // V file is submitted again on the next pass.
                                        if (retorno != 0)
                                            File.Delete(arquivo);

                                        // Runs whatever the result was, writing the in-consumption
                                        // file for the comanda.
                                        GerarIntegracaoCatracaAdvances(retorno, TpStatusComanda.EmConsumo, "");
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.SalvarLogDia("-CatracaComunicacao", "Erro ao executar o processo: " + ex.Message);
                                        continue;
                                    }
                                    break;
                                case "S":
                                    //Arquivo já processado, deletar
                                    try
                                    {
                                        Log.SalvarLogDia("-CatracaComunicacao", "Arquivo processado");
                                        File.Delete(Path.Combine(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances, arquivo));
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.SalvarLogDia("-CatracaComunicacao", "Erro ao deletar o arquivo: " + ex.Message);
                                        continue;
                                    }
                                    break;
                                default:
                                    Log.SalvarLogDia("-CatracaComunicacao", "Tipo de arquivo inválido");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        Log.SalvarLogDia("-CatracaComunicacao", "O Caminho não é válido");
                        // A missing directory ends the loop for good; unlike the blank-path case,
                        // it is not checked again.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure in a pass, including an error listing the directory, is
                    // logged, and the loop continues after the sleep.
                    Log.SalvarLogDia("-CatracaComunicacao", "Erro: " + ex.Message);
                }

                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Writes the status file for one order. It returns quietly when no folder is configured,
        /// and every error is logged and swallowed, so callers never see an exception.
        /// </summary>
        public static void GerarIntegracaoCatracaAdvances(int xIdPedido, TpStatusComanda xTpIntegracao, string xComandaTransferida = "")
        {
            if (string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances))
                return;

            try
            {
                Terminal service = new Terminal();

                DataTable dt = service.LocalizarPedido("catracas", xIdPedido, out string vErro, out int vRetorno);
                // Only a return code of 1 is treated as not found. Any other code continues to
                // Rows[0], and an empty table then throws into the catch below.
                if (vRetorno == 1)
                {
                    Log.SalvarLogDia("-CatracaComunicacao", "Pedido não encontrado. " + vErro);
                    return;
                }

                string vComanda = dt.Rows[0]["ped_nroComanda"].CString();
                XElement xmlComanda = null;

                string padraoCatracaAdvances;
                // A PadraoCatracaAdvances.xml next to the application overrides the built-in
                // template. Either one must contain ROWDATA/ROW with EVENTO and ID_COMANDA
                // attributes, or the edits below throw and are logged.
                if (!File.Exists(Path.Combine(Funcoes.CurrentDirectory, "PadraoCatracaAdvances.xml")))
                {
                    Log.SalvarLogDia("-CatracaComunicacao", "Arquivo padrão não encontrado");
                    padraoCatracaAdvances = @"<?xml version=""1.0"" standalone=""yes""?><DATAPACKET Version=""2.0""><METADATA> <FIELDS>  <FIELD attrname=""ID_COMANDA"" fieldtype=""string"" WIDTH=""20"" />  <FIELD attrname=""EVENTO"" fieldtype=""string"" WIDTH=""1"" /> </FIELDS> <PARAMS CHANGE_LOG=""1 0 4""/></METADATA><ROWDATA>   <ROW RowState=""4"" ID_COMANDA=""1001111034655"" EVENTO=""C"" /> </ROWDATA></DATAPACKET>";
                }
                else
                    padraoCatracaAdvances = File.ReadAllText(Path.Combine(Funcoes.CurrentDirectory, "PadraoCatracaAdvances.xml"));

                xmlComanda = XElement.Parse(padraoCatracaAdvances);


                string vEvento = "";
                string vNomeArquivo = "";
                string vSeReeventoApagar = "";

                // For a transferred comanda, the previous number replaces the one from the order,
                // both in the file name and in ID_COMANDA.
                if (!string.IsNullOrEmpty(xComandaTransferida))
                {
                    //Significa que a comanda foi transferida, logo a alteração do evento tem que ser no arquivo da comanda anterior
                    vComanda = xComandaTransferida;
                }

                //Gerar o arquivo XML com o evento correspondente (C ou L)
                switch (xTpIntegracao)
                {
                    // vSeReeventoApagar holds the prefix of the opposite status, whose file is
                    // removed before this one is written.
                    case TpStatusComanda.EmConsumo:
                        vEvento = "C";
                        vNomeArquivo = "C";
                        vSeReeventoApagar = "D";
                        break;
                    case TpStatusComanda.Liberada:
                        vEvento = "L";
                        vNomeArquivo = "D";
                        vSeReeventoApagar = "C";
                        break;
                }

                //Montar o nome do arquivo
                string vCaminhoArquivo = Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances;
                // The {0} placeholder stays literal here and is filled later with the C or D
                // prefix through String.Format.
                string vNome = "{0}_";
                string vCaminhoCompleto;

                // The padding format is built from a power of ten with its 1 removed. With
                // CfgCatracaTamanhoComanda set to 4, 10^4 gives 10000, which becomes 0000, so
                // comanda 42 after prefix removal yields {0}_0042.xml in the folder.
                vCaminhoCompleto = Path.Combine(vCaminhoArquivo, vNome + clUtil.RemoverPrefixoComanda(vComanda, Configuracoes.CfgTerminal.CfgPrefixo).ToInt().ToString(Math.Pow(10, Configuracoes.CfgTerminal.CfgCatracaTamanhoComanda).ToString().Replace("1", "")) + ".xml");

                //Verificar se já não existe um arquivo para a comanda analisada
                if (File.Exists(String.Format(vCaminhoCompleto, vNomeArquivo)))
                {
                    Log.SalvarLogDia("-CatracaComunicacao", "Arquivo Já Encontrado: " + String.Format(vCaminhoCompleto, vNomeArquivo));
                    return;
                }

                //Apagar o arquivo de Liberação ou Consumo caso seja de consumo ou liberação
                //O outro arquivo pode ser gerado SE ele não existir (validado anteriormente) ou se ele existir e for apagado (sendo apagado nessa validação)
                if (File.Exists(String.Format(vCaminhoCompleto, vSeReeventoApagar)))
                {
                    Log.SalvarLogDia("-CatracaComunicacao", "Arquivo Deletado: " + String.Format(vCaminhoCompleto, vSeReeventoApagar));
                    // Deleting the opposite file first keeps C_ and D_ files for the same comanda
                    // from existing side by side.
                    File.Delete(String.Format(vCaminhoCompleto, vSeReeventoApagar));
                }

                //Editar o arquivo XML
                xmlComanda.Element("ROWDATA").Element("ROW").Attribute("EVENTO").Value = vEvento;
                // ID_COMANDA is formatted by TratarComandaCatraca, separately from the padded
                // number used in the file name.
                xmlComanda.Element("ROWDATA").Element("ROW").Attribute("ID_COMANDA").Value = clUtil.TratarComandaCatraca(vComanda);

                //Gerar o arquivo
                xmlComanda.Save(String.Format(vCaminhoCompleto, vNomeArquivo));

                Log.SalvarLogDia("-CatracaComunicacao", "Arquivo Gerado: " + String.Format(vCaminhoCompleto, vNomeArquivo));
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-CatracaComunicacao", "Erro ao criar o arquivo: " + ex.Message);
            }
        }
    }
}
