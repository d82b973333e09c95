/*
 * Builds cash-movement receipts as tagged text and sends them to a non-fiscal printer, and also
 * opens the cash drawer, cuts paper and probes the connection. Each public receipt method
 * (Abertura, Sangria, Suprimento, Despesa, Receita) takes a TpVersaoLayout and hands the same
 * arguments to a private builder for the Pequeno or Grande layout. A builder checks the configured
 * model with RetTpImpressor and resets the inherited RetNumero/RetTexto. It then assembles header
 * (Cabecalho01/02), body and footer (Rodape01/02) in a StringBuilder, padded to Colunas, and
 * passes the text to Impressao.ImprimirPorta with Porta and the copy count. Callers must read
 * RetNumero (0 success, 1 failure) and RetTexto after each call, because no method throws.
 */
using TorleRix.Util;
using System;

namespace JalviVan.Dispositivos.Impressor.NF {
	/// <summary>
	/// Inherits Impressor, Porta, Colunas, the header and footer texts, and the RetNumero/RetTexto
	/// result pair from clPropriedadesImpressor. Every method here writes its outcome into that
	/// pair instead of throwing, so the pair always describes only the most recent call.
	/// </summary>
	public class clImpressorNaoFiscal : clPropriedadesImpressor {

		/// <summary>
		/// Clears the result pair and then runs RetStatus. RetStatus writes its own
		/// RetNumero/RetTexto, so after Ativar the pair holds the probe's outcome, for example
		/// "Comunicação realizada com Sucesso" with 0.
		/// </summary>
		public void Ativar() {
			base.RetNumero = 0;
			base.RetTexto = string.Empty;
			try {
				this.RetStatus();
			} catch (Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = "Erro ao comunicar com a Impressora. Detalhe: " + ex.Message;
			}
		}

		/// <summary>
		/// Touches no hardware; it only reports success in the result pair.
		/// </summary>
		public void Desativar() {
			base.RetNumero = 0;
			base.RetTexto = "Impressora desativada com Sucesso.";
		}

		/// <summary>
		/// Selects which of the two receipt builders a public method uses: Pequeno for the compact
		/// layout, Grande for the V2 layout with larger labels and an IDENTIFICACAO block.
		/// </summary>
		public enum TpVersaoLayout {
			Pequeno,
			Grande
		}

