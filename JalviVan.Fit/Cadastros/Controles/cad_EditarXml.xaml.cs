/*
 * A raw XML editor: the host sets XML and IdRecepcao, then calls Show to copy the text into the
 * box. On confirm, the text must be non-empty and well-formed. OnFechou(false) is then raised,
 * followed by OnRetXml with the edited text and the id. Exit raises OnFechou(true) and returns no
 * XML.
 */
using JalviVan.Fit.Code;
using System;
using System.Windows;
using System.Windows.Input;
using System.Xml;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_EditarXML.xaml
    /// </summary>
    public partial class cad_EditarXML : System.Windows.Controls.UserControl, IKeyDown
    {
        private string xxml = string.Empty;
        private string xidrecepcao = string.Empty;

        /// <summary>
        /// The flag is true when leaving through exit or Escape, and false when closing after a
        /// confirmed edit.
        /// </summary>
        public delegate void Fechar(Boolean xLocalizarDados);
        public event Fechar OnFechou;

        public delegate void RetXml(string xXml, string xIdGenerico);
        public event RetXml OnRetXml;

        public string XML
        { 
            get { return xxml; }
            set { xxml = value; } 
        }
       
        public string IdRecepcao
        {
            get { return xidrecepcao; }
            set { xidrecepcao = value; }
        }

        public cad_EditarXML()
        {
            this.InitializeComponent();
        }   

        public void Show()
        {
            this.txtXML.Text = this.XML;
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            if (OnFechou != null)
                OnFechou(true);

            Mouse.OverrideCursor = null;
        }


        private void Registro_Confirmar()
        {
            if(String.IsNullOrEmpty(this.txtXML.Text))
            {
                Configuracoes.MostrarMensagem("Salvar XML", "O XML não pode ser vazio", Mensagem.TpMensagem.Alerta);
                return;
            }

            var xml = string.Empty;
            xml = this.txtXML.Text;  

            var xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external resources such as DTDs.
            xmlDoc.XmlResolver = null;
            try
            {
                // The document is parsed only to check it. The string handed on is the text
                // exactly as typed.
                xmlDoc.LoadXml(xml);
            }
            catch (XmlException ex)
            {
                Configuracoes.MostrarMensagem("Salvar XML", "O Xml não pode ser salvo: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }

            // With no OnRetXml subscriber, the control stays open and shows a message instead.
            if (OnRetXml != null)
            {
                if (OnFechou != null)
                    OnFechou(false);

                OnRetXml(xml, this.IdRecepcao);
            }
            else
                Configuracoes.MostrarMensagem("Salvar XML", "Não foi possível confirmar o evento", Mensagem.TpMensagem.Alerta);
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                this.BtnSair_Click(null, null);
                xEvTecla.Handled = true;
            }
        }

        private void BtnRecarregarXML_Click(object sender, RoutedEventArgs e)
        {
            // Reloading throws away any edits and restores the text the host supplied.
            this.txtXML.Text = this.XML;
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            this.Registro_Confirmar();
        }

        #region Impressao

        public void Registro_Display()
        {
            if (clDispositivos.Display == null)
                return;

        }
        #endregion
    }
}
