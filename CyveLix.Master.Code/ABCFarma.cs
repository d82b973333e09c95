/*
 * Wraps the ABCFarma queries of the config.consultas web-service proxy as obsolete methods that
 * return the service's result and record the outcome in the inherited RetNumero and RetTexto
 * members. Every method clears that status first and builds a fresh proxy for each call. A null
 * result copies the service's own out code and message into the status. A non-null result sets 0
 * and a fixed success text, and any exception sets 1 with the exception message appended. Callers
 * should read RetNumero and RetTexto after each call, because a null or false return alone does
 * not say why.
 */
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace CyveLix.Master.Code
{
    [Obsolete("Será removida nas próximas versões dessa dll", false)]
    public class ABCFarma : clPropriedades
    {
        [Obsolete("Será removida nas próximas versões dessa dll",false)]
        public DataTable Pesquisar_ABCFarma_Completo(string xSenha, int xAnoMesAnterior)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                var ws = new global::CyveLix.Master.Code.config.consultas();
                string tcRet;
                int nRetId;
                // On failure the service reports through tcRet and nRetId, and these are copied
                // below unchanged, so RetNumero may hold whatever code the service chooses rather
                // than just 1.
                var result = ws.Pesquisar_AbcFarma_Completo(xSenha, xAnoMesAnterior, out tcRet, out nRetId);

                if (result == null)
                {
                    RetTexto = tcRet;
                    RetNumero = nRetId;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Consulta realizada com Sucesso!";
                return result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Pesquisar CEP. \r\n" + ex.Message;
                return null;
            }
        }

        [Obsolete("Será removida nas próximas versões dessa dll", false)]
        public DataTable Pesquisar_ABCFarma_DetalhesMedicamento(string xSenha, List<string> xCodigos)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                var ws = new global::CyveLix.Master.Code.config.consultas();
                // A proxy Timeout is in milliseconds, so int.MaxValue (2147483647) lets this call
                // wait about 24.8 days before timing out; Pesquisar_ABCFarma_Completo leaves the
                // proxy default in place.
                ws.Timeout = int.MaxValue;
                string tcRet;
                int nRetId;
                // ToArray throws on a null xCodigos, and the catch turns that into RetNumero 1.
                var result = ws.Pesquisar_AbcFarma_DetalhesMedicamento(xSenha, xCodigos.ToArray(), out tcRet, out nRetId);

                if (result == null)
                {
                    RetTexto = tcRet;
                    RetNumero = nRetId;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Consulta realizada com Sucesso!";
                return result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Pesquisar Medicamento. \r\n" + ex.Message;
                return null;
            }
        }

        [Obsolete("Será removida nas próximas versões dessa dll", false)]
        public DataTable Pesquisar_ABCFarma_Diferencas(string xSenha, int xAnoMesAnterior, string xUF)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // The UF is checked before any proxy is created, so an empty or null UF fails without
            // a network call.
            if (string.IsNullOrEmpty(xUF))
            {
                RetTexto = "Digite a UF";
                RetNumero = 1;
                return null;
            }

            try
            {
                var ws = new global::CyveLix.Master.Code.config.consultas();
                ws.Timeout = int.MaxValue;
                string tcRet;
                int nRetId;
                var result = ws.Pesquisar_AbcFarma_Comparacao(xSenha, xAnoMesAnterior, xUF, out tcRet, out nRetId);

                if (result == null)
                {
                    RetTexto = tcRet;
                    RetNumero = nRetId;
                    return null;
                }

                RetNumero = 0;
                RetTexto = "Consulta realizada com Sucesso!";
                return result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Pesquisar CEP. \r\n" + ex.Message;
                return null;
            }
        }

        [Obsolete("Será removida nas próximas versões dessa dll", false)]
        public bool Pesquisar_Abcfarma_NovasAtualizacoes(string xSenha, int xAnoMesAnterior)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                var ws = new global::CyveLix.Master.Code.config.consultas();
                var result = ws.Pesquisar_Abcfarma_NovasAtualizacoes(xSenha, xAnoMesAnterior);

                
                // RetNumero 1 is also set when the service simply finds no new update, not only on
                // an exception, so only the bool and RetTexto distinguish "no update" from an
                // error.
                RetNumero = result ? 0 : 1;
                RetTexto = result ? "Nova Versão Encontrada" : "Nenhuma nova atualização encontrada";

                return result;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Pesquisar CEP. \r\n" + ex.Message;
                return false;
            }
        }
    }
}
