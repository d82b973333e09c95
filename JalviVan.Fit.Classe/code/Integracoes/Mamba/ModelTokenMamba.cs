using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.Integracoes.Mamba
{
    /// <summary>
    /// Rate per card brand for one rate type.
    /// </summary>
    public class CardsRate
    {
        public int type_id { get; set; }
        public int visa { get; set; }
        public int master { get; set; }
        public int elo { get; set; }
        public int hiper { get; set; }
        public int amex { get; set; }
    }

    /// <summary>
    /// Establishment record as returned by the provider, hence the snake_case names matching its
    /// JSON.
    /// </summary>
    public class Establishment
    {
        public string id { get; set; }
        /// <summary>
        /// Tells whether the establishment is set up for production rather than testing.
        /// </summary>
        public bool is_establishment_to_production { get; set; }
        public string legal_name { get; set; }
        public string business_name { get; set; }
        public string document_number { get; set; }
        public string stone_code { get; set; }
        public List<CardsRate> cards_rate { get; set; }
        public Address address { get; set; }
    }

    //Essa é a Classe configurada no registro terminaldevenda
    //Campo RefTerminal que guarda o CAMINHO do Novo Token do Mamba que inclusive já inclue o Token da Stone
    public class ModelTokenMamba
    {
        //Informacoes do Registro de Ativacao
        public string ChavePrivada { get; set; }
        /// <summary>
        /// Id of the establishment tied to the activation.
        /// </summary>
        public string Estabelicimento_Id { get; set; }
        public DateTime dtAtivacao { get; set; }
        public DateTime dtUpdate { get; set; }
        //Informacoes da Loja ou Estabelecimento
        public Establishment Estabelecimento { get; set; }
    }
}
