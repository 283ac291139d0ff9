// Drives the running site (scripts/start.sh) the way a browser does: GET a page, then POST its form
// back with every field and hidden field it holds, plus the control that was clicked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace MiraTro.Tests
{
    /// <summary>
    /// One HTTP response as read by Leer. Estado is the status, Url the path and query of the final
    /// request, Html the body, and Location the redirect header, if any.
    /// </summary>
    public class Pagina
    {
        public HttpStatusCode Estado;
        public string Url;
        public string Html;
        public string Location;

        public string Valor(string id)
        {
            // Takes the first input whose id ends with the given text. The value attribute is
            // found wherever it sits in the tag, and Valor returns "" when either is missing.
            var m = Regex.Match(Html, "<input[^>]*id=\"[^\"]*" + id + "\"[^>]*>");
            var v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
            return WebUtility.HtmlDecode(v.Groups[1].Value);
        }

        public string Texto(string id)
        {
            // The backreference makes the closing tag the same kind as the opening one. The inner
            // HTML is decoded and trimmed, but nested tags are kept.
            var m = Regex.Match(Html, "<(\\w+)[^>]*id=\"[^\"]*_" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return WebUtility.HtmlDecode(m.Groups[2].Value.Trim());
        }
    }

    public class Navegador
    {
        public const string Sitio = "http://127.0.0.1:8080";
        private readonly HttpClient cliente;

        public Navegador()
        {
            // Redirects are followed by Leer, not the handler, so tests can see a 3xx. The cookie
            // container gives each Navegador its own session, so a new instance is a fresh
            // visitor.
            var manejador = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() };
            cliente = new HttpClient(manejador) { BaseAddress = new Uri(Sitio) };
        }

        // A new user registered through Account/Register.aspx and logged in through Account/Login.aspx.
        public static async Task<Navegador> Conectado(string usuario = null)
        {
            usuario = usuario ?? BaseDeDatos.Unico("usuario");
            var navegador = new Navegador();
            var registro = await navegador.Get("/Account/Register.aspx");
            // The password "secreto" is what the admin tests log in with again.
            await navegador.Post(registro, "btnRegistrar", new Dictionary<string, string> { ["UserName"] = usuario, ["Email"] = usuario.Replace(" ", "") + "@correo.example", ["Password"] = "secreto" });
            var login = await navegador.Get("/Account/Login.aspx");
            var pagina = await navegador.Post(login, "Button1", new Dictionary<string, string> { ["UserName"] = usuario, ["Password"] = "secreto" });
            Assert.EndsWith("/Users/User.aspx", pagina.Url);
            return navegador;
        }

        public async Task<Pagina> Get(string url, bool seguir = true)
        {
            var respuesta = await cliente.GetAsync(url);
            return await Leer(respuesta, seguir);
        }

        // Posts the page's form back, as a click on the control whose id ends in `control`
        // (a submit button goes by name, anything else through __EVENTTARGET), with `campos` changed.
        public async Task<Pagina> Post(Pagina pagina, string control, Dictionary<string, string> campos = null, string argumento = "", bool seguir = true)
        {
            // The form state starts as every field the page holds. The keys in campos are short
            // ids, which Nombre turns into the full posted names.
            var form = Campos(pagina.Html);
            foreach (var c in campos ?? new Dictionary<string, string>())
                form[Nombre(pagina.Html, c.Key)] = c.Value;
            // Requires type to come before name in the tag. Otherwise the control falls through to
            // the __EVENTTARGET branch.
            var boton = Regex.Match(pagina.Html, "<input[^>]*type=\"(submit|image)\"[^>]*name=\"([^\"]*\\$" + Regex.Escape(control) + ")\"");
            if (boton.Success && boton.Groups[1].Value == "image")
            {
                // An image button posts as click coordinates, name.x and name.y.
                form[boton.Groups[2].Value + ".x"] = "1";
                form[boton.Groups[2].Value + ".y"] = "1";
            }
            else if (boton.Success)
                form[boton.Groups[2].Value] = Regex.Match(boton.Value, "value=\"([^\"]*)\"").Groups[1].Value;
            else
            {
                form["__EVENTTARGET"] = Nombre(pagina.Html, control);
                form["__EVENTARGUMENT"] = argumento;
            }
            var accion = WebUtility.HtmlDecode(Regex.Match(pagina.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // The form action is resolved against the page's own URL, so relative actions reach
            // the right page.
            var respuesta = await cliente.PostAsync(new Uri(new Uri(Sitio + pagina.Url), accion), new FormUrlEncodedContent(form));
            return await Leer(respuesta, seguir);
        }

        public async Task<string> MetodoDePagina(string url, string metodo, string json)
        {
            // Posts JSON to url/metodo, fails the test unless the answer is 200, and returns the
            // body.
            var respuesta = await cliente.PostAsync(url + "/" + metodo, new StringContent(json, Encoding.UTF8, "application/json"));
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            return await respuesta.Content.ReadAsStringAsync();
        }

        public async Task<HttpResponseMessage> Enviar(HttpRequestMessage mensaje)
        {
            return await cliente.SendAsync(mensaje);
        }

        private async Task<Pagina> Leer(HttpResponseMessage respuesta, bool seguir)
        {
            var url = respuesta.RequestMessage.RequestUri;
            // Any 3xx is followed by a GET to Location, resolved against the request URI. Chained
            // redirects recurse through Get, and the final Pagina carries the last URL.
            if (seguir && (int)respuesta.StatusCode >= 300 && (int)respuesta.StatusCode < 400)
                return await Get(new Uri(url, respuesta.Headers.Location).PathAndQuery);
            return new Pagina
            {
                Estado = respuesta.StatusCode,
                Url = url.PathAndQuery,
                Html = await respuesta.Content.ReadAsStringAsync(),
                Location = respuesta.Headers.Location?.ToString()
            };
        }

        // The full name of the field whose name ends in `id` (ids are given as the designer names them).
        private static string Nombre(string html, string id)
        {
            // Tries three sources in order: a name attribute, a __doPostBack call with &#39;
            // quotes, and one with plain quotes. Each must end in "$" plus the id. If none
            // matches, the id itself is returned.
            var m = Regex.Match(html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            if (m.Success)
                return m.Groups[1].Value;
            m = Regex.Match(html, "__doPostBack\\(&#39;([^&]*\\$" + Regex.Escape(id) + ")&#39;");
            if (m.Success)
                return m.Groups[1].Value;
            m = Regex.Match(html, "__doPostBack\\('([^']*\\$" + Regex.Escape(id) + ")'");
            return m.Success ? m.Groups[1].Value : id;
        }

        private static Dictionary<string, string> Campos(string html)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                string Atributo(string a) => WebUtility.HtmlDecode(Regex.Match(input.Value, "\\s" + a + "=\"([^\"]*)\"").Groups[1].Value);
                var tipo = Atributo("type");
                var nombre = Atributo("name");
                // Buttons are left out, since only the clicked one is added by Post. File and
                // nameless inputs are dropped too.
                if (nombre == "" || tipo == "submit" || tipo == "image" || tipo == "button" || tipo == "file")
                    continue;
                // The test is a substring check for "checked" anywhere in the tag. Unchecked boxes
                // and radios are not sent, as in a browser.
                if ((tipo == "checkbox" || tipo == "radio") && !input.Value.Contains("checked"))
                    continue;
                // A checked checkbox with no value posts "on". Later inputs with the same name
                // overwrite earlier ones.
                form[nombre] = tipo == "checkbox" && Atributo("value") == "" ? "on" : Atributo("value");
            }
            foreach (Match area in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
            foreach (Match select in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only an option written as selected="selected" before its value counts. A select
                // with no such option is left out of the form.
                var elegida = Regex.Match(select.Groups[2].Value, "<option[^>]*selected=\"selected\"[^>]*value=\"([^\"]*)\"");
                if (elegida.Success)
                    form[select.Groups[1].Value] = WebUtility.HtmlDecode(elegida.Groups[1].Value);
            }
            return form;
        }
    }
}
