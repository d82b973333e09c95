/*
 * Drives a two-line display through one of several IDisplay back ends, keeping the text in an
 * in-memory cache that a background thread paints. Ativar builds the back end chosen by
 * ModeloDisplay, activates it and starts the PreencherDisplay thread, which loops while the device
 * reports active. EscreverLinha, LimparLinha and LimparTela pass text to EscreverDisplay only
 * while the device is active. EscreverDisplay cleans the text, fits it to the column count and
 * stores it per screen and line, marking changed lines unpainted. Activation, status and write
 * calls report failures by setting RetNumero to 1 and RetTexto to the exception message instead of
 * throwing.
 */
using TorleRix.Util;
using static TorleRix.Util.Alinhamento;
using JalviVan.Dispositivos.Display.Devices.ACBR;
using JalviVan.Dispositivos.Display.Devices.SmakUsb;
using JalviVan.Dispositivos.Display.Devices.Tec55;
using JalviVan.Dispositivos.Display.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace JalviVan.Dispositivos.Display
{
    public class clDisplay : clPropriedades
    {
        #region Enumeradores

        /// <summary>
        /// RetModeloDisplay recognises only the first six names. Ativar gives GertecTecladoT55,
        /// SmakUsb and Nenhum their own back ends and sends every other member, including those
        /// after Nenhum, to AcbrDisplay.
        /// </summary>
        public enum TpModeloDisplay
        {
            GertecSerial,
            GertecTeclado,
            KeytecTeclado,
            SmakTeclado,
            SmakUsb,
            GertecTecladoT55,
            Nenhum,
            // Models the POS screens check for; the ACBr layer maps them to DIS_NENHUM.
            APAC3KTP_ESTENDIDO,
            CDX8690,
            Cliente_Box,
            DT_520,
            DVR_Intelbras_API,
            DisplayUsb,
            Display_Visor_TouchOneColorTerminais,
            ElginI7,
            Evopdv_Matricial,
            FunctionCardArgox10,
            IOT,
            Isys,
            LCD,
            LCD2x20,
            LCD_AS228,
            MensagemGenerica,
            NoritechNVX3015,
            P2,
            PersonalizadoDatecsFW,
            PostoWeb,
            Professional,
            Promocoes,
            RSVisor,
            Software,
            Terminal_Mercury_970,
            Touch_Preta,
            UART,
            UrmetIntelbras,
            Virtual,
            VisorPreco,
            Web_Socket,
            ZebraTC21,
            dtCalleBex_15
        }

        #endregion
        #region Atributos

        /// <summary>
        /// Read only by Ativar when it picks the back end, so a change takes effect on the next
        /// Ativar.
        /// </summary>
        private TpModeloDisplay modelodisplay = TpModeloDisplay.Nenhum;
        /// <summary>
        /// Null until Ativar runs. Colunas and Ativo tolerate null, and EscreverDisplay is reached
        /// only after an IsAtivo check.
        /// </summary>
        private IDisplay xDisplay;
        private Thread xGerenciar;

        #endregion
        #region Propriedades

        public TpModeloDisplay ModeloDisplay
        {
            get => modelodisplay;
            set
            {
                try
                {
                    modelodisplay = value;
                }
                catch
                {
                    modelodisplay = TpModeloDisplay.Nenhum;
                }
            }
        }

        public int Colunas
        {
            get
            {
                // Falls back to 40 columns before any back end exists.
                return xDisplay?.getColunas() ?? 40;
            }
        }

        /// <summary>
        /// Text cache keyed by screen and line number, shared by the writers and the painting
        /// thread. getLinha adds entries lazily, and they are never removed.
        /// </summary>
        private List<Linha> Linhas = new List<Linha>();
        private List<Posicao> Cursores = new List<Posicao>();

        /// <summary>
        /// Public field, so assigning it directly skips the repaint reset done by the TelaAtual
        /// setter.
        /// </summary>
        public int telaatual = 0;
        public int TelaAtual
        {
            get
            {
                return this.telaatual;
            }
            set
            {
                // A screen change zeroes Refresh on every cached line, so the next loop pass
                // repaints the new screen even if its text was painted earlier.
                if (this.telaatual != value)
                {
                    lock (Linhas)
                    foreach (var item in Linhas)
                    {
                        item.Refresh = 0;
                    }
                    this.telaatual = value;
                }
            }
        }
        #endregion
        #region Métodos
        /// <summary>
        /// Linear search; a missing line is created empty and stored, so writers and the painting
        /// loop share one object. The catch returns an unstored line, and writes to that line are
        /// lost.
        /// </summary>
        private Linha getLinha(int xTela, int xLinha)
        {
            lock (Linhas)
            try
            {
                var linha = Linhas.Where(li => li.Nro == xLinha && li.Tela == xTela).FirstOrDefault();
                if (linha == null)
                {
                    linha = new Linha(xTela, xLinha, "");
                    Linhas.Add(linha);
                }
                return linha;
            }
            catch
            {
                return new Linha(xTela, xLinha, "");
            }
        }
        /// <summary>
        /// Never returns null. An unknown screen gets a stored cursor at (1, 1), and the catch
        /// returns an unstored cursor for screen 0.
        /// </summary>
        private Posicao getCursor(int xTela)
        {
            lock (Cursores)
            try
            {
                var posicao = Cursores.Where(li => li.Tela == xTela).FirstOrDefault();
                if (posicao == null)
                {
                    var pos = new Posicao(xTela, 1, 1);
                    Cursores.Add(pos);
                    return pos;
                }
                else
                {
                    return posicao;
                }
            }
            catch
            {
                return new Posicao(0, 1, 1);
            }
        }

        /// <summary>
        /// Refresh counts paints since the text last changed, and 0 means the loop must repaint.
        /// Lines longer than the display are reset to 0 after each paint, so they keep scrolling.
        /// </summary>
        private class Linha
        {
            public Linha(int xTela, int xNro, string xTexto)
            {
                Tela = xTela;
                Nro = xNro;
                Texto = xTexto;
                Refresh = 0;
            }
            public Linha(int xTela, int xNro, string xTexto, Orientacao xAlinhamento)
            {
                Tela = xTela;
                Nro = xNro;
                Texto = xTexto;
                Refresh = 0;
                Alinhamento = xAlinhamento;
            }

            public int Tela { get; set; }
            public int Nro { get; set; }
            public int Refresh { get; set; }
            public Orientacao Alinhamento { get; set; }
            public string Texto { get; set; } = string.Empty;
            public DateTime UltimaAtualizacao = DateTime.MinValue;
        }
        private class Posicao
        {
            public Posicao(int xTela, int xLinha, int xColuna)
            {
                Tela = xTela;
                Linha = xLinha;
                Coluna = xColuna;
            }
            public int Tela { get; set; }
            public int Linha { get; set; } = 1;
            public int Coluna { get; set; } = 1;
        }
        private void EscreverDisplay(int xTela, int xLinha, string xTexto, Orientacao xAlinhamento = Orientacao.Direita)
        {
            this.TelaAtual = xTela;
            xTexto = xTexto.RetiraAcentos();
            // Environment.NewLine is replaced first, so a CR LF pair becomes one " - " separator
            // instead of two.
            xTexto = xTexto.Replace(Environment.NewLine, " - ").Replace("\n", " - ").Replace("\r", " - ");
            if (xLinha > -1 && xLinha < 3)
            {
                if (xLinha == 0)
                {
                    EscreverDisplay(xTela, 1, Converte.CString(xTexto, xDisplay.getColunas()), xAlinhamento);
                    var textol2 = string.Empty;
                    if (xTexto.Length > xDisplay.getColunas())
                    {
                        textol2 = xTexto.Substring(xDisplay.getColunas());
                    }
                    EscreverDisplay(xTela, 2, textol2, xAlinhamento);
                }
                else
                {
                    var cursor = this.getCursor(xTela);
                    if (cursor == null)
                    {
                        Cursores.Add(new Posicao(xTela, xLinha, xDisplay.getColunas()));
                        cursor = this.getCursor(xTela);
                    }

                    // '_' marks the cursor, and longer text is cut to a window of exactly the
                    // column count that keeps the marker visible. With 40 columns meio is 20, and
                    // for 60 characters the window start depends on the marker. It starts at 20
                    // when '_' is last, at Math.Min(35 - 20, 20) = 15 when '_' is at index 35, at
                    // 0 when it is at index 10, and at 20 when it is at index 20.
                    if (xTexto.Contains("_") && xTexto.Length > xDisplay.getColunas())
                    {

                        var posicao = xTexto.IndexOf("_");
                        if (posicao == xTexto.Length - 1)
                        {
                            xTexto = xTexto.Substring(xTexto.Length - xDisplay.getColunas(), xDisplay.getColunas());
                        }
                        else
                        {
                            var meio = xDisplay.getColunas() / 2;
                            if (posicao > meio)
                            {
                                xTexto = xTexto.Substring(Math.Min(posicao - meio, xTexto.Length - xDisplay.getColunas()), xDisplay.getColunas());
                            }
                            else if (posicao < meio)
                            {
                                xTexto = xTexto.Substring(0, xDisplay.getColunas());
                            }
                            else
                            {
                                xTexto = xTexto.Substring(xTexto.Length - xDisplay.getColunas(), xDisplay.getColunas());
                            }
                        }
                    }
                    else if (!xTexto.Contains("_") && xTexto.Length > xDisplay.getColunas())
                    {
                        // Long text without a marker is kept whole for scrolling, and the six
                        // spaces separate its end from its start as RetornaLinha rotates it.
                        xTexto = xTexto + "      ";
                    }

                    // Shorter text is aligned within the column width by Alinhamento.Alinha, with
                    // spaces as filler.
                    if (xTexto.Length < xDisplay.getColunas())
                    {
                        xTexto = Alinhamento.Alinha(xAlinhamento, xTexto, xDisplay.getColunas(), " ");
                    }
                    if (cursor != null && xTexto.Contains("_"))
                    {
                        cursor.Linha = xLinha;
                        // Records the 1-based column of the first '_'; the latest write containing
                        // a marker decides the screen's cursor.
                        cursor.Coluna = xTexto.IndexOf("_") + 1;
                    }
                    var line = getLinha(xTela, xLinha);

                    // Only a real change resets Refresh; rewriting the same text does not force a
                    // repaint. The background loop takes the same lock to paint a line and count
                    // it painted, so a text stored meanwhile is not counted as painted.
                    lock (Linhas)
                    if (line.Texto != xTexto)
                    {
                        line.Texto = xTexto;
                        line.Refresh = 0;
                    }
                }
                this.TelaAtual = xTela;
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Only updates the stored cursor, and the painting loop later positions the device. The
        /// loop resets the cursor to (1, 1) while neither current line contains '_'.
        /// </summary>
        public void Posicionar(int xTela, int xLinha, int xColuna)
        {
            var cursor = this.getCursor(xTela);
            if (cursor != null)
            {
                cursor.Linha = xLinha;
                cursor.Coluna = xColuna;
            }
            else
            {
                Cursores.Add(new Posicao(xTela, xLinha, xColuna));
            }
        }
        private void ThreadDisplay()
        {
            // Turns on the TorleRix log switch, so each pass below writes its trace entries.
            TorleRix.Util.Log.HabilitarLog = true;

            while (this.xDisplay.IsAtivo())
            {
                TorleRix.Util.Log.SalvarLogDia("ThreadDisplay", "Inicio do While");
                try
                {
                    var linha1 = this.getLinha(this.TelaAtual, 1);
                    var linha2 = this.getLinha(this.TelaAtual, 2);
                    var cursor = this.getCursor(this.TelaAtual);
                    TorleRix.Util.Log.SalvarLogDia("ThreadDisplay", "Not T55");
                    if (!linha1.Texto.Contains("_") && !linha2.Texto.Contains("_"))
                    {
                        cursor.Linha = 1;
                        cursor.Coluna = 1;
                    }

                    var p = ProcessarLinha(linha1, linha2);
                    if (!string.IsNullOrEmpty(p))
                    {
                        TorleRix.Util.Log.SalvarLogDia("ThreadDisplay", "LimparDisplay");

                        if (cursor.Linha == 1 && cursor.Coluna == 1)
                        {
                            cursor.Linha = 2;
                            cursor.Coluna = this.xDisplay.getColunas();
                        }

                        int linha = cursor.Linha;
                        int coluna = cursor.Coluna;
                        if (coluna > 0)
                        {
                            coluna = coluna - 1;
                        }

                        // Rotates the joined text so that it starts with the character for the
                        // cursor cell. With 40 columns and the cursor at (2, 40), coluna becomes
                        // 39 and index = 40 * 1 + 39 = 79. An 80-character p then becomes its last
                        // character followed by the first 79, written from (2, 40).
                        int index = (this.xDisplay.getColunas() * (linha - 1)) + coluna;
                        p = p.Substring(index) + p.Substring(0, index);

                        TorleRix.Util.Log.SalvarLogDia("ThreadDisplay", "PosicionarCursor");
                        xDisplay.Posicionar(cursor.Linha, cursor.Coluna);

                        TorleRix.Util.Log.SalvarLogDia("ThreadDisplay", "Escrever");
                        xDisplay.Escrever(p);
                    }
                    // Scrolling lines get an extra 300 ms, so each one-character shift takes about
                    // 400 ms plus the write.
                    if (linha1.Texto.Length > this.xDisplay.getColunas() || linha2.Texto.Length > this.xDisplay.getColunas())
                    {
                        Thread.Sleep(300);
                    }
                    Thread.Sleep(100);
                }
                catch (Exception)
                {
                    // Any failure, including one from the device, pauses ten seconds before the
                    // loop checks IsAtivo again.
                    Thread.Sleep(10000);              
                }
                TorleRix.Util.Log.SalvarLogDia("ThreadDisplay", "Fim de While");
            }
        }
        /// <summary>
        /// Returns empty when both lines were painted since their last change, so the loop skips
        /// the write. Otherwise both lines are rendered under the cache lock, which also advances
        /// their Refresh counters.
        /// </summary>
        private string ProcessarLinha(Linha l1, Linha l2)
        {
            if (l1.Refresh > 0 && l2.Refresh > 0)
            {
                return string.Empty;
            }
            lock (Linhas)
            return string.Empty + this.RetornaLinha(l1) + this.RetornaLinha(l2);

        }

        /// <summary>
        /// Renders one line at display width and advances its scroll state, and an empty line
        /// yields AlinhaCentro blanks. A long line without a marker returns its first columns and
        /// stores itself rotated left by one. With 4 columns, "ABCDEF" returns "ABCD" and is stored
        /// as "BCDEFA". Markers show as spaces.
        /// </summary>
        private string RetornaLinha(Linha linha)
        {
            var textos = Alinhamento.AlinhaCentro(" ", " ", xDisplay.getColunas());
            if (!string.IsNullOrEmpty(linha.Texto))
            {
                textos = linha.Texto;
                if (!textos.Contains("_") && textos.Length > xDisplay.getColunas())
                {
                    linha.Texto = textos.Substring(1) + textos.Substring(0, 1);
                    textos = textos.Substring(0, xDisplay.getColunas());
                }
                textos = textos.Replace("_", " ");
            }
            // Lines longer than the display return to 0 at once, so ProcessarLinha never skips
            // them.
            linha.Refresh++;
            if (linha.Texto.Length > xDisplay.getColunas() && linha.Refresh >= 1)
            {
                linha.Refresh = 0;
            }
            return textos;
        }

        /// <summary>
        /// Paints one line directly to the device. It repaints when Refresh is below 1 or more than
        /// 5 seconds have passed since the last paint, and writes blanks for empty text. Long
        /// unmarked text scrolls one character per call with a 400 ms pause.
        /// </summary>
        private void ProcessarLinha(Linha linha)
        {
            if (linha != null)
            {
                if (linha.UltimaAtualizacao.AddSeconds(5) < DateTime.Now)
                {
                    linha.Refresh = 0;
                }
                if (linha.Refresh < 1)
                {
                    if (string.IsNullOrEmpty(linha.Texto))
                    {
                        xDisplay.Posicionar(linha.Nro, 1);
                        xDisplay.Escrever(Alinhamento.AlinhaCentro(" ", " ", xDisplay.getColunas()));
                        Thread.Sleep(200);
                    }
                    if (!string.IsNullOrEmpty(linha.Texto))
                    {
                        var textos = linha.Texto;
                        if (!textos.Contains("_") && textos.Length > xDisplay.getColunas())
                        {
                            linha.Texto = textos.Substring(1) + textos.Substring(0, 1);
                            textos = textos.Substring(0, xDisplay.getColunas());
                            Thread.Sleep(400);
                        }
                        textos = textos.Replace("_", " ");
                        xDisplay.Posicionar(linha.Nro, 1);
                        xDisplay.Escrever(textos);
                        Thread.Sleep(100);
                    }
                    linha.Refresh++;

                    linha.UltimaAtualizacao = DateTime.Now;
                    if (linha.Texto.Length > xDisplay.getColunas() && linha.Refresh >= 1)
                    {
                        linha.Refresh = 0;
                    }
                }

            }
        }

        #endregion
        #region Métodos Públicos

        /// <summary>
        /// Case-insensitive through ToUpper. Any name outside the six listed maps to Nenhum, and a
        /// null argument throws NullReferenceException.
        /// </summary>
        public TpModeloDisplay RetModeloDisplay(string xMod)
        {
            switch (xMod.ToUpper())
            {
                case "GERTECSERIAL":
                    {
                        return TpModeloDisplay.GertecSerial;
                    }

                case "GERTECTECLADO":
                    {
                        return TpModeloDisplay.GertecTeclado;
                    }
                case "GERTECTECLADOT55":
                    {
                        return TpModeloDisplay.GertecTecladoT55;
                    }
                case "KEYTECTECLADO":
                    {
                        return TpModeloDisplay.KeytecTeclado;
                    }
                case "SMAKTECLADO":
                    {
                        return TpModeloDisplay.SmakTeclado;
                    }
                case "SMAKUSB":
                    {
                        return TpModeloDisplay.SmakUsb;
                    }
                default:
                    {
                        return TpModeloDisplay.Nenhum;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the back end from ModeloDisplay, first deactivating a previous one that is
        /// still active. The new back end is activated with this object's port settings. A painting
        /// thread starts only when the model is not Nenhum and the device reports active
        /// afterwards.
        /// </summary>
        public void Ativar()
        {
            this.RetNumero = 0;
            this.RetTexto = "Display Inicializado com Sucesso.";
            try
            {
                if (this.xDisplay != null && this.xDisplay.IsAtivo()) this.xDisplay.Desativar();
                if (modelodisplay == TpModeloDisplay.GertecTecladoT55)
                {
                    this.xDisplay = new Tec55Display();
                }
                else if (modelodisplay == TpModeloDisplay.SmakUsb)
                {
                    this.xDisplay = new SmakUSBDisplay();
                }
                else if (modelodisplay == TpModeloDisplay.Nenhum)
                {
                    this.xDisplay = new JalviVan.Dispositivos.Display.Devices.ACBR.NenhumDisplay();
                }
                else
                {
                    this.xDisplay = new JalviVan.Dispositivos.Display.Devices.ACBR.AcbrDisplay();
                }

                this.xDisplay.Ativar(modelodisplay, this.Porta, this.Baud, this.StopBit, this.Parity, this.DataBits);
                if (modelodisplay != TpModeloDisplay.Nenhum && this.xDisplay.IsAtivo())
                {
                    if (this.xGerenciar != null)
                    {
                        try
                        {
                            // Any exception from aborting the previous thread is ignored, and its
                            // reference is dropped before the new thread starts.
                            this.xGerenciar.Abort();
                        }
                        catch
                        {
                        }
                        this.xGerenciar = null;
                    }
                    this.xGerenciar = new Thread(() => { this.ThreadDisplay(); })
                    {
                        Name = "PreencherDisplay"
                    };
                    this.xGerenciar.Start();
                }
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
        }

        public void Desativar()
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;
            try
            {
                // Only clears the back end's active state, and the painting thread ends on its
                // next IsAtivo check. Without a back end nothing happens and RetNumero stays 0.
                if (this.xDisplay?.IsAtivo() ?? false)
                {
                    this.xDisplay.Desativar();
                }
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
        }

        /// <summary>
        /// Nenhum reports Desativado without touching the device; otherwise one activation attempt
        /// is made if needed. Ativo resets RetNumero and RetTexto, so an activation error shows
        /// only as Status Problemas.
        /// </summary>
        public void AtualizarStatus()
        {
            try
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;
                if (ModeloDisplay == TpModeloDisplay.Nenhum)
                {
                    this.Status = TpStatus.Desativado;
                    return;
                }

                if (!this.Ativo())
                {
                    this.Ativar();
                }
                if (!this.Ativo())
                {
                    this.Status = TpStatus.Problemas;
                }
                else
                {
                    this.Status = TpStatus.Ativado;
                }
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
        }

        public bool Ativo()
        {
            try
            {
                {
                    this.RetNumero = 0;
                    this.RetTexto = string.Empty;
                    return this.xDisplay?.IsAtivo() ?? false;
                }
            }
            catch (ACBrFramework.ACBrException e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
                return false;
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
                return false;
            }
        }

        public void LimparTela()
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;
            try
            {
                if (this.xDisplay?.IsAtivo() ?? false)
                {
                    this.EscreverDisplay(0, 1, "");
                    this.EscreverDisplay(0, 2, "");
                }
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
        }

        public void LimparLinha(int xLinha, int xTela = 0)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;
            try
            {
                {
                    if (this.xDisplay?.IsAtivo() ?? false)
                    {
                        this.EscreverDisplay(xTela, xLinha, "");
                    }
                }
            }
            catch (ACBrFramework.ACBrException e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
        }

        /// <summary>
        /// Default alignment here is Esquerda, unlike EscreverDisplay's Direita. While the display
        /// is inactive the text is dropped rather than cached, and RetNumero stays 0.
        /// </summary>
        public void EscreverLinha(string xTexto, int xLinha, Orientacao xAlinhamento = Orientacao.Esquerda, int xTela = 0)
        {
            xTexto = xTexto.RetiraAcentos();
            this.RetNumero = 0;
            this.RetTexto = string.Empty;
            try
            {
                {
                    if (this.xDisplay?.IsAtivo() ?? false)
                    {
                        this.EscreverDisplay(xTela, xLinha, xTexto, xAlinhamento);
                    }
                }
            }
            catch (ACBrFramework.ACBrException e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
            catch (Exception e)
            {
                this.RetNumero = 1;
                this.RetTexto = e.Message;
            }
        }

        #endregion Métodos Públicos
    }
}
