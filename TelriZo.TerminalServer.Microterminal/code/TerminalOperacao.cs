/*
 * Runs one microterminal session as a key-by-key state machine. TrataBuf logs each byte, applies
 * the comanda prefix gate and routes the key by Processo (0 typing, 1 item browsing, 2 function
 * menu, 3 people count). For steps 0 and 2 it also routes by terminal type. Typed keys build
 * TextoDigitado until Enter sends it to Logar or to TrataDados, whose service call opens a comanda
 * or adds a product and yields the order number kept in Pedido. Weighed products wait in
 * SolicitaBalanca until PesoCapturado supplies the weight. The other public methods run one
 * service call on Pedido and print a two-line result.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.servicos;
using TelriZo.TerminalServer.Microterminal.code.interfaces;
using TelriZo.TerminalServer.Microterminal.Properties;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Data;
using TelriZo.TerminalServer.Classe.linq;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
namespace TelriZo.TerminalServer.Microterminal.code
{
    /// <summary>
    /// Holds one attendant session on the Terminal given to the constructor. Keys arrive through
    /// TrataBuf and a weight through PesoCapturado; the instance methods read or reset the shared
    /// properties below.
    /// </summary>
    public class TerminalOperacao
    {
        /// <summary>
        /// Order number returned by the service; 0 means no open order, and most actions fall back
        /// to TelaProcesso0 when it is not positive.
        /// </summary>
        public int Pedido { get; set; }
        /// <summary>
        /// Set when a key equal to CfgTerminal.CfgPrefixo arrives. With ValidarPrefixo on, TrataBuf
        /// drops a logged-in user's keys until this is set or Comanda is known; TrataDados clears
        /// it once a comanda is accepted.
        /// </summary>
        public bool PrefixoDigitado { get; set; }
        /// <summary>
        /// Full text, prefix included, of the last comanda accepted by TrataDados;
        /// TelaInicialProduto shows it on the first display line.
        /// </summary>
        public string Comanda { get; set; }
        /// <summary>
        /// Logged-in attendant. Null or empty means nobody is logged in, which switches Texto,
        /// EnterTerm and BackSpaceTerm to password handling.
        /// </summary>
        public string Usuario { get; set; }
        /// <summary>
        /// Characters accepted so far. Every reset here sets it to empty rather than null, because
        /// BackSpaceTerm and TcpProcesso0 read its Length directly.
        /// </summary>
        public string TextoDigitado { get; set; }
        public string VariavelSalaoSetor { get; set; }
        /// <summary>
        /// Backing field for Processo, the current step of the key state machine.
        /// </summary>
        private int _processo;
        /// <summary>
        /// True once TelaProcesso0 has drawn the idle screen. While it is false, the next step-0
        /// key with nothing typed redraws that screen first. Only TelaProduto and the Processo
        /// setter clear it.
        /// </summary>
        private bool xAtualizouTelaProc0;

        /// <summary>
        /// Current step: 0 typing or login, 1 browsing or confirming an item cancellation, 2
        /// function menu, 3 entering the number of people.
        /// </summary>
        public int Processo
        {
            get { return _processo; }
            set
            {
                // Moving to 0 from another step forces an idle-screen redraw on the next key.
                // Assigning 0 when the step is already 0 keeps the flag, so LimparVariaveis does
                // not undo a fresh draw.
                if (_processo != value && value == 0)
                {
                    xAtualizouTelaProc0 = false;
                }
                _processo = value;
            }
        }

        /// <summary>
        /// Id of the order item selected for cancellation, 0 when none. PreencherItem and
        /// LocalizarItem(string) set it and CancelarItem reads it.
        /// </summary>
        public int IdItem { get; set; }
        /// <summary>
        /// Cached item rows of the current order used for browsing. Null makes LocalizarItem fetch
        /// them again, which is why CancelarItem and the step-1 exit clear it.
        /// </summary>
        public DataTable Itens { get; set; }
        /// <summary>
        /// Browse cursor into Itens, held between -1 and Itens.Rows.Count. Both ends are sentinel
        /// positions that show the start or end message instead of a row.
        /// </summary>
        public int ItensCount { get; set; }

        /// <summary>
        /// Display device; its concrete type selects the Gertec or TCP key map in TrataBuf.
        /// </summary>
        public AbsMicroTerminal Terminal { get; private set; }

        /// <summary>
        /// Listener passed to the constructor. It receives each change of the typed text
        /// (TextoCompleto) and each weight request (Balanca); every call checks for null, so a null
        /// listener is accepted.
        /// </summary>
        private event ExecutarComando logTerminal;
        /// <summary>
        /// The string value is the typed text, masked before login, or empty for a Balanca request.
        /// </summary>
        public delegate void ExecutarComando(TpComando comando, string valor);
        /// <summary>
        /// Only TextoCompleto and Balanca are raised in this class.
        /// </summary>
        public enum TpComando
        {
            InicializaServer,
            FinalizaServer,
            LimparTela,
            IrLinha,
            TextoCompleto,
            Balanca,
        }

        /// <summary>
        /// Keeps the device and listener and starts an empty session. Usuario stays null, so the
        /// first screen asks for an attendant.
        /// </summary>
        public TerminalOperacao(AbsMicroTerminal term, ExecutarComando logTerminal)
        {
            this.Terminal = term;
            this.logTerminal = logTerminal;
            // Makes TextoDigitado empty instead of null before any key arrives.
            LimparVariaveis();
        }

        /// <summary>
        /// Byte overload: turns the key code into the character with the same code and filters it,
        /// giving that character or an empty string.
        /// </summary>
        public static String CStringNumerosSimbolos(byte xValor)
        {
            try
            {
                char charSaida = Convert.ToChar(xValor);
                return CStringNumerosSimbolos(charSaida.ToString());
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Keeps only digits and the characters / - + * , . X x, in their original order; for
        /// example "2x15a" gives "2x15". A null input throws inside the loop and is caught,
        /// returning an empty string.
        /// </summary>
        public static String CStringNumerosSimbolos(String xValor)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (char letter in xValor)
                {
                    string xLetra = letter.ToString();

                    if (xLetra == "0" || xLetra == "1" || xLetra == "2" || xLetra == "3" || xLetra == "4" || xLetra == "5" ||
                        xLetra == "6" || xLetra == "7" || xLetra == "8" || xLetra == "9" || xLetra == "0" ||
                        xLetra == "/" || xLetra == "-" || xLetra == "+" || xLetra == "*" || xLetra == "," || xLetra == "." ||
                        xLetra == "X" || xLetra == "x")
                    {
                        sb.Append(xLetra);
                    }
                }
                xValor = sb.ToString();
            }
            catch
            {
                xValor = "";
            }
            return xValor;
        }
        public void TrataBuf(byte xBuf, bool xAtualizarTela, GlobalData.TerminalConfig terminalConfig)
        {
            // Log text is the key as a character followed by its numeric code, so 'A' is logged as
            // "A(65)".
            string xTecla = ((char)xBuf) + "(" + Convert.ToInt32(xBuf) + ")";
            // Before login every accepted character belongs to the password, so the log records
            // '#' instead of the key.
            if (string.IsNullOrEmpty(Usuario) && !string.IsNullOrEmpty(CStringNumerosSimbolos(xBuf)))
            {
                xTecla = "#";
            }
            // Every key is logged here, including keys that the prefix gate below then discards.
            Log.SalvarLogDia("Microterminal-Digitado", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " " + xTecla);

            // After this swap a '.' key follows the ',' (44) entries in the key maps below; in
            // TcpProcesso0 that means it starts a comanda when no order is open.
            if (xBuf == 0x2E) { xBuf = 0x2C; } // TROCAR .(PONTO) POR ,(VIRGULA)

            // The test runs after the swap, so a prefix configured as ',' is matched by both ','
            // and '.'.
            if (Convert.ToChar(xBuf).ToString() == CfgTerminal.CfgPrefixo)
            {
                PrefixoDigitado = true;
            }

            // With ValidarPrefixo set, a logged-in user must start with the prefix key or already
            // have a comanda; other keys return here unprocessed. Before login nothing is blocked,
            // so the password can be typed.
            if (!string.IsNullOrEmpty(Usuario) && terminalConfig.ValidarPrefixo && !PrefixoDigitado && string.IsNullOrEmpty(Comanda))
            {
                return;
            }

            // A Processo value other than 0 to 3 ignores the key.
            switch (Processo)
            {
                case 0: //INICIAR TERMINAL
                    {

                        // A key code of 0 always redraws. Otherwise the screen is redrawn only
                        // when nothing is typed and it has not been drawn since the last return to
                        // step 0. The key itself is still handled below.
                        if (xBuf == 0 || (Converte.ParseString(TextoDigitado).Length == 0 && !xAtualizouTelaProc0))
                        {
                            TelaProcesso0();
                        }
                        // This is an exact type comparison, so an instance of a class derived from
                        // either terminal type matches neither branch and the key is ignored.
                        if (Terminal.GetType() == typeof(GertecTerminal))
                        {
                            GertecProcesso0(xBuf, xAtualizarTela);
                        }
                        else if (Terminal.GetType() == typeof(TcpTerminal))
                        {
                            TcpProcesso0(xBuf, xAtualizarTela);
                        }
                        break;
                    }
                // Step 1 is entered from PreencherItem or LocalizarItem(string) while an item is
                // on screen.
                case 1:
                    {
                        switch (xBuf)
                        {
                            // Backspace moves to the previous cached item.
                            case 8:
                                {
                                    LocalizarItem(false);
                                    break;
                                }
                            // Enter moves to the next cached item.
                            case 13:
                                {
                                    LocalizarItem(true);
                                    break;
                                }
                            // '1' cancels the selected item, and CancelarItem also drops the
                            // cached list. With no selection, as on a start or end sentinel, it
                            // only returns to step 0.
                            case 49:
                                {
                                    if (Converte.CInt(IdItem) > 0)
                                    {
                                        CancelarItem();
                                        IdItem = 0;
                                    }
                                    Processo = 0;
                                    break;
                                }
                            // Any other key leaves browsing: the order screen is redrawn and the
                            // cache and cursor are reset, so the next browse fetches fresh rows.
                            default:
                                {
                                    TelaInicialProduto();
                                    Itens = null;
                                    ItensCount = 0;
                                    IdItem = 0;

                                    Processo = 0;
                                    break;
                                }
                        }
                        break;
                    }
                // Step 2 is the function menu opened by MaisItemTerm.
                case 2:
                    {
                        if (Terminal.GetType() == typeof(GertecTerminal))
                        {
                            GertecProcesso2(xBuf, xAtualizarTela);
                        }
                        else if (Terminal.GetType() == typeof(TcpTerminal))
                        {
                            // Only the TCP map receives NaoImprimir, which lets IniciarProcesso
                            // mark items directly instead of calling the confirmation service.
                            TcpProcesso2(xBuf, xAtualizarTela, terminalConfig.NaoImprimir);
                        }
                        break;
                    }
                case 3:
                    {
                        // Step 3 collects the number of people for closing the order.
                        Processo3(xBuf, xAtualizarTela);
                        break;
                    }
            }
        }
        #region CONFIRMAÇÃO DOS PROCESSSOS
        /// <summary>
        /// Idle screen: the current order's total when an order is open, else the login or comanda
        /// prompt. The TelaInicial branch runs only with Pedido at 0 and also resets the rest of
        /// the session through LimparVariaveis. The flag set at the end stops TrataBuf from
        /// redrawing again in step 0.
        /// </summary>
        void TelaProcesso0()
        {
            if (Pedido > 0)
            {
                TelaInicialProduto();
            }
            else
            {
                TelaInicial();
            }
            xAtualizouTelaProc0 = true;
        }
        /// <summary>
        /// Gertec key map for step 0. Codes are ASCII values, and letter pairs such as 'c'/'C' or
        /// 'd'/'D' give the same action; unlisted codes are ignored.
        /// </summary>
        void GertecProcesso0(byte xBuf, bool xAtualizarTela)
        {
            switch (xBuf)
            {
                // CONFIGURACOES DO BOTAO BACKSPACE
                case 08:
                    {
                        BackSpaceTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO ENTER
                case 13:
                    {
                        EnterTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO COMANDA
                case 99:
                // 'c', 'C' or '/' start a comanda number with the configured prefix.
                case 67:
                case 47: // PADRAO (/)
                    {
                        ComandaTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO ESC
                case 27:
                    {
                        EscTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO DESCE ITEM
                case 45:
                // '-', 'D' or 'd' browse the order items.
                case 68:
                case 100:
                    {
                        MenosItemTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO SOBE ITEM
                case 43:
                // '+', 'F' or 'f' open the function menu, or request a weight when text is typed.
                case 70:
                case 102:
                    {
                        MaisItemTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO DIGITACAO
                case 42:
                // Digits, '*', ',', '.' and 'X'/'x' go to Texto, which applies the login and
                // filter rules.
                case 44:
                case 46:
                case 48: //0
                case 49: //1
                case 50: //2
                case 51: //3
                case 52: //4
                case 53: //5
                case 54: //6
                case 55: //7
                case 56: //8
                case 57: //9
                case 88:
                case 120:
                    {
                        Texto(xBuf, xAtualizarTela);
                        break;
                    }
            }
        }
        /// <summary>
        /// TCP key map for step 0. Compared with the Gertec map, ',' doubles as the comanda key,
        /// ESC can open the function menu, code 28 takes the place of '+', and '+', '-' and '/' are
        /// ignored.
        /// </summary>
        void TcpProcesso0(byte xBuf, bool xAtualizarTela)
        {
            switch (xBuf)
            {
                // CONFIGURACOES DO BOTAO E-BALANÇA
                case 03:
                    {
                        ComNaoEncontrada();
                        break;
                    }
                // CONFIGURACOES DO BOTAO BACKSPACE
                case 08:
                    {
                        BackSpaceTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO ENTER
                case 13:
                    {
                        EnterTerm();
                        break;
                    }
                // CONFIGURACOES DO BOTAO COMANDA
                case 44:
                    {
                        // ',' starts a comanda only while no order is open. Inside an order it is
                        // typed as a decimal comma, for example in a quantity.
                        if (Pedido == 0)
                        {
                            ComandaTerm();
                        }
                        else
                        {
                            Texto(xBuf, xAtualizarTela);
                        }
                        break;
                    }
                // CONFIGURACOES DO BOTAO ESC
                case 27:
                    {
                        // ESC with no order and text typed clears the text. Otherwise, when the
                        // servidor_tcp_tipo setting is 0, ESC acts as the function-menu key and
                        // requests a weight if text is typed; any other setting uses the normal
                        // ESC handling.
                        if (Pedido <= 0 && TextoDigitado.Length != 0)
                        {
                            EscTerm();
                        }
                        else if (Settings.Default.servidor_tcp_tipo == 0)
                        {
                            MaisItemTerm();
                        }
                        else
                        {
                            EscTerm();
                        }
                        break;
                    }
                // CONFIGURACOES DO BOTAO DESCE ITEM
                case 28:
                    {
                        // Code 28 opens the function menu, or requests a weight if text is typed.
                        MaisItemTerm();
                        break;
                    }
                // '+', '-' and '/' are swallowed on TCP terminals.
                case 43:
                case 45:
                case 47:
                    {
                        break;
                    }
                // CONFIGURACOES DO BOTAO DIGITACAO
                case 42:
                // Same typing set as the Gertec map minus ',', which is handled above.
                case 46:
                case 48: //0
                case 49: //1
                case 50: //2
                case 51: //3
                case 52: //4
                case 53: //5
                case 54: //6
                case 55: //7
                case 56: //8
                case 57: //9
                case 88:
                case 120:
                    {
                        Texto(xBuf, xAtualizarTela);
                        break;
                    }
            }
        }
        /// <summary>
        /// Gertec function menu. Each key runs one order action and returns to step 0, except '2',
        /// which moves to step 3.
        /// </summary>
        void GertecProcesso2(byte xBuf, bool xAtualizarTela)
        {
            switch (xBuf)
            {
                // '+', 'F' or 'f' confirm the order through IniciarProcesso. Processo is set to 0
                // before the call, so the menu is left whatever the call shows.
                case 43:
                case 70:
                case 102:
                    {
                        Processo = 0;
                        IniciarProcesso();
                        break;
                    }
                // '1' shows the item count and total.
                case 49:
                    {
                        Processo = 0;
                        TotalComanda();
                        break;
                    }
                // '2' asks for the number of people. With no open order it only redraws the idle
                // screen and stays in step 2, so the next key is read as a menu key again.
                case 50:
                    {
                        if (Pedido > 0)
                        {
                            Processo = 3;
                            Terminal.LimparTela();
                            Terminal.EnviarTexto("QTD DE PESSOAS", 1, true);
                            TextoDigitado = string.Empty;
                            Terminal.IrLinha(2);
                        }
                        else
                        {
                            TelaProcesso0();
                        }
                        break;
                    }

                // '3' reopens the order.
                case 51:
                    {
                        SolicitarReabrir();
                        Processo = 0;
                        break;
                    }
                // '4' prints the order.
                case 52:
                    {
                        Imprimir();
                        Processo = 0;
                        break;
                    }
                // '9' logs off. TelaInicial shows the attendant prompt and clears the session,
                // then the screen is replaced by the logoff message.
                case 57:
                    {
                        Usuario = string.Empty;
                        Pedido = 0;
                        TelaInicial();
                        Terminal.LimparTela();
                        Terminal.EnviarTexto("LOGOFF EFETUADO", 1, true);
                        Processo = 0;
                        break;
                    }
                // Any other key closes the menu and redraws the idle screen.
                default:
                    {
                        Processo = 0;
                        TelaProcesso0();
                        break;
                    }
            }
        }
        /// <summary>
        /// TCP function menu. It works like the Gertec one, but ESC and Enter confirm and close the
        /// order in place of '+', and Backspace goes to item browsing; naoImprimir is passed on to
        /// IniciarProcesso.
        /// </summary>
        void TcpProcesso2(byte xBuf, bool xAtualizarTela, bool naoImprimir)
        {
            switch (xBuf)
            {
                case 27:
                    {
                        IniciarProcesso(naoImprimir);
                        if (!string.IsNullOrEmpty(Usuario) && Settings.Default.logoff_rapido)
                        {
                            Usuario = string.Empty;

                        }
                        // The order is confirmed before LimparVariaveis, because confirming needs
                        // Pedido and clearing sets it back to 0. The optional quick logoff clears
                        // only Usuario, and only after the confirmation, which runs under the
                        // user's name.
                        LimparVariaveis();
                        Processo = 0;
                        TelaProcesso0();
                        break;
                    }
                // Enter confirms and clears the order like ESC, but never logs off.
                case 13:
                    {
                        Processo = 0;
                        IniciarProcesso(naoImprimir);
                        LimparVariaveis();
                        TelaProcesso0();
                        break;
                    }
                // For a logged-in user Backspace leaves the menu into item browsing, or into the
                // idle screen when no order is open; otherwise the step stays at 2.
                case 8:
                    {
                        MenosItemTerm();
                        break;
                    }
                // The remaining keys behave as in GertecProcesso2.
                case 49:
                    {
                        Processo = 0;
                        TotalComanda();
                        break;
                    }
                case 50:
                    {
                        if (Pedido > 0)
                        {
                            Processo = 3;
                            Terminal.LimparTela();
                            Terminal.EnviarTexto("QTD DE PESSOAS", 1, true);
                            TextoDigitado = string.Empty;
                            Terminal.IrLinha(2);
                        }
                        else
                        {
                            TelaProcesso0();
                        }
                        break;
                    }

                case 51:
                    {
                        SolicitarReabrir();
                        Processo = 0;
                        break;
                    }
                case 52:
                    {
                        Imprimir();
                        Processo = 0;
                        break;
                    }
                case 57:
                    {
                        Usuario = string.Empty;
                        Pedido = 0;
                        TelaInicial();
                        Terminal.LimparTela();
                        Terminal.EnviarTexto("LOGOFF EFETUADO", 1, true);
                        Processo = 0;
                        break;
                    }
                default:
                    {
                        Processo = 0;
                        TelaProcesso0();
                        break;
                    }
            }
        }

        /// <summary>
        /// People-count entry: typing keys build the count, Enter submits it and ESC abandons it;
        /// unlisted keys are ignored.
        /// </summary>
        void Processo3(byte xBuf, bool xAtualizarTela)
        {
            switch (xBuf)
            {
                // CONFIGURACOES DO BOTAO DIGITACAO
                case 42:
                case 44:
                case 46:
                case 48: //0
                case 49: //1
                case 50: //2
                case 51: //3
                case 52: //4
                case 53: //5
                case 54: //6
                case 55: //7
                case 56: //8
                case 57: //9
                    {
                        Texto(xBuf, xAtualizarTela);
                        // The listener receives the full text from Texto, then this single
                        // character.
                        if (logTerminal != null) logTerminal(TpComando.TextoCompleto, Convert.ToChar(xBuf).ToString());
                        break;
                    }
                case 13:
                    {

                        // Converte.CInt of the typed text gives the count, and any entry that does
                        // not yield a positive number closes for 1. For example, "4" requests
                        // closing for 4 people.
                        if (Converte.CInt(TextoDigitado) > 0)
                        {
                            int iPessoa = Converte.CInt(TextoDigitado);
                            if (iPessoa > 0)
                            {
                                SolicitarFechamento(iPessoa);
                            }
                            else
                            {
                                SolicitarFechamento(1);
                            }
                        }
                        else
                        {
                            SolicitarFechamento(1);
                        }
                        // The step ends whatever the service answers. Pedido is kept, so the order
                        // stays selected on this terminal.
                        IdItem = 0;
                        Processo = 0;
                        TextoDigitado = string.Empty;
                        break;
                    }
                // CONFIGURACOES DO BOTAO MENU
                case 27:
                    {
                        // ESC returns to the prompt; TelaInicial also clears Pedido and the rest
                        // of the session.
                        TelaInicial();
                        TextoDigitado = string.Empty;
                        IdItem = 0;
                        Processo = 0;
                        break;
                    }
                // CONFIGURACOES DO BOTAO DESCE ITEM
                case 41:
                // These keys are explicitly ignored in step 3.
                case 43:
                case 45:
                case 47:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Trata texto de digitação e envia para o display configurado
        /// </summary>
        void Texto(byte xBuf, bool xAtualizarTela)
        {
            // Before login, ',' and '.' never enter the password. With login_senha on, the
            // separators '*', 'X' and 'x' are dropped too, so the text reaches Logar without a
            // separator and is taken whole as the password.
            if (string.IsNullOrEmpty(Usuario))
            {
                if (xBuf == 44 || xBuf == 46)
                {
                    return;
                }
                if ((xBuf == 42 || xBuf == 88 || xBuf == 120) && Settings.Default.login_senha)
                {
                    return;
                }
                else
                {
                    TextoDigitado += CStringNumerosSimbolos(xBuf);
                }
                // Masked copy with characters replaced by '#'. Both the display and the listener
                // get this copy, so the password is not echoed.
                string xTextoSenha = Regex.Replace(TextoDigitado, @"([\w-\W-\d-\s])", @"#");
                if (xAtualizarTela)
                {
                    Terminal.EnviarTexto(xTextoSenha);
                }
                if (logTerminal != null)
                    logTerminal(TpComando.TextoCompleto, xTextoSenha);
            }
            else
            {
                // After login the filtered character is appended and the whole text is echoed
                // unmasked.
                TextoDigitado += CStringNumerosSimbolos(xBuf);
                if (xAtualizarTela)
                {
                    Terminal.EnviarTexto(TextoDigitado);
                }
                if (logTerminal != null)
                    logTerminal(TpComando.TextoCompleto, TextoDigitado);
            }
        }
        /// <summary>
        /// Chama metodo de localizar item quando acionada tecla +
        /// </summary>
        void MaisItemTerm()
        {
            // Only for a logged-in user. With nothing typed it opens the function menu (step 2)
            // and shows the prompt above an empty second line; with text typed, that text is taken
            // as a product code to weigh.
            if (!string.IsNullOrEmpty(Usuario))
            {
                if (string.IsNullOrEmpty(TextoDigitado))
                {
                    Processo = 2;
                    Terminal.EnviarTexto("DIGITE A FUNCAO", 1, true);
                    Terminal.EnviarTexto(TextoDigitado, 2, true);
                }
                else
                {
                    SolicitaBalanca();
                }
            }
        }

        /// <summary>
        /// Localiza item (-)
        /// </summary>
        void MenosItemTerm()
        {
            // Clears the typed text, then either returns to the idle screen when no order is open
            // or browses the order's items, starting from the first one when the list is not
            // cached.
            if (!string.IsNullOrEmpty(Usuario))
            {
                TextoDigitado = string.Empty;

                if (Pedido <= 0)
                {
                    Processo = 0;
                    TelaProcesso0();
                    return;
                }

                if (!string.IsNullOrEmpty(TextoDigitado))
                {
                    LocalizarItem(TextoDigitado);
                }
                else
                {
                    LocalizarItem(true);
                }
            }
        }
        /// <summary>
        /// Limpa buffer de entrada quando acionado tecla escape
        /// </summary>
        void EscTerm()
        {
            // Two-stage escape: a press with text typed only clears the text. A press with nothing
            // typed logs off when logoff_rapido is on, or else discards the open order. Both paths
            // redraw the screen and notify the listener.
            if (!string.IsNullOrEmpty(TextoDigitado))
            {
                TextoDigitado = string.Empty;
            }
            else
            {
                if (!string.IsNullOrEmpty(Usuario) && Settings.Default.logoff_rapido)
                {
                    Usuario = string.Empty;
                    Pedido = 0;
                }
                else if (Pedido > 0)
                {
                    LimparVariaveis();
                }
            }
            TelaProcesso0();
            if (logTerminal != null)
                logTerminal(TpComando.TextoCompleto, TextoDigitado);
        }
        /// <summary>
        /// Informa que comanda não foi encontrada
        /// </summary>
        void ComNaoEncontrada()
        {
            TextoDigitado = string.Empty;
            Terminal.EnviarTexto("ERRO COMUNICACAO", 2, false);
        }

        /// <summary>
        /// Adiciona caracter para encontar comanda
        /// </summary>
        void ComandaTerm()
        {
            if (!string.IsNullOrEmpty(Usuario))
            {
                TextoDigitado = CfgTerminal.CfgPrefixo;
                Terminal.EnviarTexto(TextoDigitado, 2, false);
            }
        }
        /// <summary>
        /// Trata dados do tipo entrada
        /// </summary>
        void EnterTerm()
        {
            // Before login the text is the login entry, cleared whether or not Logar succeeds.
            // After login a blank entry redraws the idle screen; otherwise TrataDados handles it.
            // The text is kept only when the product needs weighing, so PesoCapturado can put the
            // weight in front of it.
            if (string.IsNullOrEmpty(Usuario))
            {
                Logar(TextoDigitado);
                TextoDigitado = string.Empty;
            }
            else
            {
                if (string.IsNullOrEmpty(Converte.CString(TextoDigitado, 100)))
                {
                    TelaProcesso0();
                }
                else
                {
                    bool produtoPesado;
                    TrataDados(TextoDigitado, false, out produtoPesado);
                    if (!produtoPesado)
                    {
                        TextoDigitado = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Removes the last character, if any, and sends a backspace to the display even when the
        /// text was already empty.
        /// </summary>
        void BackSpaceTerm()
        {
            if (TextoDigitado.Length > 0)
                TextoDigitado = TextoDigitado.Substring(0, TextoDigitado.Length - 1);
            Terminal.Backspace();
            if (!string.IsNullOrEmpty(Usuario))
            {
                if (logTerminal != null)
                    logTerminal(TpComando.TextoCompleto, TextoDigitado);
            }
            else
            {
                // Before login the listener gets the masked text, as in Texto.
                string _TextoDigitado = Regex.Replace(TextoDigitado, @"([\w-\W-\d-\s])", @"#");
                if (logTerminal != null)
                    logTerminal(TpComando.TextoCompleto, _TextoDigitado);
            }
        }

        #endregion

        /// <summary>
        /// Solicita que a balança envie o peso configurado
        /// </summary>
        public void SolicitaBalanca()
        {
            // Needs a product code in TextoDigitado. It notifies the listener, then blocks the
            // calling thread for 1 s before and 0.5 s after the scale request.
            try
            {
                if (string.IsNullOrEmpty(TextoDigitado))
                {
                    Terminal.EnviarTexto("DIGITE O CODIGO", true);
                    return;
                }
                Terminal.EnviarTexto("AGUARDANDO PESO", 2);
                if (logTerminal != null) logTerminal(TpComando.Balanca, "");
                System.Threading.Thread.Sleep(1000);
                Terminal.SolicitaBalanca();
                System.Threading.Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO TRATA DADOS: " + ex.Message);
                Terminal.EnviarTexto("ERRO SOLICITAR PESO", true);
            }
        }
        /// <summary>
        /// Mostra tela inicial quando agarda o login do usuario ou a passagem da comanda
        /// </summary>
        public void TelaInicial()
        {
            // Shows the attendant prompt when nobody is logged in, else the comanda prompt, then
            // clears the whole order state through LimparVariaveis. Any exception is swallowed.
            try
            {
                Terminal.LimparTela();
                if (string.IsNullOrEmpty(Usuario))
                {
                    Terminal.EnviarTexto("DIGITE ATENDENTE", 1);
                }
                else
                {
                    Terminal.EnviarTexto("PASSE A COMANDA", 1);
                }
                Terminal.IrLinha(2);
                LimparVariaveis();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Limpa variaveis de uso do terminal
        /// </summary>
        void LimparVariaveis()
        {
            // Resets everything except Usuario, so the attendant stays logged in. Processo goes
            // through its setter, which re-arms the idle redraw when leaving another step.
            Pedido = 0;
            TextoDigitado = string.Empty;
            Comanda = string.Empty;
            PrefixoDigitado = false;
            Processo = 0;
            IdItem = 0;
            Itens = null;
            ItensCount = 0;
        }
        /// <summary>
        /// Mostra tela de pedido com total e nro de pessoas
        /// </summary>
        public void TelaInicialProduto()
        {
            // Fetches the order from the service. With no row the display shows NAO ENCONTRADO and
            // Pedido stays as it is.
            try
            {
                Terminal.LimparTela();
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno = string.Empty;
                int xRetNumero = 0;
                DataTable tbPed = term.LocalizarPedido(Converte.CString(Usuario, 0), Pedido, out xRetorno, out xRetNumero);
                if (tbPed == null || tbPed.Rows.Count <= 0)
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("NAO ENCONTRADO", 1);
                    Terminal.IrLinha(2);
                    return;
                }
                decimal vTotal = Converte.CDecimal(tbPed.Rows[0]["ped_vProd"], 2);
                int qtdPessoas = Converte.CInt(tbPed.Rows[0]["ped_qtdItens"]);

                // This local hides the Comanda property for the rest of the method.
                string Comanda = Converte.CString(this.Comanda, 10);
                string sTotal = " R$ " + vTotal.ToString("F2");
                Terminal.EnviarTexto(Comanda + Alinhamento.AlinhaDireita(sTotal, " ", (Terminal.Colunas - (Comanda.Length))), 1);
                Terminal.EnviarTexto("", 2, true);
                Terminal.IrLinha(2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses a product line from the service: text before " x " is the quantity, text after it
        /// up to the '$' is the description, and the price runs from one character before '$'.
        /// Without " x " the quantity is 1. Without a '$', or with '$' at position 0, no price is
        /// shown.
        /// </summary>
        public void TelaProduto(string xProduto, decimal? xVUnCom)
        {
            try
            {
                Terminal.LimparTela();

                int iTrata = xProduto.IndexOf("$");
                int iSepara = xProduto.IndexOf(" x ");
                if (iTrata <= 0)
                {
                    iTrata = xProduto.Length;
                }
                string sProduto = string.Empty;
                string sQtd = string.Empty;
                if (iSepara > 0)
                {
                    // The description starts three characters after the start of " x " and ends
                    // before the character just in front of '$'. The quantity drops the last
                    // character before " x ".
                    sProduto = Converte.ParseString(xProduto.Substring(iSepara + 3, iTrata - (iSepara + 4)));
                    sQtd = Converte.ParseString(xProduto.Substring(0, iSepara - 1));
                }
                else
                {
                    // Without a separator the description likewise ends before the character in
                    // front of '$', or before the last character when there is no '$'.
                    sProduto = Converte.ParseString(xProduto.Substring(0, iTrata - 1));
                    sQtd = "1";
                }

                if (iTrata != xProduto.Length)
                {
                    // Second line: quantity, " X " and the price in the remaining columns. On a
                    // 16-column display with quantity "2", the price gets 16 - (3 + 1) = 12
                    // columns.
                    string xQtd = Converte.ToDecimal(sQtd, 4).ToString("G0");
                    sQtd = xQtd + " X " + Alinhamento.AlinhaDireita(xProduto.Substring(iTrata - 1), " ", (Terminal.Colunas - (3 + xQtd.Length)));
                }
                Terminal.EnviarTexto(sProduto, 1);
                Terminal.EnviarTexto(sQtd, 2);

                // A price goes to the scale only for weighed products; TrataDados passes null
                // otherwise.
                if (xVUnCom != null)
                {
                    Terminal.EnviarPrecoBalanca(xVUnCom.Value);
                }
                // Clears the drawn flag, so a later step-0 key with nothing typed restores the
                // order screen.
                this.xAtualizouTelaProc0 = false;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Trata quantidade gerada pela balança
        /// </summary>
        /// <param name="xQuantidade">Quantidade gerada pela balança</param>
        public void PesoCapturado(decimal xQuantidade)
        {
            // A weight of zero or less is treated as an unstable scale: the pending code is
            // dropped and the scale price is reset to 0.
            try
            {
                if (Converte.CDecimal(xQuantidade, 3) <= Converte.CDecimal("0.000", 3))
                {
                    Terminal.EnviarTexto("BALANCA INSTAVEL", 2, true);
                    TextoDigitado = string.Empty;
                    Terminal.EnviarPrecoBalanca(0.0M);
                    return;
                }

                // Builds "weight*code" with three decimals for TrataDados. A 0.75 weight for code
                // 123 gives "0.750*123", with the decimal separator of the current culture.
                string xTexto = xQuantidade.ToString("F3") + "*" + TextoDigitado;
                bool pesado = false;
                TrataDados(xTexto, true, out pesado);
                // The pending code is cleared whatever TrataDados reports.
                TextoDigitado = string.Empty;
            }
            catch
            {
                Terminal.EnviarTexto("ERRO SALVAR PRODUTO", true);
            }
        }
        /// <summary>
        /// Trata dados gerados pela digitação
        /// </summary>
        /// <param name="xTexto">QTD*PRODUTO/COMANDA</param>
        public void TrataDados(string xTexto, bool xPesado, out bool produtoPesado)
        {
            // An empty text returns at once with produtoPesado false.
            if (string.IsNullOrEmpty(xTexto))
            {
                produtoPesado = false;
                return;
            }
            try
            {
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xUsuario = Converte.CString(this.Usuario, 0);
                int xPedido = Pedido;
                string xVariavelSalaoSetor = Converte.CString(Settings.Default.variavel_salaosetor, 0);
                string xResultado = string.Empty;
                int xLiberaDesconto = 0;
                decimal xQtdPeso = 0;
                // With no order and in step 0 the entry must be a comanda, so the prefix is added
                // when missing; with prefix '/', "12" becomes "/12". An entry that contains the
                // prefix anywhere is left as it is.
                if (Pedido == 0 && Processo == 0)
                {
                    if (xTexto.Length > 0 && !xTexto.Contains(CfgTerminal.CfgPrefixo))
                    {
                        xTexto = CfgTerminal.CfgPrefixo + xTexto;
                    }
                }
                // The service receives the current order (0 when none) and returns the order
                // number to keep. xLiberaDesconto and xQtdPeso come back as out values.
                xPedido = term.TrataDados(xUsuario, xTexto, xPedido, xVariavelSalaoSetor, out xResultado, out xLiberaDesconto, out xQtdPeso);
                // This exact service text means the product is sold by weight. The entry is kept
                // in TextoDigitado and the scale is asked, and PesoCapturado continues from there.
                if (xResultado == "Informe a QTDE")
                {
                    TextoDigitado = xTexto;
                    produtoPesado = true;
                    SolicitaBalanca();
                }
                else
                {
                    // A prefixed entry that yields an order becomes the current comanda.
                    // PrefixoDigitado is reset, and the gate in TrataBuf now lets keys through
                    // because Comanda is set.
                    if (xTexto.Contains(CfgTerminal.CfgPrefixo) && xPedido > 0)
                    {
                        this.Comanda = xTexto;
                        PrefixoDigitado = false;
                    }
                    // No order, or xLiberaDesconto equal to 1, is shown as an error with the
                    // service text below it. The title depends on whether the entry had the
                    // prefix, and Pedido is not updated.
                    if (xPedido <= 0 || xLiberaDesconto == 1)
                    {
                        if (xTexto.Contains(CfgTerminal.CfgPrefixo))
                        {
                            Terminal.LimparTela();
                            Terminal.EnviarTexto("ERRO COMANDA");
                            Terminal.IrLinha(2);
                            Terminal.EnviarTexto(xResultado);
                        }
                        else
                        {
                            Terminal.LimparTela();
                            Terminal.EnviarTexto("ERRO PRODUTO");
                            Terminal.IrLinha(2);
                            Terminal.EnviarTexto(xResultado);
                        }
                        produtoPesado = false;
                    }
                    else
                    {
                        // Pedido is only replaced by a positive result.
                        if (xPedido > 0)
                        {
                            Pedido = xPedido;
                        }
                        // A comanda shows the order total. A product shows the product screen,
                        // with the scale price only for weighed entries.
                        if (xTexto.Contains(CfgTerminal.CfgPrefixo))
                        {
                            TelaInicialProduto();
                            produtoPesado = false;
                        }
                        else
                        {
                            TelaProduto(xResultado, xPesado ? xQtdPeso : (decimal?)null);
                            produtoPesado = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves Pedido unchanged and reports produtoPesado false, so
                // EnterTerm clears the text.
                produtoPesado = false;
                Terminal.EnviarTexto("ERRO TRATA DADOS", true);
                Log.SalvarLogDia("Microterminal", "ERRO TRATA DADOS: " + ex.Message);
            }
        }
        /// <summary>
        /// Preenche o item encontrado na busca
        /// </summary>
        /// <param name="Proximo">Sentido de busca</param>
        public void PreencherItem(bool Proximo)
        {
            // An empty or missing list shows that the order has no items and leaves step 1.
            try
            {
                if (Itens == null || Itens.Rows.Count <= 0)
                {
                    Terminal.EnviarTexto("PEDIDO", 1, true);
                    Terminal.EnviarTexto("SEM ITENS", 2);
                    Processo = 0;
                    IdItem = 0;
                    return;
                }
                // Moves the cursor one row; the two checks below clamp it to the sentinels -1 and
                // Rows.Count. With 3 rows, Enter from 2 gives 3, shows the end message and stays
                // at 3; Backspace then returns to row 2. Enter from -1 gives row 0.
                if (Proximo)
                {
                    ItensCount++;
                }
                else
                {
                    ItensCount--;
                }
                if (ItensCount >= Itens.Rows.Count)
                {
                    Terminal.EnviarTexto("FIM DOS REGISTROS", 1, true);
                    Terminal.EnviarTexto("BACK=ANTERIOR", 2);
                    IdItem = 0;
                    ItensCount = Itens.Rows.Count;
                    return;
                }
                if (ItensCount < 0)
                {
                    Terminal.EnviarTexto("INICIO DOS REGISTROS", 1, true);
                    Terminal.EnviarTexto("ENTER=PROXIMO", 2);
                    IdItem = 0;
                    ItensCount = -1;
                    return;
                }

                string xCodProduto = "DESCONHECIDO";
                decimal xQtd = 0;
                // The shown row sets IdItem, which '1' in step 1 cancels.
                IdItem = Converte.CInt(Itens.Rows[ItensCount]["ped_idItem"]);
                xCodProduto = Converte.CString(Itens.Rows[ItensCount]["ped_codProduto"]);
                xCodProduto = Converte.CString(Itens.Rows[ItensCount]["ped_descProduto"]);
                xQtd = Converte.CDecimal(Itens.Rows[ItensCount]["ped_qCom"], 4);

                string Qtd = xQtd.ToString("G0") + " X ";

                Terminal.EnviarTexto(Qtd + Alinhamento.AlinhaEsquerda(xCodProduto, " ", (Terminal.Colunas - Qtd.Length)), 1, true);
                Terminal.EnviarTexto("1=REMOVER", 2);
                // Step 1 routes the next key to browsing or cancelling.
                Processo = 1;
            }
            catch (Exception ex)
            {
                Terminal.EnviarTexto("PREENCHER ITEM", true);
                Log.SalvarLogDia("Microterminal", "ERRO PREENCHER ITEM: " + ex.Message);
            }
        }
        /// <summary>
        /// Localiza itens na lista
        /// </summary>
        /// <param name="Proximo">Sentido de busca</param>
        public void LocalizarItem(bool Proximo)
        {
            // Reuses the cached list when it has rows. Otherwise it fetches the order items, puts
            // the cursor on the start sentinel -1 and shows the first row, so Proximo only matters
            // for a cached list.
            try
            {
                if (Itens != null && Itens.Rows.Count > 0)
                {
                    PreencherItem(Proximo);
                    return;
                }

                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                //PEDIDO ITENS
                string xRetorno = string.Empty;
                int xRetNumero = 0;

                Itens = term.LocalizarPedidoItens(Converte.CString(this.Usuario), Pedido, 0, -1, out xRetorno, out xRetNumero);
                Terminal.LimparTela();
                ItensCount = -1;
                if (Itens == null || Itens.Rows.Count < 0)
                {
                    Terminal.EnviarTexto("ITEM NÃO ENCONTRADO", 1, true);
                    Terminal.EnviarTexto(xRetorno, 2);
                    Processo = 0;
                    return;
                }

                PreencherItem(true);
            }
            catch (Exception ex)
            {
                Terminal.EnviarTexto("ERRO LOC ITEM", 1, true);
                Terminal.IrLinha(2);
                Log.SalvarLogDia("Microterminal", "ERRO LOC ITEM: " + ex.Message);
            }
        }
        /// <summary>
        /// Localiza item para cancelar na digitação de tecla (-)
        /// </summary>
        /// <param name="xCodigo">Codigo de produto, qtd*codigo</param>
        public void LocalizarItem(string xCodigo)
        {
            // Finds an item of the current order by the code text, shows its quantity and
            // description, and waits in step 1 for '1' to cancel it. When nothing is found, the
            // service message is shown and the step returns to 0.
            try
            {
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno = string.Empty;
                int xRetNumero = 0;
                int xIdItem = term.PedidoLocalizarItem(Converte.CString(this.Usuario), Pedido, xCodigo, out xRetorno, out xRetNumero);
                Terminal.LimparTela();
                if (xIdItem > 0)
                {
                    System.Data.DataTable tbProduto = term.LocalizarPedidoItem(Converte.CString(Usuario), xIdItem, out xRetorno, out xRetNumero);
                    string xCodProduto = "DESCONHECIDO";
                    decimal xQtd = 0;
                    if (tbProduto != null && tbProduto.Rows.Count > 0)
                    {
                        xCodProduto = Converte.CString(tbProduto.Rows[0]["ped_codProduto"]);
                        xCodProduto = Converte.CString(tbProduto.Rows[0]["ped_descProduto"]);
                        xQtd = Converte.CDecimal(tbProduto.Rows[0]["ped_qCom"], 4);
                    }
                    IdItem = xIdItem;
                    // Quantity with three decimals padded to 7 columns, then " X " and the
                    // description padded to 10.
                    Terminal.EnviarTexto(Alinhamento.AlinhaEsquerda(Converte.CStringDecimal(xQtd, 3), " ", 7) + " X " + Alinhamento.AlinhaEsquerda(xCodProduto, " ", 10), 1, true);
                    Terminal.EnviarTexto("CONFIRMAR CANCELAMENTO = 1", 2);
                    Processo = 1;
                }
                else
                {
                    Terminal.EnviarTexto("ITEM NÃO ENCONTRADO", 1, true);
                    Terminal.EnviarTexto(xRetorno, 2);
                    Processo = 0;
                }
            }
            catch (Exception ex)
            {
                Terminal.EnviarTexto("ERRO LOC ITEM", 1, true);
                Terminal.IrLinha(2);
                Log.SalvarLogDia("Microterminal", "ERRO TRATA DADOS: " + ex.Message);
            }
        }
        /// <summary>
        /// Cancela produto selecionado
        /// </summary>
        public void CancelarItem()
        {
            // Cancels the item in IdItem through the service. The local copy of IdItem hides the
            // property, and TrataBuf resets the property after the call.
            try
            {
                int IdItem = Converte.CInt(this.IdItem);
                Terminal.LimparTela();
                if (IdItem <= 0)
                {
                    Terminal.EnviarTexto("ERRO CANCELAR", 1, true);
                    Terminal.EnviarTexto("ITEM NAO ENCONTRADO.", 2);
                    return;
                }
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno = string.Empty;
                int xRetNumero = 0;
                if (term.PedidoItensCancelar(Converte.CString(Usuario), IdItem, out xRetorno, out xRetNumero))
                {
                    Terminal.EnviarTexto("ITEM CANCELADO", 1, true);
                    Terminal.EnviarTexto("PRESSIONE ENTER", 2);
                }
                else
                {
                    Terminal.EnviarTexto("ERRO CANCELAR", 1, true);
                    Terminal.EnviarTexto(xRetorno, 2);
                }
                // After any service answer the cached list is dropped, so the next browse fetches
                // rows again.
                ItensCount = 0;
                Itens = null;
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO CANC ITEM: " + ex.Message);
                Terminal.EnviarTexto("Erro Cancelar Item");
            }
        }

        /// <summary>
        /// Calcula total do pedido atual e escreve na tela de texto
        /// </summary>
        public void TotalComanda()
        {
            // Shows the item count and total of the current order, or the idle screen when no
            // order is open. Unlike TelaInicialProduto, it does not show the comanda.
            try
            {
                if (Pedido <= 0)
                {
                    TelaProcesso0();
                    return;
                }
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();

                string xRetorno = string.Empty;
                int xRetNumero = 0;

                System.Data.DataTable tbPed = term.LocalizarPedido(Converte.CString(this.Usuario), Pedido, out xRetorno, out xRetNumero);
                if (tbPed == null || tbPed.Rows.Count <= 0)
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("PEDIDO NAO ENCONTRADO", 2);
                    Terminal.IrLinha(2);
                    return;
                }

                decimal valor = Converte.CDecimal(tbPed.Rows[0]["ped_vProd"], 2);
                int qtdpessoas = Converte.CInt(tbPed.Rows[0]["ped_qtdItens"]);

                Terminal.LimparTela();
                Terminal.EnviarTexto("TOTAL ITENS: " + qtdpessoas.ToString(), 1);
                Terminal.EnviarTexto("TOTAL R$: " + Converte.CStringDecimal(valor, 2), 2);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO TOTAL: " + ex.Message);
                Terminal.EnviarTexto("ERRO TOTAL");
            }
        }
        /// <summary>
        /// Realiza login do usuario
        /// </summary>
        /// <param name="xTexto">ID*Usuario</param>
        public void Logar(string xTexto)
        {
            // Login entry is "code*password", also with 'X' or 'x' as separator (tried in that
            // order), or just the password when login_senha is on. For example "12*345" gives code
            // 12 and password 345. A separator at position 0 is not taken as one.
            try
            {
                if (string.IsNullOrEmpty(xTexto))
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("DIGITE ATENDENTE", 1);
                    Terminal.IrLinha(2);
                    return;
                }

                string xCodAtendente = string.Empty;
                string xSenhaAtendente = string.Empty;
                if (xTexto.IndexOf('*') > 0)
                {
                    xCodAtendente = xTexto.Substring(0, xTexto.IndexOf('*'));
                    xSenhaAtendente = xTexto.Substring(xTexto.IndexOf('*') + 1);
                }
                else if (xTexto.IndexOf('X') > 0)
                {
                    xCodAtendente = xTexto.Substring(0, xTexto.IndexOf('X'));
                    xSenhaAtendente = xTexto.Substring(xTexto.IndexOf('X') + 1);
                }
                else if (xTexto.IndexOf('x') > 0)
                {
                    xCodAtendente = xTexto.Substring(0, xTexto.IndexOf('x'));
                    xSenhaAtendente = xTexto.Substring(xTexto.IndexOf('x') + 1);
                }
                else
                {
                    // Without a separator the whole entry is the password only when login_senha is
                    // on; otherwise the prompt is shown again.
                    if (Settings.Default.login_senha)
                    {
                        xSenhaAtendente = xTexto;
                    }
                    else
                    {
                        Terminal.LimparTela();
                        Terminal.EnviarTexto("DIGITE ATENDENTE", 1);
                        Terminal.IrLinha(2);
                        return;
                    }
                }

                // A separator with nothing after it, such as "12*", shows the login hint for the
                // configured mode.
                if (string.IsNullOrEmpty(xSenhaAtendente))
                {
                    Terminal.LimparTela();

                    if (Settings.Default.login_senha)
                    {
                        Terminal.EnviarTexto("LOGIN * SENHA", 1);
                    }
                    else
                    {
                        Terminal.EnviarTexto("SENHA DE ACESSO", 1);
                    }
                    Terminal.IrLinha(2);
                    return;
                }
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno;
                int xRetNumero;

                System.Data.DataTable tbPes = null;
                // With login_senha the attendant is looked up by password alone, with code 0;
                // otherwise by code and password.
                if (Settings.Default.login_senha)
                {
                    tbPes = term.LocalizarUsuario("0", 0, string.Empty, string.Empty, xSenhaAtendente, out xRetorno, out xRetNumero);
                }
                else
                {
                    tbPes = term.LocalizarUsuario("0", Converte.CInt(xCodAtendente), string.Empty, string.Empty, xSenhaAtendente, out xRetorno, out xRetNumero);
                }

                if (tbPes == null || tbPes.Rows.Count <= 0)
                {
                    if (Program.xLog)
                        Log.SalvarLogDia("GertecServicos", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Consulta de Atendente: " + xRetorno);
                    Terminal.EnviarTexto("SENHA INVALIDA", 2);
                    Terminal.IrLinha(2);
                    return;
                }
                else
                {
                    // The name from the row becomes Usuario. TelaInicial then shows the comanda
                    // prompt and clears any order state.
                    Usuario = Converte.CString(tbPes.Rows[0]["usu_usuario"]);
                    TelaInicial();
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO LOGAR: " + ex.Message);
                Terminal.EnviarTexto("ERRO LOGIN");
            }
        }
        /// <summary>
        /// Trata o processo de fechamento
        /// </summary>
        public void SolicitarFechamento(int xNroPessoas = 1)
        {
            // Asks the service to close the current order for the given number of people. Nothing
            // is sent without an open order, and Pedido is kept either way.
            try
            {
                if (Pedido <= 0)
                {
                    TelaProcesso0();
                    return;
                }
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno = string.Empty;
                int xRetNumero = 0;
                if (term.PedidoSolicitaFechamentoClientes(Converte.CString(this.Usuario), Pedido, xNroPessoas, out xRetorno, out xRetNumero))
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("FECHAMENTO", 1);
                    Terminal.EnviarTexto("SOLICITADO", 2);
                }
                else
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("ERRO FECHAMENTO", 1, true);
                    Terminal.EnviarTexto(xRetorno, 2);
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO FECHAMENTO: " + ex.Message);
                Terminal.EnviarTexto("ERRO FECHAMENTO");
            }
        }

        /// <summary>
        /// Asks the service to reopen the current order; without an open order it only redraws the
        /// idle screen.
        /// </summary>
        public void SolicitarReabrir()
        {
            try
            {
                if (Pedido <= 0)
                {
                    TelaProcesso0();
                    return;
                }
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno = string.Empty;
                int xRetNumero = 0;
                if (term.PedidoReabrir(Converte.CString(this.Usuario), Pedido, out xRetorno, out xRetNumero))
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("PEDIDO", 1);
                    Terminal.EnviarTexto("REABERTO", 2);
                }
                else
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("ERRO REABRIR", 1, true);
                    Terminal.EnviarTexto(xRetorno, 2);
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO REABRIR: " + ex.Message);
                Terminal.EnviarTexto("ERRO REABRIR");
            }
        }
        /// <summary>
        /// Confirms the current order. With naoImprimir, every item row of the order gets
        /// ped_indProc 2 directly in the local database and the method returns without a message.
        /// Otherwise the confirmation service is called and its result shown.
        /// </summary>
        public void IniciarProcesso(bool naoImprimir = false)
        {
            try
            {
                if (Pedido <= 0)
                {
                    TelaProcesso0();
                    return;
                }

                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                if (naoImprimir)
                {
                    using (dbsaurusDataContext bd = new dbsaurusDataContext(CfgTerminal.StringConexaoLocal))
                    {
                        string xSql = "UPDATE tbPedidoItens SET ped_indProc = 2 WHERE ped_idPedido = {0}";

                        // DataContext.ExecuteCommand sends Pedido as a command parameter in place
                        // of {0}.
                        bd.ExecuteCommand(xSql, new object[] { Pedido });
                        return;
                    }
                }

                string xRetorno = string.Empty;
                int xRetNumero = 0;
                if (term.PedidoItensProcessoInicial(Converte.CString(this.Usuario), Pedido, out xRetorno, out xRetNumero))
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("PEDIDO", 1);
                    Terminal.EnviarTexto("CONFIRMADO", 2);
                }
                else
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("ERRO CONFIRMAR", 1, true);
                    Terminal.EnviarTexto(xRetorno, 2);
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO FECHAMENTO: " + ex.Message);
                Terminal.EnviarTexto("ERRO FECHAMENTO");
            }
        }
        public void Imprimir()
        {
            try
            {
                if (Pedido <= 0)
                {
                    TelaProcesso0();
                    return;
                }
                Classe.servicos.Terminal term = new Classe.servicos.Terminal();
                string xRetorno = string.Empty;
                int xRetNumero = 0;
                string xImpressora = string.Empty;

                xImpressora = Converte.CString(Settings.Default.caminho_impressora, 0);

                if (string.IsNullOrEmpty(xImpressora))
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("IMPRESSORA NAO", 1);
                    Terminal.EnviarTexto("CONFIGURADA", 2);
                    return;
                }

                if (!term.EvPedidoImprimir(Converte.CString(this.Usuario), Pedido, xImpressora, true, out xRetorno, out xRetNumero))
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto(xRetorno, 1);
                }
                else
                {
                    Terminal.LimparTela();
                    Terminal.EnviarTexto("IMPRESSAO REALIZADA", 1);
                }
                Terminal.IrLinha(2);

            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Microterminal", "ERRO IMPRIMIR: " + ex.Message);
                Terminal.EnviarTexto("ERRO IMPRIMIR");
            }
        }
    }


}
