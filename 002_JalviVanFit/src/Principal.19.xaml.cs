#region Usings

using JalviVan.Fit.Classe;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Service;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using ObvaVan.Models;
using ObvaVan.Reciever;
using JalviVan.Fit.Controls.Inicial;
using System;
using System.Collections.Generic;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Newtonsoft.Json;
using System.Windows.Threading;
using ValroLin.Fit;
using JalviVan.Fit.Controls.Terminal;
using System.Net.Http;
using Microsoft.Azure.Devices.Client;
using TorleRix.WPF;
using Newtonsoft.Json.Linq;
using SeltaTix.Estrutura.Models;
using SeltaTix.Shared.Util;

#endregion

namespace JalviVan.Fit
{
    public partial class Principal : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        #region Variaveis

        private static DateTime lastDown = DateTime.MinValue;
        private static List<System.Windows.Input.KeyEventArgs> args = new List<System.Windows.Input.KeyEventArgs>();

        private enum tpEstiloBtn { Focado, DestaqueSemFoco, Normal };

        public enum Status_PDV
        {
            Aguardando,
            EmVenda
        }

        #endregion

        #region Métodos
        #region Iniciais e Loadings 
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((JalviVan.Fit.Principal)(target)).Activated += new System.EventHandler(this.Window_Activated);

                    ((JalviVan.Fit.Principal)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);

                    ((JalviVan.Fit.Principal)(target)).KeyDown += new System.Windows.Input.KeyEventHandler(this.Window_KeyDown);

                    ((JalviVan.Fit.Principal)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Form_MouseDown);
                    return;
                case 2:
                    this.GridControles = ((System.Windows.Controls.Grid)(target));
                    return;
                case 3:
                    this.ColGeral = ((System.Windows.Controls.ColumnDefinition)(target));
                    return;
                case 4:
                    this.ColTeclado = ((System.Windows.Controls.ColumnDefinition)(target));
                    return;
                case 5:
                    this.RowGeral = ((System.Windows.Controls.RowDefinition)(target));
                    return;
                case 6:
                    this.RowTeclado = ((System.Windows.Controls.RowDefinition)(target));
                    return;
                case 7:
                    this.RowDetalhe = ((System.Windows.Controls.RowDefinition)(target));
                    return;
                case 8:
                    this.GridConteudo = ((System.Windows.Controls.Grid)(target));
                    return;
                case 9:
                    this.ColFuncoes = ((System.Windows.Controls.ColumnDefinition)(target));
                    return;
                case 10:
                    this.ColDivisor = ((System.Windows.Controls.ColumnDefinition)(target));
                    return;
                case 11:
                    this.ColItens = ((System.Windows.Controls.ColumnDefinition)(target));
                    return;
                case 12:
                    this.RowRetrado01 = ((System.Windows.Controls.RowDefinition)(target));
                    return;
                case 13:
                    this.RowRetrado02 = ((System.Windows.Controls.RowDefinition)(target));
                    return;
                case 14:
                    this.BrdInformacoesClienteVendedor = ((System.Windows.Controls.Border)(target));
                    return;
                case 15:
                    this.BrdVendedorSelecionado = ((System.Windows.Controls.Border)(target));
                    return;
                case 16:
                    this.ImgLblVendedor = ((System.Windows.Controls.Image)(target));
                    return;
                case 17:
                    this.LblVendedor = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 18:
                    this.TxtVendedor = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 19:
                    this.BrdTabPrecoSelecionada = ((System.Windows.Controls.Border)(target));
                    return;
                case 20:
                    this.ImgLblTabPreco = ((System.Windows.Controls.Image)(target));
                    return;
                case 21:
                    this.txtTabPreco = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 22:
                    this.GridClienteSelecionado = ((System.Windows.Controls.Grid)(target));
                    return;
                case 23:
                    this.ImgLblCliente = ((System.Windows.Controls.Image)(target));
                    return;
                case 24:
                    this.LblCliente = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 25:
                    this.TxtCliente = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 26:
                    this.ImgLblTransp = ((System.Windows.Controls.Image)(target));
                    return;
                case 27:
                    this.TxtTransportadora = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 28:
                    this.BrdAjudaSimples = ((System.Windows.Controls.Border)(target));
                    return;
                case 29:
                    this.ImgAjuda = ((System.Windows.Controls.Image)(target));
                    return;
                case 30:
                    this.LblAjuda = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 31:
                    this.BrdInfUsuario = ((System.Windows.Controls.Border)(target));
                    return;
                case 32:
                    this.BtnCodTexto = ((System.Windows.Controls.Button)(target));

