/*
 * Lists partner records in a paged grid, filtered by id, document or name and always by partner
 * type. New entries go through a pre-registration panel, and edits go through a full form. A
 * search builds a WHERE fragment, queries through Cadastro_Dados, reformats the document column
 * and binds the table through PaginacaoGrid. The xTb setter passes the whole table to the form.
 * Tag records which panel receives keystrokes: while it is null, Enter searches and Escape raises
 * OnFechou. A pre-registration that returns a positive id opens the full form on that record.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Code;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using JalviVan.Fit.Cadastros.Controles;
using System.Threading;

namespace JalviVan.Fit.Cadastros
{
    public partial class Parceiros : UserControl, IKeyDown, IBotaoVoltar
    {
        Cadastro_Dados xCad;
        DataTable xtb;
        /// <summary>
        /// The form receives the full result table, not a projection of distinct ids. The setter
        /// reads value at once, so it must not be null.
        /// </summary>
        public DataTable xTb
        {
            get
            {
                return xtb;
            }
            set
            {
                xtb = value;
                CadastroParceiro.GridConsulta = xTb;
            }
        }

        /// <summary>
        /// Index of the grid cell that holds cad_idCadastro, used by the edit and delete buttons.
        /// </summary>
        int CelulaGrid_Id = 3;
        string TituloTela = "Parceiro";

        public delegate void Fechar();
        public event Fechar OnFechou;

        /// <summary>
        /// The type combo is refilled on every Show. Focus then moves to txtFiltro from a worker
        /// thread through the Dispatcher after about 100 ms.
        /// </summary>
        public void Show()
        {
            PreencheDrop.TpCadastro(cmbTipoParceiro);
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(delegate
                {
                    txtFiltro.Focus();
 
                }), null);
            }).Start();
        }
        public void Registro_BotaoVoltar()
        {
            OnFechou?.Invoke();
        }

        private void Registro_LocalizarGrid()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Parceiros",
                "Estamos Procurando os Parceiros que mais se adequam ao Filtro Escolhido");

                string xWhere = string.Empty;
                // The text filter applies only when txtFiltro has content, and cmbFiltro picks the
                // column. Index 0 compares the id after Converte.CInt, while 1 and 2 match
                // substrings of the document and name with single quotes doubled.
                if (!string.IsNullOrWhiteSpace(txtFiltro.Text))
                {
                    int xTipoParceiro = Converte.CInt(cmbTipoParceiro.SelectedValue);

                    switch (cmbFiltro.SelectedIndex)
                    {
                        case 0:
                            xWhere = xWhere + " AND cad_idCadastro = " + Converte.CInt(txtFiltro.Text).ToString();
                            break;
                        case 1:
                            xWhere = xWhere + " AND cad_doc LIKE '%" + txtFiltro.Text.Replace("'", "''") + "%'";
                            break;
                        case 2:
                            xWhere = xWhere + " AND cad_xNome LIKE '%" + txtFiltro.Text.Replace("'", "''") + "%'";
                            break;
                    }
                }
                // The partner-type condition is appended whether or not text was entered, using
                // the selected value converted to an integer.
                xWhere = xWhere + " AND cad_tpCadastro like '%" + Converte.CInt(cmbTipoParceiro.SelectedValue).ToString() + "%'";

                // The CASE turns the stored type codes 10 to 50 into labels, and any other code
                // shows as empty text. Results are ordered by name.
                xTb = xCad.Registro_Consulta(xWhere, "cad_xNome", 0, " cad_idCadastro,CASE cad_tpCadastro WHEN 10 THEN 'Funcionário' WHEN 20 THEN 'Representante' WHEN 30 THEN 'Cliente' WHEN 40 THEN 'Fornecedor' WHEN 50 THEN 'Transportadora' ELSE '' END  AS cad_tpCadastro, cad_doc, cad_xNome , cad_indStatus ");

                Configuracoes.OcultarCarregando();
                // Documents are reformatted only after a successful query. The rows are
                // overwritten in place, so the CSV export and the form's GridConsulta also get the
                // formatted text.
                if (xCad.RetNumero == 0)
                {
                    for (int i = 0; i < xTb.Rows.Count; i++)
                        xTb.Rows[i]["cad_doc"] = Funcoes.FormataDocumento(Converte.CString(xTb.Rows[i]["cad_doc"]));
                }
                PaginacaoGrid.DataSource = xTb;
                PaginacaoGrid.DataBind();
            }
            catch
            {
                Configuracoes.OcultarCarregando();
            }
        }

        #region Inicio
        public Parceiros()
        {
            InitializeComponent();

            CadastroParceiro.OnFechou += Cadastro_OnFechou;
            CadastroPreParceiro.OnFechou += CadastroPreParceiro_OnFechou;
            // The form is handed the pre-registration panel that this screen also controls.
            CadastroParceiro.xPreCadastro = CadastroPreParceiro;

            PaginacaoGrid.Grid = GrdParceiros;
            PaginacaoGrid.PainelNenhumRegistro = BrdGrid;


            xCad = new Cadastro_Dados();
            xCad.StringConexao = Configuracoes.StringConexao;
            xCad.Id_Master = Configuracoes.Id_Master;
            xCad.Id_LojaMaster = Configuracoes.Id_Loja;

            Configuracoes.Cor_PDV.InicializarCores(this);
        }
        #endregion
        #region Eventos

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }
        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            // Adding opens the pre-registration panel first, not the full form.
            MostrarPreCadastro();
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e)));
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            if (Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim")
                return;

            xCad.IdCadastro = Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e));
            xCad.Registro_Deletar();

            // RetNumero 1 reports a failed delete, with RetTexto as the detail. Any other value
            // reloads the grid.
            if (xCad.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela,
                    "O registro não pôde ser deletado. Detalhe: " + xCad.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_LocalizarGrid();
        }

        private void Image_Loaded(object sender, RoutedEventArgs e)
        {
            // The icon is chosen from the Image's Tag text: 0 shows the active icon, 1 the
            // inactive one, and any other value leaves Source unchanged.
            switch (((Image)sender).Tag.ToString())
            {
                case "0":
                    ((Image)sender).Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/ativo_32.png"));
                    break;
                case "1":
                    ((Image)sender).Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/inativo_32.png"));
                    break;
            }
        }
        #endregion
        #region IKeyDown

        /// <summary>
        /// Keys are routed by Tag, the same way as on the NCM screen: null keeps Enter and Escape
        /// here, and an IKeyDown panel receives everything else.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (Tag == null)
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
            else if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }
        #endregion


        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.DisplayUsb)
            {
            }
        }
        /// <summary>
        /// When xForcar is set, the pre-registration panel is hidden and Tag is cleared. A positive
        /// xIdCadastro then opens the full form, which sets Tag again. Otherwise a non-empty
        /// xRetorno is shown as an alert.
        /// </summary>
        void CadastroPreParceiro_OnFechou(int xIdCadastro, bool xForcar, string xRetorno = "")
        {
            if (xForcar)
            {
                CadastroPreParceiro.Visibility = Visibility.Collapsed;
                Tag = null;
            }


            if (xIdCadastro > 0)
            {
                MostrarCadastro(xIdCadastro);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(xRetorno))
                {
                    Configuracoes.MostrarMensagem(TituloTela, xRetorno, Mensagem.TpMensagem.Alerta);
                }
            }

            // A visible form gets its tab stops back and becomes the key target. Otherwise focus
            // returns to the filter box.
            if (CadastroParceiro.IsVisible)
            {
                CadastroParceiro.Registro_ControlaTabStop(true);
                Tag = CadastroParceiro;
            }
            else
            {
                txtFiltro.Focus();
            }
        }
        /// <summary>
        /// Restores the tab order and key routing to the search controls, hides the form and
        /// reloads the grid so the edits appear.
        /// </summary>
        void Cadastro_OnFechou()
        {
            cmbFiltro.IsTabStop = true;
            txtFiltro.IsTabStop = true;
            BtnAdicionar.IsTabStop = true;
            BtnPesquisar.IsTabStop = true;
            txtFiltro.Focus();
            Tag = null;
            CadastroParceiro.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
        }

        /// <summary>
        /// The search controls leave the tab order, and Tag sends keystrokes to the form until
        /// Cadastro_OnFechou clears it.
        /// </summary>
        void MostrarCadastro(int xId)
        {
            cmbFiltro.IsTabStop = false;
            txtFiltro.IsTabStop = false;
            BtnAdicionar.IsTabStop = false;
            BtnPesquisar.IsTabStop = false;

            Tag = CadastroParceiro;
            CadastroParceiro.IdCadastro = xId;
            CadastroParceiro.Show();
        }

        void MostrarPreCadastro()
        {
            cmbFiltro.IsTabStop = false;
            txtFiltro.IsTabStop = false;
            BtnAdicionar.IsTabStop = false;
            BtnPesquisar.IsTabStop = false;

            Tag = CadastroPreParceiro;
            CadastroPreParceiro.Show();
            CadastroPreParceiro.Visibility = Visibility.Visible;
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // The export file name carries a yyyyMMddHHmmss stamp, so each export gets its own
            // name that sorts by time.
            Configuracoes.Registro_ExportarCSV(xTb, Path.Combine(Funcoes.CurrentDirectory, "parceiros-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }
    }
}
