/*
 * Wraps an ACBr barcode reader. Ativar copies this object's serial settings into one long-lived
 * driver, opens it and hooks its read event. Each read is buffered until a line break arrives,
 * then split on ';' and handed to onEfetuouLeitura subscribers. Every public method clears
 * RetNumero and RetTexto first and, on failure, sets them to 1 and the exception message instead
 * of throwing, so callers check them after each call. AtualizarStatus activates the reader on
 * demand and turns the outcome into Status.
 */
using TorleRix.Util;
using System;
using System.Linq;
using ACBr = ACBrFramework;
using ACBrLCB = ACBrFramework.LCB;

namespace JalviVan.Dispositivos.LerCod
{
    public class clLerCod : clPropriedades
    {
        #region Delegates, Enuns
        public enum TpModeloLeitor
        {
            Nenhum,
            Serial,
        }
        /// <summary>
        /// Receives one cleaned code per call; several calls can follow a single driver read when
        /// the buffer holds more than one ';'-separated code.
        /// </summary>
        public delegate void EfetuouLeitura(string xLeitura);

        #endregion

        #region Propriedades

        /// <summary>
        /// new TpModeloLeitor() is the enum default, Nenhum, so Ativar does nothing and
        /// AtualizarStatus reports Desativado until a model is assigned.
        /// </summary>
        private TpModeloLeitor modeloleitor = new TpModeloLeitor();
        public TpModeloLeitor ModeloLeitor
        {
            get { return modeloleitor; }
            set
            {
                try
                {
                    modeloleitor = value;
                }
                catch
                {
                    modeloleitor = TpModeloLeitor.Nenhum;
                }
            }
        }

        #endregion

        #region Eventos
        public event EfetuouLeitura onEfetuouLeitura;
        /// <summary>
        /// Runs on each driver read event. Reads are buffered only while someone is subscribed.
        /// RetNumero is checked right after UltimaLeitura, which resets it, so a failed read
        /// appends nothing and leaves earlier text waiting.
        /// </summary>
        private void xLC_OnLeCodigo(object sender, EventArgs e)
        {
            try
            {
                if (onEfetuouLeitura != null)
                {
                    leituraCod += UltimaLeitura();
                    if (RetNumero == 0)
                    {
                        // Nothing is delivered until the buffer holds CR or LF. Example: reads
                        // "123;45" then "6\r\n" buffer to "123;456\r\n", which splits into "123"
                        // and "456\r\n". A line break is itself non-empty text, so the split
                        // yields at least one part and the buffer is always emptied.
                        if (leituraCod.Contains("\n") || leituraCod.Contains("\r"))
                        {
                            string[] xCodigos = leituraCod.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string xCodigo in xCodigos)
                            {
                                // Each ';' part is cleaned and delivered on its own, in order.
                                string xLeitura = ZenlenexXml.LimpaString(xCodigo);
                                // The buffer is emptied before the subscriber runs; if a
                                // subscriber throws, the catch records the error and the remaining
                                // parts of that split are not delivered.
                                leituraCod = "";
                                this.onEfetuouLeitura(xLeitura);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }
        #endregion

        #region Metodos

        public void Ativar()
        {
            RetNumero = 0;
            RetTexto = String.Empty;
            try
            {
                if (this.ModeloLeitor == TpModeloLeitor.Nenhum) return;

                // The port goes to both the driver and its Device; parity, data bits and stop bits
                // are translated by the RetDataBits, RetParity and RetStopBits helpers.
                xLeitor.Porta = this.Porta;
                xLeitor.Device.Porta = this.Porta;
                xLeitor.Device.DataBits = this.RetDataBits(this.DataBits);
                xLeitor.Device.Parity = this.RetParity(this.Parity);
                xLeitor.Device.StopBits = this.RetStopBits(this.StopBit);


                xLeitor.Ativar();
                // The handler is subscribed only after a successful Ativar, once however often
                // Ativar is called.
                xLeitor.OnLeCodigo -= new EventHandler<EventArgs>(this.xLC_OnLeCodigo);
                xLeitor.OnLeCodigo += new EventHandler<EventArgs>(this.xLC_OnLeCodigo);
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        public void Desativar()
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            try
            {
                // Only an open driver is closed; the event handler stays attached.
                if (xLeitor.Ativo)
                {
                    xLeitor.Desativar();
                }
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        public bool Ativo()
        {
            try
            {
                RetNumero = 0;
                RetTexto = String.Empty;

                return xLeitor.Ativo;
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
                return false;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }
        }

        public void AtualizarStatus()
        {
            try
            {
                RetNumero = 0;
                RetTexto = String.Empty;

                if (ModeloLeitor == TpModeloLeitor.Nenhum)
                {
                    Status = TpStatus.Desativado;
                    return;
                }

                // Ativo resets RetNumero, so after a failed Ativar the second Ativo call
                // overwrites the error code and Status carries the result. Example: model Serial
                // with a port that cannot open gives Ativo false, Ativar fails, Ativo false again,
                // Status = Problemas.
                if (!Ativo()) Ativar();
                if (!Ativo()) Status = TpStatus.Problemas;
                else Status = TpStatus.Ativado;
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
                Status = TpStatus.Problemas;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        public string UltimaLeitura()
        {
            RetNumero = 0;
            RetTexto = String.Empty;
            try
            {
                return xLeitor.UltimoCodigo;
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
                return String.Empty;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return String.Empty;
            }
        }
        #endregion

        #region Instance
        /// <summary>
        /// One driver instance serves the whole lifetime of this object; Ativar reconfigures and
        /// reopens it rather than replacing it.
        /// </summary>
        private ACBrLCB.ACBrLCB xLeitor = new ACBrLCB.ACBrLCB();
        /// <summary>
        /// Accumulates partial reads until a line break completes them.
        /// </summary>
        private String leituraCod = "";
        #endregion
    }
}
