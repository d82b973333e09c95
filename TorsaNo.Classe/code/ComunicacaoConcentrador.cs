using System;
using TorleRix.Util;

namespace TorsaNo.Classe.code
{
    public abstract class ComunicacaoConcentrador : clPropriedades
    {
        /// <summary>
        /// This is the wait, in milliseconds, between polls for a reply after a command is sent.
        /// </summary>
        public int tempocomando = 500;
        public int tempotimeout = 5000;
        /// <summary>
        /// This is the number of decimal places used to format a price before it is sent to the
        /// pump.
        /// </summary>
        public int casasdecimaisbomba = 2;
        public string nomeLog = string.Empty;

        public abstract bool ConexaoAtiva();
        public abstract bool Iniciar_Conexao();
        public abstract void Fechar_Conexao();


        /// <summary>
        /// Atualiza Status Bicos da Bomba
        /// </summary>
        /// <returns>Retorna o Status do Bico da Bomba</returns>
        public abstract string AtualizarStatusCanais();

        /// <summary>
        /// Consulta a Abastecida do bico
        /// </summary>
        /// <returns>Retorna o Resultado da Abastecida contendo o Status do Channel, do Nozzle da Bomba e os Dados do Abastecimento</returns>
        public abstract string ConsultaAbastecimento();

        /// <summary>
        /// Envia o Comando de Consulta de Encerrante do abastecimento
        /// </summary>
        /// <param name="xBico">Bico a ser consultado</param>
        /// <returns>Retorna as Informações do Encerrante</returns>
        public abstract string ConsultaEncerrante(string xBico);

        /// <summary>
        /// Envia o Comando para Trancar o bico para o abastecimento do próximo registro
        /// </summary>
        public abstract void EnviaProximoAbastecimento();

        /// <summary>
        /// Verifica se a string retornada da bomba e um check sum, faz a verificação e limpa o lixo na String
        /// </summary>
        /// <param name="xArq">String a ser verificada</param>
        /// <returns>Retorna true caso o CheckSum confira</returns>
        public static bool CheckSum(string xArq)
        {
            // Parentheses and NUL padding are stripped anywhere in the reply, not just at the
            // ends. The last two remaining characters are the checksum, and the rest is what gets
            // summed. A reply shorter than two characters after stripping is rejected.
            xArq = xArq.Replace("(", "").Replace(")", "").Replace("\0", "");
            if (xArq.Length < 2)
                return false;
            string xCheckSum = retCheckSum(xArq.Substring(0, xArq.Length - 2));

            // The comparison ignores case because retCheckSum always returns upper-case hex.
            return xArq.Substring(xArq.Length - 2).ToUpper() == xCheckSum;
        }

        /// <summary>
        /// Retorna o CheckSum da Bomba
        /// </summary>
        /// <param name="xArq">Binario a se calcular o CheckSUm</param>
        /// <returns>CheckSum em Hexadecimal</returns>
        public static string retCheckSum(string xArq)
        {
            if (string.IsNullOrEmpty(xArq))
                return string.Empty;
         
            try
            {
                // The checksum is the sum of the character codes, keeping only the last two hex
                // digits, which is the sum modulo 256. For example, "&T01L" sums to 0x127 and
                // gives "27".
                var soma = 0;
                foreach (var charAnt in xArq.ToCharArray())
                    soma += charAnt;

                var retorno = soma.ToString("x");
                // A sum below 16 yields a single hex digit, so Substring throws and the catch
                // returns an empty string.
                return retorno.Substring(retorno.Length - 2).ToUpper();
            }
            catch
            {
                return string.Empty;

            }
        }

        /// <summary>
        /// Envia o Comando Alterar Preço
        /// </summary>
        /// <param name="xBico">Bico a ser alterado o Preco</param>
        /// <param name="xPreco">Valor do preco</param>
        /// <returns>Retorna true caso Preco tenha sido alterado, ou nõ caso contrario</returns>
        public abstract bool EnviaAlteracaoPreco(string xBico, decimal xPreco);

       /// <summary>
       /// Envia o Comando para trocar o bico em PréSet
       /// </summary>
       /// <param name="xBico">Bico</param>
       /// <param name="xValor">Valor</param>
       /// <returns>Retorna true caso tenha alterado, caso caso contratio</returns>
       public abstract bool EnviaPreSet(string xBico, decimal xValor);
       
       /// <summary>
       /// Envia o Comando para trocar o modo de operação
       /// </summary>
       /// <param name="xBico">Bico</param>
       /// <param name="xModoOperacao">Modo de operação</param>
       /// <returns>Retorna true caso tenha alterado, caso caso contratio</returns>
       public abstract bool EnviaModoOperacao(string xBico, string xModoOperacao);
  
    }
}
