/*
 * Fetches white-label branding from a licensing URL: colours, name, images, icon and e-mail
 * settings. It keeps them in a Whitelabel folder under the current directory as Whitelabel.json
 * plus downloaded files. Get is the entry point and returns the cached config while its stored
 * update stamp matches the caller's. Otherwise it calls BuscarWhiteLabelLicenciamento, which waits
 * for the network, issues a blocking GET and downloads images and the icon. That method then
 * rewrites shortcuts, merges e-mail settings into configuracoesEmail.json and writes the cache
 * file last. Most helpers catch their own errors and return a fallback value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviVan.Fit.Classe.code.whitelabel.model;
using CyveLix.Recepcao.Code;
using System;
using System.Linq;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using TorleRix.Util;
using ImageMagick;
using System.Net;
using System.Drawing.Drawing2D;
using System.Threading;
using File = System.IO.File;

namespace JalviVan.Fit.Classe.code.whitelabel
{
    public class clWhiteLabel
    {
        /// <summary>
        /// Every cached file lives in this folder; the path is computed when the instance is
        /// constructed.
        /// </summary>
        private string xCaminhoPasta = Path.Combine(Funcoes.CurrentDirectory, "Whitelabel");
        /// <summary>
        /// Returns the cached or freshly fetched config, or null. Any exception, whether from
        /// parsing a corrupt cache or from the fetch itself, deletes the cache and retries once
        /// with xRetentar false. For example, truncated JSON throws, the file is deleted, and the
        /// retry finds no cache and fetches. If the retry also throws, its catch returns null
        /// without recursing again.
        /// </summary>
        public clCorWhiteLabel Get(string url, string dataAtualizacao, string xParametros, bool xRetentar = true)
        {
            string caminho = Path.Combine(xCaminhoPasta, "Whitelabel.json");
            bool cache = File.Exists(caminho);

            try
            {
                if (!cache)
                {
                    return BuscarWhiteLabelLicenciamento(url, xParametros, dataAtualizacao);
                }

                string json = File.ReadAllText(caminho);
                clCorWhiteLabel config = JsonConvert.DeserializeObject<clCorWhiteLabel>(json);

                // The stamp must match exactly as a string, so any formatting difference forces a
                // refetch; a config that deserializes to null also refetches.
                if (String.IsNullOrEmpty(config?.UltimaAlteracaoWhitelabel) || Converte.CString(config?.UltimaAlteracaoWhitelabel) != dataAtualizacao)
                {
                    return BuscarWhiteLabelLicenciamento(url, xParametros, dataAtualizacao);
                }
                else
                {
                    return config;
                }
            }
            catch
            {
                // Errors while deleting or retrying are swallowed so that Get itself never throws.
                try
                {
                    // Catch para excluir o arquivo antigo de configuração caso o arquivo esteja corrompido
                    File.Delete(caminho);

                    // Busca novamente as configurações do Whitelabel caso o arquivo esteja corrompido
                    if (xRetentar) return Get(url, dataAtualizacao, xParametros, false);
                }
                catch
                {

                }

                return null;
            }
        }

        /// <summary>
        /// Polls Network.IsAvailable up to 7 times, sleeping one second after each failed check.
        /// The GET blocks on .Result, so the call is synchronous. A timeout or HTTP failure
        /// surfaces as an exception, which Get handles.
        /// </summary>
        public clCorWhiteLabel BuscarWhiteLabelLicenciamento(string url, string xParametros, string dataAtualizacao)
        {
            int tentativas = 0;
            Network network = new Network();
            while (tentativas < 7)
            {
                bool networkAtiva = network.IsAvailable;
                if (networkAtiva)
                {
                    break;
                }
                tentativas++;
                Thread.Sleep(1000);
            }

            // A successful check breaks out with tentativas below 7; for example, success on the
            // third check leaves it at 2. Reaching 7 means every check failed after about 7
            // seconds.
            if (tentativas >= 7)
            {
                return null;
            }

            // The request URL is url and xParametros concatenated, and GetAsync("") requests
            // exactly that address with a 3-second timeout.
            using (HttpClient client = new HttpClient { BaseAddress = new Uri(url + xParametros), Timeout = TimeSpan.FromSeconds(3) })
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                HttpResponseMessage response = client.GetAsync("").Result;

                // Any 2xx status passes, but only 200 reads the body. A 204 keeps an empty
                // clResponse whose null colours make CoresDefinidas false and whose null image
                // URLs are returned unchanged by SalvarImagem.
                if (response.IsSuccessStatusCode)
                {
                    clResponse responseContent = new clResponse();

                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var resultString = response.Content.ReadAsStringAsync().Result;
                        responseContent = JsonConvert.DeserializeObject<clResponse>(resultString);
                    }

                    if (!Directory.Exists(xCaminhoPasta))
                    {
                        Directory.CreateDirectory(xCaminhoPasta);
                    }

                    // Invalid or missing hex colours do not abort the fetch; the constructor just
                    // flags them.
                    clCorWhiteLabel retorno = new clCorWhiteLabel(responseContent.CorPrincipal, responseContent.CorSecundaria, responseContent.CorTerciaria);
                    // SalvarImagem returns the local path on success and the original URL
                    // otherwise, so these properties may hold either.
                    retorno.UrlImagemPrimaria = SalvarImagem(responseContent.UrlImagemPrimaria, Path.Combine(xCaminhoPasta, "ImagemPrimaria.png"));
                    retorno.UrlImagemSecundaria = SalvarImagem(responseContent.UrlImagemSecundaria, Path.Combine(xCaminhoPasta, "ImagemSecundaria.png"));
                    retorno.Nome = responseContent.Nome;
                    // Storing the caller's stamp lets the next Get with the same stamp return this
                    // cache.
                    retorno.UltimaAlteracaoWhitelabel = dataAtualizacao;

                    // Registro_ConfigurarEmail merges these values into the local e-mail file only
                    // when Email is non-null.
                    EmailJson responseEmail = new EmailJson
                    {
                        NomeContato = responseContent.EmailNome,
                        Email = responseContent.EmailAddress,
                        Senha = responseContent.EmailPassword,
                        SMTP = responseContent.EmailSmtp,
                        PortaSSL = responseContent.EmailPort,
                        SSL = responseContent.EmailSSL
                    };

                    try
                    {
                        // Failures here leave Email null instead of aborting the whole fetch.
                        retorno.Email = Registro_ConfigurarEmail(responseEmail);
                    }
                    catch
                    {
                        retorno.Email = null;
                    }

                    if (responseContent.UrlIcone != null)
                    {
                        // The shortcuts point at icone.ico before the download writes it; the path
                        // is the same either way. BaixarIconeComoIco's false result is ignored, so
                        // UrlIcone is set even when no new icon was written.
                        AtualizarAtalhos(responseContent.Nome, Path.Combine(xCaminhoPasta, "icone.ico"));
                        BaixarIconeComoIco(responseContent.UrlIcone, Path.Combine(xCaminhoPasta, "icone.ico"));
                        retorno.UrlIcone = Path.Combine(xCaminhoPasta, "icone.ico");                        
                    }

                    // The cache is written last, so an exception earlier in this method leaves no
                    // new Whitelabel.json.
                    string configJson = JsonConvert.SerializeObject(retorno);
                    File.WriteAllText(Path.Combine(xCaminhoPasta, "Whitelabel.json"), configJson);

                    return retorno;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Downloads to caminhoSalvar with a 5-second cancellation, overwriting any existing file.
        /// A non-success status or any exception returns the input URL instead of a path;
        /// exceptions are logged with a timestamp prefix.
        /// </summary>
        public string SalvarImagem(string url, string caminhoSalvar)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
                    {
                        var response = client.GetAsync(url, cts.Token).GetAwaiter().GetResult();
                        if (response.IsSuccessStatusCode)
                        {
                            var imageBytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                            File.WriteAllBytes(caminhoSalvar, imageBytes);

                            return caminhoSalvar;
                        }
                    }
                }

                return url;
            }
            catch (Exception ex)
            {
                Log.SalvarLog($"{DateTime.Now.ToString("dd/MM/yyyy HHmmssfff")}Erro ao salvar imagem: {ex.Message}");
                return url;
            }
        }

        /// <summary>
        /// Downloads with WebClient, decodes the bytes with Magick.NET and resizes to fit within
        /// 256x256, keeping the aspect ratio (a 512x256 image becomes 256x128). It then writes an
        /// ICO file and returns false on any failure without logging.
        /// </summary>
        public bool BaixarIconeComoIco(string url, string caminhoSalvar)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] imageBytes = client.DownloadData(url);

                    using (MemoryStream ms = new MemoryStream(imageBytes))
                    {
                        using (MagickImage image = new MagickImage(ms))
                        {
                            image.Resize(new MagickGeometry(256, 256));
                            image.Format = MagickFormat.Ico;
                            image.Write(caminhoSalvar);
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the machine-wide Uninstall key writable and scans its subkeys. The first entry
        /// whose DisplayName contains displayNameAntigo (case-sensitive substring) gets its icon
        /// and name replaced, and the scan stops. Any exception, including a missing key or lack of
        /// write access, is logged.
        /// </summary>
        public void AtualizarIconePainelControle(string displayNameAntigo, string displayNameNovo, string caminhoIcone)
        {
            try
            {
                string uninstallKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

                RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(uninstallKeyPath, true);

                foreach (string subKeyName in uninstallKey.GetSubKeyNames())
                {
                    RegistryKey appKey = uninstallKey.OpenSubKey(subKeyName, true);

                    if (appKey != null)
                    {
                        string displayName = appKey.GetValue("DisplayName") as string;

                        if (!string.IsNullOrEmpty(displayName) && displayName.Contains(displayNameAntigo))
                        {
                            appKey.SetValue("DisplayIcon", caminhoIcone);
                            appKey.SetValue("DisplayName", displayNameNovo);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.SalvarLog("Whitelabel", $"Não foi possivel salvar o icone do painel de controle. Motivo: {e.Message}");
            }
        }

        /// <summary>
        /// Deletes old PDV.lnk shortcuts from the all-users desktop and Start Menu Automacao
        /// folder. It checks the current user's locations only when the all-users file is absent.
        /// It then creates shortcuts named after xNomeWhitelabel, for example Loja.lnk, in the
        /// all-users locations, pointing at JalviVan.Fit.exe in the app base directory.
        /// </summary>
        public void AtualizarAtalhos(string xNomeWhitelabel, string xCaminhoIcone)
        {
            try
            {
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                string startMenuPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);

                string linkNameDesktopAntigo = Path.Combine(desktopPath, "PDV.lnk");
                string linkNameAntigo = Path.Combine(startMenuPath, "Automacao", "PDV.lnk");
                string linkNameDesktopNovo = Path.Combine(desktopPath, $"{xNomeWhitelabel}.lnk");
                string linkNameNovo = Path.Combine(startMenuPath, "Automacao", $"{xNomeWhitelabel}.lnk");

                WshShell shell = new WshShell();


                /// Deleta atalhos antigos
                if (File.Exists(linkNameDesktopAntigo))
                {
                    File.Delete(linkNameDesktopAntigo);
                }
                else
                {
                    string linkNameDesktopAntigoPrivate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "PDV.lnk");
                    if (File.Exists(linkNameDesktopAntigoPrivate))
                    {
                        File.Delete(linkNameDesktopAntigoPrivate);
                    }

                }

                if (File.Exists(linkNameAntigo))
                {
                    File.Delete(linkNameAntigo);
                }
                else
                {
                    string linkNameAntigoPrivate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "Automacao", "PDV.lnk");
                    if (File.Exists(linkNameAntigoPrivate))
                    {
                        File.Delete(linkNameAntigoPrivate);
                    }
                }
                /// Delete atalhos antigos

                string targetPathAtalho = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalviVan.Fit.exe");

                // The desktop shortcut is saved first, so if the Start Menu save fails, the
                // exception is logged and the desktop shortcut remains.
                IWshShortcut nlLink = (IWshShortcut)shell.CreateShortcut(linkNameDesktopNovo);
                nlLink.TargetPath = targetPathAtalho;
                nlLink.IconLocation = xCaminhoIcone;
                nlLink.Save();

                IWshShortcut nlLink2 = (IWshShortcut)shell.CreateShortcut(linkNameNovo);
                nlLink2.TargetPath = targetPathAtalho;
                nlLink2.IconLocation = xCaminhoIcone;
                nlLink2.Save();

            }
            catch (Exception e)
            {
                Log.SalvarLog($"{DateTime.Now.ToString("dd/MM/yyyy HHmmssfff")}Erro ao criar atalhos: {e.Message}");
            }
        }

        /// <summary>
        /// Works on configuracoesEmail.json in the current directory, not the Whitelabel folder. It
        /// first seeds the file with empty values if it is missing, then reads it back. Any
        /// exception is logged and returns null.
        /// </summary>
        public EmailJson Registro_ConfigurarEmail(EmailJson xResponse)
        {
            try
            {
                string caminho = Path.Combine(Funcoes.CurrentDirectory, "configuracoesEmail.json");


                if (!File.Exists(caminho))
                {
                    EmailJson email = new EmailJson
                    {
                        NomeContato = "",
                        Email = "",
                        Senha = "",
                        SMTP = "",
                        PortaSSL = 0,
                        SSL = false,
                        UrlImagensEmail = ""
                    };

                    string jsonEmail = JsonConvert.SerializeObject(email, Formatting.Indented);
                    File.WriteAllText(caminho, jsonEmail);
                }

                string arquivoJson = File.ReadAllText(caminho);
                EmailJson responseEmail = JsonConvert.DeserializeObject<EmailJson>(arquivoJson);
                // Six fields are overwritten only when the server sent an address. UrlImagensEmail
                // is never replaced, so a locally set value survives; with a null address the file
                // is returned unchanged.
                if (xResponse.Email != null)
                {
                    responseEmail.NomeContato = xResponse.NomeContato;
                    responseEmail.Email = xResponse.Email;
                    responseEmail.Senha = xResponse.Senha;
                    responseEmail.SMTP = xResponse.SMTP;
                    responseEmail.PortaSSL = xResponse.PortaSSL;
                    responseEmail.SSL = xResponse.SSL;

                    string configJson = JsonConvert.SerializeObject(responseEmail, Formatting.Indented);
                    File.WriteAllText(caminho, configJson);
                }

                return responseEmail;
            }
            catch (Exception e)
            {
                Log.SalvarLog($"{DateTime.Now.ToString("dd/MM/yyyy HHmmssfff")}Erro ao configurar email: {e.Message}");
                return null;
            }
        }
    }
}
