// Stand-in for the ACBr fiscal printer component (ACBrFramework.ECF). A fiscal printer speaks its maker's
// protocol, which is not reproduced: the component opens the port, and every fiscal command fails with
// ACBrException, as it does when no fiscal printer answers.
using System;

namespace ACBrFramework.ECF
{
    public enum ModeloECF
    {
        ecfNenhum, ecfBematech, ecfDaruma, ecfDatarregis, ecfEpson, ecfFiscNET, ecfICash, ecfMecaf, ecfNCR,
        ecfQuattro, ecfSchalter, ecfSweda, ecfSwedaSTX, ecfUrano, ecfYanco
    }

    public enum EstadoECF
    {
        estNaoInicializada, estDesconhecido, estLivre, estVenda, estPagamento, estRelatorio, estBloqueada,
        estRequerZ, estRequerX, estNaoFiscal
    }

    public class FormaPagamento
    {
        public string Indice { get; set; } = "";
    }

    public class ACBrECF : ACBrComponente
    {
        public ModeloECF Modelo { get; set; }
        public bool Retentar { get; set; }
        public bool DescricaoGrande { get; set; }
        public event EventHandler OnErrorSemPapel;
        public event EventHandler OnMsgPoucoPapel;

        /// <summary>
        /// Estado is fixed at estDesconhecido once active; the ACBr component reads the printer's
        /// actual state, such as estLivre or estVenda.
        /// </summary>
        public EstadoECF Estado => Ativo ? EstadoECF.estDesconhecido : EstadoECF.estNaoInicializada;
        /// <summary>
        /// AguardandoResposta is fixed at false; in ACBr it is true while a command waits for the
        /// printer's reply.
        /// </summary>
        public bool AguardandoResposta => false;
        public bool PoucoPapel => Comando<bool>();
        public DateTime DataHora => Comando<DateTime>();
        public string NumCupom => Comando<string>();
        public string NumUltItem => Comando<string>();
        public decimal SubTotal => Comando<decimal>();

        public override void Ativar()
        {
            if (Modelo == ModeloECF.ecfNenhum) throw new ACBrException("Modelo de ECF não definido.");
            base.Ativar();
        }

        private T Comando<T>()
        {
            if (!Ativo) throw new ACBrException("ECF não está ativo.");
            throw new ACBrException("ECF não respondeu.");
        }

        private void Comando() => Comando<object>();

        public FormaPagamento AchaFPGDescricao(string descricao) { Comando(); return null; }
        public void Suprimento(decimal valor, string obs, string descricao, string formaPagamento) => Comando();
        public void Sangria(decimal valor, string obs, string descricao, string formaPagamento) => Comando();
        public void AbreGaveta() => Comando();
        public void CortaPapel(bool parcial) => Comando();
        public void LeituraX() => Comando();
        public void ReducaoZ() => Comando();
        public void RelatorioGerencial(string[] linhas) => Comando();
        public void TestaPodeAbrirCupom() => Comando();
        public void AbreCupom(string cpfCnpj, string nome, string endereco) => Comando();
        public void VendeItem(string codigo, string descricao, string aliquota, decimal qtd, decimal valorUnitario,
            decimal descontoAcrescimo, string unidade, string tipoDescontoAcrescimo, string descontoOuAcrescimo) => Comando();
        public void SubtotalizaCupom(decimal descontoAcrescimo) => Comando();
        public void EfetuaPagamento(string codFormaPagto, decimal valor) => Comando();
        public void FechaCupom(string observacao) => Comando();
        public void CancelaItemVendido(int numItem) => Comando();
        public void CancelaCupom() => Comando();
    }
}
