/*
 * Shows and hides the main window's pop-up panels and its on-screen keyboard. Each Mostrar method
 * builds its control on first use, wires that control's events and adds it to one of the host
 * grids (GrdModaisCentrais, GrdModaisCheios or GrdModaisEsquerda). Later calls reuse the same
 * instance. On every open, OcultarTodosModais runs before the new panel is made visible and reset
 * or filled. On success the panel is stored in the window's Tag. Several panels first loop through
 * Configuracoes.ValidarPermissao. Many panels also call MostrarTecladoVirtual, which rebuilds the
 * keyboard layout from the screen size and ends with Registro_ConfigurarTelaInicial.
 */
using System.Windows;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Controls.Tef;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Controls.Primitives;
using JalviVan.Fit.Classe;

namespace JalviVan.Fit
{
    public partial class Principal : System.Windows.Window
    {
        #region [Metodos]
        /// <summary>
        /// Keyboard kinds: 1 shows the side numeric keyboard, 2 the full keyboard as a bottom row,
        /// and 3 and 4 the side keyboard with the content narrowed to one column. Any other value,
        /// such as the -1 passed by Detalhes1_AbrirTeclado, matches no case and leaves both
        /// keyboards hidden. The forcar flag shows the layout even when
        /// Configuracoes.TecladoVirtual is off.
        /// </summary>
        private void MostrarTecladoVirtual(int xTpTeclado, bool forcar = false)
        {
            // Everything starts collapsed with zero row and column limits, so the grid gives no
            // space to a hidden keyboard. Only the layout chosen below is then opened again.
            BrdTecladoLateralGeral.Visibility = Visibility.Collapsed;
            BrdTecladoCompletoGeral.Visibility = Visibility.Collapsed;
            SplitterTecladoVertical.Visibility = Visibility.Collapsed;
            SplitterTecladoHorizontal.Visibility = Visibility.Collapsed;
            RowTeclado.MinHeight = 0;
            RowTeclado.MaxHeight = 0;
            ColTeclado.MaxWidth = 0;
            ColTeclado.MinWidth = 0;

            // By default the content spans both columns, covering the keyboard column; cases 3 and
            // 4 set the span to 1.
            System.Windows.Controls.Grid.SetColumnSpan(GridConteudo, 2);

            if (forcar || Configuracoes.TecladoVirtual)
            {
                // For a type of 0 or less, Detalhes1 is left with ExibirTeclado(true). A positive
                // type is remembered in xUltimoTeclado, so Detalhes1_AbrirTeclado can reopen the
                // same kind, and Detalhes1 then gets ExibirTeclado(false).
                Detalhes1.ExibirTeclado(true);

                if (xTpTeclado > 0)
                {
                    xUltimoTeclado = xTpTeclado;
                    Detalhes1.ExibirTeclado(false);
                }

                bool exibirTecladoHorizontal = false;
                bool exibirTecladoVertical = false;

                switch (xTpTeclado)
                {
                    // The side keyboard goes in the bottom row in portrait mode and in the side
                    // column otherwise. Unlike cases 3 and 4, the content keeps spanning both
                    // columns.
                    case 1:
                        {
                            exibirTecladoHorizontal = Configuracoes.ModoRetrato;
                            exibirTecladoVertical = !Configuracoes.ModoRetrato;
                            BrdTecladoLateralGeral.Visibility = Visibility.Visible;

                            break;
                        }

                    // The full keyboard always takes the bottom row, whatever the screen
                    // orientation.
                    case 2:
                        {
                            BrdTecladoCompletoGeral.Visibility = Visibility.Visible;

                            exibirTecladoHorizontal = true;
                            exibirTecladoVertical = false;

                            break;
                        }

                    // Cases 3 and 4 do the same thing: a one-column content area beside the side
                    // keyboard, placed by orientation like case 1.
                    case 3:
                        {
                            System.Windows.Controls.Grid.SetColumnSpan(GridConteudo, 1);
                            BrdTecladoLateralGeral.Visibility = Visibility.Visible;

                            exibirTecladoHorizontal = Configuracoes.ModoRetrato;
                            exibirTecladoVertical = !Configuracoes.ModoRetrato;

                            break;
                        }

                    case 4:
                        {
                            System.Windows.Controls.Grid.SetColumnSpan(GridConteudo, 1);
                            BrdTecladoLateralGeral.Visibility = Visibility.Visible;

                            exibirTecladoHorizontal = Configuracoes.ModoRetrato;
                            exibirTecladoVertical = !Configuracoes.ModoRetrato;

                            break;
                        }
                }

                // Teclado Vertical
                if (exibirTecladoVertical)
                {
                    SplitterTecladoVertical.Visibility = Visibility.Visible;

                    // The minimum width is 20% of the screen width, so a 1920-pixel-wide screen
                    // gives 384.
                    ColTeclado.MinWidth = (Configuracoes.WidthTela * 20) / 100;

                    // The width is 75% of the screen height plus 20. For a height of 1080: 300 *
                    // 1080 / 400 = 810, plus 20 gives 830. A negative result falls back to 500 for
                    // both the maximum width and the width.
                    int val = Converte.CInt((300 * Configuracoes.HeightTela) / 400) + 20;

                    ColTeclado.MaxWidth = val < 0 ? 500 : val;
                    ColTeclado.Width = new GridLength(val < 0 ? 500 : val, GridUnitType.Pixel);

                    // When the window is maximized, the maximum width drops by 10 pixels, from 830
                    // to 820 in the example above. WPF then holds the 830-pixel Width set above to
                    // that maximum.
                    if (WindowState == WindowState.Maximized)
                    {
                        ColTeclado.MaxWidth = ColTeclado.MaxWidth - 10;
                    }
                }

                // Teclado Horizontal
                if (exibirTecladoHorizontal)
                {
                    SplitterTecladoHorizontal.Visibility = Visibility.Visible;

                    // The row gets a minimum of 30% of the screen height, a requested height of
                    // that height minus 350, and a maximum of 50%. For a height of 1080 that gives
                    // 324, 730 and 540, and WPF limits the row to 540.
                    RowTeclado.MinHeight = (Configuracoes.HeightTela * 30) / 100;
                    RowTeclado.Height = new GridLength(Configuracoes.HeightTela - 350, GridUnitType.Pixel);
                    RowTeclado.MaxHeight = (Configuracoes.HeightTela * 50) / 100;
                }

                // Both keyboards are built on the first visible call, even if only one is shown.
                // The null checks keep later calls from adding a second child or subscribing
                // TecladoVirtual_OnRecolherTeclado twice.
                if ((TecladoCompletoGeral == null))
                {
                    TecladoCompletoGeral = new Controls.Teclado();
                    TecladoCompletoGeral.TipoTeclado = Controls.Teclado.TpTeclado.Completo;

                    TecladoCompletoGeral.OnRecolherTeclado += TecladoVirtual_OnRecolherTeclado;

                    GrdTecladoCompletoGeral.Children.Add(TecladoCompletoGeral);
                }

                if ((TecladoLateralGeral == null))
                {
                    TecladoLateralGeral = new Controls.Teclado();
                    TecladoLateralGeral.TipoTeclado = Controls.Teclado.TpTeclado.Numerico;

                    TecladoLateralGeral.OnRecolherTeclado += TecladoVirtual_OnRecolherTeclado;

                    GrdTecladoLateralGeral.Children.Add(TecladoLateralGeral);
                }

                // Both keyboards are filled on every call that reaches this branch, whichever one
                // is visible.
                TecladoCompletoGeral.Registro_Preencher(true);
                TecladoLateralGeral.Registro_Preencher(true);
            }
            else
            {
                // With the keyboard off and not forced, only Detalhes1 is told to hide; the layout
                // was already collapsed above.
                Detalhes1.ExibirTeclado(false);
            }

            // Runs in both branches, so the start screen is set up again after any keyboard
            // change.
            Registro_ConfigurarTelaInicial(false);
        }

