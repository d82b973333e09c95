/*
 * A plain data holder for one reply: a Guid key, user and reply strings, an insert DateTime, and
 * the Guid of the Anuncio the reply belongs to.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System;

namespace JalviVan.Fit.Classe.code.propaganda.model
{
    public class clAnuncioResposta
    {
        public Guid Id { get; set; }
        public string Usuario { get; set; }
        public string Resposta { get; set; }
        public DateTime Sys_dInsert { get; set; }
        public Guid AnuncioId { get; set; }

    }

  
 
}
