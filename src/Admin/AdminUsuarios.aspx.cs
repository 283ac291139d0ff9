/*
 * Lists all users in a grid, loading them only on the first request. A row's "detail" command
 * becomes a redirect to the user detail page, carrying the row's key and its displayed user name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiraTro.Admin
{
    public partial class AdminUsuarios : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                getUsuarios();
        }

      
       
        protected void grdUsers_RowCommand(object sender, GridViewCommandEventArgs e)
        {


            // CommandArgument holds the row's index within the grid's current page, and that index
            // addresses both DataKeys and Rows.
            int index = Convert.ToInt32(e.CommandArgument);


            if (e.CommandName.Equals("detail"))
            {
                int id = Convert.ToInt32(grdUsers.DataKeys[index].Value.ToString());
                // The second cell's text is HTML-decoded and then URL-encoded, so a name
                // containing '&' or spaces reaches UsuarioDetalle intact as vchUsuario.
                string vchUsuario = HttpUtility.HtmlDecode(grdUsers.Rows[index].Cells[1].Text);
                Response.Redirect("UsuarioDetalle.aspx?idUsuario=" + id + "&vchUsuario=" + HttpUtility.UrlEncode(vchUsuario));
            }
        }

        protected void grdUsers_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }

        protected void grdUsers_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }

        public void getUsuarios()
        {
            var getDatos = new Data_objects.DataLayer();

            grdUsers.DataSource = getDatos.get_AllUsers();
            grdUsers.DataBind();
        }

    }
}