        /// <summary>
        /// Works as a toggle. If either keyboard border is visible it passes -1, which hides both;
        /// otherwise it reopens the last kind shown. It does not pass forcar, so with
        /// Configuracoes.TecladoVirtual off nothing is shown.
        /// </summary>
        private void Detalhes1_AbrirTeclado()
        {
            bool ocultar = BrdTecladoLateralGeral.Visibility == Visibility.Visible || BrdTecladoCompletoGeral.Visibility == Visibility.Visible;

            MostrarTecladoVirtual(ocultar ? -1 : xUltimoTeclado);
        }

        /// <summary>
        /// IdCadastro and IdTabPreco are copied only when the control is created, so later changes
        /// to id_cadastro or id_tabpreco do not reach an existing instance.
        /// </summary>
        private void MostrarPesquisarPreco()
        {
            if (ConsultarPreco1 == null)
            {
                ConsultarPreco1 = new Controls.ConsultarPreco();
                ConsultarPreco1.OnFechar += ConsultarPreco1_OnFechar;
                ConsultarPreco1.IdCadastro = id_cadastro;
                ConsultarPreco1.IdTabPreco = id_tabpreco;
                GrdModaisCentrais.Children.Add(ConsultarPreco1);
            }

            OcultarTodosModais();

            ConsultarPreco1.TxtTituloPrincipal.Text = "Consulta de Preço";
            ConsultarPreco1.Visibility = Visibility.Visible;
            // PodeFechar is set to false and the fields are cleared on every open, not only the
            // first.
            ConsultarPreco1.PodeFechar = false;
            ConsultarPreco1.Registro_Limpar();
            ConsultarPreco1.Tag = ConsultarPreco1.TxtCodigo;

            // Opens the side numeric keyboard (kind 1) for the price lookup.
            MostrarTecladoVirtual(1);

            ConsultarPreco1.Focus();
            // The window's Tag records the open panel, as the other Mostrar methods here do when
            // they succeed.
            Tag = ConsultarPreco1;
        }

