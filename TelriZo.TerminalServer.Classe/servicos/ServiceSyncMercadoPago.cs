/*
 * Queues preference data records in a shared static list and drains them on one background thread.
 * That thread sends the record at the head of the queue and removes it only when the send reports
 * success. Producers (CriarPreferencias, Registro_InserirPedido) add to the list under a lock on
 * it. ThreadSincroniza reads and removes under the same lock. Nothing is sent until StartThread
 * runs, and StopThread clears the flag so the loop ends after its current pass.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zenlenex_MercadoPago;
using Zenlenex_MercadoPago.Code.Model.Envio;
using TorleRix;
using Zenlenex_MercadoPago.Code;

namespace TelriZo.TerminalServer.Classe.servicos
{
    public class ServiceSyncMercadoPago
    {
        #region PROPRIETY STATIC
        public static Zenlenex_MercadoPago.Zenlenex_MercadoPago MercadoPago = new Zenlenex_MercadoPago.Zenlenex_MercadoPago();
        #endregion


        #region PROPRIETY PRIVATE
        /// <summary>
        /// Created once for the class, and Thread.Start throws on a thread that was already
        /// started, so a second StartThread call fails.
        /// </summary>
        private static Thread ThreadMercadoPago = new Thread(ThreadSincroniza);
        private static List<MercadoPago_ModelPreferenciaDados> ComandaPendente = new List<MercadoPago_ModelPreferenciaDados>();
        #endregion


        #region PROPRIETY PUBLIC
        public static bool ThreadLigada = false;
        public static int ComandaInicial = 0;
        public static int ComandaFinal   = 0;
        #endregion


        #region MÉTODOS PUBLICO

        public void CriarPreferencias()
        {
            // The range is inclusive: with ComandaInicial 1 and ComandaFinal 3 it adds three
            // records, and if ComandaFinal is below ComandaInicial it adds none.
            for (int i = ComandaInicial; i <= ComandaFinal; i++)
            {
                MercadoPago_ModelPreferenciaDados xDados = new MercadoPago_ModelPreferenciaDados();
                lock (ComandaPendente)
                    ComandaPendente.Add(xDados);
            }
        }

        public static void Registro_InserirPedido(int xIdPedido)
        {
            var xDados = new MercadoPago_ModelPreferenciaDados();
            lock (ComandaPendente)
                ComandaPendente.Add(xDados);
        }
        public static void StartThread()
        {
            ThreadLigada = true;
             ThreadMercadoPago.Start();
        }

        public static void StopThread()
        {   
            ThreadLigada = false;
        }

        public static void BuscaPedidosPagos()
        {
        }

        public static bool Registro_EnviarMP(MercadoPago_ModelPreferenciaDados xPedido)
        {
            bool status = true;

            return status;
        }

        public static void ThreadSincroniza()
        {            
            DateTime xTempoUltimaPesquisa = DateTime.MinValue;

            string xEndereco = MercadoPago.MercadoPago_Autorizacao("", "", "").Item1.Refresh_token;
            Uri xUri;
            // The returned value is opened in the default browser only when it parses as an
            // absolute http or https URI.
            if (Uri.TryCreate(xEndereco, UriKind.Absolute, out xUri)
                && (xUri.Scheme == Uri.UriSchemeHttps || xUri.Scheme == Uri.UriSchemeHttp))
                System.Diagnostics.Process.Start(xUri.AbsoluteUri);
            while (ThreadLigada)
            {
                MercadoPago_ModelPreferenciaDados xCabeca = null;
                // Peeks under the lock but sends outside it, so producers are not blocked during a
                // send. Only this thread removes items, so index 0 is still the same record
                // afterwards.
                lock (ComandaPendente)
                {
                    if (ComandaPendente.Count > 0)
                        xCabeca = ComandaPendente[0];
                }
                if (xCabeca != null)
                {
                    if (Registro_EnviarMP(xCabeca))
                        lock (ComandaPendente)
                            ComandaPendente.RemoveAt(0);
                }
                else if (xTempoUltimaPesquisa.AddMinutes(10) < DateTime.Now)
                {
                    xTempoUltimaPesquisa = DateTime.Now;
                }

                // The 100 ms pause caps draining at about ten records per second and bounds how
                // long StopThread takes to be noticed.
                Thread.Sleep(100);
            }
        }

        #endregion

    }
}
