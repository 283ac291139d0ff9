/*
 * Builds the home page from three sources on every load: the first two talks plus an upcoming-talk
 * headline, the full course list, and up to seven entries of a blog RSS feed. Each method binds
 * only its own controls and shares no state with the others, so their order in Page_Load does not
 * matter. Link clicks redirect to the course or talk detail page, passing the id held in the
 * button's CommandArgument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using MiraTro.Data_objects;
using System.Xml.Xsl;
using System.Net;

namespace MiraTro
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            getCharlas();
            getCursos();
            LeerXML();
        }

        public void LeerXML()
        {
            int cont = 0;
            // The feed URL comes from the BlogRss app setting.
            string pathLink = System.Configuration.ConfigurationManager.AppSettings["BlogRss"];
            string pathXsl = Server.MapPath("uploads/rssTransform.xsl");
            XmlDocument xml = new XmlDocument();
            // A null resolver stops the document from fetching external resources such as DTDs
            // while it loads.
            xml.XmlResolver = null;
            try
            {
                WebRequest request = WebRequest.Create(pathLink);
                // Timeout is in milliseconds, so a feed that takes more than five seconds is
                // abandoned.
                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                {
                    xml.Load(response.GetResponseStream());
                }
            }
            catch (Exception)
            {
                // Any failure, including an empty or missing setting, leaves the feed links at
                // their markup visibility and skips the rest of the method.
                return;
            }
            XslCompiledTransform xsl = new XslCompiledTransform();
            xsl.Load(pathXsl);

            XmlNodeList nodesRss = xml.SelectNodes("rss/channel/item");

            // cont numbers the items from 1, and item n fills HyperLinkn for n up to 7. Later
            // items change nothing, so a feed of ten items shows seven links.
            foreach (XmlNode itemNode in nodesRss)
            {
                cont++;
                XmlNode node = itemNode.SelectSingleNode("title");
                // A missing title or link element yields empty text rather than an exception.
                string Title = node != null ? node.InnerText : "";
                node = itemNode.SelectSingleNode("link");
                string Link = node != null ? node.InnerText : "";

                if (cont == 1)
                {
                    HyperLink1.Visible = true;
                    HyperLink1.Text = Title;
                    HyperLink1.NavigateUrl = Link;
                }
                if (cont == 2)
                {
                    HyperLink2.Visible = true;
                    HyperLink2.Text = Title;
                    HyperLink2.NavigateUrl = Link;
                }
                if (cont == 3)
                {
                    HyperLink3.Visible = true;
                    HyperLink3.Text = Title;
                    HyperLink3.NavigateUrl = Link;
                }
                if (cont == 4)
                {
                    HyperLink4.Visible = true;
                    HyperLink4.Text = Title;
                    HyperLink4.NavigateUrl = Link;
                }
                if (cont == 5)
                {
                    HyperLink5.Visible = true;
                    HyperLink5.Text = Title;
                    HyperLink5.NavigateUrl = Link;
                }
                if (cont == 6)
                {
                    HyperLink6.Visible = true;
                    HyperLink6.Text = Title;
                    HyperLink6.NavigateUrl = Link;
                }
                if (cont == 7)
                {
                    HyperLink7.Visible = true;
                    HyperLink7.Text = Title;
                    HyperLink7.NavigateUrl = Link;
                }
            }
        }

        public void getCharlas()
        {
            DataLayer DL = new DataLayer();
            Data_objects.Charlas charlas = new Data_objects.Charlas();
            List<Data_objects.Charlas> _charla = new List<Data_objects.Charlas>();
            _charla = DL.get_Charlas(charlas);

            // Take(2) binds the first two talks in the order get_Charlas returns them, or fewer if
            // there are fewer.
            DataCharlas.DataSource = _charla.Take(2);
            DataCharlas.DataBind();

            var _charlaD = from d in _charla
                           where Convert.ToDateTime(d.vchFecha) > DateTime.Now
                           select d;

            // The labels end with the last talk whose vchFecha lies after the current time; with
            // no such talk, they keep their markup text.
            foreach (Data_objects.Charlas c in _charlaD)
            {
                lblDescCharla.Text = c.vchDescripcionCorta;
                lblTitCharla.Text = c.vchTitulo;
            }

        }
        public void getCursos()
        {
            DataLayer DL = new DataLayer();
            Data_objects.Cursos _cursos = new Data_objects.Cursos();
            DataCursos.DataSource = DL.get_Cursos(_cursos);

            DataCursos.DataBind();
        }


        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            string idCurso;
            LinkButton lnk = (LinkButton)sender;
            idCurso = lnk.CommandArgument;
            // DetalleCursos receives the clicked course's id as iCursoId.
            Response.Redirect("Cursos/DetalleCursos.aspx?iCursoId=" + idCurso);
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            string idCharla;
            LinkButton lnk = (LinkButton)sender;
            idCharla = lnk.CommandArgument;
            Response.Redirect("Charlas/DetalleCharlas.aspx?IdCharla=" + idCharla);
        }
    }
}
