/*
 * Shows one course's details: the iCursoId query value picks the course whose title, description
 * and cost fill the labels, while a DataList shows every course. Clicking enroll stores a return
 * URL in Session["Page"] and either shows a login popup or reveals the payment panel. The pay
 * button opens a payment window built from the labels' current text.
 */
using MiraTro.Data_objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiraTro.Cursos
{
    using Cursos = MiraTro.Data_objects.Cursos;

    public partial class DetalleCursos : System.Web.UI.Page
    {
        public int intCurso;
        /// <summary>
        /// Runs on every request, postbacks included, before any click handler, so the labels that
        /// ImageButton1_Click reads are already refilled; intCurso must be set before get_Cursos
        /// filters on it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 yields 0 when the key is absent and throws FormatException for
            // non-numeric text.
            intCurso = Convert.ToInt32(Request.QueryString["iCursoId"]);
            get_Cursos();
            getCursosTodos();
            Pay();
        }
        public void Pay()
        {
            // Session["Page"] is only set by lnkInscribir_Click, so the panel stays hidden until
            // enroll has been clicked once in this session.
            if (Session["Page"] != null)
                panelPay.Visible = true;
            else
                panelPay.Visible = false;
        }
        public void getCursosTodos()
        {
            DataLayer dl = new DataLayer();
            Cursos objCursos = new Cursos();
            DataCursos.DataSource = dl.get_Cursos(objCursos);
            DataCursos.DataBind();
        }
        //ver detalle del curso
        public void get_Cursos()
        {
            DataLayer d = new DataLayer();
            Cursos b = new Cursos();
            List<Cursos> Lista = d.get_Cursos(b);
            IEnumerable<Cursos> consultaCursos = from lt in Lista
                                                  where lt.intCursoId == intCurso
                                                  select lt;
               
            // With no matching id the labels keep their markup text; with several matches the last
            // one wins.
            foreach (Cursos c in consultaCursos)
            {
                lblDescripcion.Text = c.vchDescripcion;
                lblCosto.Text = c.decCosto.ToString();
                lblTitulo.Text = c.vchTitulo;
            }
        }
        protected void lnkInscribir_Click(object sender, EventArgs e)
        {
            // Set before the login check, so Pay() sees it right away once a user is present.
            Session["Page"] = "~/Cursos/DetalleCursos.aspx?iCursoId=" + Request.QueryString["iCursoId"].ToString();
            if (Session["idUsuario"] == null)
            {
                ModalPopupExtender2.Show();
            }
            else
                Pay();
        }
        private static string PreparePOSTForm(string url)
        {
            StringBuilder strForm = new StringBuilder();
            strForm.Append("<script language='javascript'>");
            strForm.Append(" window.open('../TestHelper.aspx','popup','width=300,height=400'); ");
            strForm.Append("</script>");

            return strForm.ToString();
        }

        public void RedirectAndPOST(Page page, string destinationUrl)
        {
            string strForm = PreparePOSTForm(destinationUrl);
            page.Controls.Add(new LiteralControl(strForm));
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            string str1;
            LinkButton rb = (LinkButton)sender;
            // CommandArgument carries the clicked item's course id, e.g. 7 reloads
            // DetalleCursos.aspx?iCursoId=7.
            str1= rb.CommandArgument;
           
            Response.Redirect("DetalleCursos.aspx?iCursoId=" + str1);       
            
        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // Each value is URL-encoded for the query, then the whole URL is escaped for the
            // single-quoted JavaScript literal, e.g. title C# Basico becomes Producto=C%23+Basico.
            string myJavaScript = "<script type='text/javascript'>" +
       "window.open('" + HttpUtility.JavaScriptStringEncode("../Buy/BuyPayPal.aspx?Costo=" + HttpUtility.UrlEncode(lblCosto.Text) + "&Producto=" + HttpUtility.UrlEncode(lblTitulo.Text) + "&IntCursoId=" + intCurso) + "','abc','dialogWidth:800px; dialogHeight:600px; center:yes;');</script>";

            ClientScript.RegisterStartupScript(this.Page.GetType(), "PreviewWindow", myJavaScript);
        }
    }
}
