/*
 * Customer data carried by an order, with identifiers, contact fields, birth date and a list of
 * addresses.
 */
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.V1.Pedido
{
	public class ClienteZenlenexResponse
	{
		public string Id { get; set; }
		public string ReferenceId { get; set; }
		public string Nome { get; set; }
		public string Email { get; set; }
		public string Documento { get; set; }
		public string Rg { get; set; }
		public DateTime? DataNascimento { get; set; }
		public string TelefoneCelular { get; set; }
		public List<EnderecoZenlenexResponse> Enderecos { get; set; }

		/// <summary>
		/// Enderecos is null until this runs; calling it replaces any existing list with an empty
		/// one.
		/// </summary>
		public void Registro_IniciaClasse()
		{
			Enderecos = new List<EnderecoZenlenexResponse>();
		}
	}
}
