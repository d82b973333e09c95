/*
 * Checks the controller protocol's pure parsing and framing helpers without a network. Covered are
 * the checksum, how a reply is cut out of the receive buffer, the validation of fueling and status
 * frames, how a mixed reply is classified, and how a nozzle sequence maps to a channel. Frames are
 * built as "(" + data + checksum + ")".
 */
using System.Collections.Generic;
using TorsaNo.Classe;
using TorsaNo.Classe.code;
using Xunit;
using TpStatus = TorsaNo.Classe.RetornoComunicacao.Status.TpStatus;

namespace TorsaNo.Tests
{
    public class ProtocoloTests
    {
        // 48 data characters of a fueling record (value, litres, price, nozzle, duration, date,
        // meter total, number).
        const string Dados = "002000020000100004006012122510300000002000000001";

        [Fact]
        public void Checksum_is_the_character_sum_modulo_256_in_hex()
        {
            // Worked example: & 38 + T 84 + 0 48 + 1 49 + L 76 = 295, and 295 mod 256 = 39, which
            // is hex 27.
            Assert.Equal("27", ComunicacaoConcentrador.retCheckSum("&T01L"));
            // A one-character input yields an empty checksum string.
            Assert.Equal(string.Empty, ComunicacaoConcentrador.retCheckSum("\u0001"));
            Assert.True(ComunicacaoConcentrador.CheckSum("(&T01L27)"));
            // NUL padding after the closing parenthesis is ignored.
            Assert.True(ComunicacaoConcentrador.CheckSum("(&T01L27)\0\0"));
            Assert.False(ComunicacaoConcentrador.CheckSum("(&T01L28)"));
        }

        [Fact]
        public void Empty_or_one_character_reply_fails_the_checksum()
        {
            Assert.False(ComunicacaoConcentrador.CheckSum(""));
            // A reply with a single character between the parentheses cannot hold data plus
            // checksum, so it fails.
            Assert.False(ComunicacaoConcentrador.CheckSum("(0)"));
        }

        [Fact]
        public void Reply_text_holds_only_the_characters_received()
        {
            // A link object built only to call RetString. The loopback port 1 is never connected
            // to.
            var link = new ComunicacaoRede(0, 0, 100, "127.0.0.1", 1, "", 2);
            // A longer earlier reply is still in the buffer behind the short one.
            char[] buffer = new char[1000];
            ("(S" + new string('L', 32) + "20261213100000" + "00)").CopyTo(0, buffer, 0, 51);
            "(0)".CopyTo(0, buffer, 0, 3);

            // Only the received count of characters is returned, so the tail of an older, longer
            // reply left in the buffer is dropped.
            Assert.Equal("(0)", link.RetString(buffer, 3, out bool completo));
            Assert.True(completo);
        }

        [Fact]
        public void Fueling_frame_is_accepted_by_length_and_checksum_only()
        {
            string quadro = "(" + Dados + ComunicacaoConcentrador.retCheckSum(Dados) + ")";
            var abast = new RetornoComunicacao.Abastecimento();

            // Anything after the closing parenthesis is ignored. ArqRetorno keeps the data and
            // checksum without the parentheses.
            Assert.True(abast.ValidaAbastecimento(quadro + "\0\0lixo"));
            Assert.Equal(Dados + ComunicacaoConcentrador.retCheckSum(Dados), abast.ArqRetorno);

            Assert.False(new RetornoComunicacao.Abastecimento().ValidaAbastecimento("(" + Dados + "00)"));
            Assert.False(new RetornoComunicacao.Abastecimento().ValidaAbastecimento("(0)"));
            // One character short with a made-up checksum is rejected, even though the parentheses
            // are present.
            Assert.False(new RetornoComunicacao.Abastecimento().ValidaAbastecimento("(" + Dados.Substring(1) + "00)"));
        }

        [Fact]
        public void Status_frame_gives_one_status_per_position_and_keeps_unknown_letters_in_place()
        {
            // Layout is "(S", then 32 status characters, then 14 more characters, then "00)": 51
            // characters in all.
            string quadro = "(S" + "lBACEFPX" + new string('0', 24) + "20261213100000" + "00)";
            var st = new RetornoComunicacao.Status();

            Assert.True(st.ValidaBicosAtivo(quadro, out List<RetornoComunicacao.Status.StatusBicos> bicos));
            Assert.Equal(32, bicos.Count);
            Assert.Equal(new[] { TpStatus.Liberado, TpStatus.Bloqueado, TpStatus.Abastecendo, TpStatus.Concluido,
                TpStatus.Aguardando, TpStatus.Falha, TpStatus.Pronta, TpStatus.NaoIdentificado },
                bicos.GetRange(0, 8).ConvertAll(b => b.Status).ToArray());
            // NumSeq counts from 1, so the eighth position has NumSeq 8.
            Assert.Equal(8, bicos[7].NumSeq);

            // A frame one character short fails, and the out list is null rather than empty.
            Assert.False(st.ValidaBicosAtivo(quadro.Substring(0, 50), out bicos));
            Assert.Null(bicos);
        }

        [Fact]
        public void Reply_with_status_and_fueling_counts_as_fueling()
        {
            var posto = new ComunicacaoPosto();
            string recebido = null;
            posto.OnRetornoConcentrador += x => { recebido = x; return false; };
            string status = "(S" + new string('L', 32) + "20261213100000" + "00)";
            string abast = "(" + Dados + ComunicacaoConcentrador.retCheckSum(Dados) + ")";

            // A reply holding a fueling frame followed by a status frame is classed as a fueling.
            // The status part still fills StatusCanais, and the handler receives the fueling data.
            Assert.Equal(ComunicacaoPosto.TipoRetornoTratado.Abastecida, posto.TratarRetornoConcentrador(abast + status));
            Assert.Equal(32, posto.StatusCanais.Count);
            Assert.StartsWith(Dados, recebido);
            Assert.Equal(ComunicacaoPosto.TipoRetornoTratado.NaoIdentificado, posto.TratarRetornoConcentrador("sem quadro"));
        }

        [Fact]
        public void Nozzle_sequence_maps_to_hex_channel()
        {
            var posto = new ComunicacaoPosto();
            Assert.Equal("04", posto.RetornaPrimeiroLogicoCanal(1));
            // The channel is written as two hex digits: sequence 13 gives "10", which is decimal
            // 16.
            Assert.Equal("10", posto.RetornaPrimeiroLogicoCanal(13));
        }
    }
}
