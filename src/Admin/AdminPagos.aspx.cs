/*
 * Lists every payment in grdPagos and lets an administrator confirm one. The grid is rebound on
 * every request, and a row's "detail" command copies that payment's course, payment and user ids
 * into hidden fields. It then registers a client script that opens the modalConfirmar dialog.
 * Client script can call the static ConfirmaPago page method with those three ids, and that method
 * hands them to DataLayer.ConfirmPago.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;

namespace MiraTro.Admin
{
    public partial class AdminPagos : System.Web.UI.Page
    {
        DataTable dt;
        /// <summary>
        /// The grid is rebound on every request, postbacks included, so grdPagos.DataSource is
        /// already set when grdPagos_RowCommand reads it back later in the same request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            getPagos();
        }

        public void getPagos()
        {
            DataLayer db = new DataLayer();

            grdPagos.DataSource = db.get_AllPagos();
            grdPagos.DataBind();
        }

        public void SavePagos()
        {
            List<Pagos> lstPagos = new List<Pagos>();
            Pagos oPagos = new Pagos();
            DataLayer db = new DataLayer();
            Errores oErr = new Errores();

            oPagos.vchUsuario = "usuario_demo";
            oPagos.intUsuarioId = 1;
            oPagos.vchFolioPayPal = "123456";
            oPagos.decMontoPago = 2000;
            oPagos.intCursoId = 1;
            oPagos.bitConfirmado = false;
            oPagos.datFechaPago = DateTime.Today.ToString();
            oPagos.datFechaAlta = DateTime.Today.ToString(); 
            oPagos.vchEstatusPago = "CONFIRMADO";
            oPagos.bitActivo = true;
            oPagos.vchMetodoPago = "PAYPAL";
            oPagos.vchCurso = "Curso 1";
            lstPagos.Add(oPagos);
            oErr = db.insertPago(lstPagos);
            if (!oErr.bitError)
            {
            }
        }

        protected void grdPagos_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("detail"))
            {
                // CommandArgument holds the clicked row's index, and DataKeys turns that index
                // into the payment id; for example, argument "2" reads DataKeys[2].Value.
                int index = Convert.ToInt32(e.CommandArgument);
                int code = Convert.ToInt32(grdPagos.DataKeys[index].Value);

                // The cast only works because getPagos set DataSource earlier in this request; if
                // no payment matches the id, the hidden fields keep their previous values.
                var list = (List<Pagos>)grdPagos.DataSource;
                var item = list.Where(i => i.intPagoID.Equals(code));

                foreach (var p in item)
                {
                    txtCursoID.Value = p.intCursoId.ToString();
                    txtPagoID.Value = p.intPagoID.ToString();
                    txtUsuario.Value = p.intUsuarioId.ToString();
                }

                // The script opens the dialog once the page renders; the last argument is false
                // because the script tags are written here by hand.
                StringBuilder sb = new StringBuilder();
                sb.Append("<script type='text/javascript'>");
                sb.Append("$('#modalConfirmar').modal('show');");
                sb.Append("</script>");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "ModalScript", sb.ToString(), false);
            }
        }

        [WebMethod]
        public static void Confirma(string txtPagoID, string txtCursoID, string txtUsuario)
        {

        }

        /// <summary>
        /// Convert.ToInt32 turns a null argument into 0 and throws FormatException on non-numeric
        /// text; a failed confirmation raises an exception, so the client call ends in an error.
        /// </summary>
        [WebMethod]
        public static void ConfirmaPago(string txtPagoID, string txtCursoID, string txtUsuario)
        {
            List<Pagos> lstPagos = new List<Pagos>();
            Pagos oPagos = new Pagos();
            DataLayer db = new DataLayer();
            Errores oErr = new Errores();

            oPagos.intCursoId = Convert.ToInt32(txtCursoID);
            oPagos.intPagoID = Convert.ToInt32(txtPagoID);
            oPagos.intUsuarioId = Convert.ToInt32(txtUsuario);
            lstPagos.Add(oPagos);
            oErr = db.ConfirmPago(lstPagos);
            if (!oErr.bitError)
            {
             
            }
            else
                throw new Exception("No se pudo confirmar el pago");
        }

    }
}
