/*
 * Lists the classes of the course whose id arrives as iCursoId, fills the header labels from a
 * class added this month, and plays a chosen video in a modal. getClases runs on every load and
 * binds DataClases. A row command passes the video name to player, then registers a script that
 * opens modalSignUp2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;
using System.Text;
using System.Web.UI.HtmlControls;

namespace MiraTro.Users
{
    public partial class ClasesUser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing iCursoId gives 0; a non-numeric one throws.
            int iCursoId = Convert.ToInt32(Request.QueryString["iCursoId"]);
            getClases(iCursoId);
        }

        public void player(string NameVideo)
        {
            try
            {
                string sCadena = "\\uploads\\Clases\\" + NameVideo;
                sampleMovie.Attributes.Add("src", sCadena);
                sampleMovie.DataBind();
            }
            catch (Exception error)
            {
                Response.Write(error.ToString());
            }
        }

        public void getClases(int idCurso)
        {
            DataLayer DL = new DataLayer();
            Clases _clases = new Clases();
            _clases.intCursoId = idCurso;
            Int32 mes = DateTime.Now.Month;
            Int32 year = DateTime.Now.Year;
            Int32 diaInicial = 1;
            // Builds the first day of the current month as day/month/year text, for example 1/5/
            // followed by the year in May; parsing follows the current culture.
            DateTime fPrincipioMes = Convert.ToDateTime(diaInicial + "/" + mes + "/" + year);

            List<Clases> _clase = new List<Clases>();
            _clase = DL.get_Clases(_clases);

            var _clas = from c in _clase
                        where Convert.ToDateTime(c.datFalta) > fPrincipioMes
                        select c;
            // Each match overwrites the labels, so they end with the last matching class; with no
            // match they keep their markup text.
            foreach (Clases c in _clas)
            {
                lblTitulo.Text = c.vchTituloClase;
                lblDescripCorta.Text = c.vchDescClase;
                lblFecha.Text = c.datFalta;
            }

            var clases = from d in _clase
                         select d;         

            DataClases.DataSource = clases;
            DataClases.DataBind();

        }
                
        protected void DataClases_ItemCommand(object source, DataListCommandEventArgs e)
        {
            player(Convert.ToString(e.CommandArgument));
            StringBuilder str = new StringBuilder();

            str.Append("<script type='text/javascript'>");

            str.Append("$('#modalSignUp2').modal('show');");

            str.Append("</script>");

            // The last argument is false because the string already holds its own script tags.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "ModalScript", str.ToString(), false);
        }

    }
}
