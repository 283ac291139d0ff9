/*
 * Lists talks in grdCharlas and lets an admin delete one, open its detail page, or add a new one.
 * Every request rebinds the grid from DL.get_Charlas. Deleting sends a one-item list holding the
 * row's key and rebinds only when Errores reports no error. RowDataBound attaches a browser
 * confirm to each delete button, and SaveCharla is a static page method that inserts an active
 * talk and throws when the insert fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;
using System.Web.Services;

namespace MiraTro.Admin
{
    using Charlas = MiraTro.Data_objects.Charlas;

    /// <summary>
    /// Administrador de charlas
    /// </summary>
    public partial class AdminCharlas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check, so the grid is reloaded from the data layer on
            // postbacks as well.
            getCharlas();
        }
        /// <summary>
        /// Lista de charlas
        /// </summary>
        public void getCharlas()
        {
            DataLayer DL = new DataLayer();
            Charlas oChar = new Charlas();
            grdCharlas.DataSource = DL.get_Charlas(oChar);
            grdCharlas.DataBind();
        }
        /// <summary>
        /// Eliminar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdCharlas_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            List<Charlas> lstChar = new List<Charlas>();
            Charlas oChar = new Charlas();
            DataLayer DL = new DataLayer();
            Errores oError = new Errores();
            // e.Keys[0] is the first DataKeyNames value of the deleted row. Convert.ToInt32 throws
            // if that value is not numeric.
            oChar.intCharlaId = Convert.ToInt32(e.Keys[0]);
            lstChar.Add(oChar);
            oError = DL.DeleteCharla(lstChar);
            // The grid is rebound only on success; on failure nothing is shown to the user.
            if (!oError.bitError)
            {
                getCharlas();
            }
        }
        /// <summary>
        /// Metodo para guardar charla
        /// </summary>
        /// <param name="txtTitCharla"></param>
        /// <param name="txtFechaCharla"></param>
        /// <param name="txtDesCharCorta"></param>
        /// <param name="vchURLCharla"></param>
        [WebMethod]
        public static void SaveCharla(string txtTitCharla, string txtFechaCharla, string txtDesCharCorta, string vchURLCharla)
        {
            // Because the method is static, it has no access to grdCharlas or other page controls;
            // it only builds and inserts the record.
            List<Charlas> lstChar = new List<Charlas>();
            Charlas oCharla = new Charlas();
            DataLayer DL = new DataLayer();
            Errores oError = new Errores();
            oCharla.vchTitulo = txtTitCharla;
            oCharla.vchUrl = vchURLCharla;
            // The date is stored as the raw text that was sent and is not parsed here.
            oCharla.vchFecha = txtFechaCharla;
            oCharla.vchDescripcionCorta = txtDesCharCorta;
            // A new talk always starts active.
            oCharla.bitActivo = true;
            lstChar.Add(oCharla);
            oError = DL.insertCharla(lstChar);
            // Throwing on failure makes the page-method call return an error to its caller, while
            // success returns nothing.
            if (!oError.bitError)
            {

            }
            else
                throw new Exception("No se pudo guardar la charla");
        }
        /// <summary>
        /// Evento de botones de opcion dentro de grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdCharlas_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            // The argument is parsed before the command name is checked, so every command reaching
            // here must carry a numeric argument.
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            if (e.CommandName.Equals("detail"))
            {
                // For example, row 2 with data key 15 redirects to
                // CharlasDetalle.aspx?idCharla=15.
                int idCharla = Convert.ToInt32(grdCharlas.DataKeys[rowIndex].Value.ToString());
                Response.Redirect("CharlasDetalle.aspx?idCharla=" + idCharla);
            }


        }
        /// <summary>
        /// Evento de combo de opciones del grid para elminar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdCharlas_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Header, footer and pager rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                string title = e.Row.Cells[1].Text;



                // Cell 1 supplies the title for the message, and cell 6 holds the option buttons.
                foreach (Button b in e.Row.Cells[6].Controls.OfType<Button>())
                {
                    if (b.CommandName.ToLower() == "delete")
                    {
                        // Returning false from onclick cancels the postback, so RowDeleting fires
                        // only when the user confirms.
                        b.Attributes["onclick"] = "if(!confirm('Desear eliminar la charla: " + title + "?')){ return false; };";

                    }
                }

            }
        }
    }
}
