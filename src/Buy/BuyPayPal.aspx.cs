/*
 * Starts a PayPal checkout for one course. It reads the course id and product name from the query
 * string, looks up the course price, and redirects the browser to the PayPal sandbox with a query
 * string describing a single item. The user id from session goes into the custom field, which
 * PaySusses reads back from the transaction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Configuration;



namespace MiraTro.Buy
{
    public partial class BuyPayPal : System.Web.UI.Page
    {

        public string vchProducto;
        public Decimal Costo;
        public Int32 intCursoId;

        protected void Page_Load(object sender, EventArgs e)
        {
            intCursoId = Convert.ToInt32(Request.QueryString["IntCursoId"]);
            vchProducto = Request.QueryString["Producto"];
            Costo = 0;

            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();
            var uCurso = new Data_objects.Cursos();
            uCurso.intCursoId = intCursoId;

            // Costo stays 0 when no course matches. With several matches, the last price wins.
            foreach (var bCurso in getDatos.get_Cursos_by_Id(uCurso))
            {
                Costo = bCurso.decCosto;
            }

            this.redirect();
        }


        public void redirect()
        {
            

            

            string url = "";

            url = url + "https://www.sandbox.paypal.com/cgi-bin/webscr?cmd=_xclick&business="
                    + ConfigurationManager.AppSettings["PayPalUsername"].ToString();


            // first_name carries the session user name and user id joined by a comma.
            url = url + "&first_name=" + Session["vchUsuario"] + "," + Session["idUsuario"];
            url = url + "&city=México";
            url = url + "&state=Distrito Federal";
            // Details about the item that buyers will purchase.
            url = url + "&item_name=" + vchProducto;
            // If idUsuario is absent from session, ToString on null throws NullReferenceException
            // and no redirect happens.
            url = url + "&custom=" + Session["idUsuario"].ToString();
            url = url + "&amount=" + Costo; 
            url = url + "&shipping=0";
            url = url + "&handling=0";
            url = url + "&tax=0";
            // item_number carries the course id. PaySusses uses it to compare the paid amount with
            // the course price.
            url = url + "&item_number=" + intCursoId.ToString();
            url = url + "&quantity=1";
            url = url + "&currency=USD";
            url = url + "&SubscriberId=" + Session["idUsuario"].ToString();

            // Both the return and the cancel address lead to PaySusses, which handles the tx
            // parameter.
            url = url + "&return=" + "http://203.0.113.10/MiraTro/Buy/PaySusses.aspx";
            url = url + "&cancel_return=http://203.0.113.10/MiraTro/Buy/PaySusses.aspx";


            Response.Redirect(url);


        }



    }
}
