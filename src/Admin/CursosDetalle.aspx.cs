/*
 * Admin page for one course. On each request it reads idCurso from the query string, fills the
 * edit fields from the course record, and rebinds the grid of its classes. Classes are added
 * through the static AgregarClase page method, which client script calls; it inserts a single
 * active class and throws if the data layer reports an error. Deleting a row first asks for
 * browser confirmation, set up while rows bind, then removes the class by id and rebinds the grid
 * on success.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

namespace MiraTro.Admin
{
    public partial class CursosDetalle : System.Web.UI.Page
    {

       
        public int idCurso;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing idCurso becomes 0. Both loads also run on postbacks, before control events
            // such as RowDeleting are raised.
            idCurso = Convert.ToInt32(Request.QueryString["idCurso"]);
            this.getCursosById();
            this.getClases();
        }


        public void getClases() 
        {

            // Binding null first empties the grid before the fresh list for this course is bound.
            grdClases.DataSource = null;
            grdClases.DataBind();



            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();
            var uClase = new Data_objects.Clases();
            uClase.intCursoId = idCurso;



            grdClases.DataSource = getDatos.get_Clases(uClase);
            grdClases.DataBind();
        
        }


        public void getCursosById()
        {

            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();
            var uCurso = new Data_objects.Cursos();
            uCurso.intCursoId = idCurso;


            

            // HideidCurso and the edit fields are set only when a course is found. With several
            // matches, the last one's values remain.
            foreach (var bCurso in getDatos.get_Cursos_by_Id(uCurso))
            {

                HideidCurso.Value = idCurso.ToString();
                txtModTitulo.Value = bCurso.vchTitulo;
                txtModDesc.Value = bCurso.vchDescripcion;
                txtModCosto.Value = bCurso.decCosto.ToString();
                chkCursoActivo.Checked = bCurso.bitActivo;     

            }


        
        }

    

        /// <summary>
        /// Static page method, so it can reach no page controls or instance state. Every argument
        /// arrives as a string from the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static void AgregarClase(string intCursoId, string vchTituloClase, string vchDescClase, string vchURLClase)
        {
            List<MiraTro.Data_objects.Clases> Clases = new List<MiraTro.Data_objects.Clases>();
            MiraTro.Data_objects.Clases oClases = new MiraTro.Data_objects.Clases();
            MiraTro.Data_objects.DataLayer dal = new MiraTro.Data_objects.DataLayer();
            MiraTro.Data_objects.Errores eResult = new MiraTro.Data_objects.Errores();

            // Convert.ToInt32 turns a null id into 0 and throws on non-numeric text.
            oClases.intCursoId = Convert.ToInt32(intCursoId);
            oClases.vchTituloClase = vchTituloClase;
            oClases.vchDescClase = vchDescClase;
            oClases.vchURLClase = vchURLClase;
            oClases.bitActivo = true;
            Clases.Add(oClases);

            // insertClase takes a list, so the single class is wrapped in one. An error flag
            // becomes an exception, which the caller receives as a failed call.
            eResult = dal.insertClase(Clases);
            if (eResult.bitError)
                throw new Exception("No se pudo agregar la clase");


        }

        protected void grdClases_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Cell 1 supplies the identifier shown in the confirmation text. Cell 4 is
                // searched for the delete button.
                string id = e.Row.Cells[1].Text;
                foreach (Button deleteButton in e.Row.Cells[4].Controls.OfType<Button>())
                {
                    if (deleteButton.CommandName.ToLower() == "delete")
                    {
                        // Returning false from the click handler cancels the postback when the
                        // user declines.
                        deleteButton.Attributes["onclick"] = "if(!confirm('Desear eliminar la clase: " + id + "?')){ return false; };";
                    }
                }
            }
        }

        protected void grdClases_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            List<MiraTro.Data_objects.Clases> Clases = new List<MiraTro.Data_objects.Clases>();
            MiraTro.Data_objects.Clases oClases = new MiraTro.Data_objects.Clases();
            MiraTro.Data_objects.DataLayer dal = new MiraTro.Data_objects.DataLayer();
            MiraTro.Data_objects.Errores eResult = new MiraTro.Data_objects.Errores();

            // The first field value of the row being deleted is taken as the class id.
            oClases.intClaseID = Convert.ToInt32(e.Values[0]);
            Clases.Add(oClases);

            eResult = dal.DeleteClase(Clases);

            if (!eResult.bitError) 
            {
                // Rebinding shows the list without the removed class. On error, the grid keeps the
                // rows it already has.
                this.getClases();
            }
        }
    }


}
