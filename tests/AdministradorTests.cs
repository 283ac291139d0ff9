/*
 * Drives the admin page through Navegador the way a browser would. Each test opens one of its
 * panels (charlas, cursos, clases, usuarios, or a user's cursos), submits the form, and checks
 * both the rendered grids and, where needed, the database. The private helpers read the page with
 * regular expressions. Tabla cuts out a grid, Fila finds the row showing a given text, Celdas
 * splits that row into cells, and Boton gives the postback name of a row's button so Post can
 * click it. The class runs in the "Catalogo" collection, so its deletions never overlap the row
 * clicks in CatalogoTests.
 */
using System.Text.RegularExpressions;

namespace MiraTro.Tests
{
    [Collection("Catalogo")]
    public class AdministradorTests
    {
        /// <summary>
        /// Every test starts from this page, which needs a logged-in session (Navegador.Conectado).
        /// </summary>
        private const string Admin = "/Admin/Administrator.aspx";

        /// <summary>
        /// Takes the first div whose id ends in "_" plus the panel and looks for display:block in
        /// its opening tag only. If no such div exists, the match is empty and the result is false.
        /// </summary>
        private static bool Abierto(Pagina p, string panel) =>
            Regex.IsMatch(Regex.Match(p.Html, "<div[^>]*id=\"[^\"]*_" + panel + "\"[^>]*>").Value, "display:\\s*block");

        /// <summary>
        /// Non-greedy, so the grid runs from its opening tag to the first closing table tag that
        /// follows. When the id is absent it returns "".
        /// </summary>
        private static string Tabla(Pagina p, string grid) =>
            Regex.Match(p.Html, "<table[^>]*id=\"[^\"]*_" + grid + "\".*?</table>", RegexOptions.Singleline).Value;

