/*
 * Customer record carried inside an order: identity, contact data, birth date, a list of addresses
 * and a locator with an optional expiry.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;

namespace SeltaTix.Estrutura.Models.Cliente
{
    public class ClienteZenlenex
    {
        public string Id { get; set; }
        public string ReferenceId { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string Documento { get; set; }
        public string Rg { get; set; }
        public DateTime? DataNascimento { get; set; }
        public string TelefoneCelular { get; set; }
        public IList<EnderecoZenlenex> Enderecos { get; set; }
        public string Localizador { get; set; }
        public DateTime? ExpiracaoLocalizador { get; set; }

        /// <summary>
        /// Replaces Enderecos with a new empty list and drops any addresses already set. Call it
        /// before adding addresses, since Enderecos is otherwise null.
        /// </summary>
        public void Registro_IniciaClasse()
        {            
            Enderecos = new List<EnderecoZenlenex>();          
        }
    }
}
