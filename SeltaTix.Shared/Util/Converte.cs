/*
 * Converts loosely typed values, such as database fields, text and JSON, into strings, numbers,
 * booleans, dates and Guids. Null, DBNull or unparseable input gives null in the nullable forms,
 * and ToInt, ToDecimal and ToDate replace that with 0 or DateTime.MinValue. Numeric text is tried
 * in pt-BR first, then invariant, and ToInt and ToBoolean reuse that decimal parsing.
 */
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace SeltaTix.Shared.Util
{
    /// <summary>
    /// Conversões usadas pelos modelos e pela integração de e-commerce.
    /// Valores nulos, DBNull ou inválidos viram o padrão do tipo (ou null nas formas Nullable).
    /// </summary>
    public static class Converte
    {
        /// <summary>
        /// Fixed so parsing ignores the machine's culture: comma is the decimal separator and dot
        /// groups thousands.
        /// </summary>
        private static readonly CultureInfo CulturaBR = new CultureInfo("pt-BR");

        public static bool IsNullOrWhiteSpace(this string valor)
        {
            return string.IsNullOrWhiteSpace(valor);
        }

        public static bool IsNullOrEmpty(this IEnumerable valor)
        {
            return valor == null || !valor.GetEnumerator().MoveNext();
        }

        public static bool IsNull(this object valor)
        {
            return valor == null || valor is DBNull;
        }

        public static bool IsNullOrWhiteOrDefault(this object valor)
        {
            if (IsNull(valor))
                return true;
            if (valor is string texto)
                return string.IsNullOrWhiteSpace(texto);
            var tipo = valor.GetType();
            // Value types count as default when equal to a new instance of their type, such as 0,
            // false or Guid.Empty; other non-null reference types give false.
            return tipo.IsValueType && valor.Equals(Activator.CreateInstance(tipo));
        }

        /// <summary>Data e hora de Brasília (UTC-3) do instante informado.</summary>
        public static DateTime ToDateTimeUTCBR(DateTime data)
        {
            var utc = data.Kind == DateTimeKind.Utc ? data : data.ToUniversalTime();
            // Local and Unspecified inputs are both converted as machine-local. A fixed three
            // hours is subtracted with no daylight-saving rule, so 15:00 UTC becomes 12:00
            // Unspecified.
            return DateTime.SpecifyKind(utc.AddHours(-3), DateTimeKind.Unspecified);
        }

        /// <summary>Nome do atributo [Display] do valor do enum, ou o próprio nome.</summary>
        public static string ToDisplayName(this Enum valor)
        {
            if (valor == null)
                return string.Empty;
            // Um valor pode ter mais de um nome: vale o nome que tem [Display].
            var display = valor.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(c => Equals(c.GetValue(null), valor))
                .Select(c => c.GetCustomAttribute<DisplayAttribute>())
                .FirstOrDefault(d => d != null);
            // Without any [Display], the enum's own name is returned.
            return display?.GetName() ?? valor.ToString();
        }

        public static string ToSerializeJson(object valor)
        {
            return JsonConvert.SerializeObject(valor);
        }

        public static T ToDeserializeJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string Reverse(string texto)
        {
            if (texto == null)
                return null;
            var letras = texto.ToCharArray();
            Array.Reverse(letras);
            return new string(letras);
        }

        public static int ToInt(object valor)
        {
            return ToIntNullable(valor) ?? 0;
        }

        public static int? ToIntNullable(object valor)
        {
            var numero = ToDecimalNullable(valor);
            // Truncates toward zero, so 2.9 gives 2 and -2.9 gives -2; values outside the int
            // range make Convert.ToInt32 throw OverflowException.
            return numero.HasValue ? (int?)Convert.ToInt32(Math.Truncate(numero.Value)) : null;
        }

        public static decimal ToDecimal(object valor, int casasDecimais = -1)
        {
            var numero = ToDecimalNullable(valor) ?? 0m;
            // The default -1 skips rounding; otherwise midpoints round away from zero, so 2.345 to
            // 2 places gives 2.35.
            return casasDecimais >= 0 ? Math.Round(numero, casasDecimais, MidpointRounding.AwayFromZero) : numero;
        }

        private static decimal? ToDecimalNullable(object valor)
        {
            if (IsNull(valor))
                return null;
            if (valor is bool logico)
                return logico ? 1 : 0;
            if (valor is IConvertible && !(valor is string))
            {
                // Convertible types that cannot become decimal, such as DateTime, throw here and
                // give null.
                try { return Convert.ToDecimal(valor, CultureInfo.InvariantCulture); }
                catch (Exception) { return null; }
            }
            var texto = valor.ToString().Trim();
            // "1.234,56" reads as 1234.56 in pt-BR. Text with a dot but no comma skips pt-BR,
            // where the dot would group digits, so "1.5" reads as 1.5 and "1.234" as 1.234, not
            // 1234.
            if (decimal.TryParse(texto, NumberStyles.Any, CulturaBR, out var numeroBR) && !(texto.Contains(".") && !texto.Contains(",")))
                return numeroBR;
            if (decimal.TryParse(texto, NumberStyles.Any, CultureInfo.InvariantCulture, out var numero))
                return numero;
            return null;
        }

        public static bool ToBoolean(this object valor)
        {
            if (IsNull(valor))
                return false;
            if (valor is bool logico)
                return logico;
            var texto = valor.ToString().Trim();
            if (bool.TryParse(texto, out var resultado))
                return resultado;
            // Otherwise true for a non-zero number or S or SIM in any case; "0" and "N" are false.
            return ToDecimalNullable(valor).GetValueOrDefault() != 0
                || texto.Equals("S", StringComparison.OrdinalIgnoreCase)
                || texto.Equals("SIM", StringComparison.OrdinalIgnoreCase);
        }

        public static DateTime ToDate(object valor)
        {
            return ToDateNullable(valor) ?? DateTime.MinValue;
        }

        public static DateTime? ToDateNullable(this object valor)
        {
            if (IsNull(valor))
                return null;
            if (valor is DateTime data)
                return data;
            if (valor is DateTimeOffset dataOffset)
                return dataOffset.DateTime;
            var texto = valor.ToString().Trim();
            // pt-BR reads day before month; the invariant culture sees only text pt-BR rejects.
            if (DateTime.TryParse(texto, CulturaBR, DateTimeStyles.None, out var resultado))
                return resultado;
            if (DateTime.TryParse(texto, CultureInfo.InvariantCulture, DateTimeStyles.None, out resultado))
                return resultado;
            return null;
        }

        public static Guid ToGuid(this object valor)
        {
            if (valor is Guid guid)
                return guid;
            return !IsNull(valor) && Guid.TryParse(valor.ToString(), out var resultado) ? resultado : Guid.Empty;
        }
    }
}