                    this.BtnCodTexto.Click += new System.Windows.RoutedEventHandler(this.BtnCodTexto_Click);
                    return;
                case 33:
                    this.ImgCodLetra = ((System.Windows.Controls.Image)(target));
                    return;
                case 34:
                    this.BtnEcommerce = ((System.Windows.Controls.Button)(target));

                    this.BtnEcommerce.Click += new System.Windows.RoutedEventHandler(this.BtnEcommerce_Click);
                    return;
                case 35:
                    this.ImgEcommerce = ((System.Windows.Controls.Image)(target));
                    return;
                case 36:
                    this.GridQtdPEdidosEcommerce = ((System.Windows.Controls.Grid)(target));
                    return;
                case 37:
                    this.QtdPedidos = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 38:
                    this.LblInstrucaoCaixa = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 39:
                    this.BtnGaveta = ((System.Windows.Controls.Button)(target));

                    this.BtnGaveta.Click += new System.Windows.RoutedEventHandler(this.BtnGaveta_Click);
                    return;
                case 40:
                    this.ImgGaveta = ((System.Windows.Controls.Image)(target));
                    return;
                case 41:
                    this.BrdFuncoes = ((System.Windows.Controls.Border)(target));
                    return;
                case 42:
                    this.GrdLadoEsquerdo = ((System.Windows.Controls.Grid)(target));
                    return;
                case 43:
                    this.BrdFuncoesTop = ((System.Windows.Controls.Border)(target));
                    return;
                case 44:
                    this.BrdImagemLogos = ((System.Windows.Controls.Border)(target));
                    return;
                case 45:
                    this.ImgLogotipoCliente = ((System.Windows.Controls.Image)(target));
                    return;
                case 46:
                    this.GridItemInicializacao = ((System.Windows.Controls.Grid)(target));
                    return;
                case 47:
                    this.GradeProdutosInicial1 = ((JalviVan.Fit.Controls.Inicial.GradeProdutosInicial)(target));
                    return;
                case 48:
                    this.AutoPostosInicial1 = ((JalviVan.Fit.Controls.Inicial.AutoPostosInicial)(target));
                    return;
                case 49:
                    this.BrdFuncoesSecBottom = ((System.Windows.Controls.Border)(target));
                    return;
                case 50:
                    this.GridFuncoesSecBottom = ((System.Windows.Controls.Grid)(target));
                    return;
                case 51:
                    this.GridFuncoesTopSec = ((System.Windows.Controls.Grid)(target));
                    return;
                case 52:
                    this.BtnSangria = ((System.Windows.Controls.Button)(target));

                    this.BtnSangria.Click += new System.Windows.RoutedEventHandler(this.BtnSangria_Click);
                    return;
                case 53:
                    this.ImgSangria = ((System.Windows.Controls.Image)(target));
                    return;
                case 54:
                    this.BtnSuprimento = ((System.Windows.Controls.Button)(target));

                    this.BtnSuprimento.Click += new System.Windows.RoutedEventHandler(this.BtnSuprimento_Click);
                    return;
                case 55:
                    this.ImgSuprimento = ((System.Windows.Controls.Image)(target));
                    return;
                case 56:
                    this.BtnDigQuantidade = ((System.Windows.Controls.Button)(target));

                    this.BtnDigQuantidade.Click += new System.Windows.RoutedEventHandler(this.BtnDigQuantidade_Click);
                    return;
                case 57:
                    this.ImgQtde = ((System.Windows.Controls.Image)(target));
                    return;
                case 58:
                    this.BtnDigValor = ((System.Windows.Controls.Button)(target));

                    this.BtnDigValor.Click += new System.Windows.RoutedEventHandler(this.BtnDigValor_Click);
                    return;
                case 59:
                    this.TxtImgBtnDigitarValor = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 60:
                    this.BtnCancelamento = ((System.Windows.Controls.Button)(target));

                    this.BtnCancelamento.Click += new System.Windows.RoutedEventHandler(this.BtnCancelamento_Click);
                    return;
                case 61:
                    this.ImgCancelamento = ((System.Windows.Controls.Image)(target));
                    return;
                case 62:
                    this.BtnEstornoTef = ((System.Windows.Controls.Button)(target));