        /// <summary>
        /// The panel is made visible and recorded in Tag before Registro_Preencher loads its list.
        /// </summary>
        private void MostrarSelecaoEquipamento()
        {
            if (SelecaoEquipamento1 == null)
            {
                SelecaoEquipamento1 = new Controls.SelecaoEquipamento();
                SelecaoEquipamento1.Opacity = 1;
                SelecaoEquipamento1.OnFechar += SelecaoEquipamento1_OnFechar;
                SelecaoEquipamento1.OnSelecionou += SelecaoEquipamento1_OnSelecionou;
                GrdModaisCentrais.Children.Add(SelecaoEquipamento1);
            }

            OcultarTodosModais();

            SelecaoEquipamento1.Visibility = Visibility.Visible;
            Tag = SelecaoEquipamento1;

            SelecaoEquipamento1.Registro_Preencher();
        }

        /// <summary>
        /// EcommerceAdm is not created in this method. When the terminal server IP is blank, or
        /// when EcommerceAdm is null, an error message is shown and the open panels are left as
        /// they are.
        /// </summary>
        private void MostrarEcommerce()
        {
            if (string.IsNullOrWhiteSpace(Configuracoes.WsIpTerminalServer))
            {
                Configuracoes.MostrarMensagem("ECommerce", "O Ip do terminal server não esta habilitado, é obrigatorio estar habilitado para o funcionamento.", Mensagem.TpMensagem.Erro);
            }

            else if (EcommerceAdm == null)
            {
                Configuracoes.MostrarMensagem("ECommerce", "As configurações não foram corretamente realizadas verificar as configurações.", Mensagem.TpMensagem.Erro);
            }
            else
            {
                OcultarTodosModais();
                EcommerceAdm.TpMov = TpMov;
                EcommerceAdm.IdMov = IdMov;

                // The client is passed only when one was selected; otherwise id 0 and an empty
                // document are sent.
                if (Selecionou_Cliente)
                {
                    EcommerceAdm.IdCadastro = Id_Cadastro;
                    EcommerceAdm.Documento = Documento;
                }
                else
                {
                    EcommerceAdm.IdCadastro = 0;
                    EcommerceAdm.Documento = "";
                }

                // The carrier and price table ids are passed whether or not they were chosen.
                EcommerceAdm.IdTransportadora = Id_Transportadora;
                EcommerceAdm.IdTabPreco = Id_TabPreco;

                // The seller follows the same rule as the client: its id when selected, otherwise
                // 0.
                if (Selecionou_Vendedor)
                {
                    EcommerceAdm.IdVendedor = Id_Vendedor;
                }
                else
                {
                    EcommerceAdm.IdVendedor = 0;
                }

                EcommerceAdm.Visibility = Visibility.Visible;

                Tag = EcommerceAdm;
            }
        }

