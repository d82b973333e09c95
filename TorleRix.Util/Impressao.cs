using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace TorleRix.Util;

/// <summary>
/// Impressão de texto em impressoras não fiscais pela porta (COM1, COM2:115200) ou caminho
/// (arquivo, compartilhamento \\maquina\impressora) informado.
/// O texto pode levar as marcas de formatação dos comprovantes: &lt;n&gt; negrito, &lt;cond&gt;
/// condensado, &lt;expandido&gt;, &lt;grande&gt;, &lt;gigante&gt;, &lt;esquerda&gt;, &lt;centro&gt;,
/// &lt;direita&gt;, &lt;guilhotina&gt; (corte) e &lt;barcode ...&gt;código&lt;/barcode&gt;. As
/// impressoras de modelo genérico (GENERICO, N_GENERICO, N_GENERICA, N_HTML) recebem o texto sem
/// as marcas; os demais modelos recebem os comandos ESC/POS correspondentes.
/// </summary>
public class Impressao
{
    private const char ESC = (char)27;
    private const char GS = (char)29;

    private static readonly Regex Marcas = new Regex(@"<barcode[^>]*>(?<codigo>.*?)</barcode>|<qrcode>(?<qr>.*?)</qrcode>|</?(n|b|cond|expandido|grande|gigante|esquerda|centro|direita|guilhotina)\s*/?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    /// <summary>Etiquetas (Argox e outras de linguagem própria).</summary>
    public static Etiqueta Argox { get; } = new Etiqueta();

    /// <summary>Imprime; um erro fica no log do dia ("-Impressao") e é lançado para quem chamou.</summary>
    public static void ImprimirPorta(string xTpImpressora, string xTexto, string xPorta, int xVias)
    {
        try
        {
            ImprimirPortaErro(xTpImpressora, xTexto, xPorta, xVias);
        }
        catch (Exception ex)
        {
            Log.SalvarLogDia("-Impressao", "Erro ao imprimir em " + xPorta + ": " + ex.Message);
            throw;
        }
    }

    /// <summary>Imprime xVias cópias (no mínimo uma); um erro é lançado para quem chamou.</summary>
    public static void ImprimirPortaErro(string xTpImpressora, string xTexto, string xPorta, int xVias)
    {
        string xImpressao = RetornaImpressao(xTpImpressora, xTexto);
        StringBuilder xCopias = new StringBuilder();
        for (int i = 0; i < Math.Max(xVias, 1); i++)
            xCopias.Append(xImpressao);
        EnviarPorta(xPorta, xCopias.ToString());
    }

    /// <summary>
    /// Texto pronto para o modelo: sem as marcas nos genéricos (o código de barras fica como
    /// texto), com os comandos ESC/POS nos demais.
    /// </summary>
    public static string RetornaImpressao(string xTpImpressora, string xTexto)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        bool xGenerico = Generico(xTpImpressora);
        string xRetorno = Marcas.Replace(xTexto, m => xGenerico ? m.Groups["codigo"].Value + m.Groups["qr"].Value : ComandoEscPos(m));
        return xGenerico ? xRetorno : ESC + "@" + xRetorno;
    }

    /// <summary>Pulso de abertura da gaveta ligada à impressora.</summary>
    public static void AbrirGaveta(string xTpImpressora, string xPorta)
    {
        try
        {
            EnviarPorta(xPorta, ESC + "p" + (char)0 + (char)50 + (char)250);
        }
        catch (Exception ex)
        {
            Log.SalvarLogDia("-Impressao", "Erro ao abrir a gaveta em " + xPorta + ": " + ex.Message);
        }
    }

    /// <summary>Aviso sonoro em segundo plano, sem esperar a impressora.</summary>
    public static void AvisoSonoro(string xTpImpressora, string xPorta, int xBeeps, int xTempo)
    {
        ThreadPool.QueueUserWorkItem(_ => AvisoSonoroDireto(xTpImpressora, xPorta, xBeeps, xTempo));
    }

    /// <summary>Aviso sonoro da impressora (xBeeps toques de xTempo milissegundos), enviado na hora.</summary>
    public static void AvisoSonoroDireto(string xTpImpressora, string xPorta, int xBeeps, int xTempo)
    {
        try
        {
            int xToques = Math.Min(Math.Max(xBeeps, 1), 9);
            int xDuracao = Math.Min(Math.Max(xTempo / 50, 1), 9);
            EnviarPorta(xPorta, ESC + "B" + (char)xToques + (char)xDuracao);
        }
        catch (Exception ex)
        {
            Log.SalvarLogDia("-Impressao", "Erro no aviso sonoro em " + xPorta + ": " + ex.Message);
        }
    }

