/*
 * Routes every key pressed in the main sales window to the control or panel stored in this.Tag.
 * The window's Tag acts as the shared "who owns the keyboard" state, and many child panels receive
 * the key through their own ManipulaTeclaForm. When the Tag is the product code field, the method
 * builds the code buffer codprod one key at a time. It handles a "quantity * code" prefix, spots
 * comanda codes for the TerminalServer and Touchone integrations by their configured prefixes, and
 * on Enter either imports the comanda or inserts the product. Two helpers at the end add or remove
 * one unit of the selected item.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Net.Http;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using JalviVan.Fit.Code;
using TorleRix.Util;
using Newtonsoft.Json.Linq;
using SeltaTix.Estrutura;
using IOT = ObvaVan;
using JalviVan.Fit.Code.Models;
using JalviVan.Fit.Code.Integracoes.Touchone.Models;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Dynamic;
using System.Security.AccessControl;
using TorleRix;
using TelriZo.TerminalServer.Microterminal;

namespace JalviVan.Fit
{
	public partial class Principal : Window
	{
		/// <summary>
		/// The Executando flag keeps a second key from being handled while one is still in
		/// progress. The finally block always restores the flags and calls Registro_Display, even
		/// when a branch returns early.
		/// </summary>
		private void ManipulaTeclaForm(KeyEventArgs xEvTecla)
		{
			// This returns before the try on purpose, so the finally block cannot clear the flag
			// that the call already running still holds.
			if (Executando)
				return;
			try
			{
				// AuxTrocarFoco and AuxTrocarItemPosicao start as true for every key. Only the Add
				// and Subtract branches clear them, and the finally block sets them back to true,
				// so clearing them lasts for this one key only.
				Executando = true;
				AuxTrocarFoco = true;
				AuxTrocarItemPosicao = true;

				// With no owner set, the product code field takes the keys by default.
				if (this.Tag == null)
					this.Tag = TxtCodProd;
				else if (this.Tag == GradeProdutoDetalhado)
				{
					// The detailed grid takes every key, including Alt+F4, because this return
					// comes before the F4 check and the logging.
					GradeProdutoDetalhado.ManipulaTeclaForm(xEvTecla);
					return;
				}
				Console.WriteLine(string.Format("Tag: {0}, Tecla: {1} Tecla: {2}", this.Tag, xEvTecla.SystemKey, xEvTecla.Key));

                // If the buffer is empty but the prompt still reads "Código:", the default prompt
                // comes back and the screen is reset. The Escape branch repeats this same check.
                if (codprod == "" && Mensagem_Operador == "Código:")
                {
                    Mensagem_Operador = "Digite o Código ou Passe o Produto";
                    Registro_Voltar();
                }

                // Alt+F4 arrives as Key.System with SystemKey F4. Marking it handled stops the
                // window from closing on it.
                if (xEvTecla.Key == Key.System && xEvTecla.SystemKey == Key.F4)
				{
					xEvTecla.Handled = true;
					return;
				}

				// This is an if, not an else-if. After the last-sale panel handles the key, the
				// Tag is reset and the same key then runs through the code-field branch below.
				if (this.Tag == DadosUltimaVenda1)
				{
					DadosUltimaVenda1.ManipulaTeclaForm(xEvTecla);
					this.Tag = TxtCodProd;
				}

				// While the start product grid asks for focus, it takes every key before the code
				// field sees any of them.
				if (this.Tag == TxtCodProd && GridItemInicializacao.Tag == GradeProdutosInicial1 && GradeProdutosInicial1.SolicitaFoco)
					GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == TxtCodProd)
				{
                    bool IdentificadorComanda = false;
                    bool IdentificadorComandaTerminalServer = false;
                    bool IdentificadorComandaTouchone = false;
                    // xRetorno is the buffer with this key applied, in upper case. It is only used
                    // to detect a comanda prefix, and codprod itself is not changed here.
                    string xRetorno = Configuracoes.RetornaStringControle(codprod, xEvTecla).ToUpper();
                    try
                    {
                        //TERMINALSERVER
                        if (!string.IsNullOrEmpty(Configuracoes.WsTerminalServer) && !string.IsNullOrEmpty(xRetorno) && !Configuracoes.TerminalServer.PrefixoComanda.Equals("Z"))
						{
							// The prefix is compared in both directions, fitting the prefix to the
							// typed length and the typed text to the prefix length. So either a
							// partly typed prefix or a code that starts with the prefix marks a
							// comanda.
							if (Alinhamento.AlinhaEsquerda(Configuracoes.TerminalServer.PrefixoComanda.ToUpper(), "", xRetorno.Length).Equals(xRetorno) || Alinhamento.AlinhaEsquerda(xRetorno, "", Configuracoes.TerminalServer.PrefixoComanda.Length).Equals(Configuracoes.TerminalServer.PrefixoComanda.ToUpper()))
								IdentificadorComanda = IdentificadorComandaTerminalServer = true;
						}

                        // TOUCHONE
                        if (Configuracoes.IntegracaoTouchone && ComandasTouchone.Any() && !string.IsNullOrEmpty(Configuracoes.PrefixoComandaTouchone) && !string.IsNullOrEmpty(xRetorno))
                        {
                            // The Touchone check runs only when comandas are loaded and a prefix
                            // is set. A code can match both integrations at once.
                            if (Alinhamento.AlinhaEsquerda(Configuracoes.PrefixoComandaTouchone.ToUpper(), "", xRetorno.Length).Equals(xRetorno) || Alinhamento.AlinhaEsquerda(xRetorno, "", Configuracoes.PrefixoComandaTouchone.Length).Equals(Configuracoes.PrefixoComandaTouchone.ToUpper()))
                            {
                                IdentificadorComanda = IdentificadorComandaTouchone = true;
                            }
                        }
                    }
                    catch {}
                    // The shortcut lookup uses the key's enum name. It takes SystemKey when it is
                    // set, which is the case for Alt combinations, and the plain Key otherwise.
                    JalviVan.Fit.Code.Models.AtalhoTeclado xAtalhoPesquisado = xAtalho.RetornaFuncaoAtalho(((xEvTecla.SystemKey != Key.None ? xEvTecla.SystemKey : xEvTecla.Key)).ToString());
                    // A shortcut whose text is exactly one character does not fire while
                    // Codigo_Texto is on or while a comanda is being typed. In that case the key
                    // falls through and is added to the buffer as text.
                    if (xAtalhoPesquisado != null && ((xAtalhoPesquisado?.Atalho?.ToString() ?? "").Length != 1 || !(Codigo_Texto | IdentificadorComanda)))
					{
                        AcaoAtalhoFuncao(xAtalhoPesquisado);
						xEvTecla.Handled = true;
					}
                    else if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down)
					{
						// Up and Down go to the active start panel if there is one. Otherwise they
						// move the selection in the item list, taking the selected style off the
						// old button and putting it on the new one.
						if (GridItemInicializacao.Tag == GradeProdutosInicial1)
							GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
						else if (GridItemInicializacao.Tag == AutoPostosInicial1)
							AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
						else
						{
							Registro_FormatarControle(GridScrollProdutos.Tag as Button, tpEstiloBtn.Normal);
							Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollProdutos, GridScrollProdutos, xEvTecla.Key, this, true);
							Registro_FormatarControle(GridScrollProdutos.Tag as Button, tpEstiloBtn.Focado);
							xEvTecla.Handled = true;
						}
					}
					else if (xEvTecla.Key == Key.Return)
					{
                        // Enter with an empty buffer is passed on to the active start panel
                        // instead.
                        if (codprod.Length > 0)
						{
							string xProduto = codprod;
                            // This strips the quantity prefix built by the Multiply branch. The +2
                            // skips "* ", so "3 * 789" becomes "789".
                            if (!Codigo_Texto && !IdentificadorComanda && xProduto.IndexOf('*') > -1)
                                xProduto = xProduto.Substring(xProduto.IndexOf('*') + 2);

                            // A new code clears the product that was last shown before the lookup
                            // starts.
                            if (xProduto.Length > 0 && Id_Prod_Ultimo.HasValue)
                            {
                                Id_Prod_Ultimo = null;
                                Registro_Limpar_Produto(true);
                            }

                            if (IdentificadorComanda)
                            {
                                Registro_Limpar_Produto(true);
                                int xId_Cadastro = Id_Cadastro;
                                // In self-service mode the customer id is sent only when a sale
                                // movement exists, and 0 is sent otherwise.
                                if (Configuracoes.AutoAtendimento)
                                    xId_Cadastro = !IdMov.HasValue ? 0 : Id_Cadastro;


                                //TERMINALSERVER
                                if (!string.IsNullOrEmpty(Configuracoes.WsTerminalServer) & IdentificadorComandaTerminalServer)
                                {
                                    XElement xmResult = null;
                                    try
                                    {
                                        // An ImportacaoException still carries the XML reply,
                                        // which is processed like a normal result. Other errors
                                        // are shown only when the code did not also match
                                        // Touchone, so the Touchone attempt below can run quietly.
                                        xmResult = Configuracoes.TerminalServer.Registro_ImportarComanda(xProduto, IdMov, xId_Cadastro, Documento, Id_Transportadora, Id_TabPreco, Id_Vendedor);
                                        if (xmResult != null)
                                            Registro_TratarRetornoXmlProduto(xmResult);
                                    }
                                    catch (Configuracoes.clTerminalServer.ImportacaoException exm)
                                    {
                                        Registro_TratarRetornoXmlProduto(exm.XmlRetorno);
                                    }
                                    catch (Exception exm)
                                    {
                                        if (!IdentificadorComandaTouchone)
                                            Configuracoes.MostrarMensagem("Importar Comanda", exm.Message, Mensagem.TpMensagem.Erro);
                                    }
                                    finally
                                    {
                                        Registro_Validar_StatusPDV();
                                        xEvTecla.Handled = true;
                                    }

                                    // Only a TerminalServer XML result ends the method here. With
                                    // no result, control goes on to the Touchone path.
                                    if (xmResult != null)
                                        return;
                                }

                                //TOUCHONE
                                if (IdentificadorComandaTouchone)
                                {
                                    XElement xmResult = null;
                                    int xidret = 0;
                                    string msgret = string.Empty;

                                    try
                                    {
                                        // The prefix is removed and the remaining code is compared
                                        // through ToInt. Only comandas whose status code is 1 are
                                        // kept.
                                        string xCodigoComanda = xProduto.ToUpper().Replace(Configuracoes.PrefixoComandaTouchone, string.Empty);
                                        var xComandasTouchone = ComandasTouchone?.Where(c => c.CodigoComanda.ToInt() == xCodigoComanda.ToInt() && c.StatusComanda.Codigo == 1).ToList();
                                        if (xComandasTouchone == null || !xComandasTouchone.Any())
                                            return;

                                        // Only the first matching comanda's order id is imported.
                                        Guid? xPedidoTouchone = xComandasTouchone.FirstOrDefault().Id;
                                        if (xPedidoTouchone != null)
                                        {
                                            Code.PedidosTouchone.Registro_ImportarPedido(null
                                                                                , xPedidoTouchone
                                                                                , idmov
                                                                                , xId_Cadastro
                                                                                , Documento
                                                                                , Id_Transportadora
                                                                                , Id_TabPreco
                                                                                , Id_Vendedor
                                                                                , out xmResult
                                                                                , out xidret
                                                                                , out msgret);

                                            // A return code of 1 means the import failed, and
                                            // msgret is shown as an error. Otherwise any XML
                                            // returned is applied to the sale.
                                            if (xidret == 1)
                                            {
                                                Configuracoes.MostrarMensagem("Pedidos Touchone", msgret, Mensagem.TpMensagem.Erro);
                                                return;
                                            }
                                            else if (xmResult != null)
                                            {
                                                Registro_TratarRetornoXmlProduto(xmResult);
                                            }
                                        }


                                    }
                                    catch (Exception exm)
                                    {
                                        Configuracoes.MostrarMensagem("Pedidos Touchone", "Erro ao finalizar a importação do pedido. Detalhe: " + exm.Message, Mensagem.TpMensagem.Erro);
                                    }
                                    finally
                                    {
                                        Registro_Validar_StatusPDV();
                                        xEvTecla.Handled = true;
                                        Configuracoes.OcultarCarregando();
                                    }
                                    // The Touchone path always returns here, so a comanda code
                                    // never reaches the normal product insert below.
                                    return;
                                }
                            }
							else
							{
								// Here '*' can still be present only when Codigo_Texto is on,
								// because otherwise it was stripped earlier. For "2*ABC", IndexOf
								// gives 1 and xPos becomes 2, so the code is "ABC" and the
								// quantity is read from "2".
								var xPos = 0;
								xPos = xProduto.IndexOf('*'); xPos++;
								if (xPos >= 1)
								{
									var xCod = xProduto;
									xProduto = xProduto.Substring(xPos, xProduto.Length - xPos);
									xPos--;
									var xQuantidade = Converte.CDecimal(xCod.Substring(0, xPos), 10);
									// The quantity is formatted to Casas_Qtde decimals before it
									// is stored in qcom for the insert.
									string xQCom = Converte.ToNumericString(xQuantidade.ToString("F" + Configuracoes.Casas_Qtde.ToString()));
									qcom = xQCom;
								}
								// The buffer is replaced with the bare code before the product is
								// inserted.
								codprod = xProduto;
								Registro_InserirProduto(0, xProduto, infadicprod, 0, true);
							}
						}
						else if (GridItemInicializacao.Tag == GradeProdutosInicial1)
							GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
						else if (GridItemInicializacao.Tag == AutoPostosInicial1)
							AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
					}
					else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
					{
						if (GridItemInicializacao.Tag == GradeProdutosInicial1)
							GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
						else if (GridItemInicializacao.Tag == AutoPostosInicial1)
							AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
						else
						{
							// With no start panel active, Right sends focus back to whichever
							// start panel matches the view mode, and Left only corrects the Tag.
							if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Posto)
								if (xEvTecla.Key == Key.Right)
									AutoPostosInicial1.Registro_ResetarFocoTela(false);
							if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade)
								if (xEvTecla.Key == Key.Right)
									GradeProdutosInicial1.Registro_ResetarFocoTela();

							Registro_CorrigirTagControleTelaInicial(false);
						}
					}
					else if (xEvTecla.Key == Key.Tab)
					{
						if (GridItemInicializacao.Tag == GradeProdutosInicial1)
							GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
                        else if (GridItemInicializacao.Tag == AutoPostosInicial1)
							AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
						else
						{
							// Tab resets both start panels, whatever the view mode is.
							AutoPostosInicial1.Registro_ResetarFocoTela(false);
							GradeProdutosInicial1.Registro_ResetarFocoTela();
							Registro_CorrigirTagControleTelaInicial(false);
						}
					}
					else if (xEvTecla.Key == Key.Escape)
					{
                        if (codprod == "" && Mensagem_Operador == "Código:")
                        {
                            Mensagem_Operador = "Digite o Código ou Passe o Produto";
                            Registro_Voltar();
                        }

                        if (GridItemInicializacao.Tag == GradeProdutosInicial1 && CodProduto.Length == 0) //ESC por padrão muda a grade de posição, fora isso retorna o focar para o codigo;
							GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
						else if (GridItemInicializacao.Tag == AutoPostosInicial1 && CodProduto.Length == 0)
							AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
						else
							Registro_Voltar();
					}
					else if (xEvTecla.Key == Key.Delete)
					{
						// Delete cancels the selected item only when no start panel is active. The
						// row grid is read by position: child 9 must not be collapsed, and child 0
						// holds the item id as text. Buttons whose name contains "Canc" are
						// skipped.
						if (GridScrollProdutos.Tag != null && GridItemInicializacao.Tag == null)
						{
							if (((Button)GridScrollProdutos.Tag).Name.IndexOf("Canc") == -1)
								if (((System.Windows.Controls.Grid)((Button)GridScrollProdutos.Tag).Content).Children[9].Visibility != Visibility.Collapsed)
								{
									Guid? xId_Prod = null;
									xId_Prod = Converte.CGuid(((TextBlock)((System.Windows.Media.Visual)((Grid)((Button)GridScrollProdutos.Tag).Content).Children[0])).Text);
									Registro_CancelarProduto(xId_Prod, ((Button)GridScrollProdutos.Tag), 0);
									xEvTecla.Handled = true;
								}
						}
						else if (GridItemInicializacao.Tag == AutoPostosInicial1)
							AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
					}
					else if (xEvTecla.Key == Key.Add)
					{
						// In grid view, adding a unit does not move the focus for this key.
						if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade)
						{
							AuxTrocarFoco = false;
						}
						Registro_ValidarIncluirQComProduto(xEvTecla);
					}
					else if (xEvTecla.Key == Key.Subtract)
					{
						if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade)
						{
							AuxTrocarFoco = false;
						}
						// Subtracting also keeps the item in its position for this key. The
						// finally block restores both flags.
						AuxTrocarItemPosicao = false;
						Registro_ValidarSubtrairQComProduto(xEvTecla);
					}
					else
					{
						// Any other key starts a new entry, so the product that was last shown is
						// cleared first.
						if (Id_Prod_Ultimo.HasValue)
						{
							Id_Prod_Ultimo = null;
							Registro_Limpar_Produto(true);
						}

						// A decimal separator is added only once, only before any '*', and never
						// in text or comanda mode. A '.' is stored as ',' so the buffer always
						// uses a comma.
						if ((xEvTecla.Key == Key.OemComma || xEvTecla.Key == Key.Decimal) && codprod.IndexOf('*') == -1 && !Codigo_Texto && !IdentificadorComanda && codprod.IndexOf(',') == -1 && codprod.IndexOf('.') == -1)
						{
							codprod = Configuracoes.RetornaStringControle(codprod, xEvTecla).Replace(".", ",");
							Mensagem_Operador = "Código: " + codprod;
						}
						else if (xEvTecla.Key == Key.Multiply && codprod.IndexOf('*') == -1 && !Codigo_Texto && !IdentificadorComanda)
						{
							// Whatever was typed so far becomes the quantity, shown in TxtQCom
							// with Casas_Qtde decimals. Then " * " is appended, so the keys that
							// follow form the code part of "qty * code".
							decimal xQuantidade = Converte.CDecimal(codprod, Configuracoes.Casas_Qtde);
							TxtQCom.Tag = Converte.ToNumericString(xQuantidade.ToString("F" + Configuracoes.Casas_Qtde.ToString()));
							qcom = TxtQCom.Tag.ToString();
							TxtQCom.Text = xQuantidade.ToString("F" + Configuracoes.Casas_Qtde.ToString());
							codprod += " * ";
							Registro_CalcularSubTotal(true);
							Mensagem_Operador = "Código: " + codprod;
						}
						else
						{

                            #region Filtrar grande volume
                            // If this key removes the '*', for example by erasing it, the quantity
                            // goes back to 1 and the subtotal is recalculated.
                            string xCodProdTratado = codprod;
                            codprod = Configuracoes.RetornaStringControle(codprod, xEvTecla, !Codigo_Texto && !IdentificadorComanda);
                            if (codprod.IndexOf('*') == -1 && xCodProdTratado.IndexOf('*') > -1)
                            {
                                TxtQCom.Text = Configuracoes.RetornaQuantidade(1);
                                TxtQCom.Tag = Configuracoes.RetornaQuantidade(1);
                                qcom = string.Empty;
                                Registro_CalcularSubTotal();
                            }
                            #endregion

                            Mensagem_Operador = "Código: " + codprod;

                            // Caso o operador apague tudo, volta para a mensagem pradão
							if (codprod.Length == 0)
                            {
                                Mensagem_Operador = MsgPadraoCodigo;
                            }
                        }
					}

					// Any key that no branch handled is marked handled here, which stops further
					// WPF routing, and the PDV status is checked again.
					if (!xEvTecla.Handled)
					{
						xEvTecla.Handled = true;
						Registro_Validar_StatusPDV();
					}
				}
				else if (this.Tag == TxtQCom)
				{
					// Enter calls OcultarDigitarQuantidade with false, and Escape uses its default
					// argument. Other keys edit the raw qcom digits, and the prompt shows the
					// formatted value that comes back with them.
					if (xEvTecla.Key == Key.Return)
						OcultarDigitarQuantidade(false);
					else if (xEvTecla.Key == Key.Escape)
						OcultarDigitarQuantidade();
					else
					{
						(string xNovoValor, string xValorFormatado) xRetVF = Configuracoes.RetornaTagTextoControleDecimal(qcom.ToString(), xEvTecla, Configuracoes.Casas_Qtde);
						qcom = xRetVF.xNovoValor;
						Mensagem_Operador = "Quantidade: " + xRetVF.xValorFormatado;
					}
				}
				else if (this.Tag == TxtVUnCom)
				{
					// This works the same way for the unit price, using Casas_Valor decimals.
					// Enter also passes EnterAutomaticoValor.
					if (xEvTecla.Key == Key.Return)
						OcultarDigitarValor(false, EnterAutomaticoValor);
					else if (xEvTecla.Key == Key.Escape)
						OcultarDigitarValor();
					else
					{
						(string xNovoValor, string xValorFormatado) xRetVF = Configuracoes.RetornaTagTextoControleDecimal(vuncom.ToString(), xEvTecla, Configuracoes.Casas_Valor);
						vuncom = xRetVF.xNovoValor;
						Mensagem_Operador = "Valor: " + Configuracoes.Moeda + " " + xRetVF.xValorFormatado;
					}
				}
				else if (this.Tag == BrdAcresDesc)
				{
					if (xEvTecla.Key == Key.Escape)
						MostrarDadosPadrao();
					else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
					{
						// Left and Right switch between percentage mode and value mode.
						if (Converte.CBool(RdPorcentagem.IsChecked))
							RdValor.IsChecked = true;
						else
							RdPorcentagem.IsChecked = true;
						xEvTecla.Handled = true;
					}
					else if (xEvTecla.Key == Key.Return)
					{
						Registro_AddDescAcresc();
					}
					else
					{
						// The Tag holds the raw digits, and "000" counts as empty. Percentage mode
						// puts the comma before the last three digits, so "12345" becomes
						// "12,345". Value mode puts it before the last two, so "12345" becomes
						// "123,45".
						string xValAtual = TxtDescAcresc.Tag.ToString();
						xValAtual = Configuracoes.RetornaStringControle(xValAtual, xEvTecla, true);

						if (xValAtual == "000")
							xValAtual = string.Empty;
						TxtDescAcresc.Tag = xValAtual;
						string xVal = TxtDescAcresc.Tag.ToString();

						if (RdPorcentagem.IsChecked.GetValueOrDefault())
						{
							if (xValAtual.Length > 3)
							{
								xVal = xVal.Substring(0, xVal.Length - 3) + "," + xVal.Substring(xVal.Length - 3);
							}
						}
						else
						{
							if (xValAtual.Length > 2)
							{
								xVal = xVal.Substring(0, xVal.Length - 2) + "," + xVal.Substring(xVal.Length - 2);
							}
						}

						TxtDescAcresc.Text = xVal;
					}
				}
				else if (this.Tag == SubItens)
					SubItens.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == RevisarSubItens)
					RevisarSubItens.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarClientes1)
					BuscarClientes1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == IdentificacaoVenda1)
					IdentificacaoVenda1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarClientesAutoatendimento1)
					BuscarClientesAutoatendimento1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == MostrarCalculadora1)
					MostrarCalculadora1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarTerminalServer1)
					BuscarTerminalServer1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarProdutos1)
					BuscarProdutos1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == RecargaCelular)
					RecargaCelular.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarTransportadora1)
					BuscarTransportadora1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarVendas)
					BuscarVendas.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == ValeAutomatico)
					ValeAutomatico.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == AdicionarVale)
					AdicionarVale.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarPedidosV4)
					BuscarPedidosV4.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == AutoPostosInicial1)
					AutoPostosInicial1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == SelecaoEquipamento1)
					SelecaoEquipamento1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == EditarProdutoGenerico)
					EditarProdutoGenerico.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == CartaoFidelidade)
					CartaoFidelidade.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BaixaContasCarteira)
					BaixaContasCarteira.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == EditarObservacoes)
					EditarObservacoes.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarVendedores1)
					BuscarVendedores1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarTabelaDePreco)
					BuscarTabelaDePreco.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == AjudaComandos1)
				{
					// The guard is cleared before the key is passed on, so a call back into this
					// method from the help panel is not blocked by Executando.
					Executando = false;
					AjudaComandos1.ManipulaTeclaForm(xEvTecla);
				}
				else if (this.Tag == EcommerceAdm)
					EcommerceAdm.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == PedidoTerminalServer1)
					PedidoTerminalServer1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == ConsultarPreco1)
					ConsultarPreco1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarComandas1)
					BuscarComandas1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == BuscarPedidosTouchone1)
					BuscarPedidosTouchone1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == FinalizarVenda1)
					FinalizarVenda1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == PedidoV4)
					PedidoV4.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == GradeProdutos1)
					GradeProdutos1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag == GradeProdutosInicial1)
					GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
				else if (this.Tag is IKeyDown)
					(this.Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
            finally
			{
                // This runs after every key, including the early returns, so the display always
                // reflects the buffer and the prompt. A Tag that matches none of the panels and
                // does not implement IKeyDown gets no handling.
                Registro_Display();
				Executando = false;
				AuxTrocarFoco = true;
				AuxTrocarItemPosicao = true;
			}
		}

		/// <summary>
		/// This adds one unit to the selected item, but only when TpAdicaoProduto is not 0 and a
		/// selected item id exists. The key is marked handled only when an update is made, and the
		/// argument may be null for calls made outside key handling.
		/// </summary>
		private void Registro_ValidarIncluirQComProduto(KeyEventArgs xEvTecla = null)
		{
			if (Configuracoes.TpAdicaoProduto != 0)
			{
				Guid? xIdProd = Registro_RetornaIdProdButtonSelecionado();
				if (xIdProd != null)
				{
					Registro_AtualizarProduto(xIdProd, 1, true);
					if (xEvTecla != null) xEvTecla.Handled = true;
				}
			}
		}

		/// <summary>
		/// This removes one unit from the selected item. If its quantity is below 1, for example
		/// 0.5, the key is consumed and nothing changes. A null quantity makes the comparison
		/// false, so the code goes on to the decrement path, where a null id still means nothing
		/// happens.
		/// </summary>
		private void Registro_ValidarSubtrairQComProduto(KeyEventArgs xEvTecla = null)
		{
			if (Configuracoes.TpAdicaoProduto != 0)
			{
				decimal? xVComProduto = Registro_RetornaQComButtonSelecionado();
				if (xVComProduto < 1)
				{
					if (xEvTecla != null) xEvTecla.Handled = true;
				}
				else
				{
					Guid? xIdProd = Registro_RetornaIdProdButtonSelecionado();
					if (xIdProd != null)
					{
						Registro_AtualizarProduto(xIdProd, -1, true);
						if (xEvTecla != null) xEvTecla.Handled = true;
					}
				}
			}
		}
	}
}
