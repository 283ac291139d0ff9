/*
 * Master page for the admin pages. Its only behaviour is the sign-out link, which ends both the
 * forms-authentication login and the session, then returns to the site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace MiraTro.Admin
{
    public partial class AdminTemplate : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }


        protected void lnkCerrarSesion_Click(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            // The session is abandoned and emptied after the auth cookie is cleared.
            // Response.Redirect then ends the response.
            Session.Abandon();
            Session.Clear();
            Response.Redirect("~/");
        }
    }
}
