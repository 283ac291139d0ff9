/*
 * Handles the registration button: copies the form fields into one Usuarios record and passes it
 * to DataLayer.insertUsuario in a one-element list. The password is stored only as the salted
 * string from Contrasenas.Hash. If an error is reported, the page shows a message; otherwise it
 * goes to login.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;

namespace MiraTro.Account
{
    /// <summary>
    /// Registro de usuario
    /// </summary>
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnRegistrar_Click(object sender, EventArgs e)
        {
            DataLayer DL = new DataLayer();
            Usuarios oUser = new Usuarios();
            oUser.vchUsuario = UserName.Text;
            oUser.vchEmail = Email.Text;
            oUser.vchContrasena = Contrasenas.Hash(Password.Text);
            oUser.vchTelefono = Telefono.Text;
            oUser.vchMovil = Movil.Text;
            List<Usuarios> lstUser = new List<Usuarios>();
            lstUser.Add(oUser);
            Errores oError = DL.insertUsuario(lstUser);
            if (oError.bitError)
            {
                lblError.InnerText = "No se pudo registrar el usuario";
                // Returning here keeps Response.Redirect from running, so the page re-renders
                // showing the error.
                return;
            }
            Response.Redirect("~/Account/Login.aspx");
        }
    }
}