        /// <summary>
        /// Creates the product search without showing it; it starts collapsed, with its close,
        /// select and keyboard events wired and its fields cleared once.
        /// </summary>
        private void InstanciarBuscaProduto(XElement xElement = null)
        {
            if (BuscarProdutos1 == null)
            {
                BuscarProdutos1 = new Controls.BuscarProdutos();
                BuscarProdutos1.Visibility = Visibility.Collapsed;
                BuscarProdutos1.OnFechar += BuscarProdutos1_OnFechar;
                BuscarProdutos1.OnSelecionou += BuscarProdutos1_OnSelecionou;
                BuscarProdutos1.OnTecladoVirtual += Controles_OnTecladoVirtual;

                BuscarProdutos1.Registro_Limpar(true);

                GrdModaisCheios.Children.Add(BuscarProdutos1);
            }

            // DadosProc is assigned on every call, so a null argument clears data left from an
            // earlier call.
            BuscarProdutos1.DadosProc = xElement;
        }

        /// <summary>
        /// Registro_ValidarEntrada runs only after the panel and the background are visible.
        /// </summary>
        private void MostrarBuscarProduto(XElement xElement = null)
        {
            InstanciarBuscaProduto(xElement);

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarProdutos1.Visibility = Visibility.Visible;
            BuscarProdutos1.Registro_ValidarEntrada();

            Tag = BuscarProdutos1;
        }

        private void InstanciarValeAutomatico()
        {
            if (ValeAutomatico == null)
            {
                ValeAutomatico = new Controls.ValeAutomatico();
                ValeAutomatico.Visibility = Visibility.Collapsed;
                ValeAutomatico.OnFechar += ValeAutomatico_OnFechar;
                ValeAutomatico.OnAbrirTelaValeManual += ValeAutomatico_OnAbrirTelaValeManual;
                ValeAutomatico.OnInserirValeNaVenda += ValeAutomatico_OnInserirValeNaVenda;

                GrdModaisCentrais.Children.Add(ValeAutomatico);
            }
        }

        /// <summary>
        /// Only stores the voucher in ValePendente; closing the panel is left to other handlers.
        /// </summary>
        private void ValeAutomatico_OnInserirValeNaVenda(Controls.ValeTrocaPendente vale)
        {
            ValePendente = vale;
        }

        private void InstanciarAdicionarVale()
        {
            if (AdicionarVale == null)
            {
                AdicionarVale = new Controls.AdicionarVale();
                AdicionarVale.Visibility = Visibility.Collapsed;
                AdicionarVale.OnFechar += AdicionarVale_OnFechar;
                AdicionarVale.OnTecladoVirtual += Controles_OnTecladoVirtual;
                AdicionarVale.OnAbrirValeAutomatico += AdicionarVale_OnAbrirValeAutomatico;

                GrdModaisCentrais.Children.Add(AdicionarVale);
            }
        }

        /// <summary>
        /// Both voucher panels go back to the default screen through MostrarDadosPadrao when
        /// closed.
        /// </summary>
        private void ValeAutomatico_OnFechar()
        {
            MostrarDadosPadrao();
        }

        private void AdicionarVale_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Switches from the automatic to the manual voucher. The default screen is restored first,
        /// and then a trade voucher is opened, which passes through the 540124 permission check.
        /// </summary>
        private void ValeAutomatico_OnAbrirTelaValeManual()
        {
            MostrarDadosPadrao();
            MostrarAdicionarVale(Vale.TpVale.ValeTroca);
        }

        /// <summary>
        /// Switches from the manual to the automatic voucher the same way: the default screen
        /// first, then the automatic panel.
        /// </summary>
        private void AdicionarVale_OnAbrirValeAutomatico()
        {
            MostrarDadosPadrao();
            MostrarAdicionarValeAutomatico();
        }

