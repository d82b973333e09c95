/*
 * Formats a non-fiscal mini receipt for one stored movement as text with printer markup tags and
 * sends it to a printer through TorleRix.Util.Impressao. The method first loads every record it
 * needs through separate helper objects, each given this instance's connection string and the two
 * master ids. It stops early with RetNumero 1 when a required record or setting is missing. It
 * then builds the store header, title, customer, items, totals, payments, delivery address and
 * footer in one StringBuilder, and an optional devolution slip in a second one that is appended at
 * the end. The printer model flags, set once at the start of the try block, decide which sections
 * appear.
 */
using TorleRix.Util;
using System;
using System.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        public partial class Movimentacao_Dados : PropriedadesService
        {
            #region Impressao
            public partial class Impressao : clPropriedades
            {
                /// <summary>
                /// Builds the receipt text for one movement and sends it to the printer. Returns
                /// the text it built. RetNumero 0 means success; 1 means failure, with the reason
                /// in RetTexto. The optional manager header and footer print once each, and the
                /// receipt body prints config_vias times.
                /// </summary>
                public string Registro_ImprimirMini(Guid? xIdMov, string xTpImp, ModeloImpressora xModeloImpressora, int xIndImposto, int xVias, int xQtdColunas, string xNomeImpressora, string xCabecalhoGerencial = "", string xRodapeGerencial = "")
                {
                    // Clears the status first so a result left from an earlier call on this
                    // instance does not leak into this one.
                    RetNumero = 0;
                    RetTexto = string.Empty;

                    // config_vias starts at 1 so the copy count is defined even when setting 935
                    // is absent. The other two variables are assigned only after their required
                    // settings are found, before any later use.
                    int config_idCadastro, 
                        config_operacao, config_vias = 1;

                    // A null movement id stops the call before any database access. The return
                    // value is an empty string and RetTexto carries the reason.
                    if (xIdMov == null)
                    {
                        RetTexto = "A Movimentação não foi Identificada.";
                        RetNumero = 1;
                        return string.Empty;
                    }

                    #region DADOS MOVIMENTACAO
                    // The movement record is the root of every later lookup. It supplies the
                    // session, the emitting store, the status code, the operator, the carrier, the
                    // number and issue date, and the extra text printed in the footer.
                    Movimentacao_Dados Dados = new Movimentacao_Dados();
                    Dados.StringConexao = this.StringConexao;
                    Dados.Id_LojaMaster = this.Id_LojaMaster;
                    Dados.Id_Master = this.Id_Master;
                    Dados.IdMov = xIdMov;
                    Dados.Registro_LocalizarID();

                    // A RetNumero of 1 from any helper lookup is turned into this method's own
                    // message. Any other value falls through and is treated as found.
                    if (Dados.RetNumero == 1)
                    {
                        RetTexto = "A Movimentação não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    #endregion

                    #region DADOS SESSAO
                    // The session id comes from the movement loaded above, so this lookup has to
                    // run after Dados.Registro_LocalizarID and not before.
                    Movimentacao_Sessao Movimentacao_Sessao = new Movimentacao_Sessao();
                    Movimentacao_Sessao.StringConexao = this.StringConexao;
                    Movimentacao_Sessao.Id_LojaMaster = this.Id_LojaMaster;
                    Movimentacao_Sessao.Id_Master = this.Id_Master;
                    // The session is looked up only to reach the till (caixa). It is not checked
                    // here; the till line is printed only if the till lookup succeeded.
                    Movimentacao_Sessao.IdSessao = Dados.IdSessao;
                    Movimentacao_Sessao.Registro_LocalizarID();
                    #endregion

                    #region DADOS CAIXA
                    // The till id is read from the session object. Caixa_Dados.RetNumero is not
                    // checked here; it is read near the end to decide whether the "PDV No." line
                    // is printed.
                    clCaixa.Caixa_Dados Caixa_Dados = new clCaixa.Caixa_Dados();
                    Caixa_Dados.StringConexao = this.StringConexao;
                    Caixa_Dados.Id_LojaMaster = this.Id_LojaMaster;
                    Caixa_Dados.Id_Master = this.Id_Master;
                    Caixa_Dados.IdCaixa = Movimentacao_Sessao.IdCaixa;
                    Caixa_Dados.Registro_LocalizarID();
                    #endregion

                    #region VERIFICACAO EMITENTE
                    // The store is taken from the movement's IdEmit. Its name, address, CNPJ, IE,
                    // CEP, number, phone and site feed the header, the delivery-address comparison
                    // and the footer. A failed store lookup reuses the movement-not-found message.
                    clConfiguracao.Loja_Dados Loja_Dados = new clConfiguracao.Loja_Dados();
                    Loja_Dados.StringConexao = this.StringConexao;
                    Loja_Dados.Id_LojaMaster = this.Id_LojaMaster;
                    Loja_Dados.Id_Master = this.Id_Master;
                    Loja_Dados.IdLoja = Dados.IdEmit;
                    Loja_Dados.Registro_LocalizarID();

                    if (Loja_Dados.RetNumero == 1)
                    {
                        RetTexto = "A Movimentação não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    #endregion

                    #region CONFIGURAÇÕES
                    // One configuration object is reused for all setting codes. Each
                    // Registro_LocalizarCod call overwrites VConfig and RetNumero, so every value
                    // must be read right after its own lookup and before the next code is
                    // requested.
                    clConfiguracao.Loja_Configuracao Loja_Configuracao = new clConfiguracao.Loja_Configuracao();
                    Loja_Configuracao.StringConexao = this.StringConexao;
                    Loja_Configuracao.Id_LojaMaster = this.Id_LojaMaster;
                    Loja_Configuracao.Id_Master = this.Id_Master;

                    Loja_Configuracao.Registro_LocalizarCod(326);
                    if (Loja_Configuracao.RetNumero == 1)
                    {
                        RetTexto = "A Configuração 326 não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    // Settings 326, 101, 102 and 111 are required. A missing setting aborts with
                    // RetNumero 1 and nothing is printed.
                    config_idCadastro = TorleRix.Util.Converte.CInt(Loja_Configuracao.VConfig);
                    #region CONFIGURACAO CASAS DECIMAIS - VALOR
                    int config_casaDecimaisQType,
                        config_casaDecimaisVlrType;
                    Loja_Configuracao.Registro_LocalizarCod(101);
                    if (Loja_Configuracao.RetNumero == 1)
                    {
                        RetTexto = "A Configuração 101 não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    // Setting 101 gives the number of decimals for unit prices on item lines. It
                    // is used both as the rounding precision and in the "F" format string.
                    // Example: a value of 3 gives "F3", so a price of 1.5 prints as 1.500.
                    config_casaDecimaisVlrType = TorleRix.Util.Converte.CInt(Loja_Configuracao.VConfig);
                    #endregion

                    #region CONFIGURACAO CASAS DECIMAIS - QUANTIDADE
                    Loja_Configuracao.Registro_LocalizarCod(102);
                    if (Loja_Configuracao.RetNumero == 1)
                    {
                        RetTexto = "A Configuração 102 não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    // Setting 102 gives the decimals for the printed quantity, which is qCom
                    // multiplied by the unit factor. Example: a value of 2 prints a quantity of 3
                    // as 3.00.
                    config_casaDecimaisQType = TorleRix.Util.Converte.CInt(Loja_Configuracao.VConfig);
                    #endregion

                    #region  CONFIGURACAO PARA VER SE VAI COMPLEXO OU NÃO
                    Loja_Configuracao.Registro_LocalizarCod(111);

                    if (Loja_Configuracao.RetNumero == 1)
                    {
                        RetTexto = "A Configuração 111 não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }

                    // The value of setting 111 is compared later with the movement's carrier id
                    // (IdTransp). The carrier line is written only when the two differ.
                    config_operacao = TorleRix.Util.Converte.CInt(Loja_Configuracao.VConfig);
                    #endregion

                    #region QTD VIAS

                    // Unlike the required settings above, this lookup is tested for RetNumero 0.
                    // Any failure simply leaves config_vias at its default.
                    Loja_Configuracao.Registro_LocalizarCod(935);

                    // Setting 935 is optional. When it is missing, the default of one copy stays.
                    if (Loja_Configuracao.RetNumero == 0)
                    {
                        config_vias = Converte.CInt(Loja_Configuracao.VConfig);
                    }

                    // A caller value above 1 always overrides the setting. Example: setting 2 with
                    // xVias 1 gives 2 copies; setting 2 with xVias 3 gives 3. A setting of 0 with
                    // xVias 0 or 1 skips the body print entirely (see the check before printing).
                    if (xVias > 1)
                        config_vias = xVias;

                    #endregion


                    #endregion

                    #region DADOS STATUS
                    Movimentacao_Status Movimentacao_Status = new Movimentacao_Status();
                    Movimentacao_Status.StringConexao = this.StringConexao;
                    Movimentacao_Status.Id_LojaMaster = this.Id_LojaMaster;
                    Movimentacao_Status.Id_Master = this.Id_Master;
                    Movimentacao_Status.IdMov = xIdMov;
                    // Reads the status entry matching the movement's current TpStatus. Its
                    // IndStatus drives the title, the item section and the payment layout.
                    Movimentacao_Status.Registro_LocalizarListCod(new System.Collections.Generic.List<int>() { Dados.TpStatus });

                    // If no status entry is found, the call stops. Later code reads IndStatus,
                    // IdUsuario and RetTextoTb from this object.
                    if (Movimentacao_Status.RetNumero == 1)
                    {
                        RetTexto = "A Movimentação não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    #endregion

                    #region DADOS DESTINATARIO
                    // Registro_LocalizarMov loads the recipient by movement id. Its name,
                    // document, registry id and address fields are used in the customer and
                    // delivery sections.
                    Movimentacao_Dest Dados_Dest = new Movimentacao_Dest();
                    Dados_Dest.StringConexao = this.StringConexao;
                    Dados_Dest.Id_LojaMaster = this.Id_LojaMaster;
                    Dados_Dest.Id_Master = this.Id_Master;
                    Dados_Dest.IdMov = xIdMov;
                    Dados_Dest.Registro_LocalizarMov();

                    if (Dados_Dest.RetNumero == 1)
                    {
                        RetTexto = "A Movimentação não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    #endregion

                    #region PRODUTOS
                    Movimentacao_Prod Movimentacao_Prod = new Movimentacao_Prod();
                    Movimentacao_Prod.StringConexao = this.StringConexao;
                    Movimentacao_Prod.Id_LojaMaster = this.Id_LojaMaster;
                    Movimentacao_Prod.Id_Master = this.Id_Master;
                    Movimentacao_Prod.IdMov = xIdMov;
                    // The item query receives xIndImposto, and ToList materialises the result. The
                    // list can then be counted, searched for unnumbered items and reordered
                    // without enumerating the query again.
                    var itens = Movimentacao_Prod.Registro_Consulta_ProdutosCupom(xIndImposto).ToList();

                    if (itens == null)
                    {
                        RetTexto = "A Movimentação não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    #endregion

                    #region DADOS TOTAL
                    // The totals are loaded with the same xIndImposto flag that filtered the
                    // items. They supply VProd, VIcmsSt, VDesc, VOutro and VNf for the total lines
                    // and the information block.
                    Movimentacao_TotalFatura Movimentacao_TotalFatura = new Movimentacao_TotalFatura();
                    Movimentacao_TotalFatura.StringConexao = this.StringConexao;
                    Movimentacao_TotalFatura.Id_LojaMaster = this.Id_LojaMaster;
                    Movimentacao_TotalFatura.Id_Master = this.Id_Master;
                    Movimentacao_TotalFatura.IdMov = xIdMov;
                    Movimentacao_TotalFatura.IndImposto = xIndImposto;
                    Movimentacao_TotalFatura.Registro_LocalizarMov();

                    // Unlike the other failed lookups, a missing total returns an empty string
                    // with RetNumero 0 and an empty RetTexto. The caller therefore sees success,
                    // while nothing has been built or printed.
                    if (Movimentacao_TotalFatura.RetNumero == 1)
                    {
                        RetNumero = 0;
                        RetTexto = "";
                        return string.Empty;
                    }
                    #endregion

                    #region DADOS FATURASPAG CONSULTA
                    Movimentacao_Pagamento.Faturas Movimentacao_Faturas = new Movimentacao_Pagamento.Faturas();
                    Movimentacao_Faturas.StringConexao = this.StringConexao;
                    Movimentacao_Faturas.Id_LojaMaster = this.Id_LojaMaster;
                    Movimentacao_Faturas.Id_Master = this.Id_Master;
                    // The appended filter selects this movement's invoices for the same
                    // xIndImposto. Each returned row must carry idFatura and vTroco columns, which
                    // the payment section reads row by row.
                    var dtConsulta = Movimentacao_Faturas.Registro_Consulta(" AND idMov = '" + xIdMov + "' AND indImposto = " + xIndImposto, "", 0);

                    if (Movimentacao_Faturas.RetNumero == 1)
                    {
                        RetTexto = "A Movimentação não foi Localizada no Banco de Dados ou foi Deletada.";
                        RetNumero = 1;
                        return string.Empty;
                    }
                    #endregion

                    #region DADOS FATURASPAG
                    // This object is not queried here. In the payment section its IdFatura is set
                    // for each invoice row before each Registro_LocalizarListFaturaPags call.
                    Movimentacao_Pagamento Movimentacao_FaturasPag = new Movimentacao_Pagamento();
                    Movimentacao_FaturasPag.StringConexao = this.StringConexao;
                    Movimentacao_FaturasPag.Id_LojaMaster = this.Id_LojaMaster;
                    Movimentacao_FaturasPag.Id_Master = this.Id_Master;
                    #endregion

                    clCadastro.Cadastro_Login Login_Autorizador = new clCadastro.Cadastro_Login();
                    Login_Autorizador.StringConexao = this.StringConexao;
                    Login_Autorizador.Id_LojaMaster = this.Id_LojaMaster;
                    Login_Autorizador.Id_Master = this.Id_Master;
                    // The supervisor login comes from the status entry's user, and the operator
                    // login comes from the movement itself.
                    Login_Autorizador.IdLogin = Movimentacao_Status.IdUsuario;
                    // Neither login lookup is checked. The Login values are only printed: the
                    // supervisor in the information block, and the operator there and in the PDV
                    // line.
                    Login_Autorizador.Registro_LocalizarID();

                    clCadastro.Cadastro_Login Login_Dados = new clCadastro.Cadastro_Login();
                    Login_Dados.StringConexao = this.StringConexao;
                    Login_Dados.Id_LojaMaster = this.Id_LojaMaster;
                    Login_Dados.Id_Master = this.Id_Master;
                    Login_Dados.IdLogin = Dados.IdOperador;
                    Login_Dados.Registro_LocalizarID();

                    // sb holds the main receipt, which is printed config_vias times and returned.
                    // sb2 holds the optional devolution slip and is appended to sb just before
                    // printing.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
                    try
                    {


                        // The four flags are derived from xModeloImpressora once and then gate the
                        // header, customer, item and payment sections. Example: Mini_SemCliente
                        // clears only isMostrarDestinatario, so the header, items and payments
                        // still print.
                        bool isMostrarEmitente = true;

                        // Mini_SemEmitente hides only the store header. Mini_Orcamento and
                        // Mini_SemItens also hide the customer, the items and the payments.
                        if (xModeloImpressora == ModeloImpressora.Mini_SemEmitente || xModeloImpressora == ModeloImpressora.Mini_Orcamento || xModeloImpressora == ModeloImpressora.Mini_SemItens)
                        {
                            isMostrarEmitente = false;
                        }

                        bool isMostrarDestinatario = true;

                        if (xModeloImpressora == ModeloImpressora.Mini_SemCliente || xModeloImpressora == ModeloImpressora.Mini_Orcamento || xModeloImpressora == ModeloImpressora.Mini_SemItens)
                        {
                            isMostrarDestinatario = false;
                        }

                        bool isMostrarItens = true;

                        if (xModeloImpressora == ModeloImpressora.Mini_Orcamento || xModeloImpressora == ModeloImpressora.Mini_SemItens)
                        {
                            isMostrarItens = false;
                        }

                        // isMostrarItens and isMostrarFaturamento are cleared by the same two
                        // models, so the item list and the payment block are hidden together.
                        bool isMostrarFaturamento = true;

                        if (xModeloImpressora == ModeloImpressora.Mini_Orcamento || xModeloImpressora == ModeloImpressora.Mini_SemItens)
                        {
                            isMostrarFaturamento = false;
                        }

                        #region EMITENTE
                        // The text carries markup tags (<centro>, <cond>, <n>, <expandido>,
                        // <guilhotina>) that the printing routine turns into printer commands. The
                        // order of opening and closing tags sets the font mode of the lines that
                        // follow.
                        sb.Append("<centro>"); //Centraliza

                        sb.AppendLine("<cond>"); //Condensado

                        if (isMostrarEmitente)
                        {

                            // Names over 20 characters print at normal width. Shorter names print
                            // expanded, which doubles the character width.
                            if (Loja_Dados.Fant.Length > 20)
                            {
                                sb.Append("</cond>"); //normal
                                sb.Append(Loja_Dados.Fant);
                            }
                            else
                            {
                                sb.Append("<expandido>"); //expandido
                                sb.Append(Loja_Dados.Fant);
                                sb.Append("</expandido>");
                            }
                            // After the name, centring and condensed mode are set again, so the
                            // address and document lines print in the small font.
                            sb.Append("<centro>"); //Centraliza

                            sb.AppendLine("<cond>"); //Condensado

                            // The address line is written only when the street is filled. Number,
                            // complement and district are each appended with a leading space when
                            // present, and the result is wrapped across lines of xQtdColunas
                            // width.
                            if (Loja_Dados.XLgr.Length > 0)
                            {
                                sb.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, TorleRix.Util.Converte.CString(Loja_Dados.XLgr) +
                                                                                                                (string.IsNullOrEmpty(Loja_Dados.Nro) ? string.Empty : " " + Loja_Dados.Nro) +
                                                                                                                (string.IsNullOrEmpty(Loja_Dados.XCpl) ? string.Empty : " " + Loja_Dados.XCpl) +
                                                                                                                (string.IsNullOrEmpty(Loja_Dados.XBairro) ? string.Empty : " " + Loja_Dados.XBairro), xQtdColunas, " "));
                            }
                            string TextoCNPJ;
                            // Funcoes.FormataDocumento formats the store's document number. When
                            // an IE is filled, it follows on the same centred line after five
                            // spaces.
                            TextoCNPJ = "CNPJ " + Funcoes.FormataDocumento(Loja_Dados.Doc);
                            if (Loja_Dados.Ie.Length > 0)
                            {
                                TextoCNPJ = TextoCNPJ + "     IE " + Loja_Dados.Ie;
                            }
                            sb.AppendLine(Alinhamento.AlinhaCentro(TextoCNPJ, " ", xQtdColunas));


                            // Aligning a single dash with dash padding to xQtdColunas gives a
                            // full-width separator line. The same idiom is used throughout with
                            // AlinhaEsquerda or AlinhaCentro.
                            sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                        }

                        #endregion

                        #region CABECALHO NFCE
                        // Bold is opened here for the title and number lines, and it is closed
                        // right after them.
                        sb.Append("<n>");

                        string xTitulo = "";

                        // The title depends on the movement type and status. IndStatus 3 marks a
                        // cancelled movement in every branch.
                        switch (Dados.TpMov)
                        {
                            // For a pre-sale quote, an authorised status titles the copy as an ECF
                            // reprint and a cancelled one as a cancellation reprint. Any other
                            // status leaves the title empty, so no title line is printed.
                            case (int)Movimentacao_Tipo.Orcamento_PreVenda:
                                {
                                    if (Movimentacao_Status.IndStatus == (int)Movimentacao_StatusTipo.Autorizado)
                                        xTitulo += " REIMPRESSÃO ECF";

                                    if (Movimentacao_Status.IndStatus == (int)Movimentacao_StatusTipo.Cancelamento)
                                        xTitulo += " REIMPRESSAO CANCELAMENTO";

                                    break;
                                }
                            case (int)Movimentacao_Tipo.TrocaMercadoria:
                                {
                                    // An exchange always gets a title, and CANCELADA is appended
                                    // when its status is the cancellation one.
                                    xTitulo += " TROCA DE MERCADORIA";
                                    if (Movimentacao_Status.IndStatus == (int)Movimentacao_StatusTipo.Cancelamento)
                                        xTitulo += " CANCELADA";

                                    break;
                                }
                            default:
                                {
                                    if (Movimentacao_Status.IndStatus == (int)Movimentacao_StatusTipo.Cancelamento)
                                        xTitulo += " CANCELAMENTO";

                                    xTitulo = xTitulo ?? "";
                                    break;
                                }
                        }

                        // Each character is followed by a space to spread the title out before
                        // centring. Example: " TROCA" becomes "  T R O C A ", because the leading
                        // space is kept and spaced as well.
                        if (xTitulo != "")
                            sb.AppendLine(Alinhamento.AlinhaCentro(xTitulo.Aggregate(string.Empty, (c, i) => c + i + ' '), " ", xQtdColunas));

                        // The movement number and the issue date share one centred line, with the
                        // date formatted as dd/MM/yyyy HH:mm.
                        sb.AppendLine(Alinhamento.AlinhaCentro("Numero: " + Dados.NNf + "     " + Dados.DhEmi.ToString("dd/MM/yyyy HH:mm"), " ", xQtdColunas));

                        sb.Append("</n>");
                        sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                        // Condensed mode is closed so the non-fiscal notice prints in the normal
                        // bold font. Centring and condensed mode are then reopened for the rest of
                        // the receipt.
                        sb.Append("</cond>");
                        sb.Append("<centro>"); //Centraliza
                        sb.Append("<n>");
                        sb.Append("NÃO É DOCUMENTO FISCAL");
                        sb.Append("</n>");
                        sb.Append("<centro>"); //Centraliza
                        sb.AppendLine("<cond>"); //Condensado

                        #endregion

                        #region DESTINATARIO
                        // Only the customer name is unconditional in this block. The document line
                        // depends on setting 326 and the carrier line on setting 111.
                        if (isMostrarDestinatario)
                        {
                            sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                            sb.AppendLine(Alinhamento.AlinhaEsquerda("Cliente: " + Dados_Dest.XNome, " ", xQtdColunas));
                            // Setting 326 holds the id of a default registry. For that registry,
                            // the customer document is printed only when it is filled and differs
                            // from the registry's own document.
                            if (config_idCadastro == Dados_Dest.IdCadastro)
                            {
                                // The registry named by setting 326 is loaded only in this branch,
                                // to compare its document with the recipient's document.
                                clCadastro.Cadastro_Dados cadastro = new clCadastro.Cadastro_Dados()
                                {
                                    StringConexao = this.StringConexao,
                                    Id_LojaMaster = this.Id_LojaMaster,
                                    Id_Master = this.Id_Master,
                                    IdCadastro = config_idCadastro
                                };
                                cadastro.Registro_LocalizarID();

                                if (!cadastro.Doc.Equals(Dados_Dest.Doc) && !string.IsNullOrWhiteSpace(Dados_Dest.Doc))
                                {
                                    sb.AppendLine(Alinhamento.AlinhaEsquerda("Documento: " + Funcoes.FormataDocumento(Dados_Dest.Doc), " ", xQtdColunas));
                                }
                            }
                            else
                            {
                                // For any other registry, the document line is written without
                                // further checks.
                                sb.AppendLine(Alinhamento.AlinhaEsquerda("Documento: " + Funcoes.FormataDocumento(Dados_Dest.Doc), " ", xQtdColunas));
                            }

                            // The carrier line is printed only when the movement's carrier differs
                            // from the id in setting 111.
                            if (config_operacao != Dados.IdTransp)
                            {
                                // The carrier is looked up as a registry record by IdTransp, and
                                // only its name is printed.
                                clCadastro.Cadastro_Dados clTransp = new clCadastro.Cadastro_Dados();
                                clTransp.StringConexao = this.StringConexao;
                                clTransp.Id_LojaMaster = this.Id_LojaMaster;
                                clTransp.Id_Master = this.Id_Master;
                                clTransp.IdCadastro = Dados.IdTransp;
                                clTransp.Registro_LocalizarID();
                                sb.AppendLine(Alinhamento.AlinhaEsquerda("Transportadora: " + clTransp.XNome, " ", xQtdColunas));
                            }
                        }
                        #endregion

                        #region PRODUTOS
                        // Cancelled or inutilized movements, and models without items, skip the
                        // item list. Except for Mini_SemItens, they print an information block
                        // with operator, supervisor and total instead.
                        if (isMostrarItens && Movimentacao_Status.IndStatus != (int)Movimentacao_StatusTipo.Cancelamento && Movimentacao_Status.IndStatus != (int)Movimentacao_StatusTipo.Inutilizado)
                        {
                            ModeloImpressora tpImpressora;
                            // Mini_DuasLinhas is the starting layout. It is replaced only when the
                            // caller passed another model and the width test below allows one line
                            // per item.
                            tpImpressora = ModeloImpressora.Mini_DuasLinhas;

                            // Example for the code column computed below: codes "12", "4501" and
                            // "A7" give prod_CProd_Tamanho 4, the length of the longest code.
                            sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                            // The code column is as wide as the longest product code, so every row
                            // lines up.
                            int prod_CProd_Tamanho = itens.OrderByDescending(n => n.prod_cProd.ToString().Length).FirstOrDefault().prod_cProd.Length;
                            // When the caller asks for Mini_DuasLinhas explicitly, the two-line
                            // layout is kept regardless of width.
                            if (xModeloImpressora != ModeloImpressora.Mini_DuasLinhas)
                            {
                                // Picks the item layout. Anything under 42 columns uses two lines
                                // per item, and so do codes longer than 5 characters under 52
                                // columns. Example: at 48 columns a 6-character code gives two
                                // lines, while a 4-character code fits on one line.
                                if ((prod_CProd_Tamanho > 5 && xQtdColunas < 52) ||
                                    xQtdColunas < 42)
                                    tpImpressora = ModeloImpressora.Mini_DuasLinhas;
                                else
                                    tpImpressora = ModeloImpressora.Mini_UmaLinha;
                            }

                            if (tpImpressora == ModeloImpressora.Mini_UmaLinha)
                            {
                                // Beyond 41 columns, the extra width is added as padding after
                                // DESC so the header spans the whole line.
                                sb.AppendLine(Alinhamento.AlinhaEsquerda
                                ("###| COD |DESC" + (xQtdColunas > 41 ? new string(' ', xQtdColunas - 41) : string.Empty) + "|QTD|UN|VL UN " + System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator + "|VL ITEM " + System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator, " ", xQtdColunas));
                            }
                            else if (tpImpressora == ModeloImpressora.Mini_DuasLinhas)
                            {
                                // The two-line header centres COD in the code-column width,
                                // between the item-number column and the description.
                                string texto1 = "###|" + Alinhamento.AlinhaCentro("COD", " ", prod_CProd_Tamanho) + "|";
                                string textoP = "|QTD|UN|VL UN " + System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator + "|VL ITEM " + System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
                                // The description column takes the width the fixed header parts
                                // leave, never less than 1.
                                int tamanhoDescricao = xQtdColunas - texto1.Length - textoP.Length;
                                // Example: at 48 columns with a one-character decimal separator,
                                // textoP is 25 characters. If texto1 is 11, the description column
                                // gets 48 - 11 - 25 = 12.
                                if (tamanhoDescricao < 1)
                                    tamanhoDescricao = 1;
                                string descricao = Alinhamento.AlinhaEsquerda("DESCRICAO", " ", tamanhoDescricao);

                                sb.AppendLine(texto1 + descricao + textoP);


                            }

                            // This separator comes between the column header and the first item.
                            sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));

                            // NumeroItem matters only when renumbering. It starts at 1 and is
                            // advanced at the end of each pass of the loop.
                            int NumeroItem = 1;

                            // If any item has no stored item number (0), all items are renumbered
                            // 1, 2, 3… in insertion order so the printed numbers stay consistent.
                            bool existemItensSemNumero = itens.Where(x => x.prod_nItem == 0).Any();

                            if (existemItensSemNumero)
                                itens = itens.OrderBy(o => o.sys_dInsert).ToList();

                            // Each item prints its main line or lines, then optional note,
                            // discount and surcharge lines. It ends with a cancellation notice
                            // when its prod_indStatus is not 0.
                            foreach (vwMovProd item in itens)
                            {
                                // When an item has a discount, the unit price shown is recomputed
                                // as (vFinal + vDesc) divided by the quantity, rounded to the
                                // setting-101 decimals. Otherwise prod_vUnCom is shown. Example:
                                // vFinal 18.00, vDesc 2.00 and quantity 4 give 5.00 per unit. The
                                // one-line layout ends with prod_vProd at two decimals.
                                if (tpImpressora == ModeloImpressora.Mini_UmaLinha)
                                {

                                    // The quantity is qCom times the unit factor, rounded to the
                                    // quantity decimals from setting 102. Prices use the decimals
                                    // from setting 101.
                                    string valoresItens = " " +
                                                          (item.prod_qCom * item.prod_fator).ToString("F" + config_casaDecimaisQType) +
                                                          " " + item.prod_uCom +
                                                          " x " +
                                                          (item.vDesc > 0 ?
                                                                                (
                                                                                  (
                                                                                       item.vFinal + item.vDesc
                                                                                   ) / (item.prod_qCom * item.prod_fator)
                                                                                ).CDecimal(config_casaDecimaisVlrType).ToString("F" + config_casaDecimaisVlrType)
                                                                            : item.prod_vUnCom.ToString("F" + config_casaDecimaisVlrType)) +
                                                                      "     " +
                                                                      Converte.CDecimal(item.prod_vProd, 2).ToString("F2");

                                    // The prefix is the three-digit item number, a space, the code
                                    // padded to the code-column width, and another space. Example:
                                    // item 7 with code "45" and width 4 gives "007 45   ".
                                    string linha = Converte.CInt(existemItensSemNumero ? NumeroItem : (item.prod_nItem)).ToString("000") + " " + TorleRix.Util.Alinhamento.AlinhaEsquerda((Converte.CString(item.prod_cProd)), " ", prod_CProd_Tamanho) + " ";

                                    // The description fills whatever width is left after the
                                    // number/code prefix and the values suffix.
                                    string textoMaior = TorleRix.Util.Alinhamento.AlinhaEsquerda(item.prod_xProd, " ", xQtdColunas - valoresItens.Length - linha.Length);

                                    // The whole line is right-aligned to xQtdColunas. The
                                    // description was sized so that the prefix, description and
                                    // values together fill the width.
                                    sb.AppendLine(Alinhamento.AlinhaDireita(linha + textoMaior + valoresItens, " ", xQtdColunas));

                                }
                                else if (tpImpressora == ModeloImpressora.Mini_DuasLinhas)
                                {
                                    // The first of the two lines holds the same number-and-code
                                    // prefix as the one-line layout.
                                    string codPro = Converte.CInt(existemItensSemNumero ? NumeroItem : (item.prod_nItem)).ToString("000") + " " +
                                                                                Alinhamento.AlinhaEsquerda((Converte.CString(item.prod_cProd)), " ", prod_CProd_Tamanho) +
                                                                                " ";


                                    // The description gets the rest of the first line after the
                                    // number-and-code prefix.
                                    string desProd = Alinhamento.AlinhaEsquerda(item.prod_xProd, " ", (xQtdColunas - codPro.Length));

                                    sb.AppendLine(codPro + desProd);

                                    // The second line is indented by four spaces. It shows the
                                    // quantity, the unit and the unit price, using the same
                                    // discount rule as the one-line layout.
                                    string valoresItens = "    " +
                                                                    (item.prod_qCom * item.prod_fator).ToString("F" + config_casaDecimaisQType) + " " +
                                                                    item.prod_uCom +
                                                                    " x " +
                                                                    (item.vDesc > 0 ?
                                                                                          (
                                                                                             (item.vFinal + item.vDesc) / (item.prod_qCom * item.prod_fator)
                                                                                          ).CDecimal(config_casaDecimaisVlrType).ToString("F" + config_casaDecimaisVlrType)
                                                                                     : item.prod_vUnCom.ToString("F" + config_casaDecimaisVlrType)
                                                                    );
                                    // The two-line layout prints the item value before its
                                    // discount. The discount follows on its own "Desconto sobre
                                    // item" line.
                                    string ValorItem =
                                            (item.vFinal + item.vDesc).CDecimal(2).ToString("F2");
                                    // The values text is padded so that exactly the width of
                                    // ValorItem is left, which puts the value at the last column.
                                    // Example: 48 columns and "20.00" pad the left part to 43.
                                    sb.AppendLine(Alinhamento.AlinhaEsquerda(valoresItens, " ", (xQtdColunas - ValorItem.Length)) + ValorItem);
                                }

                                // Notes, discounts and surcharges are printed only for items with
                                // prod_indStatus 0. Any other status prints a cancellation line
                                // instead.
                                if (!string.IsNullOrWhiteSpace(item.prod_infAdProd) && item.prod_indStatus == 0)
                                {
                                    // The note is justified and wrapped across as many lines as it
                                    // needs at xQtdColunas.
                                    sb.AppendLine(
                                            Alinhamento.AlinhamentoMultiLinhasNovo(
                                                Alinhamento.Orientacao.Justificado,
                                                "Observação: " + item.prod_infAdProd, xQtdColunas, " "));
                                }

                                // Each label starts with a space, and the amount is right-aligned
                                // in the remaining width. Discounts carry a minus sign and
                                // surcharges a plus sign, both at two decimals.
                                if (item.vDesc > 0 && Converte.CInt(item.prod_indStatus) == 0)
                                {
                                    string labelDesconto = " Desconto sobre item";
                                    sb.AppendLine(labelDesconto +
                                        Alinhamento.AlinhaDireita("- " + Converte.CString(((Decimal)item.vDesc).CDecimal(2).ToString("F2")), " ", xQtdColunas - labelDesconto.Length));
                                }
                                if (item.vOutro > 0 && Converte.CInt(item.prod_indStatus) == 0)
                                {
                                    string labelAcrescimo = " Acrescimo sobre item";
                                    sb.AppendLine(labelAcrescimo +
                                        Alinhamento.AlinhaDireita("+ " +
                                        Converte.CString(((Decimal)item.vOutro).CDecimal(2).ToString("F2")), " ", xQtdColunas - labelAcrescimo.Length));
                                }

                                // A non-zero prod_indStatus marks the item as cancelled. Its main
                                // line was still printed above and is followed by this notice with
                                // the cancelled quantity.
                                if (Converte.CInt(item.prod_indStatus) != 0)
                                {
                                    if (tpImpressora == ModeloImpressora.Mini_DuasLinhas)
                                    {
                                        // For unnumbered items, the running NumeroItem is shown.
                                        // It is advanced at the end of each pass.
                                        sb.AppendLine(Alinhamento.AlinhaEsquerda("**Cancelamento do Item Nro " + (item.prod_nItem == 0 ? NumeroItem : item.prod_nItem), " ", 30));
                                        // In the two-line layout, the quantity and unit sit on
                                        // their own right-aligned line under the label.
                                        sb.AppendLine(Alinhamento.AlinhaDireita((item.prod_qCom * item.prod_fator).ToString("F" + config_casaDecimaisQType) + " " + item.prod_uCom, " ", xQtdColunas));
                                    }
                                    else
                                    {
                                        // In the one-line layout, the cancellation label takes 30
                                        // columns and the quantity is right-aligned in xQtdColunas
                                        // - 38.
                                        sb.AppendLine(Alinhamento.AlinhaEsquerda("**Cancelamento do Item Nro " + (item.prod_nItem == 0 ? NumeroItem : item.prod_nItem), " ", 30) +
                                        Alinhamento.AlinhaDireita(" -" + (item.prod_qCom * item.prod_fator).ToString("F" + config_casaDecimaisQType) + " " + item.prod_uCom, " ", xQtdColunas - 38));
                                    }
                                }

                                // The counter advances only while renumbering is active, so
                                // NumeroItem follows the item's position in the sorted list.
                                if (existemItensSemNumero)
                                    NumeroItem++;
                            }

                            // This separator closes the item list before the subtotal and total
                            // lines.
                            sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));

                            if (xModeloImpressora != ModeloImpressora.Mini_Orcamento || xModeloImpressora != ModeloImpressora.Mini_SemItens)
                            {
                                // The right-aligned width is the line width minus the label
                                // length. "SUBTOTAL:" is 9 characters, so the value gets
                                // xQtdColunas - 9. The labels below follow the same rule.
                                sb.AppendLine("SUBTOTAL:" + Alinhamento.AlinhaDireita(Movimentacao_TotalFatura.VProd.ToString("F2"), " ", xQtdColunas - 9));
                            }

                            if (xModeloImpressora != ModeloImpressora.Mini_Orcamento || xModeloImpressora != ModeloImpressora.Mini_SemItens)
                            {
                                // The tax line shows VIcmsSt and appears only when that value is
                                // positive.
                                if (Movimentacao_TotalFatura.VIcmsSt > 0)
                                {
                                    sb.AppendLine(" IMPOSTOS:" + Alinhamento.AlinhaDireita(Movimentacao_TotalFatura.VIcmsSt.ToString("F2"), " ", xQtdColunas - 10));
                                }
                            }


                            // Discount and surcharge totals appear only when positive. Example: at
                            // 48 columns, a discount of 3.50 puts "- 3.50" right-aligned in 38
                            // columns after " DESCONTO:".
                            if (Movimentacao_TotalFatura.VDesc > 0)
                            {
                                sb.AppendLine(" DESCONTO:" + Alinhamento.AlinhaDireita("- " + Movimentacao_TotalFatura.VDesc.ToString("F2"), " ", xQtdColunas - 10));
                            }

                            if (Movimentacao_TotalFatura.VOutro > 0)
                            {
                                sb.AppendLine(" ACRESCIMO:" + Alinhamento.AlinhaDireita("+ " + Movimentacao_TotalFatura.VOutro.ToString("F2"), " ", xQtdColunas - 11));
                            }

                            // The bold tags are not counted in the width. Only "TOTAL: " (7
                            // characters) is subtracted.
                            sb.AppendLine("<n>TOTAL: " + Alinhamento.AlinhaDireita(Movimentacao_TotalFatura.VNf.ToString("F2"), " ", xQtdColunas - 7) + "</n>");
                        }
                        else if (xModeloImpressora != ModeloImpressora.Mini_SemItens)
                        {
                            // The information block opens with a separator and a bold, centred
                            // heading.
                            sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                            sb.AppendLine("<n>" + Alinhamento.AlinhaCentro(" I N F O R M A C O E S ", " ", xQtdColunas) + "</n>");
                            // The operator line appears only when the movement has items.
                            if (itens.Count() > 0)
                            {
                                sb.AppendLine(Alinhamento.AlinhaCentro("Operador: " + Login_Dados.Login, " ", xQtdColunas));
                            }

                            // The supervisor is the user recorded on the movement status.
                            sb.AppendLine(Alinhamento.AlinhaCentro("Supervisor: " + Login_Autorizador.Login, " ", xQtdColunas));
                            // Valor Total shows VNf, the same value the TOTAL line prints in the
                            // item branch.
                            sb.AppendLine(Alinhamento.AlinhaCentro("Valor Total: " + Movimentacao_TotalFatura.VNf.ToString("F2"), " ", xQtdColunas) ?? "");

                            // When the status object's RetTextoTb is filled, it is printed
                            // justified below its own separator.
                            if (!string.IsNullOrWhiteSpace(Movimentacao_Status.RetTextoTb))
                            {
                                sb.AppendLine(Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                                sb.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Justificado, Movimentacao_Status.RetTextoTb, xQtdColunas, " ") ?? "");
                            }
                        }
                        #endregion

                        #region FORMAS RECEBIMENTO
                        // Payments are grouped only when the model allows it and the invoice query
                        // returned rows.
                        if (isMostrarFaturamento && dtConsulta != null && dtConsulta.Rows.Count > 0)
                        {
                            // dtf is a local two-column table used to group and total payments by
                            // description. Both columns are added without a type and so hold
                            // strings; the values are converted with Converte.CDecimal each time
                            // they are read or summed.
                            System.Data.DataTable dtf = new System.Data.DataTable();
                            dtf.Columns.Add("descPag");
                            dtf.Columns.Add("valor");
                            decimal xTroco;
                            xTroco = 0;
                            // Each invoice row adds its payments to dtf and its change (vTroco) to
                            // xTroco.
                            foreach (System.Data.DataRow row in dtConsulta.Rows)
                            {
                                Movimentacao_FaturasPag.IdFatura = Converte.CGuid(row["idFatura"]);
                                // The payments of one invoice are read in DInsert order, so the
                                // earliest payment with a given description creates its row.
                                foreach (clMovimentacao.Movimentacao_Pagamento.fn_tbMovFaturaPags fPag in Movimentacao_FaturasPag.Registro_LocalizarListFaturaPags().OrderBy(x => x.DInsert))
                                {
                                    System.Data.DataRow[] dPay = dtf.Select("descPag = '" + fPag.DescPag + "'");
                                    System.Data.DataRow dr = null;
                                    if (dPay.Length == 0)
                                    {
                                        dr = dtf.NewRow();
                                        // The stored description carries the instalment count.
                                        // Example: "Cartao" paid in 3 instalments is stored as
                                        // "Cartao(3x)".
                                        dr["descPag"] = string.Format("{0}({1}x)", fPag.DescPag, fPag.QtdParcelas);
                                        // A new row starts with the full VPago rounded to two
                                        // decimals; the surcharge is subtracted only for later
                                        // payments added to an existing row.
                                        dr["valor"] = Converte.CDecimal(fPag.VPago, 2);
                                        dtf.Rows.Add(dr);
                                    }
                                    else
                                    {
                                        // When a row with this description already exists, only
                                        // the paid amount minus its surcharge (VPago - VAcresc) is
                                        // added to it.
                                        dPay[0]["valor"] = Converte.CDecimal(dPay[0]["valor"], 2) + Converte.CDecimal(fPag.VPago - fPag.VAcresc, 2); ;

                                    }
                                }
                                // The change of every invoice is summed. Example: two invoices
                                // with vTroco 5.00 and 0.00 give 5.00.
                                xTroco = (xTroco + Converte.CDecimal(row["vTroco"], 2));
                            }

                            // The change is added to the last payment row, so that line shows the
                            // amount tendered rather than the amount applied. Example: a 45.00
                            // sale paid with 50.00 in cash, with the row holding 45.00 and vTroco
                            // at 5.00, prints 50.00 there and then TROCO 5.00.
                            dtf.Rows[dtf.Rows.Count - 1]["valor"] = Converte.CDecimal(dtf.Rows[dtf.Rows.Count - 1]["valor"], 2) + xTroco;

                            // Only Autorizado and Manuseio movements list the payments inside the
                            // receipt body. Any other status builds a separate "CONFERENCIA DE
                            // DEVOLUCAO" slip in sb2, which ends with its own cut and is appended
                            // after the main cut.
                            if (new int[] { (byte)Movimentacao_StatusTipo.Autorizado, (byte)Movimentacao_StatusTipo.Manuseio }.Contains(Movimentacao_Status.IndStatus))
                            {
                                // Each grouped payment prints as its description followed by " :",
                                // with the value right-aligned in the rest of the line.
                                foreach (System.Data.DataRow drPay in dtf.Rows)
                                {
                                    string descPag = string.Format("{0} :", drPay["descPag"]);
                                    sb.AppendLine(descPag + Alinhamento.AlinhaDireita(Converte.CDecimal(drPay["valor"], 2).ToString("F2"), " ", xQtdColunas - descPag.Length));
                                }

                                if (xModeloImpressora != ModeloImpressora.Mini_Orcamento || xModeloImpressora != ModeloImpressora.Mini_SemItens)
                                {
                                    // TROCO appears only for positive change. It prints in bold,
                                    // and "TROCO: " takes 7 of the columns.
                                    if (xTroco > 0)
                                    {
                                        sb.AppendLine("<n>TROCO: " +
                                            Alinhamento.AlinhaDireita(Converte.CDecimal(xTroco, 2).ToString("F2"), " ", xQtdColunas - 7) + "</n>");
                                    }
                                }


                            }
                            else if (dtf.Rows.Count > 0)
                            {
                                // The devolution slip opens with a separator, an expanded title
                                // and another separator, and it prints a separator after each
                                // payment line.
                                sb2.AppendLine("<cond>" + Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                                sb2.AppendLine("<expandido>CONFERENCIA DE DEVOLUCAO"); //expandido
                                sb2.AppendLine("<cond>" + Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                                foreach (System.Data.DataRow drPay in dtf.Rows)
                                {
                                    string descPag = string.Format("{0} :", drPay["descPag"]);
                                    sb2.AppendLine(descPag + Alinhamento.AlinhaDireita(Converte.CDecimal(drPay["valor"], 2).ToString("F2"), " ", xQtdColunas - descPag.Length));
                                    sb2.AppendLine("<cond>" + Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                                }

                                if (xModeloImpressora != ModeloImpressora.Mini_Orcamento || xModeloImpressora != ModeloImpressora.Mini_SemItens)
                                {
                                    if (xTroco > 0)
                                    {
                                        // On the slip, the change prints in expanded mode with an
                                        // R$ prefix instead of a right-aligned value.
                                        sb2.AppendLine("<expandido>TROCO: R$" + Converte.CDecimal(xTroco, 2).ToString("F2"));
                                        sb2.AppendLine("<cond>" + Alinhamento.AlinhaCentro("-", "-", xQtdColunas));
                                    }
                                }
                                sb2.AppendLine("<guilhotina>");
                            }
                        }
                        #endregion

                        #region COMPLEMENTAR
                        //Imprime o endereço de entrega do cliente quando diferente do endereço da loja
                        if (new int[] { (byte)Movimentacao_StatusTipo.Autorizado, (byte)Movimentacao_StatusTipo.Manuseio }.Contains(Movimentacao_Status.IndStatus))
                        {
                            if (isMostrarDestinatario)
                            {
                                // The delivery address is printed only when its CEP or number
                                // differs from the store's, and only when both CEP and number are
                                // filled.
                                if (Loja_Dados.Cep != Dados_Dest.Cep || Loja_Dados.Nro != Dados_Dest.Nro)
                                {
                                    if (!string.IsNullOrEmpty(Dados_Dest.Cep) && !string.IsNullOrEmpty(Dados_Dest.Nro))
                                    {
                                        sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                                        sb.AppendLine("DADOS PARA ENTREGA");
                                        // The address adds number, complement, district, city and
                                        // state, each with a leading space when filled. The result
                                        // is justified and wrapped at xQtdColunas.
                                        sb.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Justificado, "Endereço: " + Dados_Dest.XLgr +
                                                                                                    (string.IsNullOrEmpty(Dados_Dest.Nro) ? string.Empty : " " + Dados_Dest.Nro) +
                                                                                                    (string.IsNullOrEmpty(Dados_Dest.XCpl) ? string.Empty : " " + Dados_Dest.XCpl) +
                                                                                                    (string.IsNullOrEmpty(Dados_Dest.XBairro) ? string.Empty : " " + Dados_Dest.XBairro) +
                                                                                                    (string.IsNullOrEmpty(Dados_Dest.XMun) ? string.Empty : " " + Dados_Dest.XMun) +
                                                                                                    (string.IsNullOrEmpty(Dados_Dest.Uf) ? string.Empty : " " + Dados_Dest.Uf), xQtdColunas, " "));
                                    }
                                }
                            }
                        }

                        sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

                        // The PDV line needs a successful till lookup. The operator login is
                        // right-aligned in the width left after "PDV No.: " and the till number.
                        if (Caixa_Dados.RetNumero == 0)
                        {
                            string texto = "PDV No.: " + Caixa_Dados.NumCaixa;
                            sb.AppendLine(texto + Alinhamento.AlinhaDireita("Operador: " + Login_Dados.Login, " ", xQtdColunas - texto.Length));
                        }

                        // The block is entered when either InfAdFisco or InfCpl is filled. It then
                        // processes both texts, in that order.
                        if (!string.IsNullOrEmpty(Dados.InfAdFisco) || !string.IsNullOrEmpty(Dados.InfCpl))
                        {
                            // Splits on the two literal characters backslash and n, not on a
                            // newline, and removes any \x01 characters first. Empty pieces are
                            // skipped.
                            foreach (string txExtra in Dados.InfAdFisco.Replace('\x01'.ToString(), "").Split(new string[] { @"\n" }, StringSplitOptions.None))
                            {
                                if (!string.IsNullOrEmpty(TorleRix.Util.Converte.CString(txExtra)))
                                {
                                    sb.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Justificado, txExtra, xQtdColunas, " "));
                                }
                            }
                            // InfCpl is cleaned, split and wrapped the same way, and its lines
                            // follow the InfAdFisco lines.
                            foreach (string txExtra in Dados.InfCpl.Replace('\x01'.ToString(), "").Split(new string[] { @"\n" }, StringSplitOptions.None))
                            {
                                if (!string.IsNullOrEmpty(TorleRix.Util.Converte.CString(txExtra)))
                                {
                                    sb.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Justificado, txExtra, xQtdColunas, " "));
                                }
                            }
                        }


                        sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

                        // Phone and site are left out only for Mini_SemItens. Each one is centred
                        // and printed only when it is filled.
                        if (xModeloImpressora != ModeloImpressora.Mini_SemItens)
                        {
                            if (!string.IsNullOrEmpty(Loja_Dados.Fone))
                            {
                                sb.AppendLine(Alinhamento.AlinhaCentro("Telefone: " + Loja_Dados.Fone, " ", xQtdColunas));
                            }
                            if (!string.IsNullOrEmpty(Loja_Dados.Site))
                            {
                                sb.AppendLine(Alinhamento.AlinhaCentro(Loja_Dados.Site, " ", xQtdColunas));
                            }
                        }

                        // This cut tag ends the receipt body, before any devolution slip is
                        // appended.
                        sb.AppendLine("<guilhotina>");
                        #endregion

                        // The return slip, if any, comes after the main cut. It is therefore part
                        // of every copy printed.
                        sb.Append(sb2);

                        if (!string.IsNullOrWhiteSpace(xCabecalhoGerencial))
                        {
                            // Accents are stripped before printing. The header and footer always
                            // print exactly one copy.
                            TorleRix.Util.Impressao.ImprimirPortaErro(xTpImp, TorleRix.Util.ZenlenexXml.RetiraAcentos(xCabecalhoGerencial.ToString()), xNomeImpressora, 1);
                        }

                        // A value of 0 in setting 935 suppresses the receipt body while the header
                        // and footer still print.
                        if (config_vias > 0)
                        {
                            // The body is sent in one ImprimirPortaErro call with config_vias as
                            // its copy count, so repeating the copies is left to that routine.
                            TorleRix.Util.Impressao.ImprimirPortaErro(xTpImp, TorleRix.Util.ZenlenexXml.RetiraAcentos(sb.ToString()), xNomeImpressora, config_vias);
                        }

                        if (!string.IsNullOrWhiteSpace(xRodapeGerencial))
                        {
                            TorleRix.Util.Impressao.ImprimirPortaErro(xTpImp, TorleRix.Util.ZenlenexXml.RetiraAcentos(xRodapeGerencial.ToString()), xNomeImpressora, 1);
                        }
                    }
                    catch (Exception Ex)
                    {
                        // Any exception, including one from printing, returns the text built so
                        // far with RetNumero 1 and the exception message.
                        RetNumero = 1;
                        RetTexto = Ex.Message;
                        return sb.ToString();
                    }
                    // On success, the returned text is the full body including any devolution
                    // slip. It still carries the printer tags and its accents, because only the
                    // copy sent to the printer had the accents removed.
                    return sb.ToString();
                }
                #endregion
            }
        }
    }
}
