// Stand-in for the ACBr scale component (ACBrFramework.BAL): reads a weight line from the serial port.
using System;
using System.Globalization;
using System.Linq;

namespace ACBrFramework.BAL
{
    public enum ModeloBal { Nenhum, Filizola, Toledo, Toledo2180, Urano, LucasTec, Magna, Digitron, Magellan, UranoPOP }

    public class ACBrBAL : ACBrComponente
    {
        public ModeloBal Modelo { get; set; }
        public string Porta { get => Device.Porta; set => Device.Porta = value; }

        /// <summary>Waits up to the timeout (ms) for a line from the scale; 0 when nothing arrives.</summary>
        public decimal LePeso(int timeOut)
        {
            if (!Ativo) throw new ACBrException("Balança não está ativa.");
            var linha = Device.LerLinha(timeOut);
            if (linha == null) return 0m;
            var numero = new string(linha.Where(c => char.IsDigit(c) || c == '.' || c == ',').ToArray());
            return decimal.TryParse(numero.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var peso) ? peso : 0m;
        }
    }
}