        // Cells' text of the grid's row that shows `texto`.
        private static string[] Celdas(Pagina p, string grid, string texto) =>
            Regex.Matches(Fila(p, grid, texto), "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(m => m.Groups[1].Value.Trim()).ToArray();

        /// <summary>
        /// Returns the first row holding the text as a whole text node ("&gt;texto&lt;"), so "Clase
        /// uno" does not match a cell reading "Clase uno bis". Returns "" when no row matches,
        /// which the delete checks rely on.
        /// </summary>
        private static string Fila(Pagina p, string grid, string texto) =>
            Regex.Matches(Tabla(p, grid), "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(f => f.Contains(">" + texto + "<")) ?? "";

        // The name of the row's image button, from the grid's id on (as Navegador.Post takes it).
        private static string Boton(Pagina p, string grid, string texto, string boton)
        {
            // Looks for a name ending in "$" plus the button, inside the matched row only, so each
            // test clicks that row's button and not another's.
            var nombre = Regex.Match(Fila(p, grid, texto), "name=\"([^\"]*\\$" + boton + ")\"").Groups[1].Value;
            Assert.NotEqual("", nombre);
            // Example: "ctl00$ContentPlaceHolder1$grdCharlas$ctl02$imgBtnSelect" becomes
            // "grdCharlas$ctl02$imgBtnSelect". If "$grid$" were absent, IndexOf gives -1, and
            // adding 1 keeps the whole name.
            return nombre.Substring(nombre.IndexOf("$" + grid + "$") + 1);
        }

        /// <summary>
        /// Inserts a curso straight through the stored function, bypassing the page, then reads
        /// back its id by title. This relies on the title matching one row only.
        /// </summary>
        private static int Curso(string titulo, int costo = 100)
        {
            // Arguments are positional: title, short and long description, cost and active flag.
            BaseDeDatos.Ejecutar("select stp_Insert_Curso($1, 'corta', 'larga', $2, true)", titulo, costo);
            return Convert.ToInt32(BaseDeDatos.Ejecutar("select intCursoId from cursos where vchTitulo = $1", titulo));
        }

        /// <summary>
        /// Add, edit and delete run in sequence on one page state. Each step posts from the page
        /// the previous step returned.
        /// </summary>
        [Fact]
        public async Task CharlaSeAgregaEditaYElimina()
        {
            var nav = await Navegador.Conectado();
            var p = await nav.Post(await nav.Get(Admin), "btnAddCharla");
            Assert.True(Abierto(p, "pnlSeleccionarDatos"));
            var titulo = BaseDeDatos.Unico("charla");
            // Only these fields are overridden. Post carries every other field over from the page
            // as it stands.
            p = await nav.Post(p, "btnAceptar", new() { ["txtTitulo"] = titulo, ["txtFcharla"] = "15/03/2031", ["txtDescCorta"] = "corta", ["txtUrl"] = "http://video.example/1" });
            Assert.False(Abierto(p, "pnlSeleccionarDatos"));
            Assert.NotEmpty(Celdas(p, "grdCharlas", titulo));
            // The new row's markup must contain a client script ending in "return false;".
            Assert.Contains("return false;", Fila(p, "grdCharlas", titulo));

            p = await nav.Post(p, Boton(p, "grdCharlas", titulo, "imgBtnSelect"));
            Assert.True(Abierto(p, "pnlSeleccionarDatos"));
            Assert.Equal(titulo, p.Valor("txtTitulo"));
            // The submit button's value doubles as its caption. It reads "Actualizar" after a row
            // is selected and "Guardar" for a new entry.
            Assert.Equal("Actualizar", p.Valor("btnAceptar"));
            // Only the title changes; the date and the other fields stay as the form held them.
            p = await nav.Post(p, "btnAceptar", new() { ["txtTitulo"] = titulo + " editada" });
            Assert.False(Abierto(p, "pnlSeleccionarDatos"));
            // Cell 2 is the date column, so the 2031 date survives the edit.
            Assert.Contains("2031", Celdas(p, "grdCharlas", titulo + " editada")[2]);

            // "Guardar" opens on an empty form, not on the charla just edited.
            var nueva = await nav.Post(p, "btnAddCharla");
            Assert.Equal("", nueva.Valor("txtTitulo"));
            Assert.Equal("Guardar", nueva.Valor("btnAceptar"));

            // The delete posts from p, the page before the "Guardar" click, so the grid and row
            // names are those of the edited state.
            p = await nav.Post(p, Boton(p, "grdCharlas", titulo + " editada", "imgBtnDelete"));
            Assert.Equal("", Fila(p, "grdCharlas", titulo + " editada"));
        }

        /// <summary>
        /// An unparseable date must leave both the grid markup and the charlas table untouched.
        /// </summary>
        [Fact]
        public async Task CharlaConFechaIlegibleNoSeGuarda()
        {
            var nav = await Navegador.Conectado();
            var p = await nav.Post(await nav.Get(Admin), "btnAddCharla");
            var antes = Tabla(p, "grdCharlas");
            var titulo = BaseDeDatos.Unico("charla");
            p = await nav.Post(p, "btnAceptar", new() { ["txtTitulo"] = titulo, ["txtFcharla"] = "no es fecha" });
            Assert.Equal(antes, Tabla(p, "grdCharlas"));
            // count(*) comes back as a 64-bit value, which is why the expected value is 0L.
            Assert.Equal(0L, BaseDeDatos.Ejecutar("select count(*) from charlas where vchTitulo = $1", titulo));
        }

        [Fact]
        public async Task CursoSeAgregaEditaYEliminaConSuIvaYTotal()
        {
            var nav = await Navegador.Conectado();
            var p = await nav.Post(await nav.Get(Admin), "btnAddCrs");
            Assert.True(Abierto(p, "PanelCursos"));
            var titulo = BaseDeDatos.Unico("curso");
            p = await nav.Post(p, "btnAceptarCr", new() { ["txtTitCurso"] = titulo, ["txtDesCurCorta"] = "corta", ["txtDesc"] = "larga", ["txtCosto"] = "100.50" });
            Assert.False(Abierto(p, "PanelCursos"));
            // Cells 3 to 5 are cost, IVA and total. 16.08 is 16% of 100.50, and 100.50 + 16.08 =
            // 116.58.
            Assert.Equal(new[] { "100.50", "16.08", "116.58" }, Celdas(p, "grdCursos", titulo)[3..6]);
            Assert.Contains("return false;", Fila(p, "grdCursos", titulo));

            p = await nav.Post(p, Boton(p, "grdCursos", titulo, "imgBtnSelect"));
            Assert.True(Abierto(p, "PanelCursos"));
            Assert.Equal("100.50", p.Valor("txtCosto"));
            p = await nav.Post(p, "btnAceptarCr", new() { ["txtCosto"] = "250.25" });
            // Same check after editing: 16% of 250.25 is 40.04, and 250.25 + 40.04 = 290.29.
            Assert.Equal(new[] { "250.25", "40.04", "290.29" }, Celdas(p, "grdCursos", titulo)[3..6]);

            var nuevo = await nav.Post(p, "btnAddCrs");
            Assert.Equal("", nuevo.Valor("txtTitCurso"));
            Assert.Equal("Guardar", nuevo.Valor("btnAceptarCr"));

            p = await nav.Post(p, Boton(p, "grdCursos", titulo, "imgBtnDelete"));
            Assert.Equal("", Fila(p, "grdCursos", titulo));
        }

        /// <summary>
        /// The curso is created in the database, then picked through its ImageButton1 in the cursos
        /// grid. That click sets the curso the clases panel works on, shown in lblCurso.
        /// </summary>
        [Fact]
        public async Task ClaseSeAgregaYEditaEnSuCurso()
        {
            var titulo = BaseDeDatos.Unico("curso");
            var curso = Curso(titulo);
            var nav = await Navegador.Conectado();
            var p = await nav.Get(Admin);
            p = await nav.Post(p, Boton(p, "grdCursos", titulo, "ImageButton1"));
            Assert.Equal(titulo, p.Texto("lblCurso"));

            p = await nav.Post(p, "btnAddCls");
            Assert.True(Abierto(p, "panelClases"));
            // The checkbox is unchecked on a fresh form, so Campos leaves it out and it is sent
            // here as "on".
            p = await nav.Post(p, "btnAceptarCL", new() { ["txtTitClase"] = "Clase uno", ["txtURLclase"] = "http://video.example/c1", ["chkActClase"] = "on" });
            Assert.False(Abierto(p, "panelClases"));

            p = await nav.Post(p, Boton(p, "grdClases", "Clase uno", "imgBtnSelect"));
            Assert.True(Abierto(p, "panelClases"));
            Assert.Equal("http://video.example/c1", p.Valor("txtURLclase"));
            Assert.Equal("Actualizar", p.Valor("btnAceptarCL"));
            p = await nav.Post(p, "btnAceptarCL", new() { ["txtTitClase"] = "Clase editada" });
            Assert.False(Abierto(p, "panelClases"));
            // Editing renames the row rather than adding a second one, so the old title is gone.
            Assert.Equal("", Fila(p, "grdClases", "Clase uno"));
            // Cell 3 of a clase row holds its URL, carried over unchanged from the first save.
            Assert.Equal("http://video.example/c1", Celdas(p, "grdClases", "Clase editada")[3]);
            Assert.Equal(1L, BaseDeDatos.Ejecutar("select count(*) from clases where intCursoId = $1 and vchTituloClase = 'Clase editada'", curso));
        }

        /// <summary>
        /// The edited user is the logged-in one, registered by Conectado with the password
        /// "secreto".
        /// </summary>
        [Fact]
        public async Task UsuarioSeEdita()
        {
            var usuario = BaseDeDatos.Unico("usuario");
            var nav = await Navegador.Conectado(usuario);
            var p = await nav.Get(Admin);
            p = await nav.Post(p, Boton(p, "grdUsers", usuario, "imgBtnEditUsu"));
            Assert.True(Abierto(p, "panelUsuario"));
            Assert.Equal(usuario, p.Valor("txtUsuario"));
            Assert.Equal("", p.Valor("txtContrasena"));
            // txtContrasena stays empty. The login with "secreto" below proves that an empty
            // password field keeps the old password.
            p = await nav.Post(p, "btnAceptUsu", new() { ["TxtTelefono"] = "5551234567" });
            Assert.False(Abierto(p, "panelUsuario"));
            Assert.Equal("5551234567", Celdas(p, "grdUsers", usuario)[3]);
            // A fresh Navegador logs in with no session, so only the stored password decides the
            // outcome.
            Assert.EndsWith("/Users/User.aspx", (await CuentasTests.Entrar(new Navegador(), usuario, "secreto")).Url);

            p = await nav.Post(p, Boton(p, "grdUsers", usuario, "imgBtnEditUsu"));
            await nav.Post(p, "btnAceptUsu", new() { ["txtContrasena"] = "otra" });
            Assert.EndsWith("/Users/User.aspx", (await CuentasTests.Entrar(new Navegador(), usuario, "otra")).Url);
        }

        /// <summary>
        /// ListBox1 lists the cursos the user can take and ListBox2 those the user already has. The
        /// LinkButtons move the selected curso from one list to the other.
        /// </summary>
        [Fact]
        public async Task CursoSeInscribeYQuitaAUnUsuario()
        {
            var titulo = BaseDeDatos.Unico("curso");
            var curso = Curso(titulo).ToString();
            var usuario = BaseDeDatos.Unico("usuario");
            var nav = await Navegador.Conectado(usuario);
            var p = await nav.Get(Admin);
            p = await nav.Post(p, Boton(p, "grdUsers", usuario, "imgBtnCurByUser"));
            Assert.True(Abierto(p, "panelCurUsu"));
            string Lista(Pagina pg, string id) => Regex.Match(pg.Html, "<select[^>]*id=\"[^\"]*_" + id + "\".*?</select>", RegexOptions.Singleline).Value;
            Assert.Contains("value=\"" + curso + "\"", Lista(p, "ListBox1"));
            // Stripping every tag and all whitespace leaves "" only if ListBox2 has no option
            // text.
            Assert.Equal("", Regex.Replace(Lista(p, "ListBox2"), "<[^>]*>|\\s", ""));
            // With nothing selected, either button must still keep the panel open. These posts do
            // not replace p.
            foreach (var boton in new[] { "LinkButton1", "LinkButton2" })
                Assert.True(Abierto(await nav.Post(p, "ContentPlaceHolder1$" + boton), "panelCurUsu"));

            // The full postback name is given because these LinkButtons go through __EVENTTARGET,
            // and Nombre looks for it after a "$".
            p = await nav.Post(p, "ContentPlaceHolder1$LinkButton1", new() { ["ListBox1"] = curso });
            Assert.True(Abierto(p, "panelCurUsu"));
            Assert.Contains(">" + titulo + "<", Lista(p, "ListBox2"));
            Assert.DoesNotContain("value=\"" + curso + "\"", Lista(p, "ListBox1"));

            p = await nav.Post(p, "ContentPlaceHolder1$LinkButton2", new() { ["ListBox2"] = curso });
            Assert.DoesNotContain(titulo, Lista(p, "ListBox2"));
            Assert.Contains("value=\"" + curso + "\"", Lista(p, "ListBox1"));
        }
    }
}
