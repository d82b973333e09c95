/*
 * Thin static wrappers around the vale service client. Each call builds a new ZenlenexVale from
 * the configured vale API URL, runs one operation, and turns a nonzero RetNumero into an exception
 * carrying RetTexto, so callers get a result only on success. Confirmation can also print the
 * linked fiscal coupon and schedule a server sync. Reversal looks up the old vale and inserts a
 * replacement worth the new value, which VasilhameService builds when the old vale is a container
 * vale.
 */
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames;
using JalviVan.Fit.Classe.linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviVan.Fit.Code.Integracoes
{
    public class ZenlenexValeAPI
    {
        /// <summary>
        /// The remote confirmation comes first, so the coupon, sync and vale printing only happen
        /// after the service returned code zero.
        /// </summary>
        public static void Registro_ConfirmarVale(Vale xRet, string xUsuario, Guid? xIdMov, bool imprimir = true)
        {
            ZenlenexVale svale = new ZenlenexVale(Configuracoes.UrlAPIVale);
            svale.ConfirmarVale(xRet.Id, xUsuario);

            if (svale.RetNumero != 0) throw new Exception(svale.RetTexto);

            // Container vales skip the coupon and sync even when a movement id is given; the
            // thermal printer is used when configured, otherwise the ECF printer.
            if (xIdMov != null && xRet.Tipo != Vale.TpVale.ValeVasilhame)
            {
                clEmissaoFiscal.Registro_ImprimirCupom(xIdMov, clDispositivos.ImpressoraTermica != null ? clDispositivos.ImpressoraTermica : clDispositivos.ImpressoraECF, true);
                clSincronizacao.AgendarEnvioServidor(true, true, true, true, false);
            }

            // The vale print is independent of the movement branch and is skipped only when the
            // caller passes imprimir as false.
            if (imprimir) Configuracoes.Registro_ImprimirVale(xRet, false);
        }

        public static Vale Registro_GerarVale(Vale xVale)
        {
            ZenlenexVale svale = new ZenlenexVale(Configuracoes.UrlAPIVale);
            Vale ret = svale.InserirVale(xVale);
            
            if (svale.RetNumero != 0) throw new Exception(svale.RetTexto);

            return ret;
        }

        public static ValeStatus Registro_CancelarVale(Guid xId, string xMotivo, string xUsuario)
        {
            ZenlenexVale svale = new ZenlenexVale(Configuracoes.UrlAPIVale);
            ValeStatus ret = svale.CancelarVale(xId, xMotivo, xUsuario);

            if (svale.RetNumero != 0) throw new Exception(svale.RetTexto);

            return ret;
        }

        /// <summary>
        /// The old vale is only read here: a new vale worth xNovoValor is built from it and
        /// inserted, and an unknown vale number throws before anything is created.
        /// </summary>
        public static Vale Registro_EstornarVale(string xNroVale, decimal xNovoValor, string xMotivo, string xUsuario, Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs tefDados)
        {
            ZenlenexVale svale = new ZenlenexVale(Configuracoes.UrlAPIVale);
            Vale old = svale.LocalizarVale(xNroVale);
            if (old == null) throw new Exception("Não foi possível identificar o Vale-Troca informado.");

            Vale vale = null;
            if (old.Tipo == Vale.TpVale.ValeVasilhame)
            {
                // For container vales, tefDados.IdFaturaPag, which must have a value, leads to the
                // payment record and so to its movement, whose full product list feeds
                // GerarValeEstorno along with the configured container products.
                Classe.code.clMovimentacao.Movimentacao_Dados movDados = new Classe.code.clMovimentacao.Movimentacao_Dados() { Id_Master = Configuracoes.Id_Master, StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja };
                var Faturas = movDados.Registro_LocalizarTbMovFaturas(JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao.Vale_Troca, tefDados.IdFaturaPag.Value);
                if (Faturas == null || Faturas.Count == 0) throw new Exception("Não foi possível localizar a futura");

                // When several payment records match, only the first is used.
                var fatura = Faturas.FirstOrDefault();

                Classe.code.clMovimentacao.Movimentacao_Prod movProd = new Classe.code.clMovimentacao.Movimentacao_Prod()
                {
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdMov = fatura.fat_idMov,
                };

                var lv = movProd.Registro_Consulta_Completo().ToList();

                VasilhameService vs = new VasilhameService(Configuracoes.UrlAPIVale, Configuracoes.ChavePublica);
                vale = VasilhameService.GerarValeEstorno(old, xNovoValor, Configuracoes.ProdutosVasilhame, lv, vs);
            }
            else
            {
                // Any other kind is reissued as a plain exchange vale copying customer, issuer,
                // activation and expiry data, with the current time, the given user and empty
                // status and item lists.
                vale = new Vale()
                {
                    ClienteDocumento = old.ClienteDocumento,
                    ClienteEmail = old.ClienteEmail,
                    ClienteNome = old.ClienteNome,
                    ClienteTelefone = old.ClienteTelefone,
                    DtAtivacao = old.DtAtivacao,
                    DtCriacao = DateTime.Now,
                    DtExpiracao = old.DtExpiracao,
                    Emitente = old.Emitente,
                    EmitenteDocumento = old.EmitenteDocumento,
                    Tipo = Vale.TpVale.ValeTroca,
                    UsuarioCriacao = xUsuario,
                    LogStatus = new List<ValeStatus>(),
                    TrocaItens = new List<ValeTrocaItens>(),
                    Valor = xNovoValor
                };
            }

            // A nonzero return code is raised as an exception, as in the other calls.
            Vale ret = svale.InserirVale(vale);

            if (svale.RetNumero != 0) throw new Exception(svale.RetTexto);

            return ret;          
        }
    }
}
