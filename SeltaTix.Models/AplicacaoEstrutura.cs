/*
 * Integer codes for the marketplace and delivery integrations, plus enums for integration status,
 * credential kinds, product status, service modes and application state. EnumMember values set the
 * text written by DataContract serialization, and Display names give labels. TipoCredencialEnum
 * labels also affect storage: Credenciaisdicionario builds its dictionary keys from the text that
 * Converte.ToDisplayName returns for a member. If that text is the Display name, editing a label
 * changes where the member's value is stored.
 */
using SeltaTix.Models.Aplicacao;
using SeltaTix.Models.interfaces;
using SeltaTix.Shared.Util;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace SeltaTix.Models
{

    /// <summary>
    /// Holds only constants, read as AplicacaoEstrutura.Ifood and so on, so no instance is needed.
    /// All codes lie in the 99001xxx range except Keeta, which opens 99002xxx. Two later versions
    /// add 2 to the earlier code: IfoodV2 99001012 after Ifood 99001010, and NuvemShopV2 99001082
    /// after NuvemShop 99001080.
    /// </summary>
    public struct AplicacaoEstrutura
    {
        /// <summary>
        /// Ifood
        /// </summary>
        public const int Ifood = 99001010;
        /// <summary>
        /// Ifood
        /// </summary>
        public const int IfoodV2 = 99001012;
        /// <summary>
        /// Ifood Mercados
        /// </summary>
        public const int IfoodGroceries = 99001022;

        /// <summary>
        /// Site Mercado
        /// </summary>
        public const int SiteMercado = 99001020;
        /// <summary>
        /// Mercado Now
        /// </summary>
        public const int MercadoNow = 99001030;

        /// <summary>
        /// Loja Integrada
        /// </summary>
        public const int LojaIntegrada = 99001040;
        /// <summary>
        /// O Super
        /// </summary>
        public const int OSuper = 99001050;

        /// <summary>
        /// Pido
        /// </summary>
        public const int Pido = 99001060;

        /// <summary>
        /// Click Mix
        /// </summary>
        public const int ClickMix = 99001070;

        /// <summary>
        /// Nuvem Shop
        /// </summary>
        public const int NuvemShop = 99001080;

        /// <summary>
        /// Nuvem Shop
        /// </summary>
        public const int NuvemShopV2 = 99001082;

        /// <summary>
        /// CardapioZenlenex
        /// </summary>
        public const int CardapioZenlenex = 99001090;

        /// <summary>
        /// Touchone
        /// </summary>
        public const int Touchone = 99001100;

        #region Keeta

        /// <summary>
        /// Keeta
        /// </summary>
        public const int Keeta = 99002010;

        #endregion

    }



    /// <summary>
    /// IntergracaoAuthorization writes these into Credencial.TpSituacao. The plain failure helper
    /// sets Unauthorized, the redirect helpers set RedirectLogin by default, and the success helper
    /// sets Habilitado. The overload that takes a status can store any member.
    /// </summary>
    [DataContract]
    public enum SituacaoIntegracaoEnum
    {
        [EnumMember(Value = "0 - Invalido"), Display(Name = "0 - Invalido")]
        Invalido = 0,

        [EnumMember(Value = "1 - Integração desabilitada"), Display(Name = "1 - Integração desabilitada")]
        Desabilitado = 1,
        [EnumMember(Value = "2 - Integração Habilitada"), Display(Name = "2 - Integração Habilitada")]
        Habilitado = 2,
        [EnumMember(Value = "3 - Integração não Autorizada"), Display(Name = "3 - Integração não Autorizada")]
        Unauthorized = 3,
        [EnumMember(Value = "4 - Redirecionamento de Login"), Display(Name = "4 - Redirecionamento de Login")]
        RedirectLogin = 4,
        [EnumMember(Value = "5 - Erro na Integração"), Display(Name = "5 - Erro na Integração")]
        Erro = 5,
        [EnumMember(Value = "6 - Outro Erro"), Display(Name = "6 - Outro Erro")]
        OutroErro = 6,
    }


    /// <summary>
    /// Members are grouped in numeric blocks per integration: 1 to 3 are generic, then the tens
    /// hold Site Mercado, Mercado Now, iFood and so on. Source order does not set the values;
    /// MerchantId 35 is declared before 30. Credenciaisdicionario keys each value by the last run
    /// of letters, digits and spaces in the member's Converte.ToDisplayName text.
    /// </summary>
    [DataContract]
    public enum TipoCredencialEnum
    {
        [EnumMember(Value = "0 - Invalida"), Display(Name = "0 - Invalida")]
        Invalida = 0,
        #region Genericos
        /// <summary>
        /// From its Display name the derived key would be "Documento da Loja que foi Credenciada
        /// junto ao Ecommerce"; the number, dash and spaces drop out.
        /// </summary>
        [EnumMember(Value = ""), Display(Name = "1 - Documento da Loja que foi Credenciada junto ao Ecommerce")]
        DocumentoLojaCredenciada = 1,

        [EnumMember(Value = ""), Display(Name = "2 - ID da loja Zenlenex")]
        IdLojaZenlenex = 2,

        /// <summary>
        /// The Display name gives the key "Dominio Zenlenex".
        /// </summary>
        [EnumMember(Value = ""), Display(Name = "3 - Dominio Zenlenex")]
        Dominio = 3,
        #endregion

        #region Site Mercado
        /// <summary>
        /// The Display name gives the key "Site Mercado Cliente Secret", and the two members below
        /// give "Site Mercado Client Id" and "Site Mercado Loja Id".
        /// </summary>
        [EnumMember(Value = ""), Display(Name = "10 - Site Mercado Cliente Secret")]
        SiteMercadoClienteSecret = 10,
        [EnumMember(Value = ""), Display(Name = "11 - Site Mercado Client Id")]
        SiteMercadoClientId = 11,
        [EnumMember(Value = ""), Display(Name = "12 - Site Mercado Loja Id")]
        SiteMercadoLojaId = 12,
        #endregion

        #region SNWLink
        /// <summary>
        /// The Display name gives the key "Token Mercado Now", and the next member gives "NowStore
        /// Brand Mercado Now".
        /// </summary>
        [EnumMember(Value = ""), Display(Name = "20 - Token Mercado Now")]
        MercNow_SNWToken = 20,
        [EnumMember(Value = ""), Display(Name = "21 - NowStore Brand Mercado Now")]
        MercNow_StoreBrand = 21,
        #endregion
        #region Ifood
        [EnumMember(Value = "MerchantId"), Display(Name = "35 - MerchantId")]
        Ifood_MerchantId = 35,
        [EnumMember(Value = "Token Client id Ifood"), Display(Name = "30 - Token Client id Ifood")]
        Ifood_ClientId = 30,
        [EnumMember(Value = "Token Client id Ifood"), Display(Name = "31 - Token Client id Ifood")]
        Ifood_ClientSecret = 31,
        [EnumMember(Value = "Token Username Ifood"), Display(Name = "32 - Token Username Ifood")]
        Ifood_Username = 32,
        [EnumMember(Value = "Token Password Ifood"), Display(Name = "33 - Token Password Ifood")]
        Ifood_Password = 33,
        /// <summary>
        /// The EnumMember value has a space and the Display name does not, so the serialized text
        /// "Authorization Code" differs from the Display-derived key "AuthorizationCode".
        /// </summary>
        [EnumMember(Value = "Authorization Code"), Display(Name = "34 - AuthorizationCode")]
        Ifood_AuthorizationCode = 34,

        #endregion

        #region Loja Integrada
        [EnumMember(Value = ""), Display(Name = "40 - Chave Api Loja Integrada")]
        LojaIntegrada_ChaveApi = 40,


        #endregion

        #region OSuper
        /// <summary>
        /// The EnumMember text here keeps the number, but a Display-derived key would be "OSuper
        /// Url Api Domain" without it.
        /// </summary>
        [EnumMember(Value = "50 - OSuper Url Api Domain"), Display(Name = "50 - OSuper Url Api Domain")]
        OSuper_ApiDomain = 50,

        [EnumMember(Value = "51 - Integration Token"), Display(Name = "51 - Integration Token")]
        OSuper_IntegrationToken = 51,

        [EnumMember(Value = "52 - Id Loja"), Display(Name = "52 - Id Loja")]
        OSuper_LojaId = 52,
        #endregion

        #region Pido
        /// <summary>
        /// The missing space after the dash does not change the key. The matches are "60 " and
        /// "Pido Usuario", and the last one is used.
        /// </summary>
        [EnumMember(Value = "60 -Pido Usuario"), Display(Name = "60 -Pido Usuario")]
        Pido_Usuario = 60,

        [EnumMember(Value = "61 -Pido Senha"), Display(Name = "61 -Pido Senha")]
        Pido_Senha = 61,
        #endregion

        #region Click Mix

        [EnumMember(Value = "Token Username ClickMix"), Display(Name = "70 - Token Username ClickMix")]
        ClickMix_Username = 70,
        [EnumMember(Value = "Token Password ClickMix"), Display(Name = "71 - Token Password ClickMix")]
        ClickMix_Password = 71,
        #endregion

        #region Cardápio Zenlenex
        /// <summary>
        /// The EnumMember value equals the key the Display name yields, "Cardapio Email". The same
        /// holds for the other Cardápio, TouchOne and ClickMix members.
        /// </summary>
        [EnumMember(Value = "Cardapio Email"), Display(Name = "80 - Cardapio Email")]
        Cardapio_Email = 80,
        [EnumMember(Value = "Cardapio Senha"), Display(Name = "81 - Cardapio Senha")]
        Cardapio_Senha = 81,
        [EnumMember(Value = "Cardapio EmpresaId"), Display(Name = "82 - Cardapio EmpresaId")]
        Cardapio_EmpresaId = 82,
        [EnumMember(Value = "Cardapio ContratoId"), Display(Name = "83 - Cardapio ContratoId")]
        Cardapio_ContratoId = 83,
        #endregion

        #region TouchOne
        [EnumMember(Value = "TouchOne Email"), Display(Name = "90 - TouchOne Email")]
        TouchOne_Email = 90,
        [EnumMember(Value = "TouchOne Senha"), Display(Name = "91 - TouchOne Senha")]
        TouchOne_Senha = 91,
        #endregion

        #region NuvemShop
        /// <summary>
        /// Key from the Display name: "Url Nuvemshop", the same as the EnumMember value.
        /// </summary>
        [EnumMember(Value = "Url Nuvemshop"), Display(Name = "100 - Url Nuvemshop")]
        Url_Nuvemshop = 100,
        #endregion
    }

    /// <summary>
    /// Display names leave out the number that the EnumMember values carry.
    /// </summary>
    [DataContract]
    public enum TipoProdutosStatusEnum
    {
        [EnumMember(Value = "0 - Pendente"), Display(Name = "Pendente")]
        Pendente = 0,
        [EnumMember(Value = "1 - Atualizado"), Display(Name = "Atualizado")]
        Atualizado = 1,
        [EnumMember(Value = "2 - Rejeitado"), Display(Name = "Rejeitado")]
        Rejeitado = 2
    }



    public enum TpServicoEnum
    {
        [EnumMember(Value = "0 - Interno"), Display(Name = "Interno")]
        Interno = 0,
        [EnumMember(Value = "1 - Polling"), Display(Name = "Polling")]
        Polling = 1,
        [EnumMember(Value = "2 - Get Pedido"), Display(Name = "Get Pedido")]
        GetPedido = 2,
        [EnumMember(Value = "3 - WebHook"), Display(Name = "WebHook")]
        WebHook = 3
    }

    public enum TpServicoProdutosEnum
    {
        [EnumMember(Value = "0 - Invalido"), Display(Name = "0 - Invalido")]
        Invalido = 0,
        [EnumMember(Value = "1 - Proprio"), Display(Name = "Proprio")]
        Proprio = 1,
        [EnumMember(Value = "2 - Interno"), Display(Name = "Interno")]
        Interno = 2,
        [EnumMember(Value = "3 - Externo"), Display(Name = "Externo")]
        Externo = 3
    }

    /// <summary>
    /// Application state. Desativada_Zenlenex is kept apart from a normal Desativada.
    /// </summary>
    [DataContract]
    public enum TpSituacaoAplicacao
    {
        [EnumMember(Value = "0 - Invalida"), Display(Name = "Invalida")]
        Invalida = 0,
        [EnumMember(Value = "1 - Ativa"), Display(Name = "Ativa")]
        Ativa = 1,
        [EnumMember(Value = "2 - Desativada"), Display(Name = "Desativada")]
        Desativada = 2,
        [EnumMember(Value = "3 - Desativada Zenlenex"), Display(Name = "3 - Desativada Zenlenex")]
        Desativada_Zenlenex = 3
    }
}
