/*
 * Checks the public pages: home, the charlas list, and the curso and charla detail pages. Charlas
 * and cursos are inserted straight into the database, then the test follows the LinkButtons that
 * show them. Enlace turns a link's visible text into its postback target for Navegador.Post, and
 * CuentasTests uses it and Curso as well. One test swaps the blog feed file the site reads and
 * puts it back in a finally block.
 */
using System.Text.RegularExpressions;

namespace MiraTro.Tests
{
    // Pages that rebind their lists on every load lose a row's click when another test deletes a row
    // meanwhile, so the tests that delete charlas or cursos and those that click rows in lists run apart.
    [Collection("Catalogo")]
    public class CatalogoTests
    {
        // The postback name of the LinkButton that reads `texto`.
        internal static string Enlace(Pagina p, string texto) =>
            Regex.Match(p.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\"[^>]*>" + Regex.Escape(texto) + "</a>").Groups[1].Value;

        /// <summary>
        /// Named arguments. The cost of 250 is what the detail and payment checks expect, shown as
        /// "250.00" and sent as Costo=250.
        /// </summary>
        internal static int Curso(string titulo)
        {
            BaseDeDatos.Ejecutar("select stp_Insert_Curso(vchTitulo => $1, vchDescripcionCorta => '', vchDescripcion => '', decCosto => 250, bitActivo => true)", titulo);
            // The direct cast requires Ejecutar to return a boxed int for this column.
            return (int)BaseDeDatos.Ejecutar("select intCursoId from cursos where vchTitulo = $1", titulo);
        }

        // Dated far ahead, so that it is the newest charla when the test looks.
        private static int Charla(string titulo)
        {
            // The watch-style URL with an extra t parameter lets the detail test check how the
            // page rewrites it into its embedded video address.
            BaseDeDatos.Ejecutar("select stp_Insert_Charla(vchTitulo => $1, vchFecha => $2, vchDescripcionCorta => 'De qué trata', vchUrl => 'www.youtube.com/watch?v=abc123&t=10s', bitActivo => true)",
                titulo, DateTime.Now.AddYears(7000));
            return (int)BaseDeDatos.Ejecutar("select intCharlaId from charlas where vchTitulo = $1", titulo);
        }

        [Fact]
        public async Task InicioMuestraCharlaCursoYHastaSieteEntradasDelBlog()
        {
            // Both items are inserted before the feed is replaced, so the single page load must
            // show them.
            string charla = BaseDeDatos.Unico("charla"), curso = BaseDeDatos.Unico("curso");
            Charla(charla);
            Curso(curso);
            var feed = AppContext.BaseDirectory;
            // Walks up from the test output directory until a folder holds stubs/Blog/rss.xml, the
            // feed file the running site reads.
            while (!File.Exists(feed + "/stubs/Blog/rss.xml"))
                feed = Path.GetDirectoryName(feed.TrimEnd('/'));
            feed += "/stubs/Blog/rss.xml";
            var original = File.ReadAllText(feed);
            void Escribir(string xml)
            {
                // Writing to a temporary file and then moving it over the feed means the site
                // never reads a half-written file.
                File.WriteAllText(feed + ".tmp", xml);
                File.Move(feed + ".tmp", feed, true);
            }
            try
            {
                // Eight items, so that the page showing entries 1 to 7 and omitting 8 proves the
                // cap of seven.
                Escribir("<rss version=\"2.0\"><channel><title>Blog</title>" + string.Concat(Enumerable.Range(1, 8).Select(i =>
                    $"<item><title>Entrada {i}</title><link>http://blog.example/{i}</link></item>")) + "</channel></rss>");

                var inicio = await new Navegador().Get("/");

                Assert.NotEqual("", Enlace(inicio, charla));
                Assert.NotEqual("", Enlace(inicio, curso));
                Assert.Equal("Entrada 1", inicio.Texto("ContentPlaceHolder1_HyperLink1"));
                Assert.Contains("href=\"http://blog.example/7\"", inicio.Html);
                Assert.DoesNotContain("Entrada 8", inicio.Html);

                // With the feed unreachable the page still shows the rest.
                File.Delete(feed);
                // After the delete, a new load must still list the curso.
                Assert.NotEqual("", Enlace(await new Navegador().Get("/"), curso));
            }
            finally
            {
                // Restores the original feed. This also recreates the file if the test deleted it.
                Escribir(original);
            }
        }

        [Fact]
        public async Task EnlaceDelCursoEnInicioAbreSuDetalle()
        {
            var titulo = BaseDeDatos.Unico("curso");
            var id = Curso(titulo);
            var navegador = new Navegador();
            var inicio = await navegador.Get("/");

            var detalle = await navegador.Post(inicio, Enlace(inicio, titulo));

            // The LinkButton postback ends in a redirect that Post follows, so Url is the detail
            // page with the curso id.
            Assert.EndsWith("/Cursos/DetalleCursos.aspx?iCursoId=" + id, detalle.Url);
            Assert.Equal(titulo, detalle.Texto("lblTitulo"));
            Assert.Equal("250.00", detalle.Texto("lblCosto"));
        }

        [Fact]
        public async Task ListaDeCharlasLlevaASuDetalleConVideo()
        {
            var titulo = BaseDeDatos.Unico("charla");
            var id = Charla(titulo);
            var navegador = new Navegador();
            var lista = await navegador.Get("/Charlas/Charlas.aspx");

            var detalle = await navegador.Post(lista, Enlace(lista, titulo));

            Assert.EndsWith("/Charlas/DetalleCharlas.aspx?IdCharla=" + id, detalle.Url);
            Assert.Equal(titulo, detalle.Texto("lblTitulo"));
            Assert.Equal("De qué trata", detalle.Texto("lblDescripcion"));
            // The watch?v=abc123&t=10s URL stored for the charla must appear as
            // youtube.com/v/abc123&autoplay.
            Assert.Contains("youtube.com/v/abc123&autoplay", detalle.Texto("divVideo"));
        }

        [Fact]
        public async Task InscribirComoVisitanteMuestraElAvisoDeIniciarSesion()
        {
            var navegador = new Navegador();
            var detalle = await navegador.Get("/Cursos/DetalleCursos.aspx?iCursoId=" + Curso(BaseDeDatos.Unico("curso")));
            // The payment panel is in the markup from the start but hidden. Clicking inscribir
            // only flips its display.
            Assert.Matches("_pnlVerPagos\"[^>]*display:none", detalle.Html);

            var aviso = await navegador.Post(detalle, "lnkInscribir");

            Assert.Matches("_pnlVerPagos\"[^>]*display:block", aviso.Html);
            Assert.Contains("href=\"../Account/Login.aspx\"", aviso.Html);
            // A visitor gets a link to the login page and no payment button.
            Assert.DoesNotContain("_ImageButton1\"", aviso.Html);
        }

        [Fact]
        public async Task InscribirConectadoMuestraElBotonDePayPalAlPrimerClic()
        {
            var navegador = await Navegador.Conectado();
            var id = Curso(BaseDeDatos.Unico("curso"));

            var curso = await navegador.Post(await navegador.Get("/Cursos/DetalleCursos.aspx?iCursoId=" + id), "lnkInscribir");

            Assert.Contains("_ImageButton1\"", curso.Html);
            var pago = await navegador.Post(curso, "ImageButton1");
            // The first click on the payment button yields a script opening BuyPayPal.aspx with
            // the curso's cost and id in its query.
            Assert.Matches("window.open\\('[^']*/BuyPayPal.aspx\\?Costo=250[^']*IntCursoId=" + id + "'", pago.Html);
        }
    }
}