                    this.BtnEstornoTef.Click += new System.Windows.RoutedEventHandler(this.BtnEstornoTef_Click);
                    return;
                case 63:
                    this.ImgEstorno = ((System.Windows.Controls.Image)(target));
                    return;
                case 64:
                    this.BtnMaisComandos = ((System.Windows.Controls.Button)(target));

                    this.BtnMaisComandos.Click += new System.Windows.RoutedEventHandler(this.BtnMaisComandos_Click);
                    return;
                case 65:
                    this.ImgPergunta = ((System.Windows.Controls.Image)(target));
                    return;
                case 66:
                    this.BtnImprimirUltimoCupom = ((System.Windows.Controls.Button)(target));

                    this.BtnImprimirUltimoCupom.Click += new System.Windows.RoutedEventHandler(this.BtnImprimirUltimoCupom_Click);
                    return;
                case 67:
                    this.ImgReimprimir = ((System.Windows.Controls.Image)(target));
                    return;
                case 68:
                    this.BtnComandas = ((System.Windows.Controls.Button)(target));

                    this.BtnComandas.Click += new System.Windows.RoutedEventHandler(this.BtnComandas_Click);
                    return;
                case 69:
                    this.ImgComandas = ((System.Windows.Controls.Image)(target));
                    return;
                case 70:
                    this.BtnDesconto = ((System.Windows.Controls.Button)(target));

                    this.BtnDesconto.Click += new System.Windows.RoutedEventHandler(this.BtnDesconto_Click);
                    return;
                case 71:
                    this.ImgDesconto = ((System.Windows.Controls.Image)(target));
                    return;
                case 72:
                    this.BtnAcrescimo = ((System.Windows.Controls.Button)(target));

                    this.BtnAcrescimo.Click += new System.Windows.RoutedEventHandler(this.BtnAcrescimo_Click);
                    return;
                case 73:
                    this.ImgAcrescimo = ((System.Windows.Controls.Image)(target));
                    return;
                case 74:
                    this.BtnImportarVendas = ((System.Windows.Controls.Button)(target));

                    this.BtnImportarVendas.Click += new System.Windows.RoutedEventHandler(this.BtnImportarVendas_Click);
                    return;
                case 75:
                    this.ImgImportarVendas = ((System.Windows.Controls.Image)(target));
                    return;
                case 76:
                    this.BtnImpPreVenda = ((System.Windows.Controls.Button)(target));

                    this.BtnImpPreVenda.Click += new System.Windows.RoutedEventHandler(this.BtnImpPreVenda_Click);
                    return;
                case 77:
                    this.ImgPreVenda = ((System.Windows.Controls.Image)(target));
                    return;
                case 78:
                    this.BtnFechar = ((System.Windows.Controls.Button)(target));

                    this.BtnFechar.Click += new System.Windows.RoutedEventHandler(this.BtnFechar_Click);
                    return;
                case 79:
                    this.ImgVoltar = ((System.Windows.Controls.Image)(target));
                    return;
                case 80:
                    this.BrdFuncoesBottom = ((System.Windows.Controls.Border)(target));
                    return;
                case 81:
                    this.GridFuncoesBottom = ((System.Windows.Controls.Grid)(target));
                    return;
                case 82:
                    this.BtnBuscar = ((System.Windows.Controls.Button)(target));

                    this.BtnBuscar.Click += new System.Windows.RoutedEventHandler(this.BtnBuscar_Click);
                    return;
                case 83:
                    this.ImgBuscaProd = ((System.Windows.Controls.Image)(target));
                    return;
                case 84:
                    this.BtnGrade = ((System.Windows.Controls.Button)(target));

                    this.BtnGrade.Click += new System.Windows.RoutedEventHandler(this.BtnGrade_Click);
                    return;
                case 85:
                    this.ImgGrade = ((System.Windows.Controls.Image)(target));
                    return;
                case 86:
                    this.BtnClientes = ((System.Windows.Controls.Button)(target));

                    this.BtnClientes.Click += new System.Windows.RoutedEventHandler(this.BtnClientes_Click);
                    return;
                case 87:
                    this.ImgCliente = ((System.Windows.Controls.Image)(target));
                    return;
                case 88:
                    this.BtnBuscarPreco = ((System.Windows.Controls.Button)(target));

