/*
 * Parse reads a PayPal PDT reply line by line and splits each line at its first '='. It
 * URL-decodes the value and stores it in the matching property. Unknown keys are skipped, and so
 * are lines without '=', such as the leading SUCCESS line.
 */
using System;
using System.Globalization;
using System.Web;

namespace MiraTro.Data_objects
{
    /// <summary>
    /// Respuesta PDT de PayPal: primera linea SUCCESS, despues lineas clave=valor
    /// </summary>
    public class PDTHolder
    {
        public string TransactionId { get; set; }
        public string Custom { get; set; }
        public double GrossTotal { get; set; }
        public string item_number { get; set; }
        public string PaymentStatus { get; set; }
        public string ItemName { get; set; }

        public static PDTHolder Parse(string strResponse)
        {
            PDTHolder pdt = new PDTHolder();
            string[] lineas = strResponse.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string linea in lineas)
            {
                // The limit of two parts keeps any '=' inside the value, and Trim drops the '\r'
                // of CRLF line ends.
                string[] par = linea.Trim().Split(new[] { '=' }, 2);
                if (par.Length != 2)
                    continue;
                string valor = HttpUtility.UrlDecode(par[1]);
                switch (par[0])
                {
                    case "txn_id": pdt.TransactionId = valor; break;
                    case "custom": pdt.Custom = valor; break;
                    // The invariant culture makes "12.50" read as 12.5 whatever the server's
                    // locale. A malformed amount throws FormatException and fails the whole Parse.
                    case "mc_gross": pdt.GrossTotal = Double.Parse(valor, CultureInfo.InvariantCulture); break;
                    case "item_number": pdt.item_number = valor; break;
                    case "payment_status": pdt.PaymentStatus = valor; break;
                    case "item_name": pdt.ItemName = valor; break;
                }
            }
            return pdt;
        }
    }
}
