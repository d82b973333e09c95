/*
 * Windows Forms test bench for the TEF layer. Its single textBox1 does three jobs: KEY=value
 * settings for a live SiTef PIX sale, codigo=valor field lines for a mocked return, and the log
 * that receives transaction progress. A live sale builds a Comunicacao with four callbacks. The
 * menu callback answers the terminal's prompts by writing to ParametroTransacao on that same
 * instance, so no user input is needed. The mock button builds the return XML with no SiTef or
 * pinpad, then shows the EndToEndId, ISPB and bank fields.
 */
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.PayGo.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ValroLin.Fit.Teste
{
    public partial class frmTeste : Form
    {
        /// <summary>
        /// Set before IniciarVenda so that Tef_OnAddParametros can hand its answers back through
        /// ParametroTransacao. It is replaced on every sale.
        /// </summary>
        private Comunicacao _tefTeste;

        public frmTeste()
        {
            InitializeComponent();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Parses the raw textBox1 content as a confirmed sale under a fresh id, then shows the
            // three receipt copies that ResultadoComunicacao extracts.
            ResultadoComunicacao _resultado = new ResultadoComunicacao(Guid.NewGuid(), ResultadoComunicacao.tpComunicacao.Venda,
                                                                            Modelos.StatusTransacao.Confirmada, "", textBox1.Text);
            MessageBox.Show($"029VIA\n{_resultado._029_ImpVia}");
            MessageBox.Show($"715VIA\n{_resultado._715_viaEstab}");
            MessageBox.Show($"713VIA\n{_resultado._713_viaCliente}");
        }

        private void btnPagSeguro_Click(object sender, EventArgs e)
        {
            Form PagSeguro = new PagSeguro();
            PagSeguro.Show();
        }

        #region "SiTef - PIX (simulador)"

        /// <summary>
        /// Dispara uma venda PIX no SiTef simulador, respondendo automaticamente
        /// os parametros pedidos durante a transacao.
        /// </summary>
        private void btnVendaSiTef_Click(object sender, EventArgs e)
        {
            try
            {
                // All settings are read from textBox1 before it is cleared below. Clearing first
                // would make every lookup fall back to its default.
                string ip = LerConfigTeste("IP", "192.168.15.77");
                string loja = LerConfigTeste("LOJA", "00000000");
                string terminal = LerConfigTeste("TERMINAL", "1");
                string cnpj = LerConfigTeste("CNPJ", "12345678000199");
                // Replacing '.' with ',' lets "1.50" be typed as well as "1,50". The parse uses
                // the current culture, and any failure falls back to 1.00.
                decimal valor = decimal.TryParse(LerConfigTeste("VALOR", "1,00").Replace('.', ','), out var v) ? v : 1.00m;

                textBox1.Clear();
                LogTeste("=== Iniciando venda PIX no SiTef (simulador) ===");
                LogTeste($"IP={ip} | Loja={loja} | Terminal={terminal} | Valor={valor} | CNPJ={cnpj}");

                // The callbacks may fire while the sale runs off the UI thread, which is why every
                // one of them writes through LogTeste.
                _tefTeste = new Comunicacao(Tef_OnMudaStatus, Tef_OnAddParametros, Tef_OnFinalizar,
                                            Tef_OnGravarRetorno, Comunicacao.TipoTEF.SiTef);

                // A single-installment cash sale. Operator "1" matches Operador.Rede, and the
                // per-run Guid keeps each test invoice distinct.
                DadosVenda dados = new DadosVenda
                {
                    IdFaturaTef = Guid.NewGuid(),
                    ValorTotal = valor,
                    Financiamento = TipoFinanciamento.AVista,
                    NumeroParcelas = 1,
                    Operador = "1",          // 1-Rede
                    NumeroTef = 1,
                    DataTransacao = DateTime.Now,
                    IPServer = ip,
                    IdLoja = loja,
                    IdTerminal = terminal,
                    CNPJ = cnpj,
                    CNPJSoftwareHouse = ""
                };

                _tefTeste.IniciarVenda(dados);
                LogTeste("Transação disparada (thread separada). Acompanhe os status abaixo...");
            }
            catch (Exception ex)
            {
                LogTeste($"ERRO ao iniciar: {ex.Message}");
            }
        }

        private void Tef_OnMudaStatus(string mensagem)
        {
            LogTeste($"[STATUS] {mensagem}");
        }

        /// <summary>Resposta automatica dos parametros que o pinpad pedir durante a venda.</summary>
        private void Tef_OnAddParametros(TipoParametro tipo, string titulo, List<DadosOpcoesMenu> menu)
        {
            string resposta;
            // Whatever is chosen here goes back to the transaction through ParametroTransacao at
            // the end of the method.
            switch (tipo)
            {
                case TipoParametro.Menu:
                    // Menu de pagamento (PIX / Carteira Digital): escolhe o PIX e segue.
                    LogTeste($"[MENU] {titulo}");
                    if (menu != null) foreach (var m in menu) LogTeste($"     {m.Valor} = {m.Texto}");
                    // Picks the first option whose upper-cased text contains PIX, CARTEIRA or QR.
                    // A null Texto counts as empty. Example: with [1=Debito, 2=Pix] the answer is
                    // "2".
                    var opPix = menu?.FirstOrDefault(x => (x.Texto ?? "").ToUpper().Contains("PIX")
                                                       || (x.Texto ?? "").ToUpper().Contains("CARTEIRA")
                                                       || (x.Texto ?? "").ToUpper().Contains("QR"));
                    // If nothing matches, the first option's Valor is used. With a null or empty
                    // menu the answer is "1".
                    resposta = (opPix ?? menu?.FirstOrDefault())?.Valor ?? "1";
                    LogTeste($"[MENU] -> respondendo: {resposta}{(opPix != null ? " (PIX)" : " (1ª opção)")}");
                    break;
                case TipoParametro.SimNao:
                    resposta = "0"; // Sim
                    LogTeste($"[SIM/NAO] {titulo} -> respondendo Sim (0)");
                    break;
                default:
                    resposta = "0";
                    LogTeste($"[TEXTO] {titulo} -> respondendo \"0\" (não tratado automaticamente)");
                    break;
            }
            // If no sale has been started, the answer is dropped.
            if (_tefTeste != null) _tefTeste.ParametroTransacao = resposta;
        }

        private void Tef_OnFinalizar(int retorno, string mensagem, DadosRetornoTransacao dadosRetorno,
                                     List<PayGo.CustomObjects.PW_Parameter> lista)
        {
            LogTeste($"=== FINALIZADO ===");
            LogTeste($"Retorno: {retorno} | Mensagem: {mensagem}");
            // The three PIX values are child elements of the return XML. A missing element yields
            // null, which the log shows as empty.
            if (dadosRetorno?.Xml != null)
            {
                LogTeste("---- XML retorno ----");
                LogTeste(dadosRetorno.Xml.ToString());

                // Campos PIX do XML de retorno
                string end2end = dadosRetorno.Xml.Element("endtoendid")?.Value;
                string ispb   = dadosRetorno.Xml.Element("ispbpagador")?.Value;
                string banco  = dadosRetorno.Xml.Element("bancopagador")?.Value;

                LogTeste($">>> EndToEndId={end2end} | ISPB={ispb} | Banco={banco}");
            }
            LogTeste("Dump completo de TODOS os campos do SiTef está no log do dia (LogDumpCamposSiTef).");
        }

        private void Tef_OnGravarRetorno(DadosRetornoTransacao dadosRetorno)
        {
            LogTeste($"[GRAVAR RETORNO] {(dadosRetorno?.Xml != null ? "Xml intermediário gerado." : "sem xml")}");
        }

        private void LogTeste(string msg)
        {
            // When called from a worker thread, BeginInvoke queues the append on the UI thread
            // without blocking the caller. The return stops the line from being appended a second
            // time.
            if (textBox1.InvokeRequired)
            {
                textBox1.BeginInvoke(new Action(() => textBox1.AppendText(msg + Environment.NewLine)));
                return;
            }
            textBox1.AppendText(msg + Environment.NewLine);
        }

        #endregion

        #region "SiTef - MOCK DE RETORNO (sem SiTef / sem pinpad)"

        /// <summary>
        /// Valida o retorno SEM SiTef e SEM equipamento: le do textBox1 uma lista de
        /// campos no formato codigo=valor (ex.: 4249=...) e monta o arq_retorno
        /// atraves de MontaRetornoMock, exibindo EndToEndId / ISPB / banco.
        /// </summary>
        private void btnMockRetorno_Click(object sender, EventArgs e)
        {
            try
            {
                // Parses textBox1 into (code, value) pairs, then passes them to MontaRetornoMock,
                // the same code that builds the real return XML.
                var campos = ParsearCamposMock(textBox1.Text);

                var comunicacao = new Fit.SiTef.ComunicacaoSitef();
                var xml = comunicacao.MontaRetornoMock(campos);

                var sb = new StringBuilder();
                sb.AppendLine("---- arq_retorno gerado ----");
                sb.AppendLine(xml?.ToString() ?? "(null)");

                if (xml != null)
                {
                    string end2end = xml.Element("endtoendid")?.Value;
                    string ispb    = xml.Element("ispbpagador")?.Value;
                    string banco   = xml.Element("bancopagador")?.Value;
                    sb.AppendLine();
                    sb.AppendLine($"EndToEndId : {end2end}");
                    sb.AppendLine($"ISPB       : {ispb}");
                    sb.AppendLine($"Banco      : {banco}");
                }

                MessageBox.Show(sb.ToString(), "Mock retorno SiTef (MontaRetorno real)");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro no mock: {ex.Message}");
            }
        }

        private List<Tuple<string, string>> ParsearCamposMock(string texto)
        {
            var lista = new List<Tuple<string, string>>();
            if (string.IsNullOrWhiteSpace(texto)) return lista;

            // Blank lines are dropped, and lines without '=' are skipped. Splitting at the first
            // '=' keeps any later '=' inside the value.
            foreach (var linha in texto.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int idx = linha.IndexOf('=');
                if (idx < 0) continue;

                string chave = linha.Substring(0, idx).Trim();
                string valor = linha.Substring(idx + 1).Trim();
                // Strips an optional "CAMPO" prefix in any case. Only the leading digits are then
                // kept. Example: "Campo 4249 = abc" gives ("4249", "abc"), while "campoX=1" gives
                // no code and is skipped. Duplicate codes are all kept, in text order.
                if (chave.ToUpper().StartsWith("CAMPO")) chave = chave.Substring(5).Trim();

                string codigo = new string(chave.TakeWhile(char.IsDigit).ToArray());
                if (!string.IsNullOrEmpty(codigo)) lista.Add(new Tuple<string, string>(codigo, valor));
            }

            return lista;
        }

        #endregion

        #region "Helpers"

        /// <summary>Le um valor de configuracao no formato "CHAVE=valor" do textBox1.</summary>
        private string LerConfigTeste(string chave, string padrao)
        {
            try
            {
                var linhas = (textBox1.Text ?? string.Empty).Split(new[] { '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var linha in linhas)
                {
                    var p = linha.Trim();
                    // The match is case-insensitive and includes the '=', so "IPX=..." never
                    // matches IP. The first match wins. "IP=" with nothing after it returns an
                    // empty string, not the default.
                    if (p.ToUpper().StartsWith(chave.ToUpper() + "="))
                        return p.Substring(chave.Length + 1).Trim();
                }
            }
            catch { }
            // Reached when no line matches, and also when any exception was swallowed above.
            return padrao;
        }

        #endregion
    }
}
