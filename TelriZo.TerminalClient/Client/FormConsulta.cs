/*
 * Drives a customer register screen. A text search loads matching records into the grid, and
 * selecting a row copies that record into the edit fields. The buttons insert, update or delete
 * through one shared clCadastroDados. The id of the record being edited is kept in idCadastro: a
 * row selection or a successful insert sets it, and a delete clears it. Update and delete refuse
 * to run while it is zero. After each call the form shows RetTexto as the message, and for a
 * delete it checks RetNumero for success.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using TelriZo.TerminalClient.Client.Linq;
using TelriZo.TerminalClient.Data;

namespace TelriZo.TerminalClient.Client
{
    /// <summary>
    /// Customer register: search by name, document or phone, then include, change or delete the
    /// record in the fields below the list. Each operation goes through clCadastroDados and its
    /// result text is shown at the bottom.
    /// </summary>
    public partial class FormConsulta : Form
    {
        clCadastroDados cadastroDados = new clCadastroDados();
        /// <summary>
        /// Id of the record that the edit fields belong to; 0 means none, which blocks Alterar and
        /// Excluir.
        /// </summary>
        int idCadastro = 0;

        public FormConsulta()
        {
            InitializeComponent();
            // Without this the grid would add a column for every public property of the bound
            // records; only the five designer columns, bound by DataPropertyName, are shown.
            dgvCadastros.AutoGenerateColumns = false;
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        private void Consultar()
        {
            string xTexto = txtPesquisa.Text.Trim();
            // An empty or all-blank search keeps every record.
            Expression<Func<tbCadastroDados, bool>> filtro = x => true;
            if (xTexto.Length > 0)
            {
                // A record matches if any of the three fields contains the trimmed text as a
                // substring, so 123 finds a document or a phone that holds it.
                filtro = x => x.cad_xNome.Contains(xTexto) || x.cad_doc.Contains(xTexto) || x.cad_tel.Contains(xTexto);
            }

            // Registro_Consulta reports only failures, through a null list.
            List<tbCadastroDados> cadastros = cadastroDados.Registro_Consulta(filtro);
            if (cadastros == null)
            {
                lblRetorno.Text = cadastroDados.RetTexto;
                return;
            }
            // Rebinding can move the current row, and dgvCadastros_SelectionChanged then reloads
            // the edit fields and idCadastro from it.
            dgvCadastros.DataSource = cadastros;
            lblRetorno.Text = cadastros.Count + " cadastro(s) encontrado(s)";
        }

        private void dgvCadastros_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvCadastros.CurrentRow == null)
                return;
            // Rows not bound to a tbCadastroDados leave the edit fields as they were.
            tbCadastroDados cadastro = dgvCadastros.CurrentRow.DataBoundItem as tbCadastroDados;
            if (cadastro == null)
                return;

            idCadastro = cadastro.cad_idCadastro;
            lblCodigo.Text = "Código: " + idCadastro;
            txtNome.Text = cadastro.cad_xNome;
            txtDoc.Text = cadastro.cad_doc;
            txtTel.Text = cadastro.cad_tel;
            txtCep.Text = cadastro.cad_cep;
            txtLogradouro.Text = cadastro.cad_xLgr;
            txtNumero.Text = cadastro.cad_nro;
            txtComplemento.Text = cadastro.cad_xCpl;
            txtBairro.Text = cadastro.cad_xBairro;
            txtMunicipio.Text = cadastro.cad_xMun;
            txtUf.Text = cadastro.cad_uf;
        }

        /// <summary>
        /// The record as typed, with the fields that UpdateCliente copies.
        /// </summary>
        private tbCadastroDados LerCampos()
        {
            // cad_idCadastro keeps its default here; btnAlterar_Click sets it afterwards, and
            // btnIncluir_Click takes the id from the returned record.
            return new tbCadastroDados
            {
                cad_xNome = txtNome.Text,
                cad_doc = txtDoc.Text,
                cad_tel = txtTel.Text,
                cad_cep = txtCep.Text,
                cad_xLgr = txtLogradouro.Text,
                cad_nro = txtNumero.Text,
                cad_xCpl = txtComplemento.Text,
                cad_xBairro = txtBairro.Text,
                cad_xMun = txtMunicipio.Text,
                cad_uf = txtUf.Text
            };
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            // A null result marks a failed insert; the message is shown either way.
            tbCadastroDados cadastro = cadastroDados.InsertCadastro(LerCampos());
            lblRetorno.Text = cadastroDados.RetTexto;
            if (cadastro != null)
            {
                idCadastro = cadastro.cad_idCadastro;
                lblCodigo.Text = "Código: " + idCadastro;
                Consultar();
                // Consultar wrote the record count over the insert message, so RetTexto is shown
                // again.
                lblRetorno.Text = cadastroDados.RetTexto;
            }
        }

        private void btnAlterar_Click(object sender, EventArgs e)
        {
            if (idCadastro <= 0)
            {
                lblRetorno.Text = "Selecione um cadastro na lista.";
                return;
            }
            tbCadastroDados cadastro = LerCampos();
            cadastro.cad_idCadastro = idCadastro;
            // The grid is not refreshed after an update, so it shows the old values until the next
            // search.
            cadastroDados.UpdateCliente(cadastro);
            lblRetorno.Text = cadastroDados.RetTexto;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (idCadastro <= 0)
            {
                lblRetorno.Text = "Selecione um cadastro na lista.";
                return;
            }
            cadastroDados.DeleteCliente(idCadastro);
            lblRetorno.Text = cadastroDados.RetTexto;
            // A zero RetNumero is taken as success; only then is the selection cleared and the
            // list reloaded.
            if (cadastroDados.RetNumero == 0)
            {
                idCadastro = 0;
                lblCodigo.Text = "Código:";
                Consultar();
                lblRetorno.Text = cadastroDados.RetTexto;
            }
        }
    }
}
