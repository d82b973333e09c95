/*
 * Each public method names a DLL export, the operation code it expects on success and the delegate
 * matching that export's signature, then hands these to Executar. Executar loads the DLL by path,
 * resolves the export, calls it, turns the returned ANSI pointer into a string and parses it into
 * the matching Retornos type. RetNumero, RetTexto, RetComando and RetComandoArray are reset at the
 * start of every call and describe only the last one, so concurrent calls on one instance
 * overwrite each other's results.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaRix.Comunicacao.SAT
{
    /// <summary>
    /// Comunicação com o equipamento SAT através da DLL do fabricante, carregada do caminho em dllSat.
    /// Cada função chama a função de mesmo nome da DLL e devolve o retorno separado por "|" já interpretado.
    /// </summary>
    public class Funcoes
    {
        #region Propriedades

        /// <summary>
        /// Caminho da DLL do SAT
        /// </summary>
        public string dllSat { get; set; }

        /// <summary>
        /// 0 quando o SAT executou o comando, 1 quando a DLL não pôde ser chamada ou o SAT recusou o comando
        /// </summary>
        public int RetNumero { get; set; }
        /// <summary>
        /// Holds the SAT's operation message after a reply, or a driver message that begins with
        /// "Erro na comunicação" or "Retorno do SAT inválido".
        /// </summary>
        public string RetTexto { get; set; }

        /// <summary>
        /// Último retorno da DLL, sem tratamento
        /// </summary>
        public string RetComando { get; set; }

        /// <summary>
        /// Último retorno da DLL separado pelos "|"
        /// </summary>
        public string[] RetComandoArray { get; set; } = new string[0];

        #endregion

        #region Assinaturas da DLL do SAT

        /// <summary>
        /// Each signature passes strings as ANSI with stdcall and returns a pointer to the DLL's
        /// reply text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dAtivarSAT(int numeroSessao, int subComando, string codigoDeAtivacao, string CNPJ, int cUF);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dEnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dCancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosCancelamento);

        /// <summary>
        /// Shared by every export that takes only the session number.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dSessao(int numeroSessao);

        /// <summary>
        /// Shared by every export that takes the session number and the activation code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dSessaoCodigo(int numeroSessao, string codigoDeAtivacao);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dSessaoCodigoTexto(int numeroSessao, string codigoDeAtivacao, string texto);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int cNumeroDeSessao);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dAssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJvalue, string assinaturaCNPJs);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate IntPtr dTrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo);

        /// <summary>
        /// The DLL is loaded at run time from a configurable path rather than bound by DllImport.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        #endregion

        #region Funções SAT

        public Retornos.AtivarSAT AtivarSAT(int numeroSessao, int subComando, string codigoDeAtivacao, string CNPJ, int cUF)
        {
            // 4000 is the operation code Executar accepts as success; any other code sets
            // RetNumero to 1, but the parsed reply is still returned.
            return Executar("AtivarSAT", 4000, (dAtivarSAT f) => f(numeroSessao, subComando, codigoDeAtivacao, CNPJ, cUF), r => new Retornos.AtivarSAT(r));
        }

        public Retornos.EnviarDadosVenda EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            return Executar("EnviarDadosVenda", 6000, (dEnviarDadosVenda f) => f(numeroSessao, codigoDeAtivacao, dadosVenda), r => new Retornos.EnviarDadosVenda(r));
        }

        public Retornos.CancelarUltimaVenda CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosCancelamento)
        {
            return Executar("CancelarUltimaVenda", 7000, (dCancelarUltimaVenda f) => f(numeroSessao, codigoDeAtivacao, chave, dadosCancelamento), r => new Retornos.CancelarUltimaVenda(r));
        }

        public Retornos.ConsultarSAT ConsultarSAT(int numeroSessao)
        {
            return Executar("ConsultarSAT", 8000, (dSessao f) => f(numeroSessao), r => new Retornos.ConsultarSAT(r));
        }

        public Retornos.TesteFimAFim TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            return Executar("TesteFimAFim", 9000, (dSessaoCodigoTexto f) => f(numeroSessao, codigoDeAtivacao, dadosVenda), r => new Retornos.TesteFimAFim(r));
        }

        public Retornos.ConsultarStatusOperacional ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("ConsultarStatusOperacional", 10000, (dSessaoCodigo f) => f(numeroSessao, codigoDeAtivacao), r => new Retornos.ConsultarStatusOperacional(r));
        }

        /// <summary>
        /// Devolve o retorno da sessão consultada, que é o retorno do comando executado naquela sessão
        /// </summary>
        public Retornos.ConsultarNumeroSessao ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int cNumeroDeSessao)
        {
            // 0 turns off the code check, because the reply carries the code of whichever command
            // ran in the queried session.
            return Executar("ConsultarNumeroSessao", 0, (dConsultarNumeroSessao f) => f(numeroSessao, codigoDeAtivacao, cNumeroDeSessao), r => new Retornos.ConsultarNumeroSessao(r));
        }

        public Retornos.ConfigurarInterfaceDeRede ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            return Executar("ConfigurarInterfaceDeRede", 12000, (dSessaoCodigoTexto f) => f(numeroSessao, codigoDeAtivacao, dadosConfiguracao), r => new Retornos.ConfigurarInterfaceDeRede(r));
        }

        public Retornos.AssociarAssinatura AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJvalue, string assinaturaCNPJs)
        {
            return Executar("AssociarAssinatura", 13000, (dAssociarAssinatura f) => f(numeroSessao, codigoDeAtivacao, CNPJvalue, assinaturaCNPJs), r => new Retornos.AssociarAssinatura(r));
        }

        public Retornos.AtualizarSoftwareSAT AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("AtualizarSoftwareSAT", 14000, (dSessaoCodigo f) => f(numeroSessao, codigoDeAtivacao), r => new Retornos.AtualizarSoftwareSAT(r));
        }

        public Retornos.ExtrairLogs ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("ExtrairLogs", 15000, (dSessaoCodigo f) => f(numeroSessao, codigoDeAtivacao), r => new Retornos.ExtrairLogs(r));
        }

        public Retornos.BloquearSAT BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("BloquearSAT", 16000, (dSessaoCodigo f) => f(numeroSessao, codigoDeAtivacao), r => new Retornos.BloquearSAT(r));
        }

        public Retornos.DesbloquearSAT DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("DesbloquearSAT", 17000, (dSessaoCodigo f) => f(numeroSessao, codigoDeAtivacao), r => new Retornos.DesbloquearSAT(r));
        }

        public Retornos.TrocarCodigoDeAtivacao TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            return Executar("TrocarCodigoDeAtivacao", 18000, (dTrocarCodigoDeAtivacao f) => f(numeroSessao, codigoDeAtivacao, opcao, novoCodigo, confNovoCodigo), r => new Retornos.TrocarCodigoDeAtivacao(r));
        }

        #endregion

        #region Funções privadas

        /// <summary>
        /// Carrega a DLL, chama a função e interpreta o retorno. Quando a DLL não responde, RetNumero é 1 e o
        /// retorno vem vazio; quando o código de operação não é o de sucesso da função, RetNumero é 1 e o
        /// retorno interpretado é devolvido. xCodigoSucesso 0 aceita qualquer código.
        /// </summary>
        private T Executar<D, T>(string xFuncao, int xCodigoSucesso, Func<D, IntPtr> xChamada, Func<string, T> xRetorno)
            where D : class
            where T : Retornos.PropriedadesPadrao
        {
            // Results are reset first so nothing from an earlier call survives a failure.
            RetNumero = 0;
            RetTexto = string.Empty;
            RetComando = string.Empty;
            RetComandoArray = new string[0];

            try
            {
                if (string.IsNullOrWhiteSpace(dllSat))
                {
                    throw new Exception("DLL do SAT não informada.");
                }

                // A DLL fica carregada até o fim do processo: o retorno aponta para memória dela
                IntPtr hDll = LoadLibrary(dllSat);
                if (hDll == IntPtr.Zero)
                {
                    // The Win32 error is meaningful here because the import declares SetLastError.
                    throw new Exception("Não foi possível carregar a DLL do SAT '" + dllSat + "' (erro " + Marshal.GetLastWin32Error() + ").");
                }

                IntPtr pFuncao = GetProcAddress(hDll, xFuncao);
                if (pFuncao == IntPtr.Zero)
                {
                    throw new Exception("A função '" + xFuncao + "' não foi encontrada na DLL do SAT.");
                }

                D funcao = Marshal.GetDelegateForFunctionPointer(pFuncao, typeof(D)) as D;
                // A zero pointer converts to null, which is stored as an empty string.
                RetComando = Marshal.PtrToStringAnsi(xChamada(funcao)) ?? string.Empty;
            }
            catch (Exception Err)
            {
                // Sem resposta do SAT: o retorno vem vazio e só RetNumero e RetTexto (do driver) informam o erro
                RetNumero = 1;
                RetTexto = "Erro na comunicação com o SAT (" + xFuncao + "): " + Err.Message;
                // The parser gets an empty string, so the caller receives the same return type as
                // on success.
                return xRetorno(string.Empty);
            }

            // Example: the reply "1|4000|ok" splits into three fields; a reply without "|" gives a
            // single field.
            RetComandoArray = RetComando.Split('|');

            try
            {
                T ret = xRetorno(RetComando);
                RetTexto = ret.Mensagem_Operacao;
                // Example: with xCodigoSucesso 6000 and a parsed code of 6001, RetNumero becomes 1
                // and the parsed reply is still returned.
                if (xCodigoSucesso != 0 && ret.Codigo_Operacao != xCodigoSucesso)
                {
                    RetNumero = 1;
                }
                return ret;
            }
            catch (Exception Err)
            {
                RetNumero = 1;
                RetTexto = "Retorno do SAT inválido (" + xFuncao + "): " + Err.Message;
                // When parsing fails, the caller receives null with RetNumero set to 1.
                return null;
            }
        }

        #endregion
    }
}
