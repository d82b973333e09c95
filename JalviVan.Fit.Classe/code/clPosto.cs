using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Pista do posto: os bicos das bombas (tbPostoBicos).
    /// </summary>
    public class clPosto
    {
        public class PostoBicos : clPropriedades
        {
            /// <summary>Um bico como a pista o mostra (vwPostoBicos).</summary>
            public class Bicos
            {
                public string CodBico { get; set; }
                public string DescBico { get; set; }
                public int NumLogico { get; set; }
                public string DescProduto { get; set; }
            }

            public Guid? IdBico { get; set; }
            public int IdProduto { get; set; }
            public string CodBico { get; set; }
            public string DescBico { get; set; }
            public int NumLogico { get; set; }
            public int NTanque { get; set; }

            /// <summary>Grava o bico (sp_tbPostoBicos, ação 'S'); IdBico recebe o id gravado.</summary>
            public void Registro_Salvar()
            {
                Guid? xId = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbPostoBicos('S', IdBico, IdProduto > 0 ? IdProduto : (int?)null, CodBico, DescBico, NumLogico, NTanque, Id_Master, Id_LojaMaster, ref ret, ref retId));
                if (RetNumero == 0 && xId.HasValue)
                    IdBico = xId;
            }

            /// <summary>Exclui o bico IdBico (sp_tbPostoBicos, ação 'D').</summary>
            public void Registro_Deletar()
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbPostoBicos('D', IdBico, null, null, null, null, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Carrega o bico IdBico; sem ele, RetNumero 1.</summary>
            public void Registro_LocalizarID()
            {
                Procedimentos.Localizar(this, db => db.tbPostoBicos.FirstOrDefault(tb => tb.pos_idBico == this.IdBico), xret =>
                {
                    IdBico = xret.pos_idBico;
                    IdProduto = Converte.CInt(xret.pos_idProduto);
                    CodBico = xret.pos_codBico;
                    DescBico = xret.pos_descBico;
                    NumLogico = xret.pos_numLogico;
                    NTanque = Converte.CInt(xret.pos_nTanque);
                });
            }

            /// <summary>
            /// Registro_Consulta: Efetua Busca Generica na View [vwPostoBicos]; xWhere começa por " AND ".
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                return Procedimentos.Consulta(this, "vwPostoBicos", xWhere, xOrderby, xTopRegistros);
            }

            /// <summary>Os bicos cadastrados, na ordem do número lógico; lista vazia quando a consulta falha.</summary>
            public List<Bicos> Registro_View()
            {
                return Procedimentos.Consultar(this, db => db.vwPostoBicos.OrderBy(tb => tb.pos_numLogico).ThenBy(tb => tb.pos_codBico)
                                                             .Select(tb => new Bicos { CodBico = tb.pos_codBico, DescBico = tb.pos_descBico, NumLogico = tb.pos_numLogico, DescProduto = tb.pos_descProduto }).ToList(),
                                               new List<Bicos>());
            }

            /// <summary>
            /// Os números lógicos (canais) dos bicos, sem repetição; null quando a consulta falha.
            /// </summary>
            public List<string> Registro_ConsultasNumLogicoBicos()
            {
                return Procedimentos.Consultar(this, db => db.tbPostoBicos.Select(tb => tb.pos_numLogico).Distinct().OrderBy(x => x).ToList()
                                                             .Select(x => x.ToString()).ToList(), null);
            }

            /// <summary>
            /// Preços dos bicos para enviar às bombas (dbo.fn_xmlPrecoBicos); sem xForcar, só os que
            /// mudaram. Null, com o motivo em RetTexto, quando não há preço a enviar.
            /// </summary>
            public XElement Registro_PrecoBicos(bool xForcar)
            {
                XElement xPrecos = Procedimentos.Consultar(this, db => db.fn_xmlPrecoBicos(xForcar), null);
                if (xPrecos == null && RetNumero == 0)
                {
                    RetNumero = 1;
                    RetTexto = "Nenhum preço de bico a enviar";
                }
                return xPrecos;
            }

            /// <summary>
            /// Refaz o cadastro dos bicos a partir do estado dos canais lido do servidor do posto, com
            /// xBicosPorVisor bicos por visor (sp_tbPostoBicosConfigAutomatica).
            /// </summary>
            public void Registro_ConfiguracaoAutomatica(XElement xStatusCanal, int xBicosPorVisor)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbPostoBicosConfigAutomatica(xStatusCanal, xBicosPorVisor, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }
        }
    }
}
