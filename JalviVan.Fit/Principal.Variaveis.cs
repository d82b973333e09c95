#region Usings

using JalviVan.Fit.Classe;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Service;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using ObvaVan.Models;
using ObvaVan.Reciever;
using JalviVan.Fit.Controls.Inicial;
using System;
using System.Collections.Generic;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Newtonsoft.Json;
using System.Windows.Threading;
using ValroLin.Fit;
using JalviVan.Fit.Controls.Terminal;
using System.Net.Http;
using Microsoft.Azure.Devices.Client;
using TorleRix.WPF;
using Newtonsoft.Json.Linq;
using SeltaTix.Estrutura.Models;
using SeltaTix.Shared.Util;

#endregion

namespace JalviVan.Fit
{
    public partial class Principal : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        #region Variaveis

        /// <summary>
        /// DateTime.MinValue means nothing has been recorded yet. The field is static, so every
        /// Principal instance shares it.
        /// </summary>
        private static DateTime lastDown = DateTime.MinValue;
        /// <summary>
        /// This list is static, so every instance shares it and entries stay until they are
        /// removed.
        /// </summary>
        private static List<System.Windows.Input.KeyEventArgs> args = new List<System.Windows.Input.KeyEventArgs>();

        private enum tpEstiloBtn { Focado, DestaqueSemFoco, Normal };

        public enum Status_PDV
        {
            Aguardando,
            EmVenda
        }

        #endregion

    }
}
