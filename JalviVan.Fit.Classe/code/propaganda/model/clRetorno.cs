/*
 * Pairs a text message with an untyped response object.
 */
using System;

namespace JalviVan.Fit.Classe.code.propaganda.model
{
    public class clRetorno
    {
        public String RetTexto { get; set; }
        public Object response { get; set; }
    }

}