        /// <summary>
        /// Deposit and trade vouchers each need a permission check before the panel opens; other
        /// voucher types skip both checks.
        /// </summary>
        private void MostrarAdicionarVale(Vale.TpVale tipo)
        {
            if (tipo == Vale.TpVale.ValeVasilhame)
            {
                bool forcar = false;

                while (true)
                {
                    string usuarioComPermissao;
                    // The first attempt passes forcar as false and retries pass true. A null
                    // result means the prompt was cancelled and the method returns. A result that
                    // converts to a true value ends the loop. Any other result asks again, so the
                    // loop runs until the user is granted or cancels.
                    Configuracoes.ValidarPermissao(540134, forcar, Configuracoes.Login_Master, 0, "Usuário não tem permissão para criar vales do tipo Vasilhame", out usuarioComPermissao, null);

                    if (usuarioComPermissao == null)
                    {
                        return;
                    }
                    else if (Converte.CBool(Converte.CInt(usuarioComPermissao)))
                    {
                        break;
                    }
                    else
                    {
                        forcar = true;
                        continue;
                    }
                }
            }

            if (tipo == Vale.TpVale.ValeTroca)
            {
                bool forcar = false;

                while (true)
                {
                    string usuarioComPermissao;
                    // Same loop as above, with code 540124 for trade vouchers created by hand.
                    Configuracoes.ValidarPermissao(540124, forcar, Configuracoes.Login_Master, 0, "Usuário não tem permissão para criar Vale-Troca manualmente", out usuarioComPermissao, null);

                    if (usuarioComPermissao == null)
                    {
                        return;
                    }
                    else if (Converte.CBool(Converte.CInt(usuarioComPermissao)))
                    {
                        break;
                    }
                    else
                    {
                        forcar = true;
                        continue;
                    }
                }
            }

            InstanciarAdicionarVale();
            OcultarTodosModais();

            // When the current document matches the default client's document, both passed through
            // ToAlphaNumericString before comparing, an empty document is sent instead.
            var doc = Configuracoes.Doc_Cliente_Padrao.ToAlphaNumericString() == Documento.ToAlphaNumericString()
                ? ""
                : Documento;

            // The panel is shown before Registro_Preencher. If the fill returns false, the close
            // handler restores the default screen and Tag is not set.
            AdicionarVale.Visibility = Visibility.Visible;

            if (AdicionarVale.Registro_Preencher(tipo, doc, 0m, Configuracoes.Id_Sessao))
            {
                Tag = AdicionarVale;
            }
            else
            {
                AdicionarVale_OnFechar();
            }
        }

        /// <summary>
        /// The panel is made visible only through ValeAutomatico.Show; it is created collapsed.
        /// </summary>
        private void MostrarAdicionarValeAutomatico()
        {
            InstanciarValeAutomatico();

            OcultarTodosModais();

            ValeAutomatico.Show();

            Tag = ValeAutomatico;
        }

        /// <summary>
        /// GradeProdutos1 is used directly here, not created here. DadosProc is set before Show.
        /// Registro_Localizar runs only while Inicializado is false, so a panel that reports itself
        /// initialized is not searched again.
        /// </summary>
        private void MostrarGradeProduto(XElement xElement = null)
        {
            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            GradeProdutos1.Visibility = Visibility.Visible;
            GradeProdutos1.DadosProc = xElement;
            GradeProdutos1.Show(true);
            if (!GradeProdutos1.Inicializado)
                GradeProdutos1.Registro_Localizar();
            Tag = GradeProdutos1;
        }

        /// <summary>
        /// Opens the full keyboard (kind 2) after hiding the other panels, and clears the search
        /// each time it opens.
        /// </summary>
        private void MostrarBuscarTransportadora()
        {
            if (BuscarTransportadora1 == null)
            {
                BuscarTransportadora1 = new Controls.BuscarTransportadora();
                BuscarTransportadora1.OnTecladoVirtual += Controles_OnTecladoVirtual;
                BuscarTransportadora1.OnFechar += BuscarTransportadora1_OnFechar;
                BuscarTransportadora1.OnSelecionou += BuscarTransportadora1_OnSelecionou;

                GrdModaisCheios.Children.Add(BuscarTransportadora1);
            }

            OcultarTodosModais();

            MostrarTecladoVirtual(2);

            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarTransportadora1.Visibility = Visibility.Visible;
            BuscarTransportadora1.Registro_Limpar();

            Tag = BuscarTransportadora1;
        }

