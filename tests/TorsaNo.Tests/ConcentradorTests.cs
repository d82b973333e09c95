/*
 * Drives a ComunicacaoPosto (amb.Posto) against amb.Controlador, which takes fuelings, keeps
 * records pending and logs every command it receives in Recebidos. The tests cover the status
 * read, reading and releasing a fueling, the meter total, the mode and preset commands, refused
 * input and the automation block. Each test builds its own Ambiente in a using block, so nothing
 * carries over between tests. One test talks to ComunicacaoRede directly through a TcpListener
 * that sends its reply in two writes. Another holds the lock on the price list to show that the
 * polling thread waits for it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TorsaNo.Classe;
using TorsaNo.Classe.code;
using Xunit;
using TpStatus = TorsaNo.Classe.RetornoComunicacao.Status.TpStatus;
using TipoRetorno = TorsaNo.Classe.ComunicacaoPosto.TipoRetornoTratado;

namespace TorsaNo.Tests
{
    public class ConcentradorTests
    {
        [Fact]
        public void Link_reads_status_fueling_and_meter_total_and_releases_the_fueling()
        {
            using (var amb = new Ambiente())
            {
                var recebidos = new List<string>();
                // Returning true from the handler accepts the record, which is what later makes
                // Posto send the "(&I)" release.
                amb.Posto.OnRetornoConcentrador += x => { recebidos.Add(x); return true; };

                Assert.Equal(TipoRetorno.Status, amb.Posto.AtualizarStatusCanais());
                // Index 1 is the second channel, which the mode test below shows to be nozzle 05;
                // that is why the fueling on "05" turns it to Concluido.
                Assert.Equal(32, amb.Posto.StatusCanais.Count);
                Assert.Equal(TpStatus.Liberado, amb.Posto.StatusCanais[1].Status);
                Assert.Equal(TpStatus.NaoIdentificado, amb.Posto.StatusCanais[4].Status);

                Assert.True(amb.Controlador.Abastecer("05", 10m));
                amb.Posto.AtualizarStatusCanais();
                Assert.Equal(TpStatus.Concluido, amb.Posto.StatusCanais[1].Status);

                Assert.Equal(TipoRetorno.Abastecida, amb.Posto.ConsultaAbastecimento());
                Assert.Single(recebidos);
                // The handler gets the record without its frame parentheses: 50 characters, with
                // the nozzle at offset 16.
                Assert.Equal(50, recebidos[0].Length);
                Assert.Equal("05", recebidos[0].Substring(16, 2));
                Assert.DoesNotContain("(", recebidos[0]);

                // "(&I)" releases the record in the controller.
                Ambiente.Aguardar(() => amb.Controlador.Pendentes == 0);
                Assert.Equal(0, amb.Controlador.Pendentes);
                Assert.Equal("&A299", amb.Controlador.Recebidos.Last(c => c.StartsWith("&A")));

                // The meter-total reply goes to the same handler: 14 characters, opening with "T"
                // and the nozzle "05".
                Assert.Equal(TipoRetorno.ConsultaEncerrante, amb.Posto.ConsultaEncerrantes("05"));
                Assert.StartsWith("T05000001000", recebidos.Last());
                Assert.Equal(14, recebidos.Last().Length);
            }
        }

        [Fact]
        public void Fueling_refused_by_the_host_stays_in_the_controller_and_comes_back()
        {
            using (var amb = new Ambiente())
            {
                var recebidos = new List<string>();
                // Returning false refuses the record, so no "&I" is sent and the controller keeps
                // it pending; the next read returns the same record again.
                amb.Posto.OnRetornoConcentrador += x => { recebidos.Add(x); return false; };
                amb.Controlador.Abastecer("04", 2m);

                amb.Posto.ConsultaAbastecimento();
                amb.Posto.ConsultaAbastecimento();

                Assert.Equal(2, recebidos.Count);
                Assert.Equal(recebidos[0], recebidos[1]);
                Assert.Equal(1, amb.Controlador.Pendentes);
                Assert.DoesNotContain("&I", amb.Controlador.Recebidos);
            }
        }

        [Fact]
        public void Blocked_automation_reads_no_fuelings()
        {
            using (var amb = new Ambiente())
            {
                amb.Controlador.Abastecer("04", 2m);
                // With automation blocked, ConsultaAbastecimento returns NaoIdentificado without
                // sending any "&A" read, even though a fueling is pending.
                amb.Posto.AlterarStatusAutomacao(true);

                Assert.Equal(TipoRetorno.NaoIdentificado, amb.Posto.ConsultaAbastecimento());
                Assert.DoesNotContain(amb.Controlador.Recebidos, c => c.StartsWith("&A"));
            }
        }

        [Fact]
        public void Mode_and_preset_commands_are_confirmed_by_the_controller()
        {
            using (var amb = new Ambiente())
            {
                Assert.True(amb.Posto.EnviaModoOperacao(1, ComunicacaoPosto.TpModoOperacao.Bloquear));
                Assert.Equal("Comando Enviado com Sucesso", amb.Posto.RetTexto);
                Assert.Equal('B', amb.Controlador.Modo("04"));
                // Channel 1 is nozzle "04", and once it is blocked the controller refuses a new
                // fueling on it.
                Assert.False(amb.Controlador.Abastecer("04", 1m));

                Assert.True(amb.Posto.EnviaModoOperacao(new[] { 1, 2 }, ComunicacaoPosto.TpModoOperacao.Liberar));
                Assert.Equal('L', amb.Controlador.Modo("04"));
                Assert.Equal('L', amb.Controlador.Modo("05"));

                // RetTexto is passed as the assertion message, so a failure shows the reason Posto
                // reported.
                Assert.True(amb.Posto.EnviaPreSet("04", 20m), amb.Posto.RetTexto);
                amb.Controlador.Abastecer("04", 50m);
                var recebidos = new List<string>();
                amb.Posto.OnRetornoConcentrador += x => { recebidos.Add(x); return true; };
                amb.Posto.ConsultaAbastecimento();
                // The record starts with "002000" rather than a value for the 50 requested, so the
                // preset of 20 bounded the fueling.
                Assert.Equal("002000", recebidos.Single().Substring(0, 6));
            }
        }

        [Fact]
        public void Invalid_preset_and_unknown_nozzle_are_refused()
        {
            using (var amb = new Ambiente())
            {
                // Counting the commands beforehand proves that a zero preset is rejected locally:
                // RetNumero becomes 1 and nothing reaches the controller.
                int enviados = amb.Controlador.Recebidos.Count;
                Assert.False(amb.Posto.EnviaPreSet("04", 0m));
                Assert.Equal(1, amb.Posto.RetNumero);
                Assert.Equal(enviados, amb.Controlador.Recebidos.Count);

                // The controller answers (E) for a nozzle it does not have: no echo, no success.
                Assert.False(amb.Posto.EnviaModoOperacao(20, ComunicacaoPosto.TpModoOperacao.Liberar));
                Assert.Equal("Erro ao Executar o Comando", amb.Posto.RetTexto);
            }
        }

        [Fact]
        public void Reply_arriving_in_two_parts_is_read_whole()
        {
            // A status frame: "(S", 32 channel letters, a 14-digit timestamp, two more characters
            // and ")".
            string status = "(S" + new string('L', 32) + "20261213100000" + "00)";
            var servidor = new TcpListener(IPAddress.Loopback, 0);
            servidor.Start();
            new Thread(() =>
            {
                using (var cliente = servidor.AcceptTcpClient())
                {
                    var stream = cliente.GetStream();
                    // The server reads the request first, as the link sends its status request
                    // before it waits for the reply.
                    stream.Read(new byte[64], 0, 64);
                    byte[] resposta = Encoding.ASCII.GetBytes(status);
                    // The reply goes out as 20 bytes, a 300 ms pause and then the rest, so
                    // AtualizarStatusCanais has to join two reads into one frame.
                    stream.Write(resposta, 0, 20);
                    Thread.Sleep(300);
                    stream.Write(resposta, 20, resposta.Length - 20);
                    // This keeps the socket open until the link closes it; the IOException raised
                    // by that close is expected.
                    try { stream.Read(new byte[64], 0, 64); } catch (System.IO.IOException) { }
                }
            }) { IsBackground = true }.Start();

            var link = new ComunicacaoRede(0, 20, 2000, "127.0.0.1", ((IPEndPoint)servidor.LocalEndpoint).Port, "", 2);
            try
            {
                Assert.True(link.Iniciar_Conexao(), link.RetTexto);
                Assert.Equal(status, link.AtualizarStatusCanais());
                Assert.Equal(0, link.RetNumero);
            }
            finally
            {
                link.Fechar_Conexao();
                servidor.Stop();
            }
        }

        [Fact]
        public void Polling_thread_waits_for_the_lock_of_a_thread_adding_a_price_change()
        {
            using (var amb = new Ambiente())
            {
                // While the test holds the list's lock, the polling thread cannot take its entry,
                // so one entry is still there a second later. Releasing the lock lets the thread
                // apply the price change and empty the list.
                lock (amb.Posto.PrecosAtualizar)
                {
                    amb.Posto.PrecosAtualizar.Add(new ComunicacaoPosto.AtuPrecos("04", 5.99m));
                    amb.Posto.IniciarVerificacaoAbastecimento();
                    Thread.Sleep(1000);
                    Assert.Single(amb.Posto.PrecosAtualizar);
                }
                Ambiente.Aguardar(() => amb.Posto.PrecosAtualizar.Count == 0);
                Assert.Empty(amb.Posto.PrecosAtualizar);
            }
        }
    }
}
