/*
 * Exercises login and modifier lookups with no live database. Password comparison needs no
 * connection. Empty credentials are rejected with a message before any query result is needed.
 * Queries against a closed local port come back as null with RetNumero 1.
 */
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.Enum;
using Xunit;

namespace JalviVan.Tests
{
    public class CadastroTests
    {
        [Fact]
        public void SenhaDoLoginConfereConformeACriptografia()
        {
            // MD5 of "1234" in lowercase hexadecimal, as the register stores it.
            const string md5 = "81dc9bdb52d04dc20036dbd8313ed055";
            Assert.True(clCadastro.Cadastro_Login.ValidarSenhaCriptografada(TpCriptografia.MD5, "1234", md5));
            Assert.False(clCadastro.Cadastro_Login.ValidarSenhaCriptografada(TpCriptografia.MD5, "4321", md5));
            // With TpCriptografia.Nenhum the stored value is compared as plain text, so the MD5
            // string on the next line no longer matches "1234".
            Assert.True(clCadastro.Cadastro_Login.ValidarSenhaCriptografada(TpCriptografia.Nenhum, "1234", "1234"));
            Assert.False(clCadastro.Cadastro_Login.ValidarSenhaCriptografada(TpCriptografia.Nenhum, "1234", md5));
        }

        [Fact]
        public void LoginSemUsuarioOuSenhaNaoConsultaOBanco()
        {
            // Port 1 on loopback with a one-second timeout makes any real connection attempt fail
            // quickly, so the asserted texts are the ones produced by the checks on empty fields.
            clCadastro.Cadastro_Login login = new clCadastro.Cadastro_Login { Login = "", Senha = "", StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1" };
            login.Registro_Logar(1, false, TpCriptografia.MD5);
            Assert.Equal(1, login.RetNumero);
            Assert.Equal("Preencha todos os campos obrigatórios", login.RetTexto);

            // With the biometric flag set, the same empty login yields a different message, so the
            // flag decides which check reports the failure.
            login.Registro_Logar(1, true, TpCriptografia.MD5);
            Assert.Equal("Biometria inválida", login.RetTexto);
        }

        [Fact]
        public void ConsultaDeModificadoresQueFalhaNoBancoDevolveErro()
        {
            const string conexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1";
            clModificadores.Modificador_Dados dados = new clModificadores.Modificador_Dados { Id_Master = 1, StringConexao = conexao };
            // Both modifier classes report the unreachable database the same way: a null result
            // and RetNumero 1.
            Assert.Null(dados.Registro_Consulta());
            Assert.Equal(1, dados.RetNumero);

            clModificadores.Modificador_Produtos produtos = new clModificadores.Modificador_Produtos { Id_Master = 1, StringConexao = conexao };
            Assert.Null(produtos.Registro_Consulta());
            Assert.Equal(1, produtos.RetNumero);
        }
    }
}
