/*
 * Searches, lists, deletes, exports and auto-configures bico records through one PostoBicos object
 * that the constructor loads with the connection string and store ids. A search turns the chosen
 * filter field and text into an SQL condition fragment and passes it to Registro_Consulta. The
 * result goes both to the embedded CadastroBicos editor, through the xTb setter, and to the paging
 * grid. Adding or editing shows the editor overlay, takes the list controls out of the tab order
 * and routes key presses to it through Tag. The editor's OnFechou undoes this and repeats the
 * search.
 */
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Cadastros.Controles;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clPosto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using TorleRix.WPF.Toolkit;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace JalviVan.Fit.Cadastros
{
    public partial class Bicos : UserControl, IKeyDown, IBotaoVoltar
    {
        public delegate void Fechar();
        public event Fechar OnFechou;

        private string TituloTela = "Cadastro de Bicos";

        private DataTable xtb;
        private PostoBicos xBico;

        /// <summary>
        /// The setter also hands the table to CadastroBicos.GridConsulta, so assigning the property
        /// rather than the field keeps the editor in step with the latest search.
        /// </summary>
        public DataTable xTb
        {
            get
            {
                return this.xtb;
            }
            set
            {
                this.xtb = value;
                this.CadastroBicos.GridConsulta = xTb;
            }
        }

        public Bicos()
        {
            InitializeComponent();
            // Without this handler, closing the editor would leave the list controls out of the
            // tab order and Tag pointing at the editor.
            this.CadastroBicos.OnFechou += Cadastro_OnFechou;
            // Instaciar os dados do Grid
            this.PaginacaoGrid.Grid = this.GrdPesquisa;
            this.PaginacaoGrid.PainelNenhumRegistro = this.BrdGrid;
            // This one instance serves search, delete and auto-configuration. Each of these reads
            // its RetNumero and RetTexto right after the call.
            this.xBico = new Classe.code.clPosto.PostoBicos();
            this.xBico.StringConexao = Code.Configuracoes.StringConexao;
            this.xBico.Id_Master = Code.Configuracoes.Id_Master;
            this.xBico.Id_LojaMaster = Code.Configuracoes.Id_Loja;
            Code.Configuracoes.Cor_PDV.InicializarCores(this, null);
        }

        public void Show()
        {
            // Focus runs on the UI thread through BeginInvoke after a 100 ms pause on a worker
            // thread. WPF controls may only be touched from the thread that owns them.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke((Action)(() => 
                    this.txtFiltro.Focus()));
            })).Start();
        }

        public void Registro_BotaoVoltar()
        {
            OnFechou?.Invoke();
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }

        private void Registro_LocalizarGrid()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Bicos", "Estamos Procurando os Bicos que mais se adequam ao Filtro Escolhido");

                // With an empty filter text no condition is added, and every record for the store
                // is returned.
                string xFiltro = string.Empty;
                

                if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                {
                    // Doubling single quotes keeps a quote typed by the user inside the quoted SQL
                    // literal it is pasted into.
                    string vTexto = txtFiltro.Text.Replace("'", "''");

                    switch (cmbFiltro.SelectedIndex)
                    {
                        case 0:
                            xFiltro += " AND pos_codBico = '" + vTexto + "'";
                            break;

                        case 1:
                            // The logical number is passed through CInt rather than the
                            // quote-escaped text.
                            xFiltro += " AND pos_numLogico = '" + Converte.CInt(txtFiltro.Text).ToString() + "'";
                            break;

                        case 2:
                            // Each space becomes a wildcard and one more is appended. "bomba 1"
                            // gives LIKE 'bomba%1%', which matches descriptions that start with
                            // "bomba" and contain "1" later.
                            xFiltro += " AND pos_descBico LIKE '" + vTexto.Replace(" ", "%") + "%'";
                            break;

                        case 3:
                            xFiltro += " AND pos_descProduto LIKE '" + vTexto.Replace(" ", "%") + "%'";
                            break;
                    }
                }
                // Rows are ordered by logical number, then by bico code.
                xTb = xBico.Registro_Consulta(xFiltro, "pos_numLogico, pos_codBico", 0);
                
                Configuracoes.OcultarCarregando();

                this.PaginacaoGrid.DataSource = xTb;
                this.PaginacaoGrid.DataBind();
            }
            catch
            {
                // Any failure only hides the loading indicator. The grid keeps its previous rows,
                // and no message is shown.
                Configuracoes.OcultarCarregando();
            }
            
        }

        private void Registro_ConfiguracaoAutomatica()
        {
            // With no bomb-server address configured, the server is never contacted.
            if (string.IsNullOrWhiteSpace(Code.Configuracoes.WsPosto))
            {
                Configuracoes.MostrarMensagem(TituloTela, "A configuração de comunicação com bombas não é válida.", Mensagem.TpMensagem.Alerta);
                return;
            }

            try
            {
                int iRet;
                string sRet;
                // The status comes back as XML text, and iRet 1 marks a failed call.
                string vReq = Code.Configuracoes.PostoServer.ServidorPosto.LocalizarStatus(out sRet, out iRet);
                XElement vPosto = null;

                try
                {
                    // A parse error is swallowed, so vPosto stays null and the check below reports
                    // a communication failure.
                    vPosto = XElement.Parse(vReq);
                }
                catch
                {
                }

                if (iRet == 1 || string.IsNullOrWhiteSpace(vReq) || vPosto == null)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Não foi possível realizar a comunicação com o servidor de bombas.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                string msg = Configuracoes.MostrarMensagem(TituloTela, "ATENÇÃO: O processo de configuração automática irá sobrepor o cadastro atual.\nDeseja Continuar?", 
                    Mensagem.TpMensagem.Pergunta);

                // Only the exact answer "Sim" continues; any other reply abandons the overwrite.
                if (msg != "Sim")
                    return;

                // Passing the "TextBox" option makes the prompt return the typed text, which CInt
                // turns into the number of bicos per display.
                int vbombasVisor = Converte.CInt(Configuracoes.MostrarMensagem(TituloTela, "Informe o número de bicos por Visor", Mensagem.TpMensagem.Alerta,
                    new string[]
                    {
                            "TextBox",
                            "Confirmar"
                    }));

                if (vbombasVisor <= 0)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Processo cancelado", Mensagem.TpMensagem.Alerta);
                    return;
                }

                // This replaces the current registration from the server's XML. RetNumero 1 means
                // it failed, and the grid is then left unrefreshed.
                xBico.Registro_ConfiguracaoAutomatica(vPosto, vbombasVisor);
                
                if (xBico.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "A configuração não pôde ser realizada. Detalhe: " + xBico.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                Registro_LocalizarGrid();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Ocorreu um erro ao realizar o processo de configuração automática. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(null);
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag is converted to the Guid of the record to edit.
            MostrarCadastro(Converte.CGuid(((Button)sender).Tag));
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            string msg = Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?",
                Mensagem.TpMensagem.Pergunta);

            if (msg != "Sim")
                return;

            // The record to delete is taken from the button's Tag, just as for editing.
            xBico.IdBico = Converte.CGuid(((Button)sender).Tag);
            xBico.Registro_Deletar();

            if (xBico.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xBico.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            Registro_LocalizarGrid();
        }

        private void BtnConfigAutomatica_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConfiguracaoAutomatica();
        }

        /// <summary>
        /// While Tag is null the list is active, and only Enter (search) and Escape (back) are
        /// handled. While the editor is open, Tag holds it and every key is forwarded.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (this.Tag == null)
            {
                if (xEvTecla.Key == Key.Return)
                {
                    Registro_LocalizarGrid();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Escape)
                {
                    Registro_BotaoVoltar();
                    xEvTecla.Handled = true;
                }
            }
            else if (this.Tag is IKeyDown)
            {
                (this.Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.APAC3KTP_ESTENDIDO)
            {
            }
        }

        /// <summary>
        /// Mirrors MostrarCadastro: it restores the tab stops and clears Tag before hiding the
        /// editor and refreshing the grid.
        /// </summary>
        private void Cadastro_OnFechou()
        {
            this.cmbFiltro.IsTabStop = true;
            this.txtFiltro.IsTabStop = true;
            this.BtnAdicionar.IsTabStop = true;
            this.BtnPesquisar.IsTabStop = true;
            this.BtnConfigAutomatica.IsTabStop = true;
            this.txtFiltro.Focus();
            this.Tag = null;
            this.CadastroBicos.Visibility = Visibility.Collapsed;

            Registro_LocalizarGrid();
        }

        /// <summary>
        /// A null id opens the editor for a new record; a Guid opens an existing one.
        /// </summary>
        private void MostrarCadastro(Guid? xId)
        {
            this.cmbFiltro.IsTabStop = false;
            this.txtFiltro.IsTabStop = false;
            this.BtnAdicionar.IsTabStop = false;
            this.BtnPesquisar.IsTabStop = false;
            this.BtnConfigAutomatica.IsTabStop = false;
            // Tag is what ManipulaTeclaForm checks to forward key presses to the editor.
            this.Tag = this.CadastroBicos;
            this.CadastroBicos.IdBico = xId;
            this.CadastroBicos.Show();
            this.CadastroBicos.Visibility = Visibility.Visible;
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // The yyyyMMddHHmmss timestamp gives exports made in different seconds distinct file
            // names in the current directory.
            Configuracoes.Registro_ExportarCSV(xTb, System.IO.Path.Combine(Funcoes.CurrentDirectory, "bicos-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }
    }
}
