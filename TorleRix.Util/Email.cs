/*
 * Sends one SMTP message and reports the outcome as text instead of throwing. The short overload
 * forwards to the full one without attachments. The full overload splits the address lists with
 * Enderecos and turns each attachment into bytes through ConteudoAnexo. It then sends through a
 * new SmtpClient on each call. Any exception raised while building, downloading, reading or
 * sending is caught and turned into an error string, so callers must compare the result with the
 * success text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Linq;
using System.Text;

namespace TorleRix.Util;

/// <summary>
/// Envio de e-mail por SMTP. Devolve "Email(s) enviado(s) com Sucesso" ou a mensagem do erro.
/// </summary>
public class Email
{
    /// <summary>
    /// Errors also come back as strings, so callers can only tell success by this exact text.
    /// </summary>
    private const string Sucesso = "Email(s) enviado(s) com Sucesso";

    /// <summary>Envio sem anexos.</summary>
    public static string EnviarEmail(string xRemetente, string xNomeRemetente, string xDestinatarios, string xCopias,
                                     string xAssunto, string xCorpo, string xSmtp, string xUsuario, string xSenha,
                                     int xPorta, bool xSSL, bool xHtml, int xTempoLimite)
    {
        // The caller's xHtml and xTempoLimite are passed on explicitly, so the full overload's
        // defaults do not apply here.
        return EnviarEmail(xRemetente, xNomeRemetente, xDestinatarios, xCopias, xAssunto, xCorpo, null, null,
                           xSmtp, xUsuario, xSenha, xPorta, xSSL, xHtml, xTempoLimite);
    }

    /// <summary>
    /// Envia a mensagem. Destinatários e cópias vão separados por ";" ou ",". Cada anexo é uma
    /// URL (baixada), um arquivo existente ou, não sendo nenhum dos dois, o próprio texto do
    /// anexo; o nome de índice igual em xNomesAnexos é o nome do anexo. xTempoLimite em
    /// milissegundos.
    /// </summary>
    public static string EnviarEmail(string xRemetente, string xNomeRemetente, string xDestinatarios, string xCopias,
                                     string xAssunto, string xCorpo, string[] xAnexos, string[] xNomesAnexos,
                                     string xSmtp, string xUsuario, string xSenha, int xPorta, bool xSSL,
                                     bool xHtml = true, int xTempoLimite = 100000)
    {
        try
        {
            using (MailMessage xMensagem = new MailMessage())
            {
                xMensagem.From = new MailAddress(xRemetente, xNomeRemetente, Encoding.UTF8);
                foreach (string xEndereco in Enderecos(xDestinatarios))
                    xMensagem.To.Add(xEndereco);
                foreach (string xEndereco in Enderecos(xCopias))
                    xMensagem.CC.Add(xEndereco);
                // This check runs after the copies are added, so a message with only CC addresses
                // is rejected without connecting to the server.
                if (xMensagem.To.Count == 0)
                    return "Nenhum destinatário informado";
                xMensagem.Subject = xAssunto;
                xMensagem.SubjectEncoding = Encoding.UTF8;
                xMensagem.Body = xCorpo;
                xMensagem.BodyEncoding = Encoding.UTF8;
                xMensagem.IsBodyHtml = xHtml;

                for (int i = 0; xAnexos != null && i < xAnexos.Length; i++)
                {
                    // A missing, short or empty name falls back to a numbered one; for example,
                    // the third attachment with no name becomes "Anexo3".
                    string xNome = xNomesAnexos != null && i < xNomesAnexos.Length && !string.IsNullOrEmpty(xNomesAnexos[i])
                        ? xNomesAnexos[i]
                        : "Anexo" + (i + 1);
                    // The memory stream goes with the attachment and is released when the
                    // message's using block ends.
                    xMensagem.Attachments.Add(new Attachment(new MemoryStream(ConteudoAnexo(xAnexos[i])), xNome));
                }

                using (SmtpClient xCliente = new SmtpClient(xSmtp, xPorta))
                {
                    xCliente.EnableSsl = xSSL;
                    xCliente.DeliveryMethod = SmtpDeliveryMethod.Network;
                    xCliente.UseDefaultCredentials = false;
                    xCliente.Credentials = new NetworkCredential(xUsuario, xSenha);
                    // Zero or a negative value keeps the client's default timeout.
                    if (xTempoLimite > 0)
                        xCliente.Timeout = xTempoLimite;
                    xCliente.Send(xMensagem);
                }
            }
            return Sucesso;
        }
        catch (Exception ex)
        {
            // For example, an exception "X" with inner "Y" returns "Erro ao enviar o email: X -
            // Y".
            return "Erro ao enviar o email: " + ex.Message + (ex.InnerException != null ? " - " + ex.InnerException.Message : string.Empty);
        }
    }

    private static string[] Enderecos(string xLista)
    {
        return (xLista ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Where(e => e.Trim().Length > 0).Select(e => e.Trim()).ToArray();
    }

    private static byte[] ConteudoAnexo(string xAnexo)
    {
        string xOrigem = xAnexo ?? string.Empty;
        // The URL test comes first and the file test second. A path that does not exist therefore
        // becomes an attachment holding the path text itself.
        if (xOrigem.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || xOrigem.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            using (WebClient xCliente = new WebClient())
            {
                return xCliente.DownloadData(xOrigem);
            }
        }
        if (File.Exists(xOrigem))
            return File.ReadAllBytes(xOrigem);
        return Encoding.UTF8.GetBytes(xOrigem);
    }
}
