// Stand-in for the ACBr serial barcode reader component (ACBrFramework.LCB): hands on what the port receives.
using System;

namespace ACBrFramework.LCB
{
    public class ACBrLCB : ACBrComponente
    {
        public string Porta { get => Device.Porta; set => Device.Porta = value; }
        public string UltimoCodigo { get; private set; } = "";
        public event EventHandler<EventArgs> OnLeCodigo;

        public ACBrLCB()
        {
            Device.Recebido += lido =>
            {
                UltimoCodigo = lido;
                OnLeCodigo?.Invoke(this, EventArgs.Empty);
            };
        }
    }
}
