/*
 * Landing page after PayPal checkout that confirms the transaction through Payment Data Transfer.
 * On first load it posts the tx id from the query string, together with the configured identity
 * token, to the configured PayPal URL and reads the reply. A reply starting with SUCCESS is parsed
 * by PDTHolder: the transaction id is shown, and a payment record is built from the returned
 * fields. The record is saved only when the gross amount equals the stored price of the course
 * named by item_number, and it is stored unconfirmed with the returned payment status.
 */
using System;

using System.Configuration;
using System.IO;
using System.Net;

using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiraTro.Buy
{
    public partial class PaySusses : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                string token = ConfigurationManager.AppSettings["PDTToken"];
                string tx = Request.QueryString.Get("tx");
                // cmd=_notify-synch asks PayPal for the details of transaction tx, authenticated
                // by the token.
                string strFormValues = string.Format("cmd=_notify-synch&tx={0}&at={1}", tx, token);
                string strResponse = null;
                string strsandbox = ConfigurationManager.AppSettings["PayPalSubmitUrl"];
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(strsandbox);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // The string length matches the byte count because the body is written as ASCII.
                req.ContentLength = strFormValues.Length;

                StreamWriter swPost = new StreamWriter(req.GetRequestStream(),
                System.Text.Encoding.ASCII);
                swPost.Write(strFormValues);
                swPost.Close();

                StreamReader strmReader = new StreamReader(req.GetResponse().GetResponseStream());
                strResponse = strmReader.ReadToEnd();
                strmReader.Close();

                // Any other reply leaves the folio label empty and saves nothing.
                if (strResponse.StartsWith("SUCCESS"))
                {
                    MiraTro.Data_objects.PDTHolder pdt = MiraTro.Data_objects.PDTHolder.Parse(strResponse);
                    lblFolioPaypal.Text = pdt.TransactionId;


                    #region "Guardar Pago"
                    var oPago = new Data_objects.Pagos();

                    oPago.vchUsuario = "";
                    // Custom carries the user id that BuyPayPal placed there. Convert.ToInt32
                    // throws if it is not numeric.
                    oPago.intUsuarioId = Convert.ToInt32(pdt.Custom);
                    oPago.vchFolioPayPal = pdt.TransactionId;
                    oPago.decMontoPago = Convert.ToDecimal(pdt.GrossTotal);
                    oPago.intCursoId = Convert.ToInt32(pdt.item_number);
                    oPago.bitConfirmado = false;
                    oPago.datFechaPago = DateTime.Today.ToString();
                    oPago.datFechaAlta = DateTime.Today.ToString();
                    oPago.vchEstatusPago = pdt.PaymentStatus.ToString();
                    oPago.bitActivo = true;
                    oPago.vchMetodoPago = "PAYPAL";
                    oPago.vchCurso = pdt.ItemName;


                    bool bitMontoValido = false;
                    var uCurso = new Data_objects.Cursos();
                    uCurso.intCursoId = oPago.intCursoId;

                    foreach (var bCurso in new Data_objects.DataLayer().get_Cursos_by_Id(uCurso))
                    {
                        // Uses exact decimal equality: a gross of 49.99 against a price of 49.99
                        // passes, while 49.98 does not. If no course matches, the flag stays
                        // false.
                        bitMontoValido = oPago.decMontoPago == bCurso.decCosto;
                    }

                    if (bitMontoValido)
                    {
                        this.SavePagos(oPago);
                    }

                    #endregion
                }
                else
                {
                }


              
            }

        }


        /// <summary>
        /// Wraps the single payment in a list for insertPago. The result in eResult changes nothing
        /// on the page.
        /// </summary>
        public void SavePagos(Data_objects.Pagos oPago)
        {
            List<Data_objects.Pagos> lPago = new List<Data_objects.Pagos>();
            Data_objects.DataLayer dal = new Data_objects.DataLayer();

            Data_objects.Errores eResult = new Data_objects.Errores();

            lPago.Add(oPago);

            eResult = dal.insertPago(lPago);

            if (!eResult.bitError)
            {
            }

        }


        protected void Button1_Click(object sender, EventArgs e)
        {


        }

    }
}