                    this.BtnBuscarPreco.Click += new System.Windows.RoutedEventHandler(this.BtnBuscarPreco_Click);
                    return;
                case 89:
                    this.ImgPreco = ((System.Windows.Controls.Image)(target));
                    return;
                case 90:
                    this.BtnVendedores = ((System.Windows.Controls.Button)(target));

                    this.BtnVendedores.Click += new System.Windows.RoutedEventHandler(this.BtnVendedores_Click);
                    return;
                case 91:
                    this.ImgVendedor = ((System.Windows.Controls.Image)(target));
                    return;
                case 92:
                    this.BtnMaisFuncoes = ((System.Windows.Controls.Button)(target));

                    this.BtnMaisFuncoes.Click += new System.Windows.RoutedEventHandler(this.BtnMaisFuncoes_Click);
                    return;
                case 93:
                    this.ImgMaisFuncoes = ((System.Windows.Controls.Image)(target));
                    return;
                case 94:
                    this.TxtMaisFuncoes = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 95:
                    this.BrdVenda = ((System.Windows.Controls.Border)(target));
                    return;
                case 96:
                    this.GridLeft = ((System.Windows.Controls.Grid)(target));
                    return;
                case 97:
                    this.BtnRefDeletar = ((System.Windows.Controls.Button)(target));
                    return;
                case 98:
                    this.BrdBackItens = ((System.Windows.Controls.Border)(target));
                    return;
                case 99:
                    this.BrdCaixaAberto = ((System.Windows.Controls.Border)(target));
                    return;
                case 100:
                    this.TxtRelogio2 = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 101:
                    this.BrdInfCupom = ((System.Windows.Controls.Border)(target));
                    return;
                case 102:
                    this.lblNroTitulo = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 103:
                    this.lblNroOrc = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 104:
                    this.lblNroCupom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 105:
                    this.TxtNroCupom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 106:
                    this.lblRelogio = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 107:
                    this.TxtRelogio = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 108:
                    this.BrdInfUsuarioGrade = ((System.Windows.Controls.Border)(target));
                    return;
                case 109:
                    this.BtnCodTextoGrade = ((System.Windows.Controls.Button)(target));

                    this.BtnCodTextoGrade.Click += new System.Windows.RoutedEventHandler(this.BtnCodTexto_Click);
                    return;
                case 110:
                    this.ImgCodLetraGrade = ((System.Windows.Controls.Image)(target));
                    return;
                case 111:
                    this.LblInstrucaoCaixaGrade = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 112:
                    this.BtnGavetaGrade = ((System.Windows.Controls.Button)(target));

                    this.BtnGavetaGrade.Click += new System.Windows.RoutedEventHandler(this.BtnGaveta_Click);
                    return;
                case 113:
                    this.ImgGavetaGrade = ((System.Windows.Controls.Image)(target));
                    return;
                case 114:
                    this.ScrollProdutos = ((System.Windows.Controls.ScrollViewer)(target));
                    return;
                case 115:
                    this.GridScrollProdutos = ((System.Windows.Controls.Grid)(target));
                    return;
                case 116:
                    this.BrdInformacoesProduto = ((System.Windows.Controls.Border)(target));
                    return;
                case 117:
                    this.TxtCodProd = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 118:
                    this.TxtQCom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 119:
                    this.LblNovoItem = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 120:
                    this.LblDescAcresc = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 121:
                    this.TxtVDescAcresc = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 122:
                    this.LblQCom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 123:
                    this.TxtUCom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 124:
                    this.LblVUnCom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 125:
                    this.TxtVUnCom = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 126:
                    this.LblVSubtotal = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 127:
                    this.TxtVSubtotal = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 128:
                    this.BrdTotais = ((System.Windows.Controls.Border)(target));
                    return;
                case 129:
                    this.LblQtdeTotal = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 130:
                    this.TxtQtdeTotal = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 131:
                    this.BtnReiniciarVendaAtual = ((System.Windows.Controls.Button)(target));

                    this.BtnReiniciarVendaAtual.Click += new System.Windows.RoutedEventHandler(this.BtnCancelarVendaAtual_Click);
                    return;
                case 132:
                    this.ImgReiniciar = ((System.Windows.Controls.Image)(target));
                    return;
                case 133:
                    this.BtnCancelarVendaAtual = ((System.Windows.Controls.Button)(target));

                    this.BtnCancelarVendaAtual.Click += new System.Windows.RoutedEventHandler(this.BtnCancelarVendaAtual_Click);
                    return;
                case 134:
                    this.ImgCancelar = ((System.Windows.Controls.Image)(target));
                    return;
                case 135:
                    this.BtnReceber = ((System.Windows.Controls.Button)(target));

