/*
 * Holds the background threads of the e-commerce session in static fields. One thread loops to
 * reopen the store, and another sleeps until the token expires and then renews it. It also holds
 * public fields for the sound and order-status threads and their flags, which this class only
 * aborts and resets. Each worker clears its own field only while that field still points to it, so
 * a thread that has replaced it is kept. After a failure a worker restarts itself unless
 * Registro_PararThreadSession has set ThreadParalisada, which also aborts every thread and clears
 * its field.
 */
using TorleRix.Util;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Estrutura.Models.InterfaceModels;
using System;
using System.Threading;

namespace JalviVan.Ecommerce.Controls.Ecommerce
{
    public static class EcommerceThreadsSession
    {
        /// <summary>
        /// Public so code outside this class can assign it; here it is only aborted and set to
        /// null.
        /// </summary>
        public static Thread ThreadInicialEcommerce = null;
        public static Thread ThreadConfigEcommerce = null;
        static Thread ThreadManterLojaAberta = null;
        static Thread ThreadAgendamentoGeracaoToken = null;
        /// <summary>
        /// Set by Registro_PararThreadSession; while it is false, the store and token workers start
        /// a new thread of themselves after an exception.
        /// </summary>
        static bool ThreadParalisada = false;
        public static Thread ThreadSom = null;
        public static bool IsActiveThreadSom = false;
        public static int CountConsultaPedidoStatus = 0;
        public static Thread ThreadConsultaPedidosStatus = null;
        public static bool IsActivceConsultaPedidosStatus = false;




