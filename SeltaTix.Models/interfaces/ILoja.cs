/*
 * Shape of a store record: an optional id, document, company name, credentials, services, linked
 * terminal ids and nullable insert and update timestamps.
 */
using SeltaTix.Estrutura.Models.Models.Sincronizacao;
using SeltaTix.Models.Aplicacao;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.interfaces
{
    public interface ILoja
    {
        Guid? Id { get; set; }

        String Documento { get; set; }

        String RazaoSocial { get; set; }

        List<Credencial> Credenciais { get; set; }
        ServicoLoja Servicos { get; set; }

        /// <summary>
        /// Holds terminal Guids only, not terminal objects.
        /// </summary>
        List<Guid> TerminaisVinculado { get; set; }

        DateTime? DUpdate { get; set; }

        DateTime? DInsert { get; set; }
    }
}