        /// <summary>
        /// DadosProc is set before OcultarTodosModais, and assigning null clears data from an
        /// earlier call.
        /// </summary>
        private void MostrarBuscarVendedores(XElement xElement = null)
        {
            if (BuscarVendedores1 == null)
            {
                BuscarVendedores1 = new Controls.BuscarVendedores();
                BuscarVendedores1.OnFechar += BuscarVendedores1_OnFechar;
                BuscarVendedores1.OnSelecionou += BuscarVendedores1_OnSelecionou;
                BuscarVendedores1.OnTecladoVirtual += Controles_OnTecladoVirtual;

                GrdModaisCheios.Children.Add(BuscarVendedores1);
            }

            BuscarVendedores1.DadosProc = xElement;

            OcultarTodosModais();

            MostrarTecladoVirtual(2);

            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarVendedores1.Visibility = Visibility.Visible;
            BuscarVendedores1.Registro_Limpar();

            Tag = BuscarVendedores1;
        }

        /// <summary>
        /// The check runs before the control is created, so a cancelled prompt returns without
        /// building or showing anything.
        /// </summary>
        private void MostrarBuscarTabPreco(XElement xElement = null)
        {
            bool forcar = false;

            while (true)
            {
                string usuarioComPermissao;
                // Same retry loop as the voucher checks, with code 540130: cancel returns, true
                // continues, anything else asks again with forcar set.
                Configuracoes.ValidarPermissao(540130, forcar, Configuracoes.Login_Master, 0, "Usuário não tem permissão para seleção de Tabela de Preços", out usuarioComPermissao, null);

                if (usuarioComPermissao == null)
                {
                    return;
                }
                else if (Converte.CBool(Converte.CInt(usuarioComPermissao)))
                {
                    break;
                }
                else
                {
                    forcar = true;
                    continue;
                }
            }

            if (BuscarTabelaDePreco == null)
            {
                BuscarTabelaDePreco = new Controls.BuscarTabPreco();
                BuscarTabelaDePreco.OnFechar += BuscarTabPreco_OnFechar;
                BuscarTabelaDePreco.OnSelecionou += BuscarTabPreco_OnSelecionou;
                BuscarTabelaDePreco.OnTecladoVirtual += Controles_OnTecladoVirtual;

                GrdModaisCheios.Children.Add(BuscarTabelaDePreco);
            }

            BuscarTabelaDePreco.DadosProc = xElement;

            OcultarTodosModais();

            MostrarTecladoVirtual(2);

            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarTabelaDePreco.Visibility = Visibility.Visible;
            BuscarTabelaDePreco.Registro_Limpar();

            Tag = BuscarTabelaDePreco;
        }

        /// <summary>
        /// Sangria, Suprimento, Despesa and Receita each have their own ListarValoresSessao,
        /// differing only by TpLancamento, and all share AdicionarValores_OnFechar. If
        /// Registro_PreencherTela returns false, that handler runs and Tag is not set.
        /// </summary>
        private void MostrarAdicionarSangria()
        {
            if (AdicionarSangria == null)
            {
                AdicionarSangria = new Controls.ListarValoresSessao();
                AdicionarSangria.OnFechar += AdicionarValores_OnFechar;
                AdicionarSangria.TpLancamento = Configuracoes.TpLanc.Sangria;
                AdicionarSangria.FecharAposInsercao = true;

                GrdModaisEsquerda.Children.Add(AdicionarSangria);
            }

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            AdicionarSangria.Visibility = Visibility.Visible;

            if (!AdicionarSangria.Registro_PreencherTela())
            {
                AdicionarValores_OnFechar();
            }
            else
            {
                Tag = AdicionarSangria;
            }

            // The numeric keyboard is requested even when filling failed and the close handler has
            // already run.
            MostrarTecladoVirtual(1);
        }

        /// <summary>
        /// Same flow as MostrarAdicionarSangria, using its own instance with the Suprimento entry
        /// type.
        /// </summary>
        private void MostrarAdicionarSuprimento()
        {
            if (AdicionarSuprimento == null)
            {
                AdicionarSuprimento = new Controls.ListarValoresSessao();
                AdicionarSuprimento.OnFechar += AdicionarValores_OnFechar;
                AdicionarSuprimento.TpLancamento = Configuracoes.TpLanc.Suprimento;
                AdicionarSuprimento.FecharAposInsercao = true;

                GrdModaisEsquerda.Children.Add(AdicionarSuprimento);
            }

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            AdicionarSuprimento.Visibility = Visibility.Visible;

            if (!AdicionarSuprimento.Registro_PreencherTela())
            {
                AdicionarValores_OnFechar();
            }
            else
            {
                Tag = AdicionarSuprimento;
            }

            MostrarTecladoVirtual(1);
        }

