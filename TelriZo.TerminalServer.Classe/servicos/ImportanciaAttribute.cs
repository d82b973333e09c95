/*
 * Defines a repeatable, inherited attribute for any target, carrying one integer.
 */
using System;
using System.Linq;

namespace TelriZo.TerminalServer.Classe.servicos
{
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = true)]
    public class ImportanciaAttribute :Attribute
    {

        /// <summary>
        /// Unchecked value; zero unless set.
        /// </summary>
        public int IndImportancia { get; set; }

    }
}
