/*
 * Runs the site's purchase flow end to end against the database and a local HTTP service on port
 * 8082. A test creates a buyer and a course, posts a completed transaction to that service, then
 * fetches pages and checks them. Each test takes its user and title from BaseDeDatos.Unico and a
 * new Guid for the transaction, so tests share no rows.
 */
using System.Text.RegularExpressions;

namespace MiraTro.Tests
{
    public class PagosTests
    {
        private static int Curso(string titulo)
        {
            // The price of 150.50 set here is the amount the redirect must carry and the amount
            // that Pagada treats as a matching payment.
            BaseDeDatos.Ejecutar("select stp_Insert_Curso($1, 'corta', 'larga', 150.50, true)", titulo);
            return Convert.ToInt32(BaseDeDatos.Ejecutar("select intCursoId from cursos where vchTitulo = $1", titulo));
        }

        private static int Usuario(string usuario) =>
            Convert.ToInt32(BaseDeDatos.Ejecutar("select intUsuarioId from usuarios where vchUsuario = $1", usuario));

        // A payment PayPal completed, through the stand-in's test-only call.
        private static async Task Pagada(string tx, string monto, int usuario, int curso, string titulo)
        {
            using var cliente = new HttpClient();
            // The field custom carries the user id and item_number carries the course id. The
            // pages tie the payment to the buyer and the course through these two fields.
            var respuesta = await cliente.PostAsync("http://127.0.0.1:8082/prueba/transaccion", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["txn_id"] = tx, ["mc_gross"] = monto, ["custom"] = usuario.ToString(), ["item_number"] = curso.ToString(),
                ["item_name"] = titulo, ["payment_status"] = "Completed"
            }));
            respuesta.EnsureSuccessStatusCode();
        }

        [Fact]
        public async Task BuyPayPalRedirigeConElCostoDelCursoYElUsuario()
        {
            var usuario = BaseDeDatos.Unico("comprador");
            var nav = await Navegador.Conectado(usuario);
            var titulo = BaseDeDatos.Unico("curso");
            var curso = Curso(titulo);

            // The query asks for Costo=1, but the test expects 150.50. This shows that the amount
            // comes from the course row, not from the query. The argument seguir: false keeps the
            // redirect unfollowed so that Location can be read.
            var p = await nav.Get($"/Buy/BuyPayPal.aspx?Costo=1&Producto={Uri.EscapeDataString(titulo)}&IntCursoId={curso}", seguir: false);

            Assert.Equal(System.Net.HttpStatusCode.Redirect, p.Estado);
            // The & on each side matches the whole value, so a value such as 150.500 would fail.
            Assert.Contains("&amount=150.50&", p.Location);
            Assert.Contains("&item_number=" + curso + "&", p.Location);
            Assert.Contains("&custom=" + Usuario(usuario) + "&", p.Location);
        }

        [Fact]
        public async Task PagoCompletoSeGuardaSeConfirmaYElCursoApareceEnMisCursos()
        {
            var usuario = BaseDeDatos.Unico("comprador");
            var nav = await Navegador.Conectado(usuario);
            var titulo = BaseDeDatos.Unico("curso");
            var tx = Guid.NewGuid().ToString("N");
            await Pagada(tx, "150.50", Usuario(usuario), Curso(titulo), titulo);

            Assert.Contains(">" + tx + "<", (await nav.Get("/Buy/PaySusses.aspx?tx=" + tx)).Html);
            var pagos = await nav.Get("/Admin/AdminPagos.aspx");
            // The test keeps the table rows whose text is exactly the transaction id. Single fails
            // unless there is one such row.
            var fila = Regex.Matches(pagos.Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).Single(f => f.Contains(">" + tx + "<"));
            // The text detail$N is the postback argument for that row, where N is its index.
            var detalle = await nav.Post(pagos, "grdPagos", argumento: Regex.Match(fila, "detail\\$\\d+").Value);
            Assert.Contains("$('#modalConfirmar').modal('show');", detalle.Html);

            // The course is missing before ConfirmaPago and present after it. Confirmation, not
            // the payment alone, puts it in the user's courses.
            Assert.DoesNotContain(">" + titulo + "<", (await nav.Get("/Users/User.aspx")).Html);
            await nav.MetodoDePagina("/Admin/AdminPagos.aspx", "ConfirmaPago",
                $"{{\"txtPagoID\":\"{detalle.Valor("txtPagoID")}\",\"txtCursoID\":\"{detalle.Valor("txtCursoID")}\",\"txtUsuario\":\"{detalle.Valor("txtUsuario")}\"}}");
            Assert.Contains(">" + titulo + "<", (await nav.Get("/Users/User.aspx")).Html);
        }

        [Theory]
        [InlineData("99.00")]
        [InlineData(null)]
        public async Task PagoConOtroMontoODesconocidoNoSeGuarda(string monto)
        {
            var usuario = BaseDeDatos.Unico("comprador");
            var nav = await Navegador.Conectado(usuario);
            var titulo = BaseDeDatos.Unico("curso");
            var tx = Guid.NewGuid().ToString("N");
            // With a null amount nothing is posted, so the page gets a transaction id it has never
            // seen.
            if (monto != null)
                await Pagada(tx, monto, Usuario(usuario), Curso(titulo), titulo);

            var p = await nav.Get("/Buy/PaySusses.aspx?tx=" + tx);

            Assert.Equal(System.Net.HttpStatusCode.OK, p.Estado);
            // count(*) comes back as a 64-bit integer, so it is compared with 0L.
            Assert.Equal(0L, BaseDeDatos.Ejecutar("select count(*) from pagos_detalle where vchFolioPayPal = $1", tx));
        }
    }
}
