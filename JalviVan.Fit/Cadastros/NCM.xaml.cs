/*
 * Lists NCM records in a paged grid, filtered by code, description and a tax-rate situation, and
 * opens child panels for editing, adding and fiscal import. A search builds a WHERE fragment from
 * the filter controls, passes it to the Produto_NCM object's Registro_Consulta, and binds the
 * result through PaginacaoGrid. The xTb setter also hands the distinct pro_idNcm values to the
 * edit panel. Tag records which child panel is open: while it is null, Enter searches and Escape
 * raises OnFechou, and otherwise keystrokes go to that panel. Closing a child panel clears Tag and
 * reruns the search.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using JalviVan.Fit.Cadastros.Controles;

namespace JalviVan.Fit.Cadastros
{
    public partial class NCM : UserControl, IKeyDown, IBotaoVoltar
    {
        /// <summary>
        /// The data object is set up once in the constructor with the connection string and the
        /// master and store ids, then reused by every search and delete.
        /// </summary>
        Produto_NCM xNcm;
        DataTable xtb;
        /// <summary>
        /// Setting this also gives CadastroNCM.GridConsulta a one-column table of distinct
        /// pro_idNcm values, so value must not be null because the setter reads it back at once.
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
                CadastroNCM.GridConsulta = xTb.DefaultView.ToTable(true, "pro_idNcm");
            }
        }

        int CelulaGrid_Id = 2;
        string TituloTela = "NCM";

        public delegate void Fechar();
        public event Fechar OnFechou;

        /// <summary>
        /// A worker thread waits about 100 ms and then marshals the focus call through the
        /// Dispatcher, because only the UI thread may touch txtDescricao.
        /// </summary>
        public void Show()
        {
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(delegate
                {
                    txtDescricao.Focus();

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
                Configuracoes.MostrarCarregando("Procurando NCM",
                "Estamos Procurando os NCMs que mais se adequam ao Filtro Escolhido");
                // The filter is a chain of fragments that each start with AND, and a blank text
                // box adds nothing. Single quotes are doubled, so typing 01'2 in txtCodigo yields
                // AND pro_codigo LIKE '%01''2%'.
                string xWhere = string.Empty;
                if (!string.IsNullOrWhiteSpace(txtCodigo.Text))
                    xWhere = xWhere + " AND pro_codigo LIKE '%" + txtCodigo.Text.Replace("'", "''") + "%'";


                if (!string.IsNullOrWhiteSpace(txtDescricao.Text))
                    xWhere = xWhere + " AND pro_descNcm LIKE '%" + txtDescricao.Text.Replace("'", "''") + "%'";

                // ISNULL treats missing rates as 0. Index 0 keeps rows whose rates sum above zero,
                // 1 keeps rows whose listed rates sum to zero, 2 keeps rows with a positive manual
                // rate, and 3 keeps rows where every rate, the manual one included, is zero. Any
                // other index adds no condition.
                switch (cmbSituacao.SelectedIndex)
                {
                    case 0:
                        xWhere += " AND ISNULL(pro_pTribFedNac,0) + ISNULL(pro_pTribFedImp,0) + ISNULL(pro_pTribEst,0) + ISNULL(pro_pTribMun,0) > 0";
                        break;
                    case 1:
                        xWhere += " AND ISNULL(pro_pTribFedNac,0) + ISNULL(pro_pTribFedImp,0) + ISNULL(pro_pTribMun,0) = 0";
                        break;
                    case 2:
                        xWhere += " AND ISNULL(pro_pTribManual,0) > 0";
                        break;
                    case 3:
                        xWhere += " AND ISNULL(pro_pTribFedNac,0) + ISNULL(pro_pTribFedImp,0) + ISNULL(pro_pTribEst,0) + ISNULL(pro_pTribMun,0) + ISNULL(pro_pTribManual,0) = 0";
                        break;
                }


                // Results are ordered by pro_codigo. pro_indIBPT is Sim when pro_pTribManual is
                // null, and the manual rate is shown as text, or as '-' when it is missing.
                xTb = xNcm.Registro_Consulta(xWhere, "pro_codigo", 0, "pro_idNCM,pro_codigo,pro_cest,pro_descNcm,IIF(pro_pTribManual IS NULL,'Sim','Não') as pro_indIBPT,IIF(pro_pTribManual IS NULL,'-',CAST(pro_pTribManual AS NVARCHAR(100))) as pro_pTribManual");

                Configuracoes.OcultarCarregando();
                PaginacaoGrid.DataSource = xTb;
                PaginacaoGrid.DataBind();
            }
            catch
            {
                // A failure only removes the loading overlay, and the grid keeps what it showed
                // before.
                Configuracoes.OcultarCarregando();
            }
        } 

        public NCM()
        {
            InitializeComponent();

            CadastroNCM.OnFechou += Cadastro_OnFechou;
            CadImportacaoFiscal.OnFechou += CadInfFiscal_OnFechou;

            PaginacaoGrid.Grid = GrdPesquisa;
            PaginacaoGrid.PainelNenhumRegistro = BrdGrid;

            xNcm = new Produto_NCM();

            xNcm.StringConexao = Configuracoes.StringConexao;
            xNcm.Id_Master = Configuracoes.Id_Master;
            xNcm.Id_LojaMaster = Configuracoes.Id_Loja;

            Configuracoes.Cor_PDV.InicializarCores(this);
        }
        #region Eventos

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(0);
        }

        private void BtnIntegracaoFiscal_Click(object sender, RoutedEventArgs e)
        {
            Tag = CadImportacaoFiscal;
            CadImportacaoFiscal.Show();
            CadImportacaoFiscal.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// The record id is read from grid cell CelulaGrid_Id (index 2) of the clicked row.
        /// </summary>
        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            MostrarCadastro(Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e)));
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            if (Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim")
                return;

            xNcm.IdNcm = Converte.CInt(Configuracoes.RetornaTextoCelula(CelulaGrid_Id, e));
            xNcm.Registro_Deletar();

            // RetNumero 1 means the delete failed, and RetTexto carries the detail. Any other
            // value reloads the grid so the removed row disappears.
            if (xNcm.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela,
                    "O registro não pôde ser deletado. Detalhe: " + xNcm.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_LocalizarGrid();
        }

        #endregion
        #region IKeyDown

        /// <summary>
        /// Keys are routed by Tag. Null means the search screen is active, a panel that implements
        /// IKeyDown receives the event, and any other Tag leaves the key unhandled.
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
        /// This undoes MostrarCadastro by restoring the tab stops and clearing Tag before the panel
        /// is hidden, so keys reach the search screen again. The grid is then reloaded to show the
        /// edits.
        /// </summary>
        void Cadastro_OnFechou()
        {
            cmbSituacao.IsTabStop = true;
            txtCodigo.IsTabStop = true;
            txtDescricao.IsTabStop = true;
            BtnAdicionar.IsTabStop = true;
            BtnPesquisar.IsTabStop = true;
            Tag = null;
            txtDescricao.Focus();
            CadastroNCM.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
        }

        void CadInfFiscal_OnFechou()
        {
            txtDescricao.Focus();
            Tag = null;
            CadImportacaoFiscal.Visibility = Visibility.Collapsed;
            Registro_LocalizarGrid();
        }

        /// <summary>
        /// The search controls leave the tab order so that Tab stays inside the edit panel. Id 0,
        /// as passed by BtnAdicionar, opens the panel for a new record.
        /// </summary>
        void MostrarCadastro(int xId)
        {
            cmbSituacao.IsTabStop = false;
            txtCodigo.IsTabStop = false;
            txtDescricao.IsTabStop = false;
            BtnAdicionar.IsTabStop = false;
            BtnPesquisar.IsTabStop = false;
            BtnIntegracaoFiscal.IsTabStop = false;

            Tag = CadastroNCM;
            CadastroNCM.IdNcm = xId;
            CadastroNCM.Show();
            CadastroNCM.Visibility = Visibility.Visible;
        }

        private void BtnExcel_Click(object sender, RoutedEventArgs e)
        {
            // The yyyyMMddHHmmss stamp gives each export a distinct name that sorts by time, down
            // to the second.
            Configuracoes.Registro_ExportarCSV(xTb, Path.Combine(Funcoes.CurrentDirectory, "ncms-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv"));
        }
    }
}
