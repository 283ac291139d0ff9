/*
 * Plays one video: Page_Load takes the file name from the vchURLClase query value, and player
 * points the sampleMovie element's src at that name under uploads\Clases.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace MiraTro.Users
{
    public partial class ShowVideo : System.Web.UI.Page
    {
        public string sVideo;
        protected void Page_Load(object sender, EventArgs e)
        {
            sVideo = Request.QueryString["vchURLClase"];
            player(sVideo);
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
                // Any error is written into the page output instead of propagating.
                Response.Write(error.ToString());
            }
        }
    }
}
