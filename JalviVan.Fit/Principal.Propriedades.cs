/*
 * Holds the sale state of the Principal window: the current movement, customer, carrier, price
 * table, seller and document. Each setter pushes its new value into whichever child panels exist
 * at that moment. The file also finishes an e-commerce order import, turns typed digit strings
 * into quantities and prices, and keeps the totals labels in step. Selecionou_Cliente and
 * Selecionou_Vendedor are read inside the Id_Cadastro, Documento and Id_Vendedor setters, so set
 * them first. Changing a flag later does not re-send values already pushed.
 */
using static JalviVan.Fit.Classe.code.clFinanceiro;
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using TorleRix;

namespace JalviVan.Fit
{
    public partial class Principal : Window
    {
        /// <summary>
        /// Imports the order by passing pedidoId and the current session values (movement,
        /// customer, document, carrier, price table, seller) to Registro_ImportarPedido. A null
        /// result returns with no message. On success it handles the returned XML without
        /// cancelling, loads the movement by IdMov and records the movement's IdMov, NNf and Serie
        /// against pedidoIdGuid. An ImportacaoException cancels the movement. Any other exception
        /// shows the same message but keeps the movement.
        /// </summary>
        void EcommerceAdm_OnFinalizar(int pedidoId, Guid? pedidoIdGuid)
        {
            // Declared outside the try so both catch blocks can pass on whatever the import
            // returned. If the import call itself threw, it is still null and the handler skips
            // XML processing.
            XElement xXml = null;
            try
            {
                xXml = JalviVan.Fit.Code.Configuracoes.TerminalServer.Registro_ImportarPedido(pedidoId, IdMov, Id_Cadastro, Documento, Id_Transportadora, Id_TabPreco, Id_Vendedor);

                if (xXml == null)
                    return;

                // With false, this handles the returned XML and then shows the default data when a
                // movement is open.
                Registro_TratamentoImportacaoPedido(false, xXml);

                // Built after the handling step, so the IdMov copied here is the value left after
                // that step.
                JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Dados xd = new Classe.code.clMovimentacao.Movimentacao_Dados
                {
                    StringConexao = Code.Configuracoes.StringConexao,
                    Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja,
                    Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master,
                    IdMov = IdMov
                };

                // Loads the stored movement so NNf and Serie hold the saved values before they are
                // reported back on the next line.
                xd.Registro_LocalizarID();

                EcommerceAdm.Registro_Salvar_Importacao_Pedido(pedidoIdGuid, xd.IdMov, xd.NNf, xd.Serie);
            }
            catch (JalviVan.Fit.Code.Configuracoes.clTerminalServer.ImportacaoException e)
            {
                Code.Configuracoes.MostrarMensagem("Importar Pedido", "Erro ao Importar o Pedido. Detalhe: " + e.Message, Mensagem.TpMensagem.Erro);
                // Only the import-specific failure passes true, which cancels the current movement
                // before the default data is shown again.
                Registro_TratamentoImportacaoPedido(true, xXml);
            }
            catch (Exception ex)
            {
                Code.Configuracoes.MostrarMensagem("Importar Pedido", "Erro ao Importar o Pedido. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                Registro_TratamentoImportacaoPedido(false, xXml);
            }
        }

        /// <summary>
        /// Runs after an order import. With xCancelarMov true, it cancels the current movement and
        /// ignores the XML. Otherwise it processes a non-null XML. In both cases it then refreshes
        /// the default screen data when needed.
        /// </summary>
        void Registro_TratamentoImportacaoPedido(bool xCancelarMov, XElement xXml)
        {
            if (xCancelarMov)
                while (true)
                {
                    try
                    {
                        Registro_CancelarCupom(false, false, "Problema de Importação de Pedido");
                        break;
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        continue;
                    }
                }
            else if (xXml != null)               
                Registro_TratarRetornoXmlProduto(xXml);


            // Skipped only when nothing was cancelled and no movement is open. In that case the
            // screen keeps its current data.
            if (xCancelarMov || IdMov != null)
            {
                MostrarDadosPadrao();
            }
        }

        /// <summary>
        /// Cliente temporario recebe valores da tela de consulta de cliente
        /// </summary>
        public JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Dest ClienteTemporario { get; set; }

        public bool ClienteCadastrado { get; set; }

        /// <summary>
        /// Normalises the value through CGuid, then copies it to each of the seven panels that is
        /// not null. A panel created after this assignment does not receive the value from this
        /// setter.
        /// </summary>
        public Guid? IdMov
        {
            get { return idmov; }
            set {
                idmov = TorleRix.Util.Converte.CGuid(value);
                if (FinalizarVenda1 != null)
                    FinalizarVenda1.IdMov = idmov;
                if (PedidoTerminalServer1 != null)
                    PedidoTerminalServer1.IdMov = idmov;
                if (AutoPostosInicial1 != null)
                    AutoPostosInicial1.IdMov = idmov;
                if (PedidoV4 != null)
                    PedidoV4.IdMov = idmov;
                if (BuscarComandas1 != null)
                    BuscarComandas1.IdMov = idmov;
                if (BuscarPedidosTouchone1 != null)
                    BuscarPedidosTouchone1.IdMov = idmov;
                if (EcommerceAdm != null)
                    EcommerceAdm.IdMov = idmov;
            }
        }

        public Guid? IdMovAnterior { get; set; }

        /// <summary>
        /// Read by the Id_Cadastro and Documento setters to decide whether order panels get the
        /// real customer or a blank. The setter itself pushes nothing.
        /// </summary>
        public bool Selecionou_Cliente
        {
            get { return selecionou_cliente; }
            set { selecionou_cliente = value; }
        }

        public bool Selecionou_Transportadora
        {
            get { return selecionou_transportadora; }
            set { selecionou_transportadora = value; }
        }

        /// <summary>
        /// Read by the Id_Vendedor setter. When false, order panels receive seller 0 even though
        /// the stored value is kept.
        /// </summary>
        public bool Selecionou_Vendedor
        {
            get { return selecionou_vendedor; }
            set { selecionou_vendedor = value; }
        }

        /// <summary>
        /// Converted through CInt and then copied to the same seven panels as IdMov.
        /// </summary>
        public int TpMov
        {
            get { return tpmov; }
            set {
                tpmov = TorleRix.Util.Converte.CInt(value);
                if (FinalizarVenda1 != null)
                    FinalizarVenda1.TpMov = tpmov;
                if (PedidoTerminalServer1 != null)
                    PedidoTerminalServer1.TpMov = tpmov;
                if (AutoPostosInicial1 != null)
                    AutoPostosInicial1.TpMov = tpmov;
                if (PedidoV4 != null)
                    PedidoV4.TpMov = tpmov;
                if (BuscarComandas1 != null)
                    BuscarComandas1.TpMov = tpmov;
                if (BuscarPedidosTouchone1 != null)
                    BuscarPedidosTouchone1.TpMov = tpmov;
                if (EcommerceAdm != null)
                    EcommerceAdm.TpMov = tpmov;
            }
        }

        /// <summary>
        /// The product search and price lookup panels always get the new id. The order panels get
        /// it only when Selecionou_Cliente is true, and get 0 otherwise. When the id actually
        /// changes, the price table may change too, which can require a permission check and a
        /// question to the operator. The setter normally ends by refreshing the price table label.
        /// </summary>
        public int Id_Cadastro
        {
            get { return id_cadastro; }
            set
            {
                // The old id is kept to detect a real change and to look up the previous
                // customer's price table.
                int xIdCadastroAntigo = id_cadastro;
                id_cadastro = value;

                if (BuscarProdutos1 != null)
                    BuscarProdutos1.IdCadastro = id_cadastro;

                if (ConsultarPreco1 != null)
                    ConsultarPreco1.IdCadastro = id_cadastro;

                if (Selecionou_Cliente)
                {
                    if (PedidoTerminalServer1 != null)
                        PedidoTerminalServer1.IdCadastro = id_cadastro;
                    if (AutoPostosInicial1 != null)
                        AutoPostosInicial1.IdCadastro = id_cadastro;
                    if (PedidoV4 != null)
                        PedidoV4.IdCadastro = id_cadastro;
                    if (BuscarComandas1 != null)
                        BuscarComandas1.IdCadastro = id_cadastro;
                    if (BuscarPedidosTouchone1 != null)
                        BuscarPedidosTouchone1.IdCadastro = id_cadastro;
                    if (EcommerceAdm != null)
                        EcommerceAdm.IdCadastro = id_cadastro;
                }
                else
                {
                    if (PedidoTerminalServer1 != null)
                        PedidoTerminalServer1.IdCadastro = 0;
                    if (AutoPostosInicial1 != null)
                        AutoPostosInicial1.IdCadastro = 0;
                    if (PedidoV4 != null)
                        PedidoV4.IdCadastro = 0;
                    if (BuscarComandas1 != null)
                        BuscarComandas1.IdCadastro = 0;
                    if (BuscarPedidosTouchone1 != null)
                        BuscarPedidosTouchone1.IdCadastro = 0;
                    if (EcommerceAdm != null)
                        EcommerceAdm.IdCadastro = 0;
                }

                // Assigning the same id again skips all price table logic. The label is still
                // refreshed.
                if (xIdCadastroAntigo != id_cadastro)
                {
                    // With one price table or none, any customer change simply falls back to the
                    // default table.
                    if (Code.Configuracoes.Qtde_TabPrecos > 1)
                    {
                        int xIdTabPreco = Classe.code.clCadastro.Cadastro_Dados.Registro_LocalizarIdTabPreco(Code.Configuracoes.StringConexao, id_cadastro);
                        int xIdTabPreco_Anterior = Classe.code.clCadastro.Cadastro_Dados.Registro_LocalizarIdTabPreco(Code.Configuracoes.StringConexao, xIdCadastroAntigo);

                        // Nothing changes when the old customer, the new customer and the current
                        // selection all share one table. For example, old 3, new 3 and current 3
                        // skip this block, while current 5 enters it.
                        if (!(xIdTabPreco_Anterior == xIdTabPreco && this.Id_TabPreco == xIdTabPreco))
                        {
                            //Verificar se a nova tabela é diferente da original
                            if (this.Id_TabPreco != xIdTabPreco && xIdTabPreco != JalviVan.Fit.Code.Configuracoes.Id_TabPreco_Padrao)
                            {
                                // Starts false for the first check. Each refused attempt sets it
                                // to true for the next round.
                                bool xLoginEspecialOk = false;
                                while (true)
                                {
                                    // A null login means the operator gave up. The setter then
                                    // returns at once, which leaves id_cadastro and the panels
                                    // already updated but skips the price table change and the
                                    // label refresh. A login that converts to a non-zero int ends
                                    // the loop. Any other value repeats the check.
                                    JalviVan.Fit.Code.Configuracoes.ValidarPermissao(540130, xLoginEspecialOk, Code.Configuracoes.Login_Master, 0, "A Tabela de Preço deste cliente é diferente da atual e o usuário não tem permissão para alterar a tabela de preço", out string xLogin);
                                    if (xLogin == null)
                                        return;
                                    if (TorleRix.Util.Converte.CBool(TorleRix.Util.Converte.CInt(xLogin)))
                                        break;
                                    xLoginEspecialOk = true;
                                }
                            }

                            //Perguntar se quer sobreescrever a tabela
                            if (this.Id_TabPreco != xIdTabPreco_Anterior && this.Id_TabPreco != xIdTabPreco)
                            {
                                // The question is asked only when the current table matches
                                // neither the old nor the new customer's table. "Sim" keeps the
                                // current table. Any other answer, including the default "Não",
                                // switches to the new customer's table.
                                if (Code.Configuracoes.MostrarMensagem("Localizar Cliente", "A Tabela de Preço deste cliente é diferente da selecionada. Deseja manter a Tabela de Preços Atual?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não", this, true) != "Sim")
                                {
                                    this.Id_TabPreco = xIdTabPreco;
                                }
                            }
                            else
                            {
                                // Reached when the current table was the previous customer's table
                                // (or already the new one), so it simply follows the customer. For
                                // example, old 2, new 4 and current 2 becomes 4.
                                this.Id_TabPreco = xIdTabPreco;
                            }
                        }
                    }
                    else
                    {
                        this.Id_TabPreco = Code.Configuracoes.Id_TabPreco_Padrao;
                    }
                }

                Registro_PreencherTabPreco();
            }
        }

        public System.Collections.Generic.List<JalviVan.Fit.Code.Integracoes.Touchone.Models.ComandaResponse> ComandasTouchone { get; set; }

        /// <summary>
        /// Rebuilds the price table label: the id in bold, then a description. The description
        /// comes from the configured default description if the table is the default, otherwise
        /// from xDescricao if one is given, otherwise from a database lookup of the table.
        /// </summary>
        void Registro_PreencherTabPreco(string xDescricao = null)
        {
            // Setting Text to empty clears the existing inlines, so each call starts from a blank
            // label.
            txtTabPreco.Text = "";
            txtTabPreco.Inlines.Add(new Bold(new Run(Id_TabPreco.ToString())));
            if (Id_TabPreco == Code.Configuracoes.Id_TabPreco_Padrao)
            {
                txtTabPreco.Inlines.Add(new Run(" " + Code.Configuracoes.Descricao_TabPreco_Padrao));                
            }
            else if (!string.IsNullOrEmpty(xDescricao))
            {
                txtTabPreco.Inlines.Add(new Run(" " + xDescricao));
            }
            else 
            {
                var xTabPreco = new Classe.code.clProduto.Produto_TabPreco()
                {
                    StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao,
                    IdTabPreco = Id_TabPreco,
                    Id_Master = 999
                };

                xTabPreco.Registro_LocalizarID();

                txtTabPreco.Inlines.Add(new Run(" " + xTabPreco.Descricao));
            }
        }

        /// <summary>
        /// Converted through CInt and sent to six panels without regard to any selection flag.
        /// Three of them use IdTransp and three use IdTransportadora.
        /// </summary>
        public int Id_Transportadora
        {
            get { return id_transportadora; }
            set {
                id_transportadora = TorleRix.Util.Converte.CInt(value);
                if (AutoPostosInicial1 != null)
                    AutoPostosInicial1.IdTransp = id_transportadora;
                if (PedidoTerminalServer1 != null)
                    PedidoTerminalServer1.IdTransp = id_transportadora;
                if (PedidoV4 != null)
                    PedidoV4.IdTransp = id_transportadora;
                if (BuscarComandas1 != null)
                    BuscarComandas1.IdTransportadora = id_transportadora;
                if (BuscarPedidosTouchone1 != null)
                    BuscarPedidosTouchone1.IdTransportadora = id_transportadora;
                if (EcommerceAdm != null)
                    EcommerceAdm.IdTransportadora = id_transportadora;
            }
        }

        /// <summary>
        /// GradeProdutos1 and GradeProdutosInicial1 are written without a null check, so both must
        /// exist before this property is assigned. The setter does not refresh txtTabPreco; callers
        /// run Registro_PreencherTabPreco for that.
        /// </summary>
        public int Id_TabPreco
        {
            get { return id_tabpreco; }
            set {
                id_tabpreco = TorleRix.Util.Converte.CInt(value);
                if (BuscarProdutos1 != null)
                    BuscarProdutos1.IdTabPreco = id_tabpreco;

                if (ConsultarPreco1 != null)
                    ConsultarPreco1.IdTabPreco = id_tabpreco;

                GradeProdutos1.IdTabPreco = id_tabpreco;
                GradeProdutosInicial1.IdTabPreco = id_tabpreco;

                if (AutoPostosInicial1 != null)
                    AutoPostosInicial1.IdTabPreco = id_tabpreco;
                if (PedidoTerminalServer1 != null)
                    PedidoTerminalServer1.IdTabPreco = id_tabpreco;
                if (PedidoV4 != null)
                    PedidoV4.IdTabPreco = id_tabpreco;
                if (BuscarComandas1 != null)
                    BuscarComandas1.IdTabPreco = id_tabpreco;
                if (BuscarPedidosTouchone1 != null)
                    BuscarPedidosTouchone1.IdTabPreco = id_tabpreco;
                if (EcommerceAdm != null)
                    EcommerceAdm.IdTabPreco = id_tabpreco;
            }
        }

        /// <summary>
        /// A value of 0 is stored as Configuracoes.Id_Master, so with an Id_Master of 12, assigning
        /// 0 keeps 12. The order panels get the stored seller only when Selecionou_Vendedor is
        /// true, and get 0 otherwise.
        /// </summary>
        public int Id_Vendedor
        {
            get { return id_vendedor; }
            set {
                id_vendedor = (value == 0 ? JalviVan.Fit.Code.Configuracoes.Id_Master : value);
                if (Selecionou_Vendedor)
                {
                    if (AutoPostosInicial1 != null)
                        AutoPostosInicial1.IdVendedor = id_vendedor;
                    if (PedidoTerminalServer1 != null)
                        PedidoTerminalServer1.IdVendedor = id_vendedor;
                    if (PedidoV4 != null)
                        PedidoV4.IdVendedor = id_vendedor;
                    if (BuscarComandas1 != null)
                        BuscarComandas1.IdVendedor = id_vendedor;
                    if (BuscarPedidosTouchone1 != null)
                        BuscarPedidosTouchone1.IdVendedor = id_vendedor;
                    if (EcommerceAdm != null)
                        EcommerceAdm.IdVendedor = id_vendedor;
                }
                else
                {
                    if (AutoPostosInicial1 != null)
                        AutoPostosInicial1.IdVendedor = 0;
                    if (PedidoTerminalServer1 != null)
                        PedidoTerminalServer1.IdVendedor = 0;
                    if (PedidoV4 != null)
                        PedidoV4.IdVendedor = 0;
                    if (BuscarComandas1 != null)
                        BuscarComandas1.IdVendedor = 0;
                    if (BuscarPedidosTouchone1 != null)
                        BuscarPedidosTouchone1.IdVendedor = 0;
                    if (EcommerceAdm != null)
                        EcommerceAdm.IdVendedor = 0;
                }
            }
        }

        /// <summary>
        /// Each assignment also overwrites DocumentoFidelidade with the same text. The order panels
        /// get the document only when Selecionou_Cliente is true, and an empty string otherwise.
        /// </summary>
        public string Documento
        {
            get { return TorleRix.Util.Converte.CString(doc_cadastro); }
            set
            {
                doc_cadastro = TorleRix.Util.Converte.CString(value);
                DocumentoFidelidade = doc_cadastro;

                if (Selecionou_Cliente)
                {
                    if (PedidoTerminalServer1 != null)
                        PedidoTerminalServer1.DocCadastro = doc_cadastro;
                    if (AutoPostosInicial1 != null)
                        AutoPostosInicial1.DocCadastro = doc_cadastro;
                    if (PedidoV4 != null)
                        PedidoV4.DocCadastro = doc_cadastro;
                    if (BuscarComandas1 != null)
                        BuscarComandas1.Documento = doc_cadastro;
                    if (BuscarPedidosTouchone1 != null)
                        BuscarPedidosTouchone1.Documento = doc_cadastro;
                    if (EcommerceAdm != null)
                        EcommerceAdm.Documento = doc_cadastro;
                }
                else
                {
                    if (PedidoTerminalServer1 != null)
                        PedidoTerminalServer1.DocCadastro = "";
                    if (AutoPostosInicial1 != null)
                        AutoPostosInicial1.DocCadastro = "";
                    if (PedidoV4 != null)
                        PedidoV4.DocCadastro = "";
                    if (BuscarComandas1 != null)
                        BuscarComandas1.Documento = "";
                    if (BuscarPedidosTouchone1 != null)
                        BuscarPedidosTouchone1.Documento = "";
                    if (EcommerceAdm != null)
                        EcommerceAdm.Documento = "";
                }
            }
        }

        public string DocumentoFidelidade
        {
            get { return TorleRix.Util.Converte.CString(doc_cadastro_fidelidade); }
            set { doc_cadastro_fidelidade = TorleRix.Util.Converte.CString(value); }
        }

        public int IdCadastroFidelidade
        {
            get { return id_cadastro_fidelidade; }
            set { id_cadastro_fidelidade = TorleRix.Util.Converte.CInt(value); }
        }

        public string NumCartao
        {
            get { return TorleRix.Util.Converte.CString(cartao_cadastro, 0); }
            set { cartao_cadastro = TorleRix.Util.Converte.CString(value, 0); }
        }

        public string Razao_Social
        {
            get { return TorleRix.Util.Converte.CString(xnome, 0); }
            set { xnome = TorleRix.Util.Converte.CString(value, 0); }
        }

        public string IdentificacaoVenda
        {
            get { return TorleRix.Util.Converte.CString(identificacaovenda, 0); }
            set { identificacaovenda = TorleRix.Util.Converte.CString(value, 0); }
        }



        public Guid? Id_Prod_Ultimo
        {
            get { return TorleRix.Util.Converte.CGuid(id_prod_ultimo); }
            set { id_prod_ultimo = TorleRix.Util.Converte.CGuid(value); }
        }

        /// <summary>
        /// Acts only when the value differs from status. It then fills the status display for the
        /// new value and reapplies the portrait layout, in that order. Assigning the same value
        /// does nothing.
        /// </summary>
        public Status_PDV Status
        {
            get { return status; }
            set
            {
                if (status != value)
                {
                    Registro_Preencher_StatusPDV(value);
                    Registro_FormatarModoRetrato();
                }
            }
        }

        /// <summary>
        /// Writes both instruction labels so they always match, but reads only the first.
        /// </summary>
        public string Mensagem_Operador
        {
            get { return LblInstrucaoCaixa.Text; }
            set
            {
                LblInstrucaoCaixa.Text = TorleRix.Util.Converte.CString(value, 0);

                LblInstrucaoCaixaGrade.Text = TorleRix.Util.Converte.CString(value, 0);
            }
        }

        /// <summary>
        /// Every assignment calls Registro_MudarCodTexto, even when the value is unchanged.
        /// </summary>
        public bool Codigo_Texto
        {
            get { return codprodtexto; }
            set
            {
                codprodtexto = value;
                Registro_MudarCodTexto();
            }
        }

        string CodProduto
        {
            get { return TorleRix.Util.Converte.CString(codprod); }
            set { codprod = TorleRix.Util.Converte.CString(value); }
        }

        string DescProd
        {
            get { return TorleRix.Util.Converte.CString(descprod); }
            set { descprod = TorleRix.Util.Converte.CString(value); }
        }

        /// <summary>
        /// qcom holds typed digits with the last Casas_Qtde as decimals, e.g. "12500" with three
        /// places becomes 12,500 and "3" becomes 0,003, as typing shows them.
        /// </summary>
        decimal Qtde
        {
            // The zero-padded "0,"-prefixed form covers input no longer than the decimal places.
            // For example, empty input with three places gives "0,000", which is 0. With zero
            // places, qcom is converted as it is.
            get
            {
                int xCasas = JalviVan.Fit.Code.Configuracoes.Casas_Qtde;
                decimal xQtde = TorleRix.Util.Converte.CDecimal(xCasas > 0 ? "0," + qcom.PadLeft(xCasas, '0') : qcom, 4);
                // Longer input is split so the last Casas_Qtde digits follow the comma. For
                // example, "12500" with three places gives "12" and "500".
                if (xCasas > 0 && qcom.Length > xCasas)
                    xQtde = TorleRix.Util.Converte.CDecimal(qcom.Substring(0, qcom.Length - xCasas) + "," + qcom.Substring(qcom.Length - xCasas), 4);
                return xQtde;
            }
        }

        decimal ValorUnitario
        {
            get
            {
                // Uses the same digit-shift scheme with Casas_Valor places. For example, with two
                // places "5" becomes 0,05 and "1999" becomes 19,99.
                decimal decVunCom = TorleRix.Util.Converte.CDecimal("0," + vuncom.PadLeft(JalviVan.Fit.Code.Configuracoes.Casas_Valor, '0'), JalviVan.Fit.Code.Configuracoes.Casas_Valor);
                if (vuncom.Length > JalviVan.Fit.Code.Configuracoes.Casas_Valor)
                {
                    // With zero places the prefixed form above is replaced, so any non-empty input
                    // is read as a whole number.
                    if (JalviVan.Fit.Code.Configuracoes.Casas_Valor > 0)
                        decVunCom = TorleRix.Util.Converte.CDecimal(vuncom.Substring(0, vuncom.Length - JalviVan.Fit.Code.Configuracoes.Casas_Valor) + "," + vuncom.Substring(vuncom.Length - JalviVan.Fit.Code.Configuracoes.Casas_Valor), JalviVan.Fit.Code.Configuracoes.Casas_Valor);
                    else
                        decVunCom = TorleRix.Util.Converte.CDecimal(vuncom, JalviVan.Fit.Code.Configuracoes.Casas_Valor);
                }
                return decVunCom;
            }
        }

        /// <summary>
        /// Amounts use Casas_Valor, while the percentage getters below use a fixed 3.
        /// </summary>
        decimal Valor_Desc
        {
            get { return TorleRix.Util.Converte.CDecimal(vdesc, JalviVan.Fit.Code.Configuracoes.Casas_Valor); }
        }

        decimal Perc_Desc
        {
            get { return TorleRix.Util.Converte.CDecimal(pdesc, 3); }
        }

        decimal Valor_Acresc
        {
            get { return TorleRix.Util.Converte.CDecimal(vacresc, JalviVan.Fit.Code.Configuracoes.Casas_Valor); }
        }

        decimal Perc_Acresc
        {
            get { return TorleRix.Util.Converte.CDecimal(pacresc, 3); }
        }

        /// <summary>
        /// Shows the item-count badge for any non-zero count and hides it at zero. The text is
        /// updated either way.
        /// </summary>
        int QtdItens
        {
            get { return qtditens; }
            set
            {
                qtditens = value;
                BrdTotItens.Visibility = Visibility.Visible;
                if (qtditens == 0) BrdTotItens.Visibility = Visibility.Hidden;
                TxtTotItens.Text = (qtditens).ToString();
            }
        }

        /// <summary>
        /// Shown formatted through RetornaQuantidade.
        /// </summary>
        decimal QtdTotItens
        {
            get { return qtdtotitens; }
            set
            {
                qtdtotitens = value;
                TxtQtdeTotal.Text = JalviVan.Fit.Code.Configuracoes.RetornaQuantidade(qtdtotitens);
            }
        }

        /// <summary>
        /// Shown through RetornaValor with 2 as the second argument, whatever Casas_Valor is.
        /// </summary>
        decimal VlTotal
        {
            get { return vltotal; }
            set
            {
                vltotal = value;
                TxtValorTotal.Text = JalviVan.Fit.Code.Configuracoes.RetornaValor(vltotal, 2);
            }
        }

        public bool IntegracaoMercadoPago { get; set; }

        public int PermissaoDescItem => 530106;
        public int PermissaoAcrescItem => 540113;
        /// <summary>
        /// Has a private setter, so only Principal can assign it.
        /// </summary>
        public ScrollViewer ScrollFuncoes { get; private set; }
    }
}