        /// <summary>
        /// Same flow as MostrarAdicionarSangria, using its own instance with the Despesa entry
        /// type.
        /// </summary>
        private void MostrarAdicionarDespesa()
        {
            if (AdicionarDespesa == null)
            {
                AdicionarDespesa = new Controls.ListarValoresSessao();
                AdicionarDespesa.OnFechar += AdicionarValores_OnFechar;
                AdicionarDespesa.TpLancamento = Configuracoes.TpLanc.Despesa;
                AdicionarDespesa.FecharAposInsercao = true;

                GrdModaisEsquerda.Children.Add(AdicionarDespesa);
            }

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            AdicionarDespesa.Visibility = Visibility.Visible;

            if (!AdicionarDespesa.Registro_PreencherTela())
            {
                AdicionarValores_OnFechar();
            }
            else
            {
                Tag = AdicionarDespesa;
            }

            MostrarTecladoVirtual(1);
        }

        /// <summary>
        /// Same flow as MostrarAdicionarSangria, using its own instance with the Receita entry
        /// type.
        /// </summary>
        private void MostrarAdicionarReceita()
        {
            if (AdicionarReceita == null)
            {
                AdicionarReceita = new Controls.ListarValoresSessao();
                AdicionarReceita.OnFechar += AdicionarValores_OnFechar;
                AdicionarReceita.TpLancamento = Configuracoes.TpLanc.Receita;
                AdicionarReceita.FecharAposInsercao = true;

                GrdModaisEsquerda.Children.Add(AdicionarReceita);
            }

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            AdicionarReceita.Visibility = Visibility.Visible;

            if (!AdicionarReceita.Registro_PreencherTela())
            {
                AdicionarValores_OnFechar();
            }
            else
            {
                Tag = AdicionarReceita;
            }

            MostrarTecladoVirtual(1);
        }

        /// <summary>
        /// Only one client search is ever built, chosen by Configuracoes.AutoAtendimento on the
        /// first call. Once either field is set, this method creates nothing more.
        /// </summary>
        private void InstanciarBuscaClientes()
        {
            if (BuscarClientes1 == null && BuscarClientesAutoatendimento1 == null)
            {
                if (!Configuracoes.AutoAtendimento)
                {
                    BuscarClientes1 = new Controls.BuscarClientes();
                    BuscarClientes1.OnFechar += BuscarClientes1_OnFechar;
                    BuscarClientes1.OnSelecionou += BuscarClientes1_OnSelecionou;
                    BuscarClientes1.OnEditarCliente += MostrarEditarCliente;
                    BuscarClientes1.OnTecladoVirtual += Controles_OnTecladoVirtual;

                    GrdModaisCheios.Children.Add(BuscarClientes1);
                }
                else
                {
                    // The self-service version shares the close and select handlers but does not
                    // wire editing or keyboard events.
                    BuscarClientesAutoatendimento1 = new Controls.BuscarClientesAutoatendimento();
                    BuscarClientesAutoatendimento1.OnFechar += BuscarClientes1_OnFechar;
                    BuscarClientesAutoatendimento1.OnSelecionou += BuscarClientes1_OnSelecionou;

                    GrdModaisCheios.Children.Add(BuscarClientesAutoatendimento1);
                }
            }
        }

        /// <summary>
        /// In the standard search, the filter is cleared and focused, then the keyboard is checked.
        /// Tag is set before RegistroInicial runs last. The self-service search only clears and
        /// focuses its filter.
        /// </summary>
        private void MostrarBuscarClientes(XElement xDadosProc = null)
        {
            InstanciarBuscaClientes();

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            if (!Configuracoes.AutoAtendimento)
            {
                BuscarClientes1.Visibility = Visibility.Visible;
                BuscarClientes1.DadosProc = xDadosProc;
                BuscarClientes1.Registro_Limpar();
                BuscarClientes1.TxtFiltro.Focus();
                BuscarClientes1.Registro_ValidarTeclado();
                Tag = BuscarClientes1;
                BuscarClientes1.RegistroInicial();
            }
            else
            {
                BuscarClientesAutoatendimento1.Visibility = Visibility.Visible;
                BuscarClientesAutoatendimento1.DadosProc = xDadosProc;
                BuscarClientesAutoatendimento1.Registro_Limpar();
                BuscarClientesAutoatendimento1.TxtFiltro.Focus();
                Tag = BuscarClientesAutoatendimento1;
            }
        }

