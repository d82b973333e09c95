/*
 * Gives terminal drivers a shared base. It adds a scale price operation to the terminal contract
 * and provides a Colunas display width, which drivers use to pad, cut and scroll each line.
 */
using System;
using System.Net.Sockets;

namespace TelriZo.TerminalServer.Microterminal.code.interfaces;

public abstract class AbsMicroTerminal : IMicroTerminal
{
    /// <summary>
    /// Defaults to 20. The internal setter lets drivers in this assembly change it, as TcpTerminal
    /// sets 16 when it starts.
    /// </summary>
    public virtual int Colunas { get; internal set; } = 20;


    public abstract void Backspace();

    public abstract void EnviarTexto(string xTexto, bool xLimpa);

    public abstract void EnviarTexto(string xTexto);

    public abstract void EnviarTexto(string xTexto, int xLinha);

    public abstract void EnviarTexto(string xTexto, int xLinha, bool xLimpa);

    public abstract void FinalizarTerminal();

    public abstract void IniciaTerminal(Guid? xId, TcpClient xCli);

    public abstract void IrLinha(int xLinha);

    public abstract void LimparTela();

    public abstract void SolicitaBalanca();

    public abstract void EnviarPrecoBalanca(decimal xValor);

}