		/// <summary>
		/// Entry point for the Abertura receipt. It does no checks of its own and relies on the
		/// chosen builder to validate the model and set the result pair.
		/// </summary>
		public void Abertura(
					clImpressorNaoFiscal.TpVersaoLayout xTpVersao,
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// There is no default branch. A TpVersaoLayout value outside the two members, such as
			// one cast from an int, prints nothing and leaves RetNumero/RetTexto exactly as the
			// previous call left them.
			switch(xTpVersao) {
			case clImpressorNaoFiscal.TpVersaoLayout.Pequeno:
				this.Abertura(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			case clImpressorNaoFiscal.TpVersaoLayout.Grande:
				this.AberturaV2(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			}
		}

		/// <summary>
		/// Compact Abertura layout. The amount appears in the title line, and there are two
		/// signature lines with three-space margins. Unlike the other compact receipts, it prints
		/// no ESTORNO banner for a negative value.
		/// </summary>
		private void Abertura(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// Refuses to print when the configured model is not classified NAOFISCAL. It returns 1
			// before the result pair is reset and before anything reaches the port.
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			// The reset happens only after the model check, so a rejected call never shows a stale
			// success message.
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				// The text mixes literal content with angle-bracket tags. The tags are passed
				// through unchanged to Impressao.ImprimirPorta, which receives the whole string in
				// one call at the end.
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				// Cabecalho01 goes out as is between the expandido tags. Cabecalho02 below is
				// centred to Colunas instead.
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				// Called with a single space as both text and fill across Colunas, so it produces
				// a blank spacer line. The same call is repeated wherever vertical gaps are
				// needed.
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// Negative amounts are printed as their absolute value by multiplying by -1, so
				// -150.5 shows as "R$" followed by the two-decimal text of 150.5. In this layout
				// the sign is not shown anywhere.
				if(xValor < 0) {
					_txt.AppendLine("<grande>ABERTURA - R$" + Converte.CStringDecimal(xValor * -1, 2) + "</grande>");
				} else {
					_txt.AppendLine("<grande>ABERTURA - R$" + Converte.CStringDecimal(xValor, 2) + "</grande>");
				}

				// The expandido tag opened here is closed on the next line, after the sequence
				// number, so both lines share that style.
				_txt.AppendLine("<expandido>" + xFormaPag);
				// Format "000" pads to at least three digits: 7 prints as 007, 42 as 042, 1234
				// stays 1234, and -5 becomes -005.
				_txt.AppendLine("Sequencial : " + xContador.ToString("000") + "</expandido>");
				_txt.Append("<cond>");
				// Called with a dash as text and fill over Colunas, producing the separator used
				// above and below the session block.
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Sessao: " + xSessao, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Caixa: " + xCaixa, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Operador: " + xUsuario, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// Three spaces on each side surround a centred run of underscores requested at
				// Colunas - 6, so with 48 columns the request is 42 wide and the whole line aims
				// at 48.
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				// The name is appended after " - " only when xResponsavel has visible characters.
				// Null, empty or whitespace-only input leaves just "Responsavel".
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// Uses the machine clock at build time with a two-digit year. The "/" in a .NET
				// custom format is replaced by the current culture's date separator.
				_txt.AppendLine(" Data da Impressao: " + DateTime.Now.ToString("dd/MM/yy HH:mm"));
				// Optional free text, skipped when null or whitespace. It is printed with a single
				// leading space and is not wrapped to Colunas.
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				// Rodape01 is always printed. Rodape02 only when it is non-empty; a null Rodape02
				// throws here, lands in the catch, and nothing is sent to the printer.
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				// Closes the condensed style and ends with the guilhotina tag, so each of the
				// xVias copies is sent with a trailing cut command.
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				// Any exception from building or printing, including port errors raised inside
				// ImprimirPorta, is reduced to RetNumero 1 and its message.
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Grande Abertura layout: a bold title, the sequence in the gigante style, labelled lines
		/// for payment form, value and date, and an IDENTIFICACAO signature block. As in the
		/// compact Abertura, a negative value gets no ESTORNO banner.
		/// </summary>
		private void AberturaV2(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// Same model guard as the compact builder: a model not classified NAOFISCAL returns 1
			// without printing.
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				// In this layout a dash separator follows the header, where the compact layout
				// uses a blank line.
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("<grande>COMPROVANTE DE ABERTURA</grande>");
				// The sequence uses the same "000" padding as the compact layout, so 7 prints as
				// "SEQ 007".
				_txt.AppendLine("<gigante>SEQ " + xContador.ToString("000") + "</gigante>");
				_txt.AppendLine();
				// The session line is wrapped in its own cond tags. Caixa and operator follow as
				// plain lines, not padded to Colunas.
				_txt.AppendLine("<cond>Sessao: " + xSessao + "</cond>");
				_txt.AppendLine("Caixa Nro: " + xCaixa);
				_txt.AppendLine("Operador: " + xUsuario);
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("Forma de pagamento:");
				_txt.AppendLine("<grande>" + xFormaPag + "</grande>");
				_txt.AppendLine();
				_txt.AppendLine("Valor:");
				// As in the compact layout, the sign is dropped: -20 and 20 both print as R$ with
				// 20 formatted to two decimals.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor * -1, 2) + "</gigante>");
				} else {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor, 2) + "</gigante>");
				}
				_txt.AppendLine();
				_txt.AppendLine("Data:");
				// Full four-digit year here, unlike the two-digit year of the compact receipts.
				_txt.AppendLine("<expandido>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				// The centro tag applied here is not closed; the lines after it keep whatever
				// alignment the printer routine gives that tag.
				_txt.AppendLine("<centro>IDENTIFICACAO");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// The signature line width is 66% of Colunas with a floor of 30. With 40 columns,
				// 26.4 is below 30, so 30 is used; with 64 columns, 42.24 converts to 42.
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				// Same optional name rule as the compact layout: " - name" only when xResponsavel
				// is not null or whitespace.
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));

