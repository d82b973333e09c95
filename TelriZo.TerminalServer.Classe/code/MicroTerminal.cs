/*
 * Decides whether text read at a terminal is a comanda number or a product, and hands it to the
 * matching PedidoDados or PedidoItens routine over the local connection. Comanda numbers are
 * checked against CfgComandaMin and CfgComandaMax before Registro_TrataComanda runs; product text
 * goes to Registro_TrataProduto, whose item id and unit price are copied to the out parameters.
 */
using System;
using TorleRix.Util;

namespace TelriZo.TerminalServer.Classe.code {
	public class MicroTerminal : clPropriedades {
		public int Registro_TrataDados(string xUsuario, string xTexto, int xIdPedido, decimal xPGarcon, decimal xVCouvert, string xVariavelSalaoSetor, out string xRetTexto, out int xIdItem, out decimal xVUnCom) {
			// Outputs are cleared first, so every early return leaves empty text, item 0 and price
			// 0.
			xRetTexto = string.Empty;
			xIdItem = 0;
			xVUnCom = 0M;
			if (string.IsNullOrEmpty(xTexto)) {
				xRetTexto = "Passe a comanda ou Produto.";
				return 0;
			}

			//#valida comanda
			if (!string.IsNullOrEmpty(Configuracoes.CfgTerminal.CfgPrefixo) && xTexto.Length > Configuracoes.CfgTerminal.CfgPrefixo.Length) {
				// The text matches when it starts with the prefix, ignoring case, or, for prefix Z
				// only, when no order is open and it has at most 3 characters, e.g. 12 typed with
				// no open order.
				if (xTexto.Substring(0, Configuracoes.CfgTerminal.CfgPrefixo.Length).ToUpper() == Configuracoes.CfgTerminal.CfgPrefixo.ToUpper()
					|| (Configuracoes.CfgTerminal.CfgPrefixo == "Z" && xIdPedido == 0 && xTexto.Length <= 3)) {
					ulong xIntComanda;
					// The range checks run only when the text left by RemoverPrefixoComanda parses
					// as ulong; otherwise the text goes to Registro_TrataComanda unchecked.
					if (ulong.TryParse(clUtil.RemoverPrefixoComanda(xTexto.ToUpper(), Configuracoes.CfgTerminal.CfgPrefixo.ToUpper()), out xIntComanda)) {
						xIntComanda = Converte.ToUlong(clUtil.RemoverPrefixoComanda(xTexto.ToUpper(), Configuracoes.CfgTerminal.CfgPrefixo.ToUpper()));
						var xComanda = xIntComanda.ToString("000").ToUpper();
						// For a ulong, <= 0 means exactly 0: a zero number is rejected outright
						// when the prefix is absent from the text, and otherwise only when
						// CfgComandaMax differs from 99999999999999999.
						if (Converte.ToUlong(xComanda) <= 0 && !xTexto.ToUpper().Contains(Configuracoes.CfgTerminal.CfgPrefixo.ToUpper())) {
							xRetTexto = "Comanda com números inválidos.";
							return 0;
						}
						if (Converte.ToUlong(xComanda) <= 0 && Configuracoes.CfgTerminal.CfgComandaMax != 99999999999999999ul) {
							xRetTexto = string.Format("Comanda Inválida ({0}-{1})", Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax);
							return 0;
						}
						// Non-zero numbers must fall within the configured range as
						// Converte.Between decides, e.g. 600 with range 1-500 returns Comanda
						// Inválida (1-500).
						if (Converte.ToUlong(xComanda) > 0 && !Converte.Between(Converte.ToUlong(xComanda), Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax)) {
							xRetTexto = string.Format("Comanda Inválida ({0}-{1})", Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax);
							return 0;
						}
					}
					var funcoesPedido = new PedidoDados.Funcoes() {
						StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal
					};

					// Once the prefix test matches, the method always returns from this branch, so
					// matched text never reaches the product lookup.
					var xret = funcoesPedido.Registro_TrataComanda(xUsuario, PedidoDados.Registro_RetornaFormatadaComanda(xTexto), xPGarcon, xVCouvert);
					xRetTexto = funcoesPedido.RetTexto;
					return xret;
				}
			}

			//#valida se produto existe e adiciona no carrinho quantidades
			var funcoesItens = new PedidoItens.Funcoes() {
				StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal
			};
			// Text that is not a comanda is treated as a product for the given order and
			// salon/sector variable, and the routine's message, item id and unit price are passed
			// back.
			var xretProduto = funcoesItens.Registro_TrataProduto(xUsuario, xTexto, xIdPedido, xVariavelSalaoSetor);
			xRetTexto = funcoesItens.RetTexto;
			xIdItem = funcoesItens.IdItem;
			xVUnCom = funcoesItens.VunCom;
			return xretProduto;
		}
	}
}
