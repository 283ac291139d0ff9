// Stand-in for PayPal's PDT service (a billing service that can't be had here), on 127.0.0.1:8082.
// POST /cgi-bin/webscr with cmd=_notify-synch&tx=...: FAIL, unless a test registered that transaction
// through the test-only call POST /prueba/transaccion (txn_id, mc_gross, custom, item_number, item_name,
// payment_status); then SUCCESS and its key=value lines, URL-encoded. Nothing else sets a transaction paid.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

var campos = new[] { "txn_id", "mc_gross", "custom", "item_number", "item_name", "payment_status" };
var pagadas = new ConcurrentDictionary<string, string>();
var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:8082/");
listener.Start();
while (true)
{
    var ctx = listener.GetContext();
    string cuerpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
    var form = HttpUtility.ParseQueryString(cuerpo);
    string respuesta = "FAIL\n";
    if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath == "/prueba/transaccion")
    {
        pagadas[form["txn_id"]] = "SUCCESS\n" + string.Concat(campos.Select(c => c + "=" + HttpUtility.UrlEncode(form[c]) + "\n"));
        respuesta = "OK\n";
    }
    else if (ctx.Request.HttpMethod == "POST" && form["cmd"] == "_notify-synch" && form["tx"] != null)
    {
        pagadas.TryGetValue(form["tx"], out var pagada);
        respuesta = pagada ?? respuesta;
    }
    byte[] datos = Encoding.UTF8.GetBytes(respuesta);
    ctx.Response.ContentType = "text/plain; charset=utf-8";
    ctx.Response.OutputStream.Write(datos, 0, datos.Length);
    ctx.Response.Close();
}