    private static bool Generico(string xTpImpressora)
    {
        string xTipo = (xTpImpressora ?? string.Empty).ToUpperInvariant();
        return xTipo.Length == 0 || xTipo.Contains("GENERIC") || xTipo.Contains("HTML");
    }

    private static string ComandoEscPos(Match xMarca)
    {
        if (xMarca.Groups["codigo"].Success)
        {
            string xCodigo = xMarca.Groups["codigo"].Value.Trim();
            int xAltura = Math.Min(Math.Max(AtributoNumerico(xMarca.Value, "altura", 50), 1), 255);
            int xLargura = AtributoNumerico(xMarca.Value, "largura", 0);
            int xLegenda = AtributoNumerico(xMarca.Value, "legenda", 0);
            // CODE128 com o conjunto B: GS k 73, tamanho, "{B" e o código.
            return GS + "h" + (char)xAltura + GS + "w" + (char)(xLargura >= 2 && xLargura <= 6 ? xLargura : 2) + GS + "H" + (char)(xLegenda > 0 ? 2 : 0)
                + GS + "k" + (char)73 + CaractereDoByte(xCodigo.Length + 2) + "{B" + xCodigo + "\n";
        }
        if (xMarca.Groups["qr"].Success)
        {
            // QR Code (modelo 2): guarda os dados (GS ( k ... 49 80 48) e imprime (GS ( k ... 49 81 48).
            string xDados = xMarca.Groups["qr"].Value.Trim();
            int xTamanho = xDados.Length + 3;
            string xQr = "(k";
            return GS + xQr + (char)4 + (char)0 + (char)49 + (char)65 + (char)50 + (char)0
                + GS + xQr + (char)3 + (char)0 + (char)49 + (char)67 + (char)5
                + GS + xQr + (char)3 + (char)0 + (char)49 + (char)69 + (char)48
                + GS + xQr + CaractereDoByte(xTamanho % 256) + CaractereDoByte(xTamanho / 256) + (char)49 + (char)80 + (char)48 + xDados
                + GS + xQr + (char)3 + (char)0 + (char)49 + (char)81 + (char)48 + "\n";
        }
        bool xFecha = xMarca.Value.StartsWith("</");
        switch (xMarca.Groups[1].Value.ToLowerInvariant())
        {
            case "n":
            case "b":
                return ESC + "E" + (char)(xFecha ? 0 : 1);
            case "cond":
                return ESC + "M" + (char)(xFecha ? 0 : 1);
            case "expandido":
                return GS + "!" + (char)(xFecha ? 0x00 : 0x10);
            case "grande":
                return GS + "!" + (char)(xFecha ? 0x00 : 0x11);
            case "gigante":
                return GS + "!" + (char)(xFecha ? 0x00 : 0x22);
            case "esquerda":
                return ESC + "a" + (char)0;
            case "centro":
                return ESC + "a" + (char)1;
            case "direita":
                return ESC + "a" + (char)2;
            case "guilhotina":
                return "\n\n\n\n" + GS + "V" + (char)1;
            default:
                return string.Empty;
        }
    }

    /// <summary>O caractere que a porta (Codificacao) grava como o byte xValor.</summary>
    private static char CaractereDoByte(int xValor)
    {
        return Codificacao().GetChars(new[] { (byte)xValor })[0];
    }

    private static int AtributoNumerico(string xMarca, string xNome, int xPadrao)
    {
        Match xValor = Regex.Match(xMarca, xNome + @"\s*=\s*""?(\d+)");
        return xValor.Success ? int.Parse(xValor.Groups[1].Value) : xPadrao;
    }

