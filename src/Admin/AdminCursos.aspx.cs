/*
 * Lists courses in grdCursos and lets an admin delete one, open its detail page, or add a new one
 * through a static page method. Page_Load calls getCursos, which hands off to bindingCursos, so
 * every request and every successful delete reloads the grid from DL.get_Cursos. Delete buttons
 * get a browser confirm naming the course, and deletions pass a one-item list with the row key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Services;
using MiraTro.Data_objects;

namespace MiraTro.Admin
{
    using Cursos = MiraTro.Data_objects.Cursos;

    /// <summary>
    /// Administrador de cursos
    /// </summary>
    public partial class AdminCursos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check, so binding also runs on postbacks.
            getCursos();
        }
        [WebMethod]
        public void getCursos()
        {
            bindingCursos();
        }
        /// <summary>
        /// Lista de cursos
        /// </summary>
        public void bindingCursos()
        {
            DataLayer DL = new DataLayer();
            Cursos oC = new Cursos();
            grdCursos.DataSource = DL.get_Cursos(oC);
            grdCursos.DataBind();
        }
        /// <summary>
        /// Guardar curso
        /// </summary>
        /// <param name="txtTitCurso"></param>
        /// <param name="txtDesc"></param>
        /// <param name="txtCosto"></param>
        [WebMethod]
        public static void SaveCurso(string txtTitCurso, string txtDesc,string txtCosto)
        {
            List<Cursos> lst = new List<Cursos>();
            Cursos oCurso = new Cursos();
            DataLayer DL = new DataLayer();
            Errores oError = new Errores();
            oCurso.vchTitulo = txtTitCurso;
            oCurso.vchDescripcion = txtDesc;
            // Convert.ToDecimal parses the text with the current culture, returns 0 for null, and
            // throws FormatException on non-numeric text before anything is inserted.
            oCurso.decCosto =Convert.ToDecimal(txtCosto);
            // A new course always starts active.
            oCurso.bitActivo = true;
            lst.Add(oCurso);
            oError = DL.insertCurso(lst);
            // Throwing on failure makes the client call return an error, while success returns
            // nothing.
            if (!oError.bitError)
            {

            }
            else
                throw new Exception("No se pudo guardar el curso");
        }
        /// <summary>
        /// Boton dentro de grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdCursos_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            // The argument is parsed before the name check, so any command reaching here needs a
            // numeric argument.
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            if (e.CommandName.Equals("detail"))
            {
                // For example, row 0 with data key 7 redirects to CursosDetalle.aspx?idCurso=7.
                int idCurso = Convert.ToInt32(grdCursos.DataKeys[rowIndex].Value.ToString());
                Response.Redirect("CursosDetalle.aspx?idCurso=" + idCurso);
            }
        }
        /// <summary>
        /// Validacion de borrado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdCursos_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Only data rows get the confirm; header, footer and pager rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                string title = e.Row.Cells[1].Text;



                // Cell 1 holds the title shown in the message, and cell 6 holds the option
                // buttons.
                foreach (Button b in e.Row.Cells[6].Controls.OfType<Button>())
                {
                    // The command name is compared in lower case, so "Delete" also matches.
                    if (b.CommandName.ToLower() == "delete")
                    {
                        // Returning false from onclick cancels the postback, so
                        // grdCursos_RowDeleting fires only when the user confirms.
                        b.Attributes["onclick"] = "if(!confirm('Desear eliminar el curso: " + title + "?')){ return false; };";

                    }
                }

            }
        }
        /// <summary>
        /// Eliminar registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdCursos_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            List<Cursos> lstC = new List<Cursos>();
            Cursos oC = new Cursos();
            DataLayer DL = new DataLayer();
            Errores oError = new Errores();
            // e.Keys[0] is the row's first DataKeyNames value, taken as the course id.
            oC.intCursoId = Convert.ToInt32(e.Keys[0]);
            lstC.Add(oC);
            oError = DL.DeleteCursos(lstC);
            if (!oError.bitError)
            {
                // The grid is rebound only on success; a failed delete leaves it unchanged, with
                // no message.
                getCursos();
            }
        }
      
    }
}
