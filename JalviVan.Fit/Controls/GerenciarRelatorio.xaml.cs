/*
 * Builds an XML filter from the form's fields, sends it with a report type to the Terminal Server
 * web service, and writes the returned HTML to a file that is then opened. Clicking the generate
 * button calls GerarRelatorio, which asks Registro_ObterTipoRelatorio to turn the combo position
 * into the number the service expects. Errors reported by the service and exceptions are shown as
 * messages instead of being thrown. When a text box gets focus, subscribers to OnTecladoVirtual
 * receive a keyboard type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using System.ServiceModel;
using System.IO;
using System.Diagnostics;
using System.Security;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for GerenciarRelatorio.xaml
    /// </summary>
    public partial class GerenciarRelatorio 
	{
		#region ENUM
		/// <summary>
		/// The values are the report type numbers sent to the service; combo positions match them
		/// only up to Garcon.
		/// </summary>
		private enum TpRelatoio
		{
			Vendedor = 0,
			Vendas = 1,
			Itens = 2,
			Garcon = 3,
            /// <summary>
            /// Registro_ObterTipoRelatorio never returns 4, so this type is never requested.
            /// </summary>
            [Obsolete]
			Couvert = 4,
			LogsCompletos = 5,
			LogsImportantes = 6,
		}
		#endregion
		
		#region Delegates

		public delegate void TecladoVirtual(int xTpTeclado);

		public event TecladoVirtual OnTecladoVirtual;
        #endregion

        #region Methods

        public GerenciarRelatorio()
        {
			// Rendering and the white-label title are applied before InitializeComponent loads the
			// XAML, and the colours are applied after it.
			Code.Configuracoes.AlterarRenderizacao(this);
			Code.Configuracoes.WhiteLabel(this, "Configuração do Terminal Server");
			InitializeComponent();
			Code.Configuracoes.Cor_PDV.InicializarCores(this, null);
            try
            {
                // The default range covers the whole current day, from 00:00 to 23:59, in the
                // dd/MM/yyyy HH:mm form the user types.
                TxtDataInicial.Text = DateTime.Now.ToString("dd/MM/yyyy ") + "00:00";
                TxtDataFinal.Text = DateTime.Now.ToString("dd/MM/yyyy ") + "23:59";
            }
            catch
            {
                // não faz nada
            }
        }

        private void GerarRelatorio()
        {
            try
            {
                string xFiltros = string.Empty;
                xFiltros = "<filtros>";

                // Datas
                if (!Converte.CString(TxtDataInicial.Text).Equals(string.Empty))
                {
                    // The typed date is parsed and sent as yyyy-MM-dd HH:mm; an empty field leaves
                    // the element out.
                    xFiltros += "<datainicio>" + Converte.CDate(TxtDataInicial.Text).ToString("yyyy-MM-dd HH:mm") + "</datainicio>";
                }

                if (!Converte.CString(TxtDataFinal.Text).Equals(string.Empty))
                {
                    xFiltros += "<datafinal>" + Converte.CDate(TxtDataFinal.Text).ToString("yyyy-MM-dd HH:mm") + "</datafinal>";
                }

                // Situação
				if (cmbSituacao.SelectedIndex != 4)
				{
					// Combo position 4 sends no situacao element; any other position is sent as
					// its index, so position 2 gives <situacao>2</situacao>.
					xFiltros += "<situacao>" + Converte.CString(cmbSituacao.SelectedIndex) + "</situacao>";
				}

                // Vendedor
                if (!Converte.CString(TxtVendedor.Text).Equals(string.Empty))
                {
                    // SecurityElement.Escape turns characters such as < and & into entities so
                    // typed names cannot break the XML.
                    xFiltros += "<vendedor>" + SecurityElement.Escape(Converte.CString(TxtVendedor.Text)) + "</vendedor>";
                }
                // Cliente
                if (!Converte.CString(TxtCliente.Text).Equals(string.Empty))
                {
                    xFiltros += "<cliente>" + SecurityElement.Escape(Converte.CString(TxtCliente.Text)) + "</cliente>";
                }

                // Cliente
                if (!Converte.CString(TxtCliente.Text).Equals(string.Empty))
                {
                    xFiltros += "<cliente>" + SecurityElement.Escape(Converte.CString(TxtCliente.Text)) + "</cliente>";
                }

                // Comanda
                if (!Converte.CString(TxtComanda.Text).Equals(string.Empty))
                {
                    string xComana = Converte.CString(TxtComanda.Text);

					// A leading prefix is stripped, the rest is converted to an integer and padded
					// to three digits, and the prefix is put back: with prefix X, both "7" and
					// "X7" become "X007".
					if(xComana.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == 0)
						xComana = TrartarString.RemoverPrefixoComanda(TxtComanda.Text, Configuracoes.TerminalServer.PrefixoComanda);

					xComana = Configuracoes.TerminalServer.PrefixoComanda + Converte.ToInt(xComana).ToString("000");

					xFiltros += "<comanda>" + xComana + "</comanda>";
                }
                // Pedido
                if (Converte.ToInt(TxtPedido.Text) > 0)
                {
                    // Only a positive order number is sent; passing through ToInt drops leading
                    // zeros, so "0042" is sent as 42.
                    xFiltros += "<pedido>" + Converte.CString(Converte.ToInt(TxtPedido.Text)) + "</pedido>";
                }
                
                xFiltros += "</filtros>";

                // Consultar o web-service:
                BasicHttpBinding xBinding = new BasicHttpBinding();
                // One-hour timeouts and the maximum sizes let slow, large reports come back; in
                // buffered mode WCF requires MaxBufferSize to equal MaxReceivedMessageSize, and
                // both are int.MaxValue here.
                xBinding.SendTimeout = new TimeSpan(1, 0, 0);
                xBinding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                xBinding.MaxReceivedMessageSize = 2147483647;
                xBinding.MaxBufferSize = int.MaxValue;

                EndpointAddress endPoint = new EndpointAddress(Configuracoes.WsTerminalServer);

                TerminalClient xService = new TerminalClient(xBinding, endPoint);
                string xMsgErro = string.Empty;
                int xTpMsg = 0;
                // Besides the report text, the service returns an error message and a message type
                // through out parameters.
                string xRelatorio = xService.GerarRelatorioGestor(Configuracoes.Dominio, "JalviVan", Registro_ObterTipoRelatorio(), xFiltros, out xMsgErro, out xTpMsg);

                // Only type 1 counts as an error; any other value is taken as success and the text
                // is used as the report.
                if (xTpMsg == 1) // se for erro, mostra a mensagem:
                {
                    Configuracoes.MostrarMensagem("Gerar Relatório", xMsgErro, Mensagem.TpMensagem.Erro);
                    return;
                }

                // Each run overwrites the same file under Funcoes.CurrentDirectory, which is then
                // opened through the shell.
                string xArquivo = Funcoes.CurrentDirectory + "\\Relatorio.html";

                using (StreamWriter xWrite = new StreamWriter(xArquivo))
                {
                    xWrite.WriteLine(xRelatorio);
                }
                Process.Start(xArquivo);
            }
            catch (Exception ex)
            {
                // Any failure while building, calling, writing or opening is shown as a single
                // error message.
                Configuracoes.MostrarMensagem("Gerar Relatório", ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private int Registro_ObterTipoRelatorio()
        {
			// Positions 0 to 3 return their own number, position 4 returns 5 and position 5
			// returns 6, skipping Couvert; any other index, including -1 when nothing is selected,
			// is returned unchanged.
			switch(cmbRelatorio.SelectedIndex)
			{
				case ((int)TpRelatoio.Vendedor): return 0;
				case ((int)TpRelatoio.Vendas): return 1;
				case ((int)TpRelatoio.Itens): return 2;
				case ((int)TpRelatoio.Garcon): return 3;
				case 4: return (int)TpRelatoio.LogsCompletos;
				case 5: return (int)TpRelatoio.LogsImportantes;
				default: return cmbRelatorio.SelectedIndex;
			}
        }

		#endregion

		#region Events
		private void Txt_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // The keyboard type is read from the text box's Tag; a conversion failure is
                // ignored.
                if (OnTecladoVirtual != null) OnTecladoVirtual(Converte.CInt(((TextBox)sender).Tag));
            }
            catch
            {
            }

        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnGerarRelatorio_Click(object sender, RoutedEventArgs e)
        {
            GerarRelatorio();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove works only while the left button is held, so other buttons are filtered
                // out; anything it still throws is swallowed.
                if (e.ChangedButton == MouseButton.Left)
                {
                    base.DragMove();
                }
            }
            catch { /* não faz nada */}
        }

        #endregion
    }
}
