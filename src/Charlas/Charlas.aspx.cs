/*
 * Public list of talks. Every request binds all talks from the data layer to the DataList, and an
 * item's LinkButton sends the visitor to DetalleCharlas with its CommandArgument as IdCharla.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiraTro.Charlas
{
    public partial class Charlas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.getCharlas();
        }

        public void getCharlas()
        {
            var getcharlas = new Data_objects.DataLayer();
            var charla = new Data_objects.Charlas();

            DataCharlas.DataSource = getcharlas.get_Charlas(charla);
            DataCharlas.DataBind();
        }

        protected void DataCharlas_ItemCommand(object source, DataListCommandEventArgs e)
        {
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            string id;

            LinkButton thisLink = (LinkButton)sender;

            // The sender is the clicked item's own link, so its CommandArgument identifies that
            // talk.
            id = thisLink.CommandArgument;  
            Response.Redirect("DetalleCharlas.aspx?IdCharla=" + id);
        }
    }
}
