/*
 * Master page that shows the account links when the session holds a user id and hides them
 * otherwise, opens the sign-in modal in the browser, and signs the user out. Page_Load passes
 * Session["idUsuario"] to AdministrarMenu only on the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI.HtmlControls;

namespace MiraTro
{
    public partial class Template : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Visibility set here is kept in view state, so postbacks do not need to repeat
                // it.
                AdministrarMenu(Session["idUsuario"]);
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {

        }

        public void AdministrarMenu(object Session)
        {
            // A null id means nobody is signed in; hp_session and hp_registrarse keep their markup
            // visibility in this branch.
            if (Session == null)
            {
                hp_Perfil.Visible = false;
                hp_administrar.Visible = false;
                lnkCerrarSesion.Visible = false;
                hpbtnMiscursos.Visible = false;
            }
            else
            {
                hpbtnMiscursos.Visible = true;
                hp_Perfil.Visible = true;
                hp_administrar.Visible = true;
                lnkCerrarSesion.Visible = true;
                hp_session.Visible = false;
                hp_registrarse.Visible = false;

            }
        }

        protected void lnkIniciaSesion_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "myModal", "$('#myModal').modal();", true);
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
           
        }

        

        protected void lnkCerrarSesion_Click(object sender, EventArgs e)
        {
            // The forms ticket and the session are both dropped, then the browser is sent to the
            // application root.
            FormsAuthentication.SignOut();
            Session.Abandon();
            Session.Clear();
            Response.Redirect("~/");
        }

    }
}
