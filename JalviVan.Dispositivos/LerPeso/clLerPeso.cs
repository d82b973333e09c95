/*
 * Wraps an ACBr scale driver. A model name string maps to TpModeloBal. Ativar maps that to ACBr's
 * ModeloBal, builds a new driver, applies the port and serial settings and opens it, after which
 * PegarPeso reads a weight as a decimal. Every public method clears RetNumero and RetTexto first
 * and, on failure, sets 1 and the exception message rather than throwing, so a returned 0 weight
 * or false must be checked against RetNumero. AtualizarStatus opens the scale on demand and
 * records the outcome in Status.
 */
using TorleRix.Util;
using System;
using ACBr = ACBrFramework;
using ACBrBAL = ACBrFramework.BAL;

namespace JalviVan.Dispositivos.LerPeso
{
    public class clLerPeso : clPropriedades
    {
        #region Enum

        public enum TpModeloBal
        {
            Nenhum,
            Filizola,
            Toledo,
            Toledo2180,
            Urano,
            LucasTec,
            Magna,
            Digitron,
            Magellan,
            UranoPOP
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// The enum default is Nenhum, so AtualizarStatus reports Desativado until a model is set;
        /// Ativar itself does not check the model and passes ACBr's Nenhum through.
        /// </summary>
        private TpModeloBal modelobalanca = new TpModeloBal();
        public TpModeloBal ModeloBalanca
        {
            get { return modelobalanca; }
            set
            {
                try
                {
                    modelobalanca = value;
                }
                catch
                {
                    modelobalanca = TpModeloBal.Toledo;
                }
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Matches case-insensitively by upper-casing the input, so "toledo2180" gives Toledo2180;
        /// any unlisted text gives Nenhum. A null argument throws, because ToUpper is called on it.
        /// </summary>
        public TpModeloBal RetModeloBalanca(string xDescModelo)
        {
            switch (xDescModelo.ToUpper())
            {
                case "FILIZOLA":
                    return TpModeloBal.Filizola;
                case "TOLEDO":
                    return TpModeloBal.Toledo;
                case "TOLEDO2180":
                    return TpModeloBal.Toledo2180;
                case "URANO":
                    return TpModeloBal.Urano;
                case "LUCASTEC":
                    return TpModeloBal.LucasTec;
                case "MAGNA":
                    return TpModeloBal.Magna;
                case "DIGITRON":
                    return TpModeloBal.Digitron;
                case "MAGELLAN":
                    return TpModeloBal.Magellan;
                case "URANOPOP":
                    return TpModeloBal.UranoPOP;
                default:
                    return TpModeloBal.Nenhum;
            }
        }

        /// <summary>
        /// Shares its name with the public overload but is chosen by argument type; translates this
        /// class's enum to ACBr's member for member, with Nenhum and any unlisted value becoming
        /// ACBr's Nenhum.
        /// </summary>
        private ACBrBAL.ModeloBal RetModeloBalanca(TpModeloBal xModeloBal)
        {
            switch (xModeloBal)
            {
                case TpModeloBal.Digitron:
                    return ACBrBAL.ModeloBal.Digitron;
                case TpModeloBal.Filizola:
                    return ACBrBAL.ModeloBal.Filizola;
                case TpModeloBal.LucasTec:
                    return ACBrBAL.ModeloBal.LucasTec;
                case TpModeloBal.Magellan:
                    return ACBrBAL.ModeloBal.Magellan;
                case TpModeloBal.Magna:
                    return ACBrBAL.ModeloBal.Magna;
                case TpModeloBal.Toledo:
                    return ACBrBAL.ModeloBal.Toledo;
                case TpModeloBal.Toledo2180:
                    return ACBrBAL.ModeloBal.Toledo2180;
                case TpModeloBal.Urano:
                    return ACBrBAL.ModeloBal.Urano;
                case TpModeloBal.UranoPOP:
                    return ACBrBAL.ModeloBal.UranoPOP;
                default:
                    return ACBrBAL.ModeloBal.Nenhum;
            }
        }

        /// <summary>
        /// Builds a fresh driver object on every call, so settings changed since the last
        /// activation take effect. An active old instance is deactivated before it is replaced.
        /// </summary>
        public void Ativar()
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            try
            {
                if (xBal != null && xBal.Ativo) xBal.Desativar();
                xBal = new ACBrBAL.ACBrBAL();

                ///Definir Parametros ///
                xBal.Modelo = this.RetModeloBalanca(this.ModeloBalanca);
                // The port goes to both the driver and its Device, and baud, parity, data bits and
                // stop bits are translated by the Ret helpers before being applied.
                xBal.Porta = this.Porta;
                xBal.Device.Porta = this.Porta;
                xBal.Device.Baud = this.RetBaud(this.Baud);
                xBal.Device.Parity = this.RetParity(this.Parity);
                xBal.Device.DataBits = this.RetDataBits(this.DataBits);
                xBal.Device.StopBits = this.RetStopBits(this.StopBit);

                // If opening fails, the new driver still stays in xBal, and later Ativo, Desativar
                // and PegarPeso calls go to it.
                xBal.Ativar();
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
                return;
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

                // xBal is never null here: the field starts with an instance and Ativar only
                // replaces it with another.
                return xBal.Ativo;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;

                return false;
            }
        }

        public void Desativar()
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            try
            {
                // Only an open driver is closed; the instance is kept, and the next Ativar
                // replaces it.
                if (xBal.Ativo)
                {
                    xBal.Desativar();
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

        public decimal PegarPeso()
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            try
            {
                // Passes 3000 to LePeso and converts its result with Converte.CDecimal using 3.
                // Every failure path returns 0 with RetNumero 1, so a zero reading is an error
                // only when RetNumero says so.
                return Converte.CDecimal(xBal.LePeso(3000), 3);
            }
            catch (AccessViolationException ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return 0;
            }
            catch (ACBr.ACBrException exAcbr)
            {
                RetNumero = 1;
                RetTexto = exAcbr.Message;
                return 0;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return 0;
            }
        }

        public void AtualizarStatus()
        {
            try
            {
                RetNumero = 0;
                RetTexto = String.Empty;

                if (ModeloBalanca == TpModeloBal.Nenhum)
                {
                    Status = TpStatus.Desativado;
                    return;
                }

                // Because Ativar rebuilds the driver, each call made while the scale is closed
                // creates and opens a fresh instance with the current settings. Ativo resets
                // RetNumero, so the final Ativo result, not an earlier Ativar error, decides
                // between Problemas and Ativado.
                if (!Ativo()) Ativar();

                if (!Ativo()) Status = TpStatus.Problemas;
                else
                {
                    if (RetNumero == 1)
                    {
                        Status = TpStatus.Problemas;
                        return;
                    }
                    Status = TpStatus.Ativado;
                }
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

        #endregion

        #region Instance
        /// <summary>
        /// This starting instance is used by Ativo, Desativar and PegarPeso until the first Ativar,
        /// which discards it for a new one.
        /// </summary>
        private ACBrBAL.ACBrBAL xBal = new ACBrBAL.ACBrBAL();
        #endregion
    }
}
