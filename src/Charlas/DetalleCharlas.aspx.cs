/*
 * Public detail page for one talk. It loads every talk, keeps the one whose id matches IdCharla
 * from the query string, shows its title, date and description, and embeds its video as a YouTube
 * object built from the stored URL. A side DataList shows the first three talks, and clicking one
 * reloads this page with that talk's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Security;

namespace MiraTro.Charlas
{
    public partial class DetalleCharlas : System.Web.UI.Page
    {
        public int intCharlaId = 0;
        public string vchVideo = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            intCharlaId = Convert.ToInt32(Request.QueryString["IdCharla"]);
            this.get_Charlas();
            this.getCharlas2();
        }

        public void getCharlas2()
        {
            Data_objects.DataLayer dal = new Data_objects.DataLayer();
            var uCharla = new Data_objects.Charlas();

            var Newcharlas = new List<MiraTro.Data_objects.Charlas>();
            Newcharlas = dal.get_Charlas(uCharla);
            // Take(3) keeps the first three talks in the order get_Charlas returns them.
            DataCharlas.DataSource = Newcharlas.Take(3);
            DataCharlas.DataBind();

        }


        public void get_Charlas()
        {
            Data_objects.DataLayer dal = new Data_objects.DataLayer();
            var uCharla = new Data_objects.Charlas();

            List<MiraTro.Data_objects.Charlas> Charlas = dal.get_Charlas(uCharla);
            // If no talk has that id, the labels keep their values and strResult stays empty, so
            // the embed gets an empty video id.
            var charlaFiltrado = Charlas.Where(b => b.intCharlaId == intCharlaId);

            string strResult = "";


            foreach (var oCharla in charlaFiltrado)
            {
                lblDescripcion.Text = oCharla.vchDescripcionCorta;
                lblFecha.Text = oCharla.vchFecha;
                lblTitulo.Text = oCharla.vchTitulo;
                strResult = oCharla.vchUrl;




            }

            string sourceUrl = strResult;

            // Keeps the text after the first "v=". For example, "watch?v=abc123&t=5" gives
            // "abc123&t=5".
            if (sourceUrl.Contains("v="))
            {
                sourceUrl = sourceUrl.Substring(sourceUrl.IndexOf("v=") + 2);
            }
            // Then cuts at the last '&', so "abc123&t=5" becomes "abc123". With "abc&x=1&y=2",
            // only "&y=2" is dropped.
            if (sourceUrl.Contains("&"))
            {
                sourceUrl = sourceUrl.Substring(0, sourceUrl.LastIndexOf("&"));
            }


            var str =
                            "<object width='{0}' height='{1}' data='http://www.youtube.com/v/{2}&autoplay=0' " +
                                    "codetype='application/x-shockwave-flash'>" +
                            "<param name='movie' value='http://www.youtube.com/v/{2}&autoplay=0'></param>" +
                            "</object>";

            var width = "800px";
            var height = "500px";

            // The extracted id is HTML-encoded before it is placed into both the data attribute
            // and the movie param.
            divVideo.InnerHtml = string.Format(str, width, height, HttpUtility.HtmlEncode(sourceUrl));



        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            string id;

            LinkButton thisLink = (LinkButton)sender;

            id = thisLink.CommandArgument;
            Response.Redirect("~/Charlas/DetalleCharlas.aspx?IdCharla=" + id);
        }

        
    }
}
