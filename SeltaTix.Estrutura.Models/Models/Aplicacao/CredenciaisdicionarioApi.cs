/*
 * Named string-to-string dictionary holding credential key/value pairs for the API.
 */
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Models.Aplicacao
{
    public class CredenciaisdicionarioApi : Dictionary<string, string> { }   
}