        /// <summary>
        /// Shows the numeric keyboard, then the background and the panel, and then calls Show on
        /// the panel.
        /// </summary>
        private void MostrarRecargaCelular()
        {
            if (RecargaCelular == null)
            {
                RecargaCelular = new Controls.Tef.RecargaCelular();

                RecargaCelular.OnFechar += RecargaCelular_OnFechar;
                RecargaCelular.OnFinalizou += RecargaCelular_OnFinalizou;

                GrdModaisCheios.Children.Add(RecargaCelular);
            }

            OcultarTodosModais();

            MostrarTecladoVirtual(1);

            BrdMdlBackground.Visibility = Visibility.Visible;
            RecargaCelular.Visibility = Visibility.Visible;
            RecargaCelular.Show();
            Tag = RecargaCelular;
        }

        private void RecargaCelular_OnFinalizou()
        {
        }

        /// <summary>
        /// Hides the background and the panel before MostrarDadosPadrao restores the default
        /// screen.
        /// </summary>
        private void RecargaCelular_OnFechar()
        {
            BrdMdlBackground.Visibility = Visibility.Collapsed;
            RecargaCelular.Visibility = Visibility.Collapsed;
            RecargaCelular.Hide();

            MostrarDadosPadrao();
        }

        /// <summary>
        /// The close and result callbacks are passed to the constructor, not subscribed as events.
        /// Tag is set before Show runs.
        /// </summary>
        private void MostrarCalculadora()
        {
            if (MostrarCalculadora1 == null)
            {
                MostrarCalculadora1 = new Controls.MostrarCalculadora(Calculadora_OnFechar, Calculadora_OnRetorno);
                GrdModaisCheios.Children.Add(MostrarCalculadora1);
            }

            OcultarTodosModais();

            BrdMdlBackground.Visibility = Visibility.Visible;
            MostrarCalculadora1.Visibility = Visibility.Visible;
            Tag = MostrarCalculadora1;
            MostrarCalculadora1.Show();
        }

        /// <summary>
        /// With xAtualizarLista true the list is reloaded through Registro_LocalizarComandas(true);
        /// otherwise the panel is only cleared. The filter gets focus in both cases.
        /// </summary>
        private void MostrarBuscarTerminalServer(bool xAtualizarLista)
        {
            if (BuscarTerminalServer1 == null)
            {
                BuscarTerminalServer1 = new Controls.BuscarTerminalServer();
                BuscarTerminalServer1.OnSelecionou += BuscarTerminalServer1_OnSelecionou;
                BuscarTerminalServer1.OnFechar += BuscarTerminalServer1_OnFechar;
                BuscarTerminalServer1.OnTecladoVirtual += Controles_OnTecladoVirtual;

                GrdModaisCheios.Children.Add(BuscarTerminalServer1);
            }

            OcultarTodosModais();

            MostrarTecladoVirtual(2);

            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarTerminalServer1.Visibility = Visibility.Visible;

            if (xAtualizarLista)
                BuscarTerminalServer1.Registro_LocalizarComandas(true);
            else
            {
                BuscarTerminalServer1.Registro_Limpar();
            }

            BuscarTerminalServer1.TxtFiltro.Focus();

            Tag = BuscarTerminalServer1;
        }

        /// <summary>
        /// A setting of 0 turns the reminder off. The method then returns before
        /// OcultarTodosModais, so whatever panel is open stays open.
        /// </summary>
        private void MostrarDadosUltimaVenda()
        {
            if (Configuracoes.ExibirLembreteUltVenda == 0)
            {
                return;
            }

            OcultarTodosModais();

            DadosUltimaVenda1.Visibility = Visibility.Visible;
            // The panel is moved up 200 pixels by a negative top margin. Unlike the other panels,
            // it shows no background and does not change the keyboard.
            DadosUltimaVenda1.Margin = new Thickness(0, -200, 0, 0);

            DadosUltimaVenda1.Registro_LocalizarVenda();

            Tag = DadosUltimaVenda1;
        }
        #endregion
    }
}