    /// <summary>Grava o texto (página de código 850) na porta serial ou no fim do arquivo/caminho.</summary>
    private static void EnviarPorta(string xPorta, string xTexto)
    {
        if (string.IsNullOrWhiteSpace(xPorta))
            throw new ArgumentException("Porta da impressora não informada.");
        byte[] xDados = Codificacao().GetBytes(xTexto);
        Match xSerial = Regex.Match(xPorta.Trim(), @"^(COM\d+)(?::(\d+))?$", RegexOptions.IgnoreCase);
        if (xSerial.Success)
        {
            int xVelocidade = xSerial.Groups[2].Success ? int.Parse(xSerial.Groups[2].Value) : 9600;
            using (SerialPort xPortaSerial = new SerialPort(xSerial.Groups[1].Value.ToUpperInvariant(), xVelocidade))
            {
                xPortaSerial.WriteTimeout = 5000;
                xPortaSerial.Open();
                xPortaSerial.Write(xDados, 0, xDados.Length);
            }
            return;
        }
        using (FileStream xArquivo = new FileStream(xPorta, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
        {
            if (xArquivo.CanSeek)
                xArquivo.Seek(0, SeekOrigin.End);
            xArquivo.Write(xDados, 0, xDados.Length);
        }
    }

    private static Encoding Codificacao()
    {
        try
        {
            return Encoding.GetEncoding(850);
        }
        catch
        {
            return Encoding.GetEncoding("ISO-8859-1");
        }
    }

    /// <summary>
    /// Script de etiquetas a partir de um modelo na linguagem da impressora. O modelo descreve
    /// uma linha de etiquetas com xColunas colunas; cada campo aparece nele como o nome do campo
    /// seguido do número da coluna (PRECO1, PRECO2...; com uma coluna, também só o nome). Cada
    /// registro gera tantas etiquetas quanto a sua coluna "qtde" (1 se não houver); a última
    /// linha incompleta sai com as colunas vazias.
    /// </summary>
    public class Etiqueta : Propriedades
    {
        /// <param name="xDados">Registros; cada campo é uma coluna de mesmo nome</param>
        /// <param name="xScript">Modelo de uma linha de etiquetas</param>
        /// <param name="xColunas">Etiquetas por linha</param>
        /// <param name="xCampos">Campos do modelo</param>
        /// <param name="xParametros">Recebe os campos encontrados no modelo, separados por ";"</param>
        public string Registro_RetornarScript(DataTable xDados, string xScript, int xColunas, string[] xCampos, ref string xParametros)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(xScript))
                    throw new Exception("Modelo de etiqueta não informado.");
                int xQtdColunas = Math.Max(xColunas, 1);
                string[] xNomes = (xCampos ?? new string[0]).Select(c => c.Trim()).Where(c => c.Length > 0).ToArray();
                xParametros = string.Join(";", xNomes.Where(c => xScript.IndexOf(c, StringComparison.OrdinalIgnoreCase) >= 0));

                List<DataRow> xEtiquetas = new List<DataRow>();
                foreach (DataRow xLinha in xDados.Rows)
                {
                    int xQtde = xDados.Columns.Contains("qtde") ? Converte.CInt(xLinha["qtde"]) : 1;
                    for (int i = 0; i < xQtde; i++)
                        xEtiquetas.Add(xLinha);
                }

                StringBuilder xRetorno = new StringBuilder();
                for (int xInicio = 0; xInicio < xEtiquetas.Count; xInicio += xQtdColunas)
                {
                    string xLinhaScript = xScript;
                    // Da maior coluna para a menor, para PRECO1 não trocar parte de PRECO10.
                    for (int xColuna = xQtdColunas; xColuna >= 1; xColuna--)
                    {
                        DataRow xRegistro = xInicio + xColuna - 1 < xEtiquetas.Count ? xEtiquetas[xInicio + xColuna - 1] : null;
                        foreach (string xCampo in xNomes.OrderByDescending(c => c.Length))
                            xLinhaScript = Substituir(xLinhaScript, xCampo + xColuna, Valor(xRegistro, xCampo));
                    }
                    if (xQtdColunas == 1)
                    {
                        foreach (string xCampo in xNomes.OrderByDescending(c => c.Length))
                            xLinhaScript = Substituir(xLinhaScript, xCampo, Valor(xEtiquetas[xInicio], xCampo));
                    }
                    xRetorno.Append(xLinhaScript);
                }
                if (xEtiquetas.Count == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Nenhuma etiqueta para imprimir.";
                }
                return xRetorno.ToString();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return string.Empty;
            }
        }

        private static string Valor(DataRow xRegistro, string xCampo)
        {
            if (xRegistro == null || !xRegistro.Table.Columns.Contains(xCampo))
                return string.Empty;
            return Converte.CString(xRegistro[xCampo]);
        }

        private static string Substituir(string xTexto, string xCampo, string xValor)
        {
            return Regex.Replace(xTexto, Regex.Escape(xCampo), xValor.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }
    }
}
