/*
 * Lists the courses of the signed-in user and sends a chosen course to ClasesUser.aspx by its id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;

namespace MiraTro.Users
{
    public partial class User : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            getCursosUsuario();
        }

        public void getCursosUsuario()
        {
            DataLayer DL = new DataLayer();
            Usuarios _user = new Usuarios();
            // With no idUsuario in session, this converts null to 0.
            _user.intUsuarioId = Convert.ToInt32(Session["idUsuario"]);
            DataCursos.DataSource = DL.get_Cursos_by_User(_user);

            DataCursos.DataBind();

            
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            string iCursoId;
            LinkButton lnk = (LinkButton)sender;
            // The row's CommandArgument carries the course id that ClasesUser reads as iCursoId.
            iCursoId = lnk.CommandArgument;
            Response.Redirect("ClasesUser.aspx?iCursoId=" + iCursoId);
        }
    }
}
