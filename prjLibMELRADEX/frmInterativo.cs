/*
 * Shows a small dialog that stays on top and collects one answer for a payment flow, driven by the
 * static fields in Dados. Before the form is shown, Dados.Coleta names what to ask. The Load
 * handler hides every control, then shows only the prompt, option lines or buttons for that value.
 * The answer goes back through Dados: Operacao for the menu, NumeroParcelas for the instalment
 * count and RespColeta for the other known prompts. FrmInterativoClose marks a close made by a
 * valid answer; the closing handler turns any other close into Dados.Cancelar and resets Coleta to
 * "operacao".
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using prjLibMELRADEX.Models;

namespace prjLibMELRADEX
{
    public partial class frmInterativo : Form
    {
        public frmInterativo()
        {
            InitializeComponent();
        }
        private void frmInterativo_Load(object sender, EventArgs e)
        {
            // Dados keeps its values between dialogs, so the close flag must start false here.
            // Otherwise an answer from an earlier dialog would make a close by the title bar
            // button look like a valid answer instead of a cancel.
            txb.Clear();
            Dados.FrmInterativoClose = false;

            // Everything starts hidden so each Coleta case turns on only its own controls. A
            // Coleta value that matches no case leaves only the empty text box, at its designer
            // position, with the form at its designer size.
            lblVista.Visible = false;
            lblParc.Visible = false;

            lblMsgm.Visible = false;

            lblLinha1.Visible = false;
            lblLinha2.Visible = false;
            lblLinha3.Visible = false;
            lblLinha4.Visible = false;
            lblLinha5.Visible = false;
            lblLinha6.Visible = false;

            btnDebito.Visible = false;
            btnCredito.Visible = false;
            btnParceladoLoja.Visible = false;
            btnParceladoAdm.Visible = false;
            btnVoucher.Visible = false;
            btnCancelar.Visible = false;
            Point p;
            int i;

            // Each case sets the title, height and text box position. It then shows either lblMsgm
            // with a single prompt or the lblLinha labels listing numbered choices.
            switch (Dados.Coleta)
            {
                case "operacao":
                    this.Text = "Escolha:";
                    // The menu needs the taller form. The lower row of buttons starts at y 79 and
                    // is 42 high, so it ends at 121 and the text box goes to y 129 below it. The
                    // other cases put it at 109 with height 180.
                    this.Height = 200;
                    i = 129;
                    p = new Point(16, i);

                    txb.Location = p;


                    lblVista.Visible = true;
                    lblParc.Visible = true;

                    btnDebito.Visible = true;
                    btnCredito.Visible = true;
                    btnParceladoLoja.Visible = true;
                    // Only the "Scope" gateway gets buttons for options 3, 4 and 5. txb_KeyUp
                    // still accepts the number keys 3 to 5 for any gateway.
                    if (Dados.NomeGW == "Scope")
                    {
                        btnParceladoAdm.Visible = true;
                        btnVoucher.Visible = true;
                        btnCancelar.Visible = true;
                    }
                    break;
                case "ultimos4digitos":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite os Ultimos 4 digitos:";
                    lblMsgm.Visible = true;
                    break;
                case "digiteCartao":

                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite o Cartão:";
                    lblMsgm.Visible = true;
                    break;
                case "cvs":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite Codigo de Segurança:";
                    lblMsgm.Visible = true;
                    break;
                case "taxaServico":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite a Taxa do Serviço:";
                    lblMsgm.Visible = true;
                    break;
                case "tipoParcelado":

                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    // The typed answer is stored as raw text in RespColeta; nothing checks that it
                    // is 0 or 1. The same holds for "Continua" and "operacaoCancelada".
                    lblLinha1.Text = "Parcelado";
                    lblLinha2.Text = "0 - Adiquirente";
                    lblLinha3.Text = "1 - Lojista";
                    lblLinha1.Visible = true;
                    lblLinha2.Visible = true;
                    lblLinha3.Visible = true;
                    break;
                case "numeroParcelas":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblLinha1.Text = "Numero de Parcelas";
                    // Each line divides the sale value by the instalment count and formats it as
                    // currency in the current culture. For example, a Valor that converts to 120
                    // shows 60, 40, 30, 24 and 20. Valor must be set before the form loads.
                    lblLinha2.Text = string.Format("2 x {0:C}", Convert.ToDouble(Dados.Valor) / 2);
                    lblLinha3.Text = string.Format("3 x {0:C}", Convert.ToDouble(Dados.Valor) / 3);
                    lblLinha4.Text = string.Format("4 x {0:C}", Convert.ToDouble(Dados.Valor) / 4);
                    lblLinha5.Text = string.Format("5 x {0:C}", Convert.ToDouble(Dados.Valor) / 5);
                    // These texts overwrite the designer captions of lblLinha5 and lblLinha6,
                    // which sit in a second column at x 157.
                    lblLinha6.Text = string.Format("6 x {0:C}", Convert.ToDouble(Dados.Valor) / 6);
                    lblLinha1.Visible = true;
                    lblLinha2.Visible = true;
                    lblLinha3.Visible = true;
                    lblLinha4.Visible = true;
                    lblLinha5.Visible = true;
                    lblLinha6.Visible = true;
                    break;
                case "controleCancelamento":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite o Controle:";
                    lblMsgm.Visible = true;
                    break;
                case "numeroDocCancelamento":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite o Numero do Doc:";
                    lblMsgm.Visible = true;
                    break;
                case "DtTransOrig[DDMMAA]":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite a Data da Transação Original[DDMMAA]:";
                    lblMsgm.Visible = true;
                    break;
                case "Continua":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblLinha1.Text = "Continua";
                    lblLinha2.Text = "1 - Sim";
                    lblLinha3.Text = "0 - Não";
                    lblLinha1.Visible = true;
                    lblLinha2.Visible = true;
                    lblLinha3.Visible = true;
                    break;
                case "NumAutOrig":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite o Numero de Autorização Original:";
                    lblMsgm.Visible = true;
                    break;
                case "operacaoCancelada":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblLinha1.Text = "Operação Cancelada?";
                    lblLinha2.Text = "1 - Sim";
                    lblLinha3.Text = "0 - Não";
                    lblLinha1.Visible = true;
                    lblLinha2.Visible = true;
                    lblLinha3.Visible = true;
                    break;
                case "ValidadeCartao":
                    this.Text = "";
                    this.Height = 180;
                    p = new Point(16, 109);

                    txb.Location = p;

                    lblMsgm.Text = "Digite a Data de Validade do Cartão:";
                    lblMsgm.Visible = true;
                    break;
            }
            // Focus goes to the text box so that keys typed at once reach txb_KeyUp.
            txb.Focus();
        }

        private void txb_KeyUp(object sender, KeyEventArgs e)
        {
            // Contains matches "operacao" but also "operacaoCancelada". That value is excluded so
            // its 1/0 answer is read by the Return branch below and not taken as a menu choice.
            if (Dados.Coleta.Contains("operacao") && Dados.Coleta!= "operacaoCancelada")
            {
                switch (e.KeyCode)
                {
                    // A key from 0 to 5 answers at once, without Return, using the same numbers as
                    // the buttons: 0 credit, 1 debit, 2 store, 3 administrator, 4 cancel, 5
                    // voucher. So the Return path only sees text typed without those keys, such as
                    // "7", which sets Operacao to 7.
                    case Keys.D0:
                    case Keys.NumPad0:
                        Dados.Operacao = 0;
                        Dados.FrmInterativoClose = true;
                        this.Close();
                        break;
                    case Keys.D1:
                    case Keys.NumPad1:
                        Dados.Operacao = 1;
                        Dados.FrmInterativoClose = true;
                        this.Close();
                        break;
                    case Keys.D2:
                    case Keys.NumPad2:
                        Dados.Operacao = 2;
                        Dados.FrmInterativoClose = true;
                        this.Close();
                        break;
                    case Keys.D3:
                    case Keys.NumPad3:
                        Dados.Operacao = 3;
                        Dados.FrmInterativoClose = true;
                        this.Close();
                        break;
                    case Keys.D4:
                    case Keys.NumPad4:
                        Dados.Operacao = 4;
                        Dados.FrmInterativoClose = true;
                        this.Close();
                        break;
                    case Keys.D5:
                    case Keys.NumPad5:
                        Dados.Operacao = 5;
                        Dados.FrmInterativoClose = true;
                        this.Close();
                        break;
                    case Keys.Return:
                        if (txb.Text != "")
                        {
                            // Return accepts any integer typed, not just 0 to 5. Text that is not
                            // an integer is cleared and the dialog stays open.
                            int op;
                            if (!int.TryParse(txb.Text, out op))
                            {
                                txb.Clear();
                                return;
                            }
                            Dados.Operacao = op;
                            Dados.FrmInterativoClose = true;
                            this.Close();
                        }
                        break;
                }
            }
            // Return with an empty box does nothing, so the dialog keeps waiting for input.
            if (e.KeyCode == Keys.Return)
            {
                if (txb.Text != "")
                {
                    // The listed prompts store the text unchecked, with no format or length test.
                    // For example, "12" is accepted as the last four digits.
                    switch (Dados.Coleta)
                    {
                        case "ultimos4digitos":
                        case "digiteCartao":
                        case "cvs":
                        case "taxaServico":
                        case "tipoParcelado":
                        case "controleCancelamento":
                        case "numeroDocCancelamento":
                        case "DtTransOrig[DDMMAA]":
                        case "Continua":
                        case "NumAutOrig":
                        case "operacaoCancelada":
                        case "ValidadeCartao":
                            Dados.RespColeta = txb.Text;
                            break;
                        case "numeroParcelas":
                            // Text that is not an integer is cleared and the dialog stays open.
                            int parcelas;
                            if (!int.TryParse(txb.Text, out parcelas))
                            {
                                txb.Clear();
                                return;
                            }
                            Dados.NumeroParcelas = parcelas;
                            break;
                    }
                    // Any non-empty Return that gets here closes as an answer, including a Coleta
                    // value outside the list, which stores nothing.
                    Dados.FrmInterativoClose = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs on every close, whether from an answer or not. Coleta returns to "operacao", so a
        /// caller must set it again before each non-menu prompt. A close without the flag, such as
        /// the title bar button or Alt+F4, is recorded as a cancel in Dados.Cancelar; the close
        /// itself still goes ahead.
        /// </summary>
        private void frmInterativo_FormClosing(object sender, FormClosingEventArgs e)
        {
            Dados.Coleta = "operacao";
            if (!Dados.FrmInterativoClose)
            {
                Dados.Cancelar = true;
                return;
            }
        }

        /// <summary>
        /// Each button stores the same number as the matching key in txb_KeyUp and closes as an
        /// answer. The numbers also match the prefixes on the button captions.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Dados.Operacao = 4;
            Dados.FrmInterativoClose = true;
            this.Close();
        }

        /// <summary>
        /// Debit is 1 and credit is 0, the reverse of their order on screen, so the caption
        /// prefixes must stay in step with these values.
        /// </summary>
        private void btnDebito_Click(object sender, EventArgs e)
        {
            prjLibMELRADEX.Models.Dados.Operacao = 1;
            prjLibMELRADEX.Models.Dados.FrmInterativoClose = true;
            this.Close();
        }

        private void btnCredito_Click(object sender, EventArgs e)
        {
            prjLibMELRADEX.Models.Dados.Operacao = 0;
            prjLibMELRADEX.Models.Dados.FrmInterativoClose = true;
            this.Close();
        }

        /// <summary>
        /// The two instalment options differ only by the number stored: 2 here for store financed,
        /// 3 in btnParceladoAdm_Click for administrator financed.
        /// </summary>
        private void btnParceladoLoja_Click(object sender, EventArgs e)
        {
            prjLibMELRADEX.Models.Dados.Operacao = 2;
            prjLibMELRADEX.Models.Dados.FrmInterativoClose = true;
            this.Close();
        }

        private void btnParceladoAdm_Click(object sender, EventArgs e)
        {
            prjLibMELRADEX.Models.Dados.Operacao = 3;
            prjLibMELRADEX.Models.Dados.FrmInterativoClose = true;
            this.Close();
        }

        /// <summary>
        /// Voucher is 5, the highest menu number; its button is shown only for the Scope gateway,
        /// but the 5 key works for any gateway.
        /// </summary>
        private void btnVoucher_Click(object sender, EventArgs e)
        {
            prjLibMELRADEX.Models.Dados.Operacao = 5;
            prjLibMELRADEX.Models.Dados.FrmInterativoClose = true;
            this.Close();
        }
    }
}
