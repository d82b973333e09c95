/*
 * Keeps the references of rejected e-commerce orders in a static in-memory list. The list is
 * loaded once from an XML file when the class is first used, and it is appended to on each new
 * rejection. An insert adds the reference to the list and then to the file, creating the file with
 * its root element when the file is absent. The rejection check reads only the list. Each error is
 * shown through the configured message dialog and is not rethrown.
 */
using JalviVan.Ecommerce.Controls.Session;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace JalviVan.Ecommerce.Controls.Session
{
    public static class GerenciadorPedidosRejeitados
    {
        /// <summary>
        /// This is a relative file name, so the file is read and written in the process's current
        /// working directory.
        /// </summary>
        private const string arquivoPedidosRejeitados = "pedidosRejeitadosEcommerce.xml";

        public static List<string> PedidosRejeitados = InicializarPedidosRejeitados();

        /// <summary>
        /// The method assigns the list itself and returns that same instance, which the field
        /// initializer then stores again. If reading fails part way through, the ids already read
        /// are kept.
        /// </summary>
        private static List<string> InicializarPedidosRejeitados()
        {
            PedidosRejeitados = new List<string>();

            try
            {
                if (System.IO.File.Exists(arquivoPedidosRejeitados))
                {
                    using (System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(arquivoPedidosRejeitados))
                    {
                        xmlreader.XmlResolver = null;
                        while (xmlreader.Read())
                        {
                            // Any element named id at any depth is taken, and ReadString returns
                            // its text content.
                            if ((xmlreader.IsStartElement()) && (xmlreader.Name.ToString() == "id"))
                            {
                                PedidosRejeitados.Add(xmlreader.ReadString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Pedido rejeitado", "Erro ao inserir o pedido rejeitado. Detalhe: " + ex.Message, TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
            }

            return PedidosRejeitados;
        }

        private static void InserirPedidoRejeitadoXml(string reference)
        {
            try
            {
                // An existing file must have a PedidosRejeitados root. Otherwise Element returns
                // null and Add throws; the error is then shown, and the id stays only in memory.
                if (System.IO.File.Exists(arquivoPedidosRejeitados))
                {
                    // Carregar XML;
                    XDocument doc = XDocument.Load(arquivoPedidosRejeitados);

                    // Adicionar elemento a tag raiz
                    doc.Element("PedidosRejeitados").Add(
                        new XElement("Pedido",
                            new XElement("id", reference)
                            ));

                    doc.Save(arquivoPedidosRejeitados);
                }
                else
                {
                    CriarArquivoDePedidosRejeitados(reference);
                }
            }
            catch (Exception ex)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Pedido rejeitado", "Erro ao inserir o pedido rejeitado. Detalhe: " + ex.Message, TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
            }
        }

        private static void CriarArquivoDePedidosRejeitados(string reference)
        {
            try
            {
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(arquivoPedidosRejeitados))
                {
                    writer.WriteStartElement("PedidosRejeitados");
                    writer.WriteStartElement("Pedido");
                    writer.WriteElementString("id", reference);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Pedido rejeitado", "Erro ao salvar o pedido rejeitado. Detalhe: " + ex.Message, TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
            }
        }

        /// <summary>
        /// Duplicates are ignored, so inserting the same reference twice writes it to the file only
        /// once. The list is updated before the file, so a failed write still marks the order as
        /// rejected for the rest of the run.
        /// </summary>
        public static void InserirPedidoRejeitado(string reference)
        {
            try
            {
                if (!PedidosRejeitados.Contains(reference))
                {
                    PedidosRejeitados.Add(reference);
                    InserirPedidoRejeitadoXml(reference);
                }
            }
            catch (Exception ex)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Pedido rejeitado", "Erro ao inserir o pedido rejeitado. Detalhe: " + ex.Message, TpMensagem.Erro, new string[] { "Ok" }, "Ok", null, true);
            }
        }

        /// <summary>
        /// Contains compares strings ordinally and case-sensitively, and the file is not read again
        /// here.
        /// </summary>
        public static bool ConferirSePedidoJaFoiRejeitado(string reference)
        {
            return PedidosRejeitados.Contains(reference);
        }
    }
}
