/*
 * Common contract for display devices: Ativar receives the model and serial settings, IsAtivo
 * reports the resulting state, and the writing and cursor methods act after that.
 */
using static JalviVan.Dispositivos.Display.clDisplay;

namespace JalviVan.Dispositivos.Display.Interface
{
    public interface IDisplay
    {
        void Ativar(TpModeloDisplay modelo, string porta, TpBaud baud, TpStopBits stopBit, TpParity parity, TpDataBits dataBits);
        void Desativar();
        bool IsAtivo();
        int getColunas();
        void Escrever(string xTexto);
        void Posicionar(int xLinha, int xColuna);
        void LimparDisplay();
    }
}
