// Stand-in for the ACBr customer display component (ACBrFramework.DIS): writes the text to the serial port.
using System;

namespace ACBrFramework.DIS
{
    public enum ModeloDIS { DIS_NENHUM, GERTEC_EM_SERIE, GERTEC_EM_TECLADO, KEYTEC_EM_TECLADO, SMAK_EM_TECLADO }

    public class ACBrDIS : ACBrComponente
    {
        public ModeloDIS Modelo { get; set; }
        public bool RemoveAcentos { get; set; }
        public int IntervaloEnvioBytes { get; set; }
        public int Intervalo { get; set; }

        public override void Ativar()
        {
            // No model: nothing to open, the display stays inactive.
            if (Modelo != ModeloDIS.DIS_NENHUM) base.Ativar();
        }

        public void Escrever(string texto) => Device.Enviar(RemoveAcentos ? Texto.SemAcentos(texto) : texto);

        /// <summary>
        /// Modelo, Intervalo and IntervaloEnvioBytes are ignored here, so every display model gets
        /// the same bytes, whereas ACBr sends each model its own commands.
        /// </summary>
        public void LimparDisplay() => Device.Enviar("\f");

        public void PosicionarCursor(int linha, int coluna) => Device.Enviar($"\x1B[{linha};{coluna}H");
    }

    internal static class Texto
    {
        public static string SemAcentos(string texto)
        {
            if (texto == null) return null;
            var normalizado = texto.Normalize(System.Text.NormalizationForm.FormD);
            var sb = new System.Text.StringBuilder();
            foreach (var c in normalizado)
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark) sb.Append(c);
            return sb.ToString().Normalize(System.Text.NormalizationForm.FormC);
        }
    }
}
