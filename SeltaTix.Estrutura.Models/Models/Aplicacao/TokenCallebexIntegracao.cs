using System;

namespace SeltaTix.Estrutura.Models.Models.Aplicacao
{
    /// <summary>
    /// Representação da entidade token do duplicado
    /// </summary>
    public class TokenCallebexIntegracao
    {
        /// <summary>
        /// token gerado pelo duplicado para ser usado de credencial quando requisitado
        /// </summary>
        public string accessToken { get; set; }

        /// <summary>
        /// Tempo em segundos que o token ira expirar e necessario
        /// recriar um 
        /// </summary>
        public int expiresIn { get; set; }

        /// <summary>
        /// Representação da classe de usuário que esta associado ao token
        /// </summary>
        public UsuarioToken usuarioToken { get; set; }

        /// <summary>
        /// Classe que representa dados do usuário que esta associado ao token
        /// </summary>
        public class UsuarioToken
        {
            /// <summary>
            /// Identificador unica do usuário que é utilizado em cada requisição de segurança
            /// </summary>
            public Guid id { get; set; }

            /// <summary>
            /// Email necessario para ser passado para gerar o token
            /// </summary>
            public string email { get; set; }
        }
    }
}
