/*
 * Handles the login form: the typed text is looked up first as a user name and, if no rows come
 * back, as an email, and the first record found has its stored password checked with
 * Contrasenas.Verifica. On a match the user gets a persistent forms-authentication cookie, their
 * id, name and admin flag are copied into session, and the browser is redirected. Every failure is
 * reported through lblError.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;
using System.Web.Security;

namespace MiraTro.Account
{
    /// <summary>
    /// Inicio de sesion usuario
    /// </summary>
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Unnamed6_Click(object sender, EventArgs e)
        {
            DataLayer DL = new DataLayer();
            Usuarios oUser = new Usuarios();
            oUser.vchEmail = UserName.Text;
            // Both fields carry the same input, so this one object serves the user-name lookup
            // and, later, the email lookup.
            oUser.vchUsuario = UserName.Text;
            List<Usuarios> lstUser = new List<Usuarios>();
            lstUser = DL.get_UsuarioByUser(oUser);
            if (lstUser.Count > 0)
            {
                // Only the first record is ever checked, because a match redirects and a mismatch
                // returns, so later records are never reached.
                foreach (Usuarios u in lstUser)
                {
                    oUser = u;
                    if (Contrasenas.Verifica(Password.Text, oUser.vchContrasena))
                    {
                        // Passing true makes the cookie persistent. Its name is whatever was
                        // typed, so it may be an email.
                        FormsAuthentication.SetAuthCookie(UserName.Text, true);
                        Session["idUsuario"] = oUser.intUsuarioId;
                        Session["vchUsuario"] = oUser.vchUsuario;
                        Session["bitAdministrador"] = oUser.bitAdministrador;
                        // When Session["Page"] holds no value the user lands on ~/Users/User.aspx;
                        // otherwise its text is the target. Response.Redirect ends the response,
                        // so the loop goes no further.
                        if (Session["Page"] == null)
                            Response.Redirect("~/Users/User.aspx");
                        else
                            Response.Redirect(Convert.ToString(Session["Page"]));
                    }
                    else
                    {
                        lblError.InnerText = "Password incorrecto";
                        return;
                    }
                }
            }
            else
            {
                // This runs only when the user-name lookup returned no rows, and it reuses oUser
                // with both fields set to the input.
                lstUser = DL.get_UsuarioByEmail(oUser);
                if (lstUser.Count > 0)
                {
                    foreach (Usuarios u in lstUser)
                    {
                        oUser = u;
                        if (Contrasenas.Verifica(Password.Text, oUser.vchContrasena))
                        {
                            FormsAuthentication.SetAuthCookie(UserName.Text, true);
                            Session["idUsuario"] = oUser.intUsuarioId;
                            Session["vchUsuario"] = oUser.vchUsuario;
                            Session["bitAdministrador"] = oUser.bitAdministrador;
                            if (Session["Page"] == null)
                                Response.Redirect("~/Users/User.aspx");
                            else
                                Response.Redirect(Convert.ToString(Session["Page"]));
                        }
                        else
                        {
                            lblError.InnerText = "Password incorrecto";
                            return;
                        }
                    }
                }
                else
                {
                    // Reached only when neither lookup found a record.
                    lblError.InnerText = "Correo no encontrado";
                }

            }
        }
    }
}