                    this.BtnReceber.Click += new System.Windows.RoutedEventHandler(this.BtnReceber_Click);
                    return;
                case 136:
                    this.ImgRecebimento = ((System.Windows.Controls.Image)(target));
                    return;
                case 137:
                    this.LblRecebimento = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 138:
                    this.TxtValorTotal = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 139:
                    this.BrdTotItens = ((System.Windows.Controls.Border)(target));
                    return;
                case 140:
                    this.TxtTotItens = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 141:
                    this.DadosUltimaVenda1 = ((JalviVan.Fit.Controls.DadosUltimaVenda)(target));
                    return;
                case 142:
                    this.BrdMdlBackground = ((System.Windows.Controls.Border)(target));
                    return;
                case 143:
                    this.BrdModaisEsquerda = ((System.Windows.Controls.Border)(target));
                    return;
                case 144:
                    this.GrdModaisEsquerda = ((System.Windows.Controls.Grid)(target));
                    return;
                case 145:
                    this.BrdModaisCheios = ((System.Windows.Controls.Border)(target));
                    return;
                case 146:
                    this.GrdModaisCheios = ((System.Windows.Controls.Grid)(target));
                    return;
                case 147:
                    this.GradeProdutos1 = ((JalviVan.Fit.Controls.GradeProdutos)(target));
                    return;
                case 148:
                    this.GridCarregando = ((System.Windows.Controls.Grid)(target));
                    return;
                case 149:
                    this.GrdModaisCentrais = ((System.Windows.Controls.Grid)(target));
                    return;
                case 150:
                    this.BrdAcresDesc = ((System.Windows.Controls.Border)(target));
                    return;
                case 151:
                    this.ImgDescAcresc = ((System.Windows.Controls.Image)(target));
                    return;
                case 152:
                    this.LblTpDescAcresc = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 153:
                    this.RdPorcentagem = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 154:
                    this.RdValor = ((System.Windows.Controls.RadioButton)(target));
                    return;
                case 155:
                    this.LblTxtDescAcresc = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 156:
                    this.TxtDescAcresc = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 157:
                    this.BtnCancelar = ((System.Windows.Controls.Button)(target));

                    this.BtnCancelar.Click += new System.Windows.RoutedEventHandler(this.BtnCancelar_Click);
                    return;
                case 158:
                    this.BtnAplicar = ((System.Windows.Controls.Button)(target));

                    this.BtnAplicar.Click += new System.Windows.RoutedEventHandler(this.BtnAplicar_Click);
                    return;
                case 159:
                    this.BrdTecladoLateralGeral = ((System.Windows.Controls.Grid)(target));
                    return;
                case 160:
                    this.GrdTecladoLateralGeral = ((System.Windows.Controls.Grid)(target));
                    return;
                case 161:
                    this.SplitterTecladoVertical = ((System.Windows.Controls.GridSplitter)(target));
                    return;
                case 162:
                    this.BrdTecladoCompletoGeral = ((System.Windows.Controls.Grid)(target));
                    return;
                case 163:
                    this.GrdTecladoCompletoGeral = ((System.Windows.Controls.Grid)(target));
                    return;
                case 164:
                    this.SplitterTecladoHorizontal = ((System.Windows.Controls.GridSplitter)(target));
                    return;
                case 165:
                    this.MdlMsgAutoAtendimento = ((System.Windows.Controls.Border)(target));
                    return;
                case 166:
                    this.RowMsg = ((System.Windows.Controls.RowDefinition)(target));
                    return;
                case 167:
                    this.ImgMensagem = ((System.Windows.Controls.Image)(target));
                    return;
                case 168:
                    this.TxtTituloMensagem = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 169:
                    this.GridTamanho = ((System.Windows.Controls.Grid)(target));
                    return;
                case 170:
                    this.GridBotoes = ((System.Windows.Controls.Grid)(target));
                    return;
                case 171:
                    this.GradeProdutoDetalhado = ((JalviVan.Fit.Controls.GradeProdutosDetalhado)(target));
                    return;
                case 172:
                    this.Detalhes1 = ((JalviVan.Fit.Controls.Detalhes)(target));
                    return;
            }
            this._contentLoaded = true;
        }
        #endregion
        #endregion

    }
}
