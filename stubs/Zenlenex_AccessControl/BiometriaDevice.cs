// Stand-in for the maker's biometric access-control library (Zenlenex_AccessControl): the reader
// class the POS calls to enrol, load and delete fingerprints. There is no fingerprint reader or
// reader library here, so no reader is found and every operation reports that through OnCallback.
using System;
using System.Collections.Generic;

namespace Zenlenex_AccessControl.Code
{
    public enum TipoCalback
    {
        Error,
        Warning
    }

    /// <summary>
    /// The person a fingerprint is enrolled for.
    /// </summary>
    public class BiometriaZenlenex
    {
        public int IdLoja { get; set; }
        public string Login { get; set; }
        public string Nome { get; set; }
    }

    public class BiometriaDevice<T>
    {
        public const string SemLeitor = "Nenhum leitor biométrico foi encontrado.";

        public event Action<T> OnSucesso;
        public event Action<string, TipoCalback> OnCallback;
        public event Action OnDispositivoConectado;
        public event Action<string> OnComunicacaoApi;
        public event Action<string> OnBiometriaCargaCadastrada;

        /// <summary>
        /// Times the finger goes on the reader to enrol it.
        /// </summary>
        public int VezesNecessariasParaCadastro { get; } = 3;

        public bool DispositivoPlugado()
        {
            return false;
        }

        public void LigarCadastro(string xDominio, Dictionary<string, string> xDados)
        {
            SemDispositivo();
        }

        public void LigaDeletar(string xDominio)
        {
            SemDispositivo();
        }

        /// <summary>
        /// Loads the store's enrolled fingerprints into the reader; a full load replaces them all.
        /// </summary>
        public void RealizarCarga(string xDominio, bool xCargaCompleta = false, bool xInformarProgresso = false)
        {
            SemDispositivo();
        }

        public void LimparBiometrias(string xDominio)
        {
            SemDispositivo();
        }

        /// <summary>
        /// Date of the last load that reached the reader; with no reader no load ever does.
        /// </summary>
        public string DataUltimaCarga()
        {
            return string.Empty;
        }

        public void DesligarThread()
        {
        }

        public void DesligarCarga()
        {
        }

        void SemDispositivo()
        {
            OnCallback?.Invoke(SemLeitor, TipoCalback.Error);
        }
    }
}
