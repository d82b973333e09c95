/*
 * Starts the Windows Forms microterminal server. Main first enforces the executable name and kills
 * matching processes in the same folder. It then upgrades stored user settings once, reads the
 * logging and startup-delay switches from the command line, and runs frmServer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorleRix.Util;
using TelriZo.TerminalServer.Microterminal.Properties;

namespace TelriZo.TerminalServer.Microterminal
{
    static class Program
    {
        public static bool xLog = false;
        private static bool xVerificarAtualizacao = true;

        private static void VerificarAtualizacoes()
        {
            string[] args = System.Environment.GetCommandLineArgs();
            var atualiza = RetornaArgumento("atualiza", args);
            if (atualiza != null)
            {
                xVerificarAtualizacao = Converte.CBool(atualiza);
            }
            var log = RetornaArgumento("log", args);
            if (log != null)
            {
                xLog = Converte.CBool(log);
            }

            Log.HabilitarLog = xLog;

            var primeiravez = RetornaArgumento("inicial", args);

            if (primeiravez != null)
            {
                // With the inicial switch present, whatever its value, startup waits five seconds
                // before the form is created.
                Thread.Sleep(5000);
            }            
        }


        /// <summary>
        /// Returns the value of the first name=value argument whose name matches arg exactly, or
        /// null. Splitting drops empty pieces and demands exactly two, so "a=b=c" and "a=" are
        /// skipped. A literal equals sign or space in a value is therefore written as -equals- or
        /// &amp;nbsp;, e.g. "nome=A&amp;nbsp;B" yields "A B".
        /// </summary>
        public static string RetornaArgumento(string arg, string[] args)
        {
            try
            {
                foreach (var a in args)
                {
                    var variavelvalor = a.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (variavelvalor.Length == 2 && variavelvalor[0] == arg)
                    {
                        return variavelvalor[1].Replace("-equals-", "=").Replace("&nbsp;", " ");
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        private static bool VerificarExecucoes()
        {
            string[] args = Environment.GetCommandLineArgs();
            var permitir = RetornaArgumento("verificarinstancias", args);
            // A verificarinstancias value that converts to false skips both the name check and the
            // process cleanup.
            if (permitir != null && !Converte.CBool(Converte.CInt(permitir)))
                return true;


            var currentProcess = Process.GetCurrentProcess();

            if (!(currentProcess.MainModule.FileName.Contains("TelriZo.TerminalServer.Microterminal.exe") || currentProcess.MainModule.FileName.Contains("TelriZo.TerminalServer.Microterminal.vshost.exe")))
            {                
                MessageBox.Show("O nome do executável deve ser obrigatoriamente 'TelriZo.TerminalServer.Microterminal.exe'", "Microterminal Server");
                Environment.Exit(0);
            }

            // Kills other processes whose name contains both substrings and whose executable lies
            // in this program's folder. A process whose module cannot be read or that cannot be
            // killed throws and is skipped.
            foreach (var p in Process.GetProcesses())
            {
                try
                {
                    if (p.Id != currentProcess.Id
                        && p.ProcessName.Contains("Zenlenex")
                        && p.ProcessName.Contains("Gertec")
                        && (Path.GetDirectoryName(p.MainModule.FileName) == Path.GetDirectoryName(currentProcess.MainModule.FileName)))
                    {
                        p.Kill();
                    }
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                if (!VerificarExecucoes())
                {
                    Environment.Exit(0);
                }

                // nova_atualizacao defaults to True, so Upgrade carries user settings over from
                // the previous installed version. The flag is then saved as false, so the copy
                // happens once.
                if (Settings.Default.nova_atualizacao == true)
                {
                    Settings.Default.Upgrade();
                    Settings.Default.nova_atualizacao = false;
                    Settings.Default.Save();
                }
                VerificarAtualizacoes();                    


                // Both calls must come before the first window is created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmServer());
            }
            catch (Exception ex)
            {
                // Any startup exception, or one escaping the form's message loop, is shown with
                // its stack trace, and Main then returns.
                MessageBox.Show("Erro de Execução do Microterminal. Favor enviar ao Suporte Técnico. \nDetalhe: " + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
