/*
 * Loads the keyboard shortcuts for one screen from atalhos.json and answers lookups by function
 * number, function name or key. Iniciar must run once before any lookup. It fills the atalhos list
 * that every Retorna method searches, and each lookup throws if it is called earlier. Shortcuts
 * tied to optional features are dropped unless the current configuration enables them, so one file
 * can serve installations with different features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorleRix.Util;
using System.IO;
using Newtonsoft.Json;
using JalviVan.Fit.Code.Models;

namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Módulo para controle de Atalhos
    /// </summary>
    public class clAtalhoTeclado
    {
        /// <summary>
        /// Propriedade de acesso aos Atalhoss
        /// </summary>
        public List<AtalhoTeclado> Atalhos { get { return atalhos; } }

        /// <summary>
        /// Stays null until Iniciar runs. After that it is never null, even when the file is
        /// missing or unreadable.
        /// </summary>
        private List<AtalhoTeclado> atalhos = null;
        /// <summary>
        /// Set before the file is read, so a second Iniciar call throws even if the first one
        /// failed and left an empty list.
        /// </summary>
        private bool inicializado = false;

        /// <summary>
        /// Método que irá inicializar e ler o JSON dos atalhos de teclado
        /// </summary>
        public void Iniciar(string xTela)
        {
            if (inicializado)
                throw new Exception("Módulo de Atalhos já foi Inicializado");

            inicializado = true;

            try
            {
                string xArquivo = Path.Combine(Funcoes.CurrentDirectory, "atalhos.json");

                // A missing file is not an error: the screen simply gets no shortcuts.
                if (!File.Exists(xArquivo))
                {
                    atalhos = new List<AtalhoTeclado>();
                    return;
                }

                List<AtalhoTeclado> xLstAtalhos =  JsonConvert.DeserializeObject<List<AtalhoTeclado>>(File.ReadAllText(xArquivo));

                // Keeps only entries for the requested screen, compared case-insensitively by
                // upper-casing both sides, e.g. "vendas" matches "VENDAS".
                atalhos = xLstAtalhos.Where(x => x.Tela.ToUpper() == xTela.ToUpper()).ToList();
                // Entries for the four listed functions survive only when their feature is on. For
                // example, TABELA-PRECOS is kept with two or more price tables and dropped with
                // one. Every other function passes unchanged.
                atalhos = atalhos.Where(x => !(new string[] { "BUSCAR-TRANSPORTADORA", "TABELA-PRECOS", "NFE", "NFE-FIT" }.Contains(x.Funcao)) ||

                        (x.Funcao == "BUSCAR-TRANSPORTADORA" && Configuracoes.Utilizar_Transportadora) ||
                        (x.Funcao == "TABELA-PRECOS" && Configuracoes.Qtde_TabPrecos > 1) ||
                        (x.Funcao == "NFE" && Configuracoes.PermiteEmissaoNFe) || 
                        (x.Funcao == "NFE-FIT" && Configuracoes.PermiteIntegracaoFit)).ToList();
                
            }
            catch
            {
                // Any failure while reading or parsing the file, or a null Tela met by the filter,
                // leaves an empty list instead of propagating.
                atalhos = new List<AtalhoTeclado>();
            }
        }

        /// <summary>
        /// Retorna informações sobre a Função do atalho
        /// </summary>
        /// <param name="xFuncao"></param>
        /// <returns></returns>
        public AtalhoTeclado RetornaFuncaoNumero(int xFuncao)
        {
            if (!inicializado)
                throw new Exception("Módulo de Atalhos não foi Inicializado");

            // The first shortcut whose function number (NroFuncao) is xFuncao, or null.
            AtalhoTeclado xAtalho = atalhos.Where(x => x.NroFuncao == xFuncao).FirstOrDefault();
            if (xAtalho == null)
            {
                return null;
            }

            return xAtalho;
        }

        /// <summary>
        /// Retorna informações sobre a Função do atalho
        /// </summary>
        /// <param name="xFuncao"></param>
        /// <returns></returns>
        public AtalhoTeclado RetornaFuncaoTexto(string xFuncao)
        {
            if (!inicializado)
                throw new Exception("Módulo de Atalhos não foi Inicializado");

            // Function names match case-insensitively, and the first match wins when several
            // entries share a name.
            AtalhoTeclado xAtalho = atalhos.Where(x => x.Funcao.ToUpper() == xFuncao.ToUpper()).FirstOrDefault();
            if (xAtalho == null)
            {
                return null;
            }

            return xAtalho;
        }

        /// <summary>
        /// Translates the incoming key name to the spelling used in atalhos.json, then returns the
        /// first shortcut for that key on this screen, or null.
        /// </summary>
        public AtalhoTeclado RetornaFuncaoAtalho(string xTecla)
        {
            #region Tratamento para que o KeyMap (JSON) seja reutilizado
            // Renames key identifiers to the names stored in the JSON. For example, "Oem2" and
            // "OemQuestion" both become ";".
            if (xTecla == "Return") xTecla = "Enter";
            if (xTecla == "OemPeriod") xTecla = ".";
            if (xTecla == "Oem1") xTecla = "Ç";
            if (xTecla == "Oem2" || xTecla == "OemQuestion") xTecla = ";";
            // Left and right variants of a modifier collapse to one name, so a single JSON entry
            // covers either key, e.g. "RightShift" is looked up as "Shift".
            if (xTecla == "LeftCtrl" || xTecla == "RightCtrl") xTecla = "Ctrl";
            if (xTecla == "LeftShift" || xTecla == "RightShift") xTecla = "Shift";
            if (xTecla == "LeftAlt" || xTecla == "RightAlt") xTecla = "Alt";
            if (xTecla == "OemPlus") xTecla = "=";

            #endregion

            // The renaming above runs before this check, but the lookup itself still requires
            // Iniciar.
            if (!inicializado)
                throw new Exception("Módulo de Atalhos não foi Inicializado");

            AtalhoTeclado xAtalho = atalhos.Where(x => x.Atalho.ToUpper() == xTecla.ToUpper()).FirstOrDefault();

            if (xAtalho == null)
            {
                return null;
            }

            return xAtalho;
        }
    }
}
