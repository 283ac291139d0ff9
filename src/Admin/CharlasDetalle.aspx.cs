/*
 * Admin view of one talk. On every request it reads idCharla from the query string, fetches the
 * matching talk through the data layer, and copies its title, date, short description, active flag
 * and video file name into the form. The file name also becomes the src of the sampleMovie
 * element, under the uploads Charlas folder where FileUploadHandlerCharla stores talk videos.
 * GetWmaObject builds separate markup for an embedded player object from a source URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MiraTro.Admin
{
    public partial class CharlasDetalle : System.Web.UI.Page
    {

        public int intCharlaId;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing idCharla converts to 0, and a non-numeric one throws FormatException.
            // Binding runs on postbacks as well as the first request.
            intCharlaId = Convert.ToInt32(Request.QueryString["idCharla"]);

            this.BindData(intCharlaId);
        }


        public void player(string NameVideo)
        {
            try
            {
               
                // The path is site-relative with backslashes, built from the stored file name. Any
                // exception is written into the response body rather than rethrown.
                string url = @"\uploads\Charlas\" + NameVideo;
                sampleMovie.Attributes.Add("src", url);
                sampleMovie.DataBind();
            }
            catch (Exception E)
            {
                Response.Write(E.ToString());
            }
        }

        /// <summary>
        /// Returns the complete object markup as one string, with every player parameter inlined.
        /// The source is trimmed first, and a null or blank value throws ArgumentNullException.
        /// </summary>
        private string GetWmaObject(string sourceUrl, bool isFullSize)
        {
            string strResult = "";

            // A simple guard clause -- to ensure that a source file was specified.
            sourceUrl = sourceUrl ?? "";
            sourceUrl = sourceUrl.Trim();
            if (sourceUrl.Length > 0)
            {
                
            }
            else { throw new ArgumentNullException("sourceUrl"); }


            string strWidthHeight = "";
            // Full size leaves the dimensions out and sets the fullscreen param to "True", which
            // is what bool.ToString gives. Otherwise the object is fixed at 640 by 480 and
            // fullscreen is "False".
            if (isFullSize) { strWidthHeight = ""; }
            else { strWidthHeight = @"width='640' height='480'"; }

            strResult += "<object classid='CLSID:22D6F312-B0F6-11D0-94AB-0080C74C7E95' id='player' " + strWidthHeight + " standby='Please wait while the object is loaded...'>";
            strResult += @"<param name='url' value='" + sourceUrl + @"' />";
            strResult += @"<param name='src' value='" + sourceUrl + @"' />";
            strResult += @"<param name='AutoStart' value='true' />";
            strResult += @"<param name='Balance' value='0' />";
            strResult += @"<param name='CurrentPosition' value='0' />";
            strResult += @"<param name='showcontrols' value='true' />";
            strResult += @"<param name='enablecontextmenu' value='true' />";
            strResult += @"<param name='fullscreen' value='" + isFullSize.ToString() + @"' />";
            strResult += @"<param name='mute' value='false' />";
            strResult += @"<param name='PlayCount' value='1' />";
            strResult += @"<param name='rate' value='1.0' />";
            strResult += @"<param name='uimode' value='full' />";
            strResult += @"<param name='showdisplay' value='true' />";
            strResult += @"<param name='volume' value='50' />";
            strResult += @"</object>";


            return strResult;
        }




        /// <summary>
        /// Looks the talk up by id through a Charlas object that has only intCharlaId set.
        /// </summary>
        protected void BindData(Int32 idCharla)
        {

            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();
            var uCharla = new Data_objects.Charlas();

            uCharla.intCharlaId = idCharla;

            // Every returned row writes to the same controls, so with several matches the last one
            // wins. An empty result leaves the fields and the player untouched.
            foreach (var charla in getDatos.get_Charlas_by_Id(uCharla))
            {
               


                txtTitulo.Value = charla.vchTitulo;
                txtFcharla.Value = charla.vchFecha;
                txtDescCorta.Value = charla.vchDescripcionCorta;
                chkActivo.Checked = charla.bitActivo;
                lblVideo.InnerText = charla.vchUrl;
                this.player(charla.vchUrl);


            }

           

          

        }
    }
}
