/*
 * Runs end-to-end tests of the admin pages through a browser-like client from Navegador.Conectado,
 * with BaseDeDatos for direct setup and queries. Each test creates records under names from
 * BaseDeDatos.Unico. It then drives the pages by calling page methods, loading lists with Get, and
 * clicking a grid row's button with Post, found by that row's text. Results are checked in the
 * returned HTML. As an xUnit collection, the Catalogo tests never run in parallel with each other.
 */
using System.Net.Http.Headers;
using System.Text.RegularExpressions;

namespace MiraTro.Tests
{
    [Collection("Catalogo")]
    public class AdminPaginasTests
    {
        /// <summary>
        /// The lazy, Singleline pattern splits the HTML into single rows even across line breaks.
        /// It returns the first row with a cell whose whole text equals texto, or an empty string
        /// when none matches; the delete checks rely on that empty string.
        /// </summary>
        private static string Fila(Pagina p, string texto) =>
            Regex.Matches(p.Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(f => f.Contains(">" + texto + "<")) ?? "";

        // The name of the row's button without its first part (as Navegador.Post takes it).
        private static string Boton(Pagina p, string texto, string boton)
        {
            // The name must end in '$' plus the button id and lie inside that row. For example,
            // "ctl00$Main$gv$ctl03$btnDetalle" becomes "Main$gv$ctl03$btnDetalle".
            var nombre = Regex.Match(Fila(p, texto), "name=\"([^\"]*\\$" + boton + ")\"").Groups[1].Value;
            Assert.NotEqual("", nombre);
            return nombre.Substring(nombre.IndexOf('$') + 1);
        }

        /// <summary>
        /// Returns the whole select element, options included, whose name ends in '$' plus the list
        /// id, or an empty string when no such list exists.
        /// </summary>
        private static string Opciones(Pagina p, string lista) =>
            Regex.Match(p.Html, "<select[^>]*name=\"[^\"]*\\$" + lista + "\".*?</select>", RegexOptions.Singleline).Value;

        [Fact]
        public async Task CharlaGuardadaSeListaMuestraSuDetalleYSeElimina()
        {
            var nav = await Navegador.Conectado();
            var titulo = BaseDeDatos.Unico("charla");
            // The charla is saved through a page method with a JSON body before the list is
            // loaded, so its row is already in the grid.
            await nav.MetodoDePagina("/Admin/AdminCharlas.aspx", "SaveCharla",
                $"{{\"txtTitCharla\":\"{titulo}\",\"txtFechaCharla\":\"2031-03-15\",\"txtDesCharCorta\":\"corta\",\"vchURLCharla\":\"video.mp4\"}}");
            var lista = await nav.Get("/Admin/AdminCharlas.aspx");

            var detalle = await nav.Post(lista, Boton(lista, titulo, "btnDetalle"));
            Assert.Contains("/Admin/CharlasDetalle.aspx?idCharla=", detalle.Url);
            Assert.Equal(titulo, detalle.Valor("txtTitulo"));
            Assert.Contains("src=\"\\uploads\\Charlas\\video.mp4\"", detalle.Html);

            var p = await nav.Post(lista, Boton(lista, titulo, "btnEliminar"));
            Assert.Equal("", Fila(p, titulo));
            // This is checked on the page fetched before the delete, because afterwards the row
            // and its confirm( call are gone.
            Assert.Contains("confirm(", Fila(lista, titulo));
        }

        [Fact]
        public async Task CursoGuardadoSeListaConIvaYSusClasesSeAgreganYEliminan()
        {
            var nav = await Navegador.Conectado();
            var titulo = BaseDeDatos.Unico("curso");
            await nav.MetodoDePagina("/Admin/AdminCursos.aspx", "SaveCurso", $"{{\"txtTitCurso\":\"{titulo}\",\"txtDesc\":\"larga\",\"txtCosto\":\"150.50\"}}");
            var lista = await nav.Get("/Admin/AdminCursos.aspx");
            // A cost of 150.50 must show 16 percent IVA as 24.08 and a total of 174.58, each with
            // two decimals.
            Assert.Contains("<td>150.50</td><td>24.08</td><td>174.58</td>", Fila(lista, titulo));

            var detalle = await nav.Post(lista, Boton(lista, titulo, "btnDetalle"));
            Assert.Equal(titulo, detalle.Valor("txtModTitulo"));
            var clase = BaseDeDatos.Unico("clase");
            await nav.MetodoDePagina("/Admin/CursosDetalle.aspx", "AgregarClase",
                $"{{\"intCursoId\":\"{detalle.Valor("HideidCurso")}\",\"vchTituloClase\":\"{clase}\",\"vchDescClase\":\"d\",\"vchURLClase\":\"c.mp4\"}}");
            detalle = await nav.Get(detalle.Url);
            Assert.Contains("c.mp4", Fila(detalle, clase));

            detalle = await nav.Post(detalle, Boton(detalle, clase, "btnEliminar"));
            Assert.Equal("", Fila(detalle, clase));
            lista = await nav.Post(lista, Boton(lista, titulo, "btnEliminar"));
            Assert.Equal("", Fila(lista, titulo));
        }

        [Fact]
        public async Task UsuarioDetalleInscribeYQuitaUnCurso()
        {
            string usuario = BaseDeDatos.Unico("usuario"), otro = BaseDeDatos.Unico("usuario");
            BaseDeDatos.Ejecutar("select stp_Insert_Usuario($1, '', '', '', '', true)", otro);
            var nav = await Navegador.Conectado(usuario);
            var curso = BaseDeDatos.Unico("curso");
            BaseDeDatos.Ejecutar("select stp_Insert_Curso($1, 'corta', 'larga', 100, true)", curso);
            var id = BaseDeDatos.Ejecutar("select intCursoId from cursos where vchTitulo = $1", curso).ToString();
            var lista = await nav.Get("/Admin/AdminUsuarios.aspx");
            // A user listed above goes away before the click, which still opens the user clicked.
            BaseDeDatos.Ejecutar("delete from usuarios where vchUsuario = $1", otro);

            var p = await nav.Post(lista, Boton(lista, usuario, "btnDetalle"));
            Assert.Equal(usuario, p.Valor("txtUsuario"));
            Assert.Equal("", p.Valor("txtContrasena"));
            // Both move buttons must answer 200 even when nothing is selected in either list.
            foreach (var boton in new[] { "LinkButton1", "LinkButton2" })
                Assert.Equal(System.Net.HttpStatusCode.OK, (await nav.Post(p, boton)).Estado);
            // Posting the course id as ListBox1's selection with LinkButton1 must move the course
            // to ListBox2; LinkButton2 with ListBox2 moves it back.
            p = await nav.Post(p, "LinkButton1", new() { ["ListBox1"] = id });
            Assert.Contains(">" + curso + "<", Opciones(p, "ListBox2"));
            Assert.DoesNotContain(">" + curso + "<", Opciones(p, "ListBox1"));

            p = await nav.Post(p, "LinkButton2", new() { ["ListBox2"] = id });
            Assert.DoesNotContain(">" + curso + "<", Opciones(p, "ListBox2"));
            Assert.Contains(">" + curso + "<", Opciones(p, "ListBox1"));
        }

        [Theory]
        [InlineData("FileUploadHandler", "Clases")]
        [InlineData("FileUploadHandlerCharla", "Charlas")]
        public async Task VideoSeGuardaYOtroArchivoSeRechazaSoloConElError(string manejador, string carpeta)
        {
            var nav = await Navegador.Conectado();
            // A GUID file name keeps this upload apart from any other, and the path climbs from
            // the test binaries to the site's uploads folder.
            var nombre = Guid.NewGuid().ToString("N");
            var ruta = Path.Combine(AppContext.BaseDirectory, "../../../../src/uploads", carpeta, nombre);
            async Task<string> Subir(string extension, string tipo)
            {
                var archivo = new ByteArrayContent(new byte[] { 1, 2, 3 });
                archivo.Headers.ContentType = new MediaTypeHeaderValue(tipo);
                var datos = new MultipartFormDataContent { { archivo, "archivo", nombre + extension } };
                var respuesta = await nav.Enviar(new HttpRequestMessage(HttpMethod.Post, $"/Admin/{manejador}.ashx") { Content = datos });
                return await respuesta.Content.ReadAsStringAsync();
            }

            Assert.Equal("El archivo se cargo correctamente", await Subir(".mp4", "video/mp4"));
            Assert.True(File.Exists(ruta + ".mp4"));
            File.Delete(ruta + ".mp4");

            // Rejection must not rest on the content type alone: an .aspx sent as video/mp4 is
            // refused too, and neither rejected file may be left on disk.
            foreach (var (extension, tipo) in new[] { (".txt", "text/plain"), (".aspx", "video/mp4") })
            {
                Assert.Equal("El formato del archivo no es correcto intente con: mp4, mpg, mpeg, avi y mov", await Subir(extension, tipo));
                Assert.False(File.Exists(ruta + extension));
            }
        }
    }
}