				// Unlike the compact layout, no print-time line precedes the extra text, because
				// the date was already printed in the body.
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				// Closes condensed mode and appends the cut tag, which is sent with every copy.
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				// Same error funnel as the other builders: the message of whatever failed becomes
				// RetTexto and RetNumero becomes 1.
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Entry point for the Sangria receipt. It only dispatches on layout and sets nothing
		/// itself.
		/// </summary>
		public void Sangria(
					clImpressorNaoFiscal.TpVersaoLayout xTpVersao,
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// No default case: an undefined layout value prints nothing and leaves the previous
			// result pair untouched.
			switch(xTpVersao) {
			case clImpressorNaoFiscal.TpVersaoLayout.Pequeno:
				this.Sangria(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			case clImpressorNaoFiscal.TpVersaoLayout.Grande:
				this.SangriaV2(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			}
		}

		/// <summary>
		/// Compact Sangria layout. It matches the compact Abertura except for the title word and
		/// the ESTORNO banner printed for negative values.
		/// </summary>
		private void Sangria(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// Model guard: returns 1 with the mismatch message before anything is built.
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// A negative value marks a reversal. ESTORNO is printed above the title and the
				// amount itself is shown positive, so -30 prints ESTORNO and then SANGRIA with R$
				// and 30 to two decimals.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
					_txt.AppendLine("<grande>SANGRIA - R$" + Converte.CStringDecimal(xValor * -1, 2) + "</grande>");
				} else {
					_txt.AppendLine("<grande>SANGRIA - R$" + Converte.CStringDecimal(xValor, 2) + "</grande>");
				}
				// Payment form and the "000"-padded sequence share one expandido block closed on
				// the next line.
				_txt.AppendLine("<expandido>" + xFormaPag);
				_txt.AppendLine("Sequencial : " + xContador.ToString("000") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Sessao: " + xSessao, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Caixa: " + xCaixa, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Operador: " + xUsuario, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// Print time uses the local clock, a two-digit year and the culture's date
				// separator.
				_txt.AppendLine(" Data da Impressao: " + DateTime.Now.ToString("dd/MM/yy HH:mm"));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");


				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				// Any failure, including a null Rodape02, ends here with RetNumero 1 and no
				// printed output.
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Grande Sangria layout, built the same way as AberturaV2 except for its title and an
		/// ESTORNO banner when xValor is below zero.
		/// </summary>
		private void SangriaV2(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias) {
			// Model guard shared by every builder: a model not classified NAOFISCAL gives
			// RetNumero 1 and returns early.
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				// The reversal banner comes before the title. The amount further down is still
				// printed without its sign.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
				}
				_txt.AppendLine("<grande>COMPROVANTE DE SANGRIA</grande>");
				_txt.AppendLine("<gigante>SEQ " + xContador.ToString("000") + "</gigante>");
				_txt.AppendLine();
				_txt.AppendLine("<cond>Sessao: " + xSessao + "</cond>");
				_txt.AppendLine("Caixa Nro: " + xCaixa);
				_txt.AppendLine("Operador: " + xUsuario);
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("Forma de pagamento:");
				_txt.AppendLine("<grande>" + xFormaPag + "</grande>");
				_txt.AppendLine();
				_txt.AppendLine("Valor:");
				// Absolute value via * -1, so the printed amount never carries a minus sign.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor * -1, 2) + "</gigante>");
				} else {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor, 2) + "</gigante>");
				}
				_txt.AppendLine();
				_txt.AppendLine("Data:");
				_txt.AppendLine("<expandido>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("<centro>IDENTIFICACAO");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// The width is 66% of Colunas with a floor of 30, for example 48 columns gives
				// 31.68 and 40 columns gives 30.
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Entry point for the Suprimento receipt. It forwards all arguments unchanged to the
		/// compact or Grande builder.
		/// </summary>
		public void Suprimento(
					clImpressorNaoFiscal.TpVersaoLayout xTpVersao,
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// Only the two enum members are handled; any other value results in no output and no
			// change to the result pair.
			switch(xTpVersao) {
			case clImpressorNaoFiscal.TpVersaoLayout.Pequeno:
				this.Suprimento(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			case clImpressorNaoFiscal.TpVersaoLayout.Grande:
				this.SuprimentoV2(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			}
		}

		/// <summary>
		/// Compact Suprimento layout, the same structure as the compact Sangria with the SUPRIMENTO
		/// title.
		/// </summary>
		private void Suprimento(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// A negative xValor prints ESTORNO first and then the amount without its sign, for
				// example -12.3 shows R$ with 12.3 formatted to two decimals.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
					_txt.AppendLine("<grande>SUPRIMENTO - R$" + Converte.CStringDecimal(xValor * -1, 2) + "</grande>");
				} else {
					_txt.AppendLine("<grande>SUPRIMENTO - R$" + Converte.CStringDecimal(xValor, 2) + "</grande>");
				}
				_txt.AppendLine("<expandido>" + xFormaPag);
				_txt.AppendLine("Sequencial : " + xContador.ToString("000") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Sessao: " + xSessao, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Caixa: " + xCaixa, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Operador: " + xUsuario, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(" Data da Impressao: " + DateTime.Now.ToString("dd/MM/yy HH:mm"));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Grande Suprimento layout; it differs from SangriaV2 only in its title.
		/// </summary>
		private void SuprimentoV2(
									int xContador,
									decimal xValor,
									string xFormaPag,
									string xSessao,
									string xUsuario,
									string xCaixa,
									string xResponsavel,
									string xInfAdic,
									int xVias
									) {
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				// The reversal banner appears only for values below zero; zero prints as a normal
				// receipt with R$ and 0 to two decimals.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
				}
				_txt.AppendLine("<grande>COMPROVANTE DE SUPRIMENTO</grande>");
				_txt.AppendLine("<gigante>SEQ " + xContador.ToString("000") + "</gigante>");
				_txt.AppendLine();
				_txt.AppendLine("<cond>Sessao: " + xSessao + "</cond>");
				_txt.AppendLine("Caixa Nro: " + xCaixa);
				_txt.AppendLine("Operador: " + xUsuario);
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("Forma de pagamento:");
				_txt.AppendLine("<grande>" + xFormaPag + "</grande>");
				_txt.AppendLine();
				_txt.AppendLine("Valor:");
				if(xValor < 0) {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor * -1, 2) + "</gigante>");
				} else {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor, 2) + "</gigante>");
				}
				_txt.AppendLine();
				_txt.AppendLine("Data:");
				_txt.AppendLine("<expandido>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("<centro>IDENTIFICACAO");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Entry point for the Despesa receipt, dispatching on layout like the other receipt
		/// methods.
		/// </summary>
		public void Despesa(
					clImpressorNaoFiscal.TpVersaoLayout xTpVersao,
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// No default branch: an unknown layout value is silently ignored.
			switch(xTpVersao) {
			case clImpressorNaoFiscal.TpVersaoLayout.Pequeno:
				this.Despesa(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			case clImpressorNaoFiscal.TpVersaoLayout.Grande:
				this.DespesaV2(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			}
		}

		/// <summary>
		/// Compact Despesa layout with the same blocks and signature lines as the compact Sangria
		/// and Suprimento.
		/// </summary>
		private void Despesa(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// For a negative value, ESTORNO is printed and the DESPESA line shows the amount
				// as positive.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
					_txt.AppendLine("<grande>DESPESA - R$" + Converte.CStringDecimal(xValor * -1, 2) + "</grande>");
				} else {
					_txt.AppendLine("<grande>DESPESA - R$" + Converte.CStringDecimal(xValor, 2) + "</grande>");
				}
				_txt.AppendLine("<expandido>" + xFormaPag);
				_txt.AppendLine("Sequencial : " + xContador.ToString("000") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Sessao: " + xSessao, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Caixa: " + xCaixa, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Operador: " + xUsuario, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(" Data da Impressao: " + DateTime.Now.ToString("dd/MM/yy HH:mm"));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Grande Despesa layout, with the same block order as the other V2 builders.
		/// </summary>
		private void DespesaV2(
									int xContador,
									decimal xValor,
									string xFormaPag,
									string xSessao,
									string xUsuario,
									string xCaixa,
									string xResponsavel,
									string xInfAdic,
									int xVias
									) {
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				// ESTORNO is printed only when xValor is below zero; the value line below always
				// shows the absolute amount.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
				}
				_txt.AppendLine("<grande>COMPROVANTE DE DESPESA</grande>");
				_txt.AppendLine("<gigante>SEQ " + xContador.ToString("000") + "</gigante>");
				_txt.AppendLine();
				_txt.AppendLine("<cond>Sessao: " + xSessao + "</cond>");
				_txt.AppendLine("Caixa Nro: " + xCaixa);
				_txt.AppendLine("Operador: " + xUsuario);
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("Forma de pagamento:");
				_txt.AppendLine("<grande>" + xFormaPag + "</grande>");
				_txt.AppendLine();
				_txt.AppendLine("Valor:");
				if(xValor < 0) {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor * -1, 2) + "</gigante>");
				} else {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor, 2) + "</gigante>");
				}
				_txt.AppendLine();
				_txt.AppendLine("Data:");
				_txt.AppendLine("<expandido>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("<centro>IDENTIFICACAO");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Entry point for the Receita receipt.
		/// </summary>
		public void Receita(
					clImpressorNaoFiscal.TpVersaoLayout xTpVersao,
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			// An undefined layout value produces no print and no result update.
			switch(xTpVersao) {
			case clImpressorNaoFiscal.TpVersaoLayout.Pequeno:
				this.Receita(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			case clImpressorNaoFiscal.TpVersaoLayout.Grande:
				this.ReceitaV2(
						xContador,
						xValor,
						xFormaPag,
						xSessao,
						xUsuario,
						xCaixa,
						xResponsavel,
						xInfAdic,
						xVias
						);
				break;
			}
		}

		/// <summary>
		/// Compact Receita layout, which shares every line but its title with the other compact
		/// reversal-aware receipts.
		/// </summary>
		private void Receita(
					int xContador,
					decimal xValor,
					string xFormaPag,
					string xSessao,
					string xUsuario,
					string xCaixa,
					string xResponsavel,
					string xInfAdic,
					int xVias
					) {
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				// A negative amount prints ESTORNO and then RECEITA with the sign removed.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
					_txt.AppendLine("<grande>RECEITA - R$" + Converte.CStringDecimal(xValor * -1, 2) + "</grande>");
				} else {
					_txt.AppendLine("<grande>RECEITA - R$" + Converte.CStringDecimal(xValor, 2) + "</grande>");
				}
				_txt.AppendLine("<expandido>" + xFormaPag);
				_txt.AppendLine("Sequencial : " + xContador.ToString("000") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Sessao: " + xSessao, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Caixa: " + xCaixa, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("Operador: " + xUsuario, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine("   " + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Colunas - 6, "_") + "   ");
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(" Data da Impressao: " + DateTime.Now.ToString("dd/MM/yy HH:mm"));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// Grande Receita layout.
		/// </summary>
		private void ReceitaV2(
									int xContador,
									decimal xValor,
									string xFormaPag,
									string xSessao,
									string xUsuario,
									string xCaixa,
									string xResponsavel,
									string xInfAdic,
									int xVias
									) {
			if(clPropriedadesImpressor.RetTpImpressor(this.Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return;
			}
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				System.Text.StringBuilder _txt = new System.Text.StringBuilder();
				_txt.Append("<centro>");
				_txt.Append("<expandido>");
				_txt.AppendLine(this.Cabecalho01);
				_txt.Append("</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Cabecalho02, " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				// The reversal banner is shown only for values below zero.
				if(xValor < 0) {
					_txt.AppendLine("<gigante>ESTORNO</gigante>");
				}
				_txt.AppendLine("<grande>COMPROVANTE DE RECEITA</grande>");
				_txt.AppendLine("<gigante>SEQ " + xContador.ToString("000") + "</gigante>");
				_txt.AppendLine();
				_txt.AppendLine("<cond>Sessao: " + xSessao + "</cond>");
				_txt.AppendLine("Caixa Nro: " + xCaixa);
				_txt.AppendLine("Operador: " + xUsuario);
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("Forma de pagamento:");
				_txt.AppendLine("<grande>" + xFormaPag + "</grande>");
				_txt.AppendLine();
				_txt.AppendLine("Valor:");
				if(xValor < 0) {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor * -1, 2) + "</gigante>");
				} else {
					_txt.AppendLine("<gigante>R$" + Converte.CStringDecimal(xValor, 2) + "</gigante>");
				}
				_txt.AppendLine();
				_txt.AppendLine("Data:");
				_txt.AppendLine("<expandido>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + "</expandido>");
				_txt.Append("<cond>");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine("<centro>IDENTIFICACAO");
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Operador", Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "_", Converte.ToInt(Colunas * 0.66) < 30 ? 30 : Converte.ToInt(Colunas * 0.66), "_"));
				_txt.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Responsavel" + (string.IsNullOrWhiteSpace(xResponsavel) ? string.Empty : " - " + xResponsavel), Colunas, " "));
				_txt.AppendLine(Alinhamento.AlinhaEsquerda(" ", " ", Colunas));
				if(!string.IsNullOrWhiteSpace(xInfAdic)) {
					_txt.AppendLine(" " + xInfAdic);
				}
				_txt.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Colunas));
				_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape01, " ", Colunas));
				if(this.Rodape02.Length > 0) {
					_txt.AppendLine(Alinhamento.AlinhaCentro(this.Rodape02, " ", Colunas));
				}
				_txt.AppendLine("</cond><guilhotina>");

				/* Impressão	*/
				Impressao.ImprimirPorta(this.Impressor, _txt.ToString(), this.Porta, xVias);
			} catch(Exception ex) {
				// The same error funnel ends the last builder: RetNumero 1 and the exception
				// message.
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}

		}

