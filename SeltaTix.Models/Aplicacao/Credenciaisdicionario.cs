/*
 * Dictionary of credential texts with an extra indexer that takes a TipoCredencialEnum member
 * instead of a string. Both accessors turn the member into a key the same way and compare it with
 * stored keys ignoring case, so a member finds its entry however the stored key is cased.
 */
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SeltaTix.Models.Aplicacao
{
    public class Credenciaisdicionario : Dictionary<string, string>
    {
        public string this[TipoCredencialEnum credencial]
        {
            get
            {
                var xKey = Converte.ToDisplayName(credencial);

                // The (0-9) group matches only the literal text "0-9", so each match is in
                // practice one character other than a hyphen or space, followed by letters, digits
                // and spaces. For "10 - Site Mercado Cliente Secret" the matches are "10 " and
                // "Site Mercado Cliente Secret", and the last one becomes the key.
                var regex = new Regex(@"((0-9){0,1000}[^- ](([A-Za-z0-9 ]){0,1000}))");
                var collection = regex.Matches(xKey);

                if (collection.Count == 0 && collection.Count != 2)
                    return null;

                var key = collection[collection.Count - 1].Value;

                if (string.IsNullOrWhiteSpace(key))
                    return null;

                var credenciais = this.Where(X => X.Key.ToUpper() == key.ToUpper());
                if (credenciais != null && credenciais.Count() > 0)
                {
                    return credenciais.FirstOrDefault().Value;
                }

                // A missing credential is added with an empty value, so even a read changes the
                // dictionary.
                Add(key, "");

                return "";
            }
            set
            {
                string xKey = Converte.ToDisplayName(credencial);

                var regex = new Regex(@"((0-9){0,1000}[^- ](([A-Za-z0-9 ]){0,1000}))");
                var collection = regex.Matches(xKey);

                if (collection.Count == 0 && collection.Count != 2)
                    throw new Exception("Não foi possivel salvar a credencial ela esta no formato invalido");

                var key = collection[collection.Count - 1].Value;
                var credenciais = this.Where(X => X.Key.ToUpper() == key.ToUpper());
                if (credenciais == null || credenciais.Count() == 0)
                {
                    Add(key, value);
                }
                else
                {
                    // Removing and re-adding the entry gives the stored key the casing of the
                    // enum-derived text.
                    var credencialValue = credenciais.FirstOrDefault();
                    Remove(credencialValue.Key);
                    credencialValue = new KeyValuePair<string, string>(key, value);
                    Add(credencialValue.Key, credencialValue.Value);
                }
            }
        }
    }
}
