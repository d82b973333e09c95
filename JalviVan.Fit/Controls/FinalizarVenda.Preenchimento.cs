/*
 * Fills the sale-finalization control's three button grids: payment options, installment choices
 * and payments already made. It also writes card-terminal (TEF) results into Fatura_Tefs records.
 * Payment options are loaded, optionally collapsed to one row per payment form, and laid out in up
 * to three columns. One button is then picked for focus from the current ids, or from the
 * configured defaults when both current ids are zero. Installment rows are requested for
 * IdPagamento and IdPlano with an amount derived from the typed value, discount and surcharge.
 * Each fill shows a loading message and hides it on every exit path, and focus is applied once
 * through a one-millisecond DispatcherTimer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TorleRix.Util;
using JalviVan.Fit.Code;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    ///     Classe criada para Tratativa de Finalização de Venda
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        #region [ Métodos ]

        /// <summary>
        /// Collapses the options table to one row per idPag in two passes. The first pass counts
        /// rows per form, and the second keeps only the first row seen for each form. Example: rows
        /// (idPag 1, plan 10), (1, 11), (2, 20) become two rows: idPag 1 with idPlano 0 and empty
        /// plan texts, and idPag 2 still carrying plan 20. Rows keep the order in which each form
        /// first appears.
        /// </summary>
        private System.Data.DataTable AgruparOpcoesPorForma(System.Data.DataTable origem)
        {
            var contagemPorForma = new Dictionary<int, int>();
            foreach (DataRow r in origem.Rows)
            {
                int idPag = Converte.CInt(r["idPag"]);
                if (!contagemPorForma.ContainsKey(idPag)) contagemPorForma[idPag] = 0;
                contagemPorForma[idPag]++;
            }

            // DataTable.Clone copies only the schema, so saida starts empty with the same columns
            // as origem.
            var saida = origem.Clone();
            var vistos = new HashSet<int>();

            foreach (DataRow r in origem.Rows)
            {
                int idPag = Converte.CInt(r["idPag"]);
                // HashSet.Add returns false for an idPag already kept, so later rows of the same
                // form are dropped.
                if (!vistos.Add(idPag)) continue;

                var nova = saida.NewRow();
                // The copied value array fills a row that belongs to saida, since a DataRow cannot
                // be added to a second table.
                nova.ItemArray = (object[])r.ItemArray.Clone();

                // A form with several plans loses its plan fields so the row stands for the form
                // as a whole; a form with a single plan keeps that plan.
                if (contagemPorForma[idPag] > 1)
                {
                    nova["idPlano"] = 0;
                    nova["descPlano"] = string.Empty;
                    nova["infAdic"] = string.Empty;
                }

                saida.Rows.Add(nova);
            }
            return saida;
        }


        /// <summary>
        /// Método para Preencher Pagamentos na GridForma de Pagamento
        /// </summary>
        private void Registro_PreencherOpcoesPag()
        {
            try
            {
                // Runs before agruparFormasPagamento is read below.
                AtualizarAgrupamentoFormas();

                TbOpcoes = Registro_CarregarOpcoesPag();
                // TbOpcoesPlanos keeps the full table with every plan, because grouping returns a
                // new table that replaces only TbOpcoes.
                TbOpcoesPlanos = TbOpcoes;

                idPagPlanoAberto = 0;

                if (agruparFormasPagamento
                    && TbOpcoes != null
                    && TbOpcoes.Rows.Count > 0)
                    TbOpcoes = AgruparOpcoesPorForma(TbOpcoes);


                Configuracoes.MostrarCarregando(
                    "Localizando Formas de Pagamento",
                    "Aguarde enquanto Localizamos as Formas de Pagamento disponíveis para os Produtos Selecionados");

                //Limpar Lista
                Registro_LimparGrid_OpcoesPag(false);

                if (TbOpcoes == null)
                {
                    Registro_LimparGrid_OpcoesPag(true);
                    Configuracoes.OcultarCarregando();
                    return;
                }

                // Tag holds the button chosen for focus. The previous one is passed to
                // RetiraFocusRegistro before Tag is cleared for this fill.
                if (GridScrollFPags.Tag != null)
                {
                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollFPags.Tag);
                }


                GridScrollFPags.Tag = null;

                // Column count follows the option count: 1 to 3 rows give one column, 4 to 6 give
                // two, and 7 or more give three.
                int colParcelamento = 1;
                if (TbOpcoes.Rows.Count > 3)
                {
                    colParcelamento = 2;

                    if (TbOpcoes.Rows.Count > 6)
                    {
                        colParcelamento = 3;
                    }
                }

                int newWidth = 598;
                int newHeight = 994;


                // Only above six rows, where colParcelamento is always 3, do the sizes change.
                // newHeight becomes 1350, and with integer division newWidth becomes 1350 * 598 /
                // 994 = 812, keeping the 598:994 ratio.
                if (TbOpcoes.Rows.Count > 6)
                {
                    newHeight = 450 * colParcelamento;
                    newWidth = newHeight * 598 / 994;
                }
                GridScrollFPags.Height = newWidth;
                GridScrollFPags.Width = newHeight;

                int index = 0;


                // The last argument counts 1 to 12 for the first twelve options and is 0 from the
                // thirteenth on.
                foreach (DataRow r in TbOpcoes.Rows)
                {
                    index++;
                    Button btnForma = RetornaGridRegistro_Opcao(
                        Converte.CInt(r["idPag"]),
                        Converte.CInt(r["idPlano"]),
                        Converte.CEnum<Classe.code.clPagamento.Pagamento_Dados.tpTransacao>(
                            Converte.CInt(r["tpTransacao"])),
                        Converte.CInt(r["tpMod"]),
                        Converte.CString(r["descPag"]),
                        Converte.CString(r["descPlano"]),
                        Converte.CString(r["infAdic"]),
                        r,
                        index > 12 ? 0 : index);

                    GridScrollFPags.Children.Add(btnForma);

                    // _idx is the zero-based position of the row and drives the grid placement
                    // below.
                    int _idx = TbOpcoes.Rows.IndexOf(r);


                    // Columns are added one per button until colParcelamento exists, all with
                    // equal star width.
                    if (GridScrollFPags.ColumnDefinitions.Count < colParcelamento)
                    {
                        var column = new ColumnDefinition();
                        column.Width = new GridLength(1, GridUnitType.Star);
                        GridScrollFPags.ColumnDefinitions.Add(column);
                    }

                    // Positions divisible by the column count start a new row in column 0, and the
                    // others fill the last row. Example with 2 columns: _idx 0 goes to row 0 col
                    // 0, 1 to row 0 col 1, and 2 to row 1 col 0.
                    if (_idx % colParcelamento != 0)
                    {
                        int _row = GridScrollFPags.RowDefinitions.Count - 1;
                        Grid.SetRow(btnForma, _row);
                        Grid.SetColumn(btnForma, _idx % colParcelamento);
                    }
                    else
                    {
                        var row = new RowDefinition();
                        GridScrollFPags.RowDefinitions.Add(row);
                        Grid.SetRow(btnForma, GridScrollFPags.RowDefinitions.Count - 1);
                        Grid.SetColumn(btnForma, 0);
                    }

                    // The target is the current IdPagamento/IdPlano, or the configured default
                    // pair when both current ids are zero.
                    int _idPag = IdPagamento;
                    int _idPlano = IdPlano;

                    if (IdPagamento == 0 && IdPlano == 0)
                    {
                        _idPag = Configuracoes.Id_Pagamento;
                        _idPlano = Configuracoes.Id_Plano;
                    }

                    bool _matchPag = Converte.CInt(r["idPag"]) == _idPag;
                    bool _matchPlano = Converte.CInt(r["idPlano"]) == _idPlano;

                    // A match needs the same idPag and either the same plan, or, when grouping, a
                    // row whose plan was blanked to 0. Because Tag is overwritten on each match,
                    // the last matching row wins.
                    if (_matchPag && (_matchPlano || agruparFormasPagamento && Converte.CInt(r["idPlano"]) == 0))
                    {
                        GridScrollFPags.Tag = btnForma;
                    }
                }

                // With no match, the first button is used. Children[0] exists only if at least one
                // option row was laid out.
                if (GridScrollFPags.Tag == null)
                {
                    GridScrollFPags.Tag = GridScrollFPags.Children[0];
                }

                if (GridScrollFPags.Tag != null)
                {
                    // Defers the focus call to a later dispatcher pass, after the buttons have
                    // been added to the grid. The handler stops its own timer, so the focus is
                    // applied once.
                    var focusTimer = new DispatcherTimer();
                    GridScrollFPags.Tag = (Button)GridScrollFPags.Tag;
                    focusTimer.Tick += (s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(null, GridScrollFPags, (Button)GridScrollFPags.Tag,
                            true,
                            this);
                        GridScrollFPags.Tag = (Button)GridScrollFPags.Tag;
                        ((DispatcherTimer)s).Stop();
                    };
                    focusTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    focusTimer.Start();
                }


                Configuracoes.OcultarCarregando();
            }
            catch (Exception ex)
            {
                // Any failure hides the loading message and clears the grid with the true flag,
                // the same path used when no options exist.
                Configuracoes.OcultarCarregando();
                Registro_LimparGrid_OpcoesPag(true);
            }
        }

        /// <summary>
        /// Método para Preencher Parcelamento na GridScrollParcelamento
        /// </summary>
        private void Registro_PreencherParcelamento()
        {
            // The outer finally hides the loading message on every exit, including the early
            // returns and the swallowed errors of the inner catch.
            try
            {
                try
                {
                    Configuracoes.MostrarCarregando("Localizando Parcelamentos Disponíveis",
                        "Aguarde o Carregamento dos Parcelamentos Disponíveis para a Forma de Pagamento Selecionada");

                    //Limpar Lista
                    Registro_LimparGrid_Parcelamento(false);

                    Classe.code.clMovimentacao.Movimentacao_Pagamento _mov = new Classe.code.clMovimentacao.Movimentacao_Pagamento
                    {
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao
                    };

                    // Both start null and are filled only as Registro_ObterValorPagamento decides.
                    // Null means no discount or surcharge is sent with the query.
                    decimal? vDesc = null, vAcresc = null;

                    decimal _vInformado = Registro_ObterValorPagamento(ref vDesc, ref vAcresc);

                    System.Data.DataTable tbParc = _mov.Registro_Retorna_Opcoes_Pagamento(IdFatura, _vInformado, vDesc, vAcresc, IdPagamento, IdPlano);

                    // RetNumero 1 marks a failed query. A failed query, a null table and an empty
                    // table all clear the installment grid.
                    if (tbParc == null || _mov.RetNumero == 1 || tbParc.Rows.Count <= 0)
                    {
                        Registro_LimparGrid_Parcelamento(true);
                        return;
                    }

                    if (GridScrollParcelamento.Tag != null)
                    {
                        Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollParcelamento.Tag);
                    }

                    GridScrollParcelamento.Tag = null;

                    // Discount and surcharge totals are read from the first row only, rounded to
                    // two places.
                    decimal _vtDesc = Converte.CDecimal(tbParc.Rows[0]["vTotDesc"], 2), _vTAcresc = Converte.CDecimal(tbParc.Rows[0]["vTotAcresc"], 2);

                    // A single option with no discount or surcharge, either returned or requested,
                    // is selected directly. Its button is built with empty texts, and the list is
                    // not shown.
                    if (tbParc.Rows.Count == 1)
                    {
                        bool _selecaoDireta = false;

                        if (_vTAcresc == 0 && vAcresc == null && _vtDesc == 0 && vDesc == null)
                        {
                            _selecaoDireta = true;
                        }

                        if (_selecaoDireta)
                        {
                            SelecionarOpcaoPagamento(RetornaGridRegistro_Parcelamento(Converte.CInt(tbParc.Rows[0]["qParc"]), "", "", tbParc.Rows[0]));
                            return;
                        }
                    }

                    foreach (DataRow r in tbParc.Rows)
                    {
                        // Each option gets its own row in a single column.
                        RowDefinition row = new RowDefinition();
                        GridScrollParcelamento.RowDefinitions.Add(row);

                        //Montar Mensagem de Detalhamento
                        string strMsgExposicao = string.Empty, strMsgExposicao2 = string.Empty;

                        // The detail text puts any down payment on its own line, followed by "Nx
                        // de" and the installment value. The interest line is added only when
                        // fatvJuros is positive and shows fatpJuros with two decimals. Values are
                        // tested at four decimals; the installment value is shown rounded to two.
                        if (Converte.CDecimal(r["vEntrada"], 4) > 0)
                        {
                            strMsgExposicao = $"{JalviVan.Fit.Code.Configuracoes.RetornaValor(Converte.CDecimal(r["vEntrada"], 4), 2)} de Entrada para {r["dEntrada"]} dia(s)\n";
                        }

                        if (Converte.CDecimal(r["vParc"], 4) > 0)
                        {
                            strMsgExposicao += $"{r["qParc"]}x de {JalviVan.Fit.Code.Configuracoes.RetornaValor(Converte.CDecimal(r["vParc"], 2), 2)}";

                            if (Converte.CDecimal(r["fatvJuros"], 4) > 0)
                            {
                                strMsgExposicao2 = $"Juros: {Converte.CDecimal(r["fatpJuros"], 4).ToString("F2")}% a.m.";
                            }
                        }
                        else if (Converte.CDecimal(r["vEntrada"], 4) > 0)
                        {
                            strMsgExposicao = $"{JalviVan.Fit.Code.Configuracoes.RetornaValor(Converte.CDecimal(r["vEntrada"], 4), 2)} para {r["dEntrada"]} dia(s)";
                        }

                        Button btnParcelamento = RetornaGridRegistro_Parcelamento(
                            Converte.CInt(r["qParc"]),
                            strMsgExposicao,
                            strMsgExposicao2,
                            r);

                        GridScrollParcelamento.Children.Add(btnParcelamento);
                        Grid.SetRow(btnParcelamento, GridScrollParcelamento.RowDefinitions.Count - 1);
                        Grid.SetColumn(btnParcelamento, 0);

                    }

                    // The first option is preselected and focused through a one-shot timer, as in
                    // the payment-options grid.
                    if (GridScrollParcelamento.Children.Count > 0)
                    {

                        Button btnSelecionado = (Button)GridScrollParcelamento.Children[0];
                        GridScrollParcelamento.Tag = btnSelecionado;

                        var timer = new DispatcherTimer();
                        timer.Tick += (s, ev) =>
                        {
                            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollParcelamento,
                                GridScrollParcelamento, btnSelecionado, true, this);
                            GridScrollParcelamento.Tag = btnSelecionado;
                            ((DispatcherTimer)s).Stop();
                        };
                        timer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                        timer.Start();
                    }

                    MdlMostrarFPag.Visibility = Visibility.Visible;
                    ScrollParcelamento.Visibility = Visibility.Visible;
                    Tag = GridScrollParcelamento;

                    // Runs only after the grid is filled and its first button stored in Tag.
                    Registro_CalcularParcSelecionado();
                }
                catch
                {
                    return;
                }

            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Returns the amount sent to the installment query. When isCarregarOpcoesPag is false, the
        /// discount is computed if either the user or the payment defined one, and the surcharge
        /// likewise. When it is true, the ref values are used as passed in.
        /// </summary>
        private decimal Registro_ObterValorPagamento(ref decimal? xVDesc, ref decimal? xVAcresc, bool isCarregarOpcoesPag = false)
        {
            if (!isCarregarOpcoesPag)
            {
                if (DefiniuDescUsuario || !DefiniuDescUsuario && DefiniuDescPag)
                    xVDesc = Registro_ObterDescontoCalculado();
                if (DefiniuAcrescimoUsuario || !DefiniuAcrescimoUsuario && DefiniuAcrescimoPag)
                    xVAcresc = Registro_ObterAcrescimoCalculado();
            }

            decimal _vInformado = ValorDigitado;

            // The typed value is replaced only when a base value lies between 0 and the remaining
            // balance and differs from the typed value. Example: base 100, remaining 150, typed
            // 80, discount 5.456 (rounded to 5.46) and surcharge 2.00 give 100 + 5.46 - 2.00 =
            // 103.46.
            if (ValorBaseCalculo > 0 && ValorBaseCalculo < ValorRestante && ValorDigitado != ValorBaseCalculo)
                _vInformado = ValorBaseCalculo + Converte.CDecimal(Converte.CDecimal(xVDesc, 10).ToString("F2"), 2) - Converte.CDecimal(Converte.CDecimal(xVAcresc, 10).ToString("F2"), 2);

            // Discount or surcharge that comes from the payment definition counts only toward the
            // amount above. It is cleared so the caller sends null for it.
            if (DefiniuDescPag)
                xVDesc = null;
            if (DefiniuAcrescimoPag)
                xVAcresc = null;


            return _vInformado;
        }

        /// <summary>
        /// A percentage takes precedence over a fixed value. A fixed value that rounds to zero
        /// returns null, meaning no discount.
        /// </summary>
        private decimal? Registro_ObterDescontoCalculado()
        {
            if (PercDesconto > 0) return Registro_CalcularDescontoAcrescimo(PercDesconto);
            decimal _desc = Converte.CDecimal(ValorDesconto, 2);

            if (_desc == 0) return null;

            return _desc;
        }

        private decimal? Registro_ObterAcrescimoCalculado()
        {
            // The percentage is negated here, but Registro_CalcularDescontoAcrescimo returns an
            // absolute value, so the result is positive.
            if (PercAcrescimo > 0) return Registro_CalcularDescontoAcrescimo(PercAcrescimo * -1);
            decimal _acresc = Converte.CDecimal(ValorAcrescimo, 2);

            if (_acresc == 0) return null;

            return _acresc;
        }

        /// <summary>
        /// Método para Calcular/Retornar o valor de Desconto para a forma de venda a ser dada ao cliente
        /// Feito em separado por questões de legibilidade.
        /// </summary>
        /// <returns>Retorna o valor de desconto a ser dado para a venda</returns>
        private decimal? Registro_CalcularDescontoAcrescimo(decimal xPercentualAplicado)
        {
            decimal? vRetorno = null;

            // The percentage applies to one person's share of the remaining balance. Example:
            // remaining 200 over 2 people is 100.00, and 10% gives 10.00. QtdPessoas must be
            // nonzero, since decimal division by zero throws DivideByZeroException and so returns
            // no value.
            decimal vValorPessoa = Converte.CDecimal((ValorRestante / QtdPessoas), 2);
            vRetorno = Converte.CDecimal((vValorPessoa * xPercentualAplicado / 100).ToString("F2"), 2);

            // Math.Abs makes negative percentages yield the same positive amount as positive ones.
            return vRetorno == null ? vRetorno : Math.Abs((decimal)vRetorno);
        }

        /// <summary>
        /// Método para Preencher Pagamentos que o cliente ja realizou na GridScrollPagamentosRealizados
        /// </summary>
        private void Registro_PreencherPagamentos()
        {
            try
            {
                Configuracoes.MostrarCarregando("Localizando Pagamentos Realizados",
                    "Estamos Localizando os Pagamentos Selecionados para esta Venda");

                //Limpar Lista
                Registro_LimparGrid_Pagamentos(false);

                Classe.code.clMovimentacao.Movimentacao_Pagamento _movPagamento = new Classe.code.clMovimentacao.Movimentacao_Pagamento
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdFatura = IdFatura
                };

                List<Movimentacao_Pagamento.fn_tbMovFaturaPags> _listaPags = _movPagamento.Registro_LocalizarListFaturaPags(null);

                // The single star column is rebuilt on every fill, before the empty check, so the
                // cleared grid also keeps one full-width column.
                GridScrollPagamentosRealizados.ColumnDefinitions.Clear();
                ColumnDefinition column = new ColumnDefinition();
                column.Width = new GridLength(1, GridUnitType.Star);
                GridScrollPagamentosRealizados.ColumnDefinitions.Add(column);

                // A failed lookup (RetNumero 1), a null list or an empty list clears the grid and
                // returns after hiding the loading message.
                if (_listaPags == null || _movPagamento.RetNumero == 1 || _listaPags.Count == 0)
                {
                    Registro_LimparGrid_Pagamentos(true);
                    Configuracoes.OcultarCarregando();
                    return;
                }

                foreach (Movimentacao_Pagamento.fn_tbMovFaturaPags pag in _listaPags)
                {
                    //Capturar index
                    var index = _listaPags.IndexOf(pag);


                    var objTef = new Fatura_Tefs
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdFaturaPag = pag.IdFaturaPag
                    };


                    // Each payment triggers its own TEF lookup by IdFaturaPag, which supplies the
                    // card number and brand shown on its button.
                    objTef.Registro_LocalizarFaturaPag();


                    //Preencher Botão
                    Button btnPagamento = RetornaGridReg_Pagamento(index, pag.IdFaturaPag, pag.DescPag, pag.QtdParcelas, pag.VPago, objTef.NumCartao, objTef.Bandeira, pag.IndStatus);

                    GridScrollPagamentosRealizados.Children.Add(btnPagamento);

                    // The first payment's button becomes the grid's Tag.
                    if (index == 0)
                    {
                        GridScrollPagamentosRealizados.Tag = btnPagamento;
                    }

                    RowDefinition row = new RowDefinition();
                    GridScrollPagamentosRealizados.RowDefinitions.Add(row);
                    Grid.SetRow(btnPagamento, GridScrollPagamentosRealizados.RowDefinitions.Count - 1);
                    Grid.SetColumn(btnPagamento, 0);

                }

                Configuracoes.OcultarCarregando();
            }
            catch
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Método para gravar o tef do cliente, a partir do retorno do TEF
        /// </summary>
        /// <param name="xResultadoComunicacao">Resultado do TEF para Gravar no Banco</param>
        /// <param name="xIdFaturaPag">Id do Pagamento, Para o Id do Tef</param>
        /// <param name="xTpTransacao">Tipo de Transação TEF Gravado para o Cliente</param>
        private bool Registro_GravarTef(ResultadoComunicacao xResultadoComunicacao, Guid? xIdFaturaPag,
            TpTransacaoTEF xTpTransacao, bool xLocalizarPorFaturaPag = true)
        {
            try
            {
                //Declarar Objeto Tef
                Fatura_Tefs _objTef = new Fatura_Tefs
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdFaturaPag = xIdFaturaPag,
                    IdFaturaTef = xResultadoComunicacao.IdTef
                };

                // The record is first looked up by IdFaturaTef. When that fails (RetNumero 1) and
                // xLocalizarPorFaturaPag is set, it is looked up again by IdFaturaPag.
                _objTef.Registro_LocalizarID();

                //Localizar Tef, caso o tef não tenha sido localizado
                if (_objTef.RetNumero == 1 & xLocalizarPorFaturaPag)
                {
                    _objTef.Registro_LocalizarFaturaPag();
                }

                //Tentar Convercer Data Sem
                if (!DateTime.TryParse(
                        $"{xResultadoComunicacao._022_dComp?.Insert(4, "/").Insert(2, "/")} {xResultadoComunicacao._023_hComp?.Insert(4, ":").Insert(2, ":")}",
                        out var vDataConvertida))
                {
                    vDataConvertida = DateTime.Now;
                }

                _objTef.TpTransacao = (int)xTpTransacao;
                _objTef.TpComando = (int)xResultadoComunicacao.TpComunicacao;
                _objTef.IdTef = xResultadoComunicacao._001_Identificacao;
                _objTef.CodNSU = xResultadoComunicacao._012_NSU;
                _objTef.CodAut = xResultadoComunicacao._013_CodAut;
                _objTef.DRetorno = vDataConvertida;
                _objTef.CodControle = xResultadoComunicacao._027_codControle;
                _objTef.MsgOperador = xResultadoComunicacao._030_MsgOp;
                _objTef.ViaCliente =
                    Converte.ParseString(xResultadoComunicacao._713_viaCliente);
                // Receipt placeholders are filled from the configured headers: {0} with the first
                // header centered to the printer's column count, and {1} with the second header
                // centered and passed through FormataDocumento. Without a printer the width is 0.
                // The merchant copy below gets the same treatment.
                if (_objTef.ViaCliente.Contains("{0}"))
                {
                    _objTef.ViaCliente = _objTef.ViaCliente.Replace("{0}",
                        TorleRix.Util.Alinhamento.AlinhaCentro(Configuracoes.Cabecalho1, " ",
                            ImpressoraUtilizada?.ColunasEquipamento ?? 0));
                }

                if (_objTef.ViaCliente.Contains("{1}"))
                {
                    _objTef.ViaCliente = _objTef.ViaCliente.Replace("{1}",
                        TorleRix.Util.Funcoes.FormataDocumento(TorleRix.Util.Alinhamento.AlinhaCentro(Configuracoes.Cabecalho2, " ",
                            ImpressoraUtilizada?.ColunasEquipamento ?? 0)));
                }

                _objTef.ViaEstabelecimento =
                    Converte.ParseString(xResultadoComunicacao._715_viaEstab);
                if (_objTef.ViaEstabelecimento.Contains("{0}"))
                {
                    _objTef.ViaEstabelecimento = _objTef.ViaEstabelecimento.Replace("{0}",
                        TorleRix.Util.Alinhamento.AlinhaCentro(Configuracoes.Cabecalho1, " ",
                            ImpressoraUtilizada?.ColunasEquipamento ?? 0));
                }

                if (_objTef.ViaEstabelecimento.Contains("{1}"))
                {
                    _objTef.ViaEstabelecimento = _objTef.ViaEstabelecimento.Replace("{1}",
                        TorleRix.Util.Funcoes.FormataDocumento(Alinhamento.AlinhaCentro(Configuracoes.Cabecalho2, " ",
                            ImpressoraUtilizada?.ColunasEquipamento ?? 0)));
                }

                _objTef.TpConfirmacao = xResultadoComunicacao._729_statusConf;
                _objTef.NumCartao = xResultadoComunicacao._740_numCartao;
                // A blank brand is stored as "Outros".
                _objTef.Bandeira = String.IsNullOrWhiteSpace(xResultadoComunicacao._742_bandeira) ? "Outros" : xResultadoComunicacao._742_bandeira;
                _objTef.IndStatus = (int)xResultadoComunicacao.IndStatusComunicacao;
                _objTef.Rede = xResultadoComunicacao._010_Rede;
                _objTef.Financiamento = xResultadoComunicacao._732_1_financiamento;
                _objTef.ArqRetorno = xResultadoComunicacao._arquivo;
                _objTef.Rede = xResultadoComunicacao._010_Rede;

                // RetNumero 1 after saving means failure. The operator sees an alert with
                // RetTexto, and the method returns false.
                _objTef.Registro_Salvar();

                if (_objTef.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Gravar Pagamento", $"Não foi possível gravar o TEF. Detalhe: {_objTef.RetTexto}", Mensagem.TpMensagem.Alerta);
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                // Any exception is shown as an error message and reported as false.
                Configuracoes.MostrarMensagem("Gravar Pagamentos", $"Ocorreu um erro ao gravar o TEF. Detalhe: {ex.Message}", Mensagem.TpMensagem.Erro);
                return false;
            }
        }

        /// <summary>
        /// Maps a DadosRetornoTransacao onto the record found by IdFaturaTef. Unlike the other
        /// overload, there is no fallback lookup by payment id, and the operator message is stored
        /// empty.
        /// </summary>
        private bool Registro_GravarTef(DadosRetornoTransacao retornoTransacao)
        {
            try
            {
                Fatura_Tefs xTef = new Fatura_Tefs
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdFaturaTef = retornoTransacao.IdFaturaTef
                };

                xTef.Registro_LocalizarID();

                xTef.TpComando = (int)retornoTransacao.TipoComunicacao;
                xTef.IdTef = retornoTransacao.Identificacao;
                xTef.CodNSU = retornoTransacao.NSU;
                xTef.CodAut = retornoTransacao.CodigoAutorizacao;
                xTef.DRetorno = retornoTransacao.DataAutorizacao;
                xTef.CodControle = retornoTransacao.CodigoControle;
                xTef.MsgOperador = string.Empty;
                xTef.ViaCliente = retornoTransacao.ReciboCliente;
                xTef.ViaEstabelecimento = retornoTransacao.ReciboEstabelecimento;
                xTef.TpConfirmacao = retornoTransacao.StatusConf;
                xTef.NumCartao = retornoTransacao.NumeroCartao;
                xTef.Bandeira = Converte.CString(retornoTransacao.Bandeira);
                // The transaction's Xml is stored as text in ArqRetorno.
                xTef.ArqRetorno = retornoTransacao.Xml.ToString();
                xTef.Rede = retornoTransacao.Rede;
                xTef.Financiamento = retornoTransacao.Financiamento;
                xTef.IndStatus = (int)retornoTransacao.statusTransacao;

                xTef.Registro_Salvar();

                if (xTef.RetNumero == 1)
                {
                    // Dispatcher.Invoke runs the alert on the control's UI thread.
                    this.Dispatcher.Invoke(() =>
                    {
                        Configuracoes.MostrarMensagem("Gravar Pagamento", $"Não foi possível gravar o TEF. Detalhe: {xTef.RetTexto}",
                            Mensagem.TpMensagem.Alerta);
                    });
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Gravar Pagamentos", $"Ocorreu um erro ao gravar o TEF. Detalhe: {ex.Message}",
                    Mensagem.TpMensagem.Erro);
                return false;
            }
        }

        public event ExibirQrCode xOnExibirQrCode;

        #endregion

    }
}
