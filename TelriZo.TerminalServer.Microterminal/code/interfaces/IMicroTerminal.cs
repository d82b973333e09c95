/*
 * Declares the operations callers use on a terminal: starting it with an Id and a TCP client,
 * stopping it, clearing, moving to a line, backspacing, writing text and requesting a scale
 * reading.
 */
using System;
using System.Net.Sockets;

namespace TelriZo.TerminalServer.Microterminal.code.interfaces;

public interface IMicroTerminal
{
    void IniciaTerminal(Guid? xId, TcpClient xCli);

    void FinalizarTerminal();

    void LimparTela();

    void IrLinha(int xLinha);

    void Backspace();

    void EnviarTexto(string xTexto, bool xLimpa);

    void EnviarTexto(string xTexto);

    void EnviarTexto(string xTexto, int xLinha);

    void SolicitaBalanca();

    void EnviarTexto(string xTexto, int xLinha, bool xLimpa);
    
}