        /// <summary>
        /// Each Abort sits in its own try, so an error on one thread does not skip the others.
        /// </summary>
        public static void Registro_PararThreadSession()
        {
            try
            {
                try
                {
                    if (ThreadConfigEcommerce != null)
                    {
                        ThreadConfigEcommerce.Abort();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (ThreadInicialEcommerce != null)
                    {
                        ThreadInicialEcommerce.Abort();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (ThreadManterLojaAberta != null)
                    {
                        ThreadManterLojaAberta.Abort();
                    }
                }
                catch (Exception) { }


                try
                {
                    if (ThreadAgendamentoGeracaoToken != null)
                    {
                        ThreadAgendamentoGeracaoToken.Abort();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (ThreadSom != null)
                    {
                        ThreadSom.Abort();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (ThreadConsultaPedidosStatus != null)
                    {
                        ThreadConsultaPedidosStatus.Abort();
                    }
                }
                catch (Exception) { }

            }
            catch (Exception) { }
            // The fields are cleared after the aborts, so the store loop, which runs only while
            // its field is non-null, also ends if the Abort did not stop it.
            ThreadConfigEcommerce = null;
            ThreadInicialEcommerce = null;
            ThreadSom = null;
            ThreadConsultaPedidosStatus = null;

            ThreadManterLojaAberta = null;
            ThreadAgendamentoGeracaoToken = null;
            ThreadParalisada = true;
            IsActiveThreadSom = false;
            IsActivceConsultaPedidosStatus = false;

        }

        /// <summary>
        /// The Abort is skipped when the token thread itself calls this, so it does not abort its
        /// own caller. The field is cleared either way, and the stop is logged even after an error.
        /// </summary>
        public static void Registro_PararThreadToken()
        {

            try
            {
                if (ThreadAgendamentoGeracaoToken != null)
                {
                    if (ThreadAgendamentoGeracaoToken != Thread.CurrentThread)
                    {
                        ThreadAgendamentoGeracaoToken.Abort();
                    }
                    ThreadAgendamentoGeracaoToken = null;
                }
            }
            catch (Exception ex) { SessionEcommerce.LogEcommerce(ex, nameof(Registro_PararThreadToken)); }
            SessionEcommerce.LogEcommerce($"{nameof(Registro_PararThreadToken)} Status:Parada");
        }

        /// <summary>
        /// Starts only when no store thread is recorded. Each cycle sleeps
        /// TimeThreadAgendamentoAbrirLoja, then retries Registro_AbrirLoja until it succeeds.
        /// </summary>
        public static void Registro_Func_Thread_Loja()
        {
            if (ThreadManterLojaAberta == null)
            {
                ThreadManterLojaAberta = new Thread(() =>
                {
                    try
                    {
                        var qtdErroEmSequencia = 0;
                        // The loop ends once the field is cleared, for example by
                        // Registro_PararThreadSession.
                        while (ThreadManterLojaAberta != null)
                        {
                            Thread.Sleep(ControllerEcommerceThreads.TimeThreadAgendamentoAbrirLoja);

                            bool lojaAberta = false;
                            while (!lojaAberta)
                            {
                                try
                                {
                                    SessionEcommerce.ECommerce.IntegracaoEcommerce.LojaService.Registro_AbrirLoja(SessionEcommerce.ECommerce.LojaServico.Id.Value);
                                    qtdErroEmSequencia = 0;
                                    lojaAberta = true;
                                }
                                catch (Exception ex)
                                {
                                    qtdErroEmSequencia++;
                                    SessionEcommerce.LogEcommerce(ex, $"2 {nameof(Registro_Func_Thread_Loja)}");
                                    // Each failure waits 30 s. The sixth failure in a row, after
                                    // its wait (about 3 minutes in total), requests a new token
                                    // and resets the counter, so the next renewal comes after six
                                    // more failures.
                                    Thread.Sleep(Converte.ToInt(TimeSpan.FromSeconds(30).TotalMilliseconds));
                                    if (qtdErroEmSequencia >= 6)
                                    {
                                        SessionEcommerce.ECommerce.IntegracaoEcommerce.Registro_GerarToken(null);
                                        qtdErroEmSequencia = 0;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This is reached when code outside the inner catch throws, such as
                        // Registro_GerarToken; the thread then restarts itself below.
                        SessionEcommerce.LogEcommerce(ex, $"1 {nameof(Registro_Func_Thread_Loja)}");
                    }
                    // The field is cleared only if it still points to this thread, so the
                    // recursive call's null check passes and a new thread starts. If another
                    // thread has already replaced it, the call does nothing.
                    if (!ThreadParalisada)
                    {
                        if (ThreadManterLojaAberta == Thread.CurrentThread)
                        {
                            ThreadManterLojaAberta = null;
                        }
                        Registro_Func_Thread_Loja();
                    }
                });
                ThreadManterLojaAberta.Name = nameof(ThreadManterLojaAberta);
                ThreadManterLojaAberta.Start();
            }
        }

        /// <summary>
        /// A null token means: read the stored token and replace any existing scheduler without
        /// aborting the caller. A given token is scheduled only when no scheduler exists. No thread
        /// is started for a token that has already expired.
        /// </summary>
        public static void Registro_Func_Thread_Token(ITokenZenlenex token)
        {
            if (token == null)
            {
                token = SessionEcommerce.ECommerce.Registro_Ler_Token();
                if (ThreadAgendamentoGeracaoToken != null && ThreadAgendamentoGeracaoToken != Thread.CurrentThread)
                {
                    ThreadAgendamentoGeracaoToken.Abort();
                }
                ThreadAgendamentoGeracaoToken = null;
            }
            if (ThreadAgendamentoGeracaoToken == null && token.ExpirationDate > DateTime.Now)
            {
                ThreadAgendamentoGeracaoToken = new Thread(() =>
                {
                    try
                    {
                        try
                        {
                            // The sleep is the time left until expiry; for example, expiry 90 s
                            // away gives 90000 ms.
                            var tempo = (token.ExpirationDate - DateTime.Now).TotalMilliseconds;
                            Thread.Sleep(Converte.ToInt(tempo));

                            SessionEcommerce.ECommerce.IntegracaoEcommerce.Registro_GerarToken(null);

                            SessionEcommerce.LogEcommerce($"{nameof(Registro_Func_Thread_Token)} ToKen gerado");
                            // The field is cleared only if it still refers to this thread; the
                            // return skips the restart.
                            if (ThreadAgendamentoGeracaoToken == Thread.CurrentThread)
                            {
                                ThreadAgendamentoGeracaoToken = null;
                            }
                            return;
                        }
                        catch (Exception ex)
                        {
                            SessionEcommerce.LogEcommerce(ex, nameof(Registro_Func_Thread_Token));
                        }
                        // This restart rereads the stored token. Because the field still points to
                        // this thread, the null-token path clears it without aborting and
                        // schedules a new thread.
                        if (!ThreadParalisada)
                        {
                            Registro_Func_Thread_Token(null);
                        }
                    }
                    catch (Exception ex)
                    {
                        SessionEcommerce.LogEcommerce(ex, $"1 {nameof(Registro_Func_Thread_Loja)}");
                    }
                });
                ThreadAgendamentoGeracaoToken.Name = nameof(ThreadAgendamentoGeracaoToken);
                ThreadAgendamentoGeracaoToken.Start();
            }
        }

    }
}