		/// <summary>
		/// Opens the drawer through the printer on Porta. There is no model check here, so any
		/// configured Impressor is passed straight to AbrirGaveta.
		/// </summary>
		public void AbreGaveta() {
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				// Any exception from the drawer call is caught below and reported as RetNumero 1
				// with its message.
				TorleRix.Util.Impressao.AbrirGaveta(this.Impressor, this.Porta);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}

		}

		/// <summary>
		/// Sends only the cut tag, as a single copy, through the same routine the receipts use.
		/// Like AbreGaveta, it does not check the model.
		/// </summary>
		public void CortaPapel() {
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				// The copy count is fixed at 1, so exactly one cut command is sent per call.
				Impressao.ImprimirPorta(this.Impressor, "<guilhotina>", this.Porta, 1);
			} catch(Exception ex) {
				base.RetNumero = 1;
				base.RetTexto = ex.Message;
			}
		}

		/// <summary>
		/// No operation is performed. RetNumero stays 0 while RetTexto says the function does not
		/// exist, so a caller checking only RetNumero sees success.
		/// </summary>
		public void LeituraX() {
			base.RetNumero = 0;
			base.RetTexto = "Função não Existente";
		}

		/// <summary>
		/// Same stub pattern as LeituraX: RetNumero 0 with the "Função não Existente" text.
		/// </summary>
		public void ReducaoZ() {
			base.RetNumero = 0;
			base.RetTexto = "Função não Existente";
		}

		/// <summary>
		/// Connection probe used by Ativar. It returns Desconhecido when the model is not
		/// classified NAOFISCAL or the port call throws, and Livre when the call completes.
		/// </summary>
		public clPropriedadesImpressor.TpImpStatus RetStatus() {
			// This guard sets RetNumero 1 and returns Desconhecido before any port access.
			if(clPropriedadesImpressor.RetTpImpressor(Impressor) != clPropriedadesImpressor.TpImpressor.NAOFISCAL) {
				base.RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
				base.RetNumero = 1;
				return clPropriedadesImpressor.TpImpStatus.Desconhecido;
			}

			// The pair is reset only after the guard, so a model mismatch keeps its error text.
			base.RetNumero = 0;
			base.RetTexto = string.Empty;

			try {
				// Sends an empty text, one copy, to Porta with the literal model name "N_GENERICO"
				// instead of Impressor. Success is judged only by the absence of an exception.
				TorleRix.Util.Impressao.ImprimirPortaErro("N_GENERICO", "", this.Porta, 1);
				base.RetTexto = "Comunicação realizada com Sucesso";
				// Reaching this line means the port accepted the write; Livre is the only status
				// returned on success.
				return clPropriedadesImpressor.TpImpStatus.Livre;

			} catch(Exception e) {
				// The exception message becomes RetTexto and the caller gets Desconhecido together
				// with RetNumero 1.
				base.RetNumero = 1;
				base.RetTexto = e.Message;
				return clPropriedadesImpressor.TpImpStatus.Desconhecido;
			}
		}

		/// <summary>
		/// Always returns false with RetNumero 0, so the result cannot be read as a real paper-low
		/// signal.
		/// </summary>
		public bool RetPoucoPapel() {
			base.RetNumero = 0;
			base.RetTexto = "Função não Existente";
			return false;
		}

		/// <summary>
		/// Always returns 0 with RetNumero 0 and the "Função não Existente" text; no device is
		/// queried.
		/// </summary>
		public int RetNumCupom() {
			base.RetNumero = 0;
			base.RetTexto = "Função não Existente";
			return 0;
		}

		/// <summary>
		/// Same stub pattern: returns 0, RetNumero 0 and the "Função não Existente" text, with no
		/// device access.
		/// </summary>
		public int RetNumItem() {
			base.RetNumero = 0;
			base.RetTexto = "Função não Existente";
			return 0;
		}
	}
}
