/*
 * Covers accounts end to end through real pages: registering, logging in by user or email, failed
 * logins, the menu before and after logout, and returning to a curso after logging in. Registrar
 * posts the signup form, Entrar posts the login form, and both share the password "clave1".
 * AdministradorTests uses Entrar for its password checks, with passwords of its own.
 */
namespace MiraTro.Tests
{
    public class CuentasTests
    {
        /// <summary>
        /// The email is the user name with spaces removed, so it can be rebuilt from the name alone
        /// to log in by email.
        /// </summary>
        private static string Correo(string usuario) => usuario.Replace(" ", "") + "@correo.example";

        internal static async Task<Pagina> Entrar(Navegador navegador, string usuario, string contrasena = "clave1") =>
            await navegador.Post(await navegador.Get("/Account/Login.aspx"), "Button1", new() { ["UserName"] = usuario, ["Password"] = contrasena });

        private static async Task<Pagina> Registrar(Navegador navegador, string usuario) =>
            await navegador.Post(await navegador.Get("/Account/Register.aspx"), "btnRegistrar", new()
            {
                ["UserName"] = usuario, ["Email"] = Correo(usuario), ["Password"] = "clave1", ["Telefono"] = "5550001", ["Movil"] = "5550002"
            });

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task RegistrarseYEntrarPorUsuarioOCorreo(bool porCorreo)
        {
            var usuario = BaseDeDatos.Unico("nuevo");
            var navegador = new Navegador();

            Assert.EndsWith("/Account/Login.aspx", (await Registrar(navegador, usuario)).Url);
            // Registering does not log in: it lands on Login.aspx, and only Entrar reaches
            // User.aspx.
            Assert.EndsWith("/Users/User.aspx", (await Entrar(navegador, porCorreo ? Correo(usuario) : usuario)).Url);
            Assert.Equal("5550002", BaseDeDatos.Ejecutar("select vchMovil from usuarios where vchUsuario = $1", usuario));
            // The stored password must not contain the plain text "clave1".
            Assert.DoesNotContain("clave1", (string)BaseDeDatos.Ejecutar("select vchContrasena from usuarios where vchUsuario = $1", usuario));
        }

        [Fact]
        public async Task RegistroRechazadoMuestraMensajeYSeQueda()
        {
            var usuario = BaseDeDatos.Unico("repetido");
            // The first registration takes the name, so the second, from a new browser, is
            // rejected and stays on the form with lblError.
            await Registrar(new Navegador(), usuario);

            var pagina = await Registrar(new Navegador(), usuario);

            Assert.EndsWith("/Account/Register.aspx", pagina.Url);
            Assert.Equal("No se pudo registrar el usuario", pagina.Texto("lblError"));
        }

        [Theory]
        [InlineData("usuario", "Password incorrecto")]
        [InlineData("correo", "Password incorrecto")]
        [InlineData("otro", "Correo no encontrado")]
        public async Task EntrarMalDiceElMotivo(string como, string mensaje)
        {
            var usuario = BaseDeDatos.Unico("nuevo");
            var navegador = new Navegador();
            await Registrar(navegador, usuario);

            // Known user and known email both give "Password incorrecto". Appending "x" gives a
            // name with no account, so the message is "Correo no encontrado".
            var pagina = await Entrar(navegador, como == "usuario" ? usuario : como == "correo" ? Correo(usuario) : usuario + "x", "mala");

            Assert.EndsWith("/Account/Login.aspx", pagina.Url);
            Assert.Equal(mensaje, pagina.Texto("lblError"));
        }

        [Fact]
        public async Task VisitanteQueInscribioVuelveAlCursoTrasEntrarYPuedePagar()
        {
            var usuario = BaseDeDatos.Unico("nuevo");
            var navegador = new Navegador();
            await Registrar(navegador, usuario);
            var id = CatalogoTests.Curso(BaseDeDatos.Unico("curso"));
            // The inscribir click happens as a visitor, before login.
            await navegador.Post(await navegador.Get("/Cursos/DetalleCursos.aspx?iCursoId=" + id), "lnkInscribir");

            var curso = await Entrar(navegador, usuario);
            // After login the site returns to the curso page, not to User.aspx. Equal is used on
            // the full path and query.
            Assert.Equal("/Cursos/DetalleCursos.aspx?iCursoId=" + id, curso.Url);
            var pago = await navegador.Post(curso, "ImageButton1");

            Assert.Matches("window.open\\('[^']*/Buy[^']*/BuyPayPal.aspx\\?Costo=250[^']*IntCursoId=" + id + "'", pago.Html);
        }

        [Fact]
        public async Task MenuAntesYDespuesDeEntrarYCerrarSesion()
        {
            // The first two ids show only to visitors and the other four only to logged-in users.
            static void Menu(Pagina p, bool conectado)
            {
                foreach (var id in new[] { "hp_session", "hp_registrarse" })
                    Assert.Equal(!conectado, p.Html.Contains("id=\"ctl00_" + id + "\""));
                foreach (var id in new[] { "hpbtnMiscursos", "hp_Perfil", "hp_administrar", "lnkCerrarSesion" })
                    Assert.Equal(conectado, p.Html.Contains("id=\"ctl00_" + id + "\""));
            }
            Menu(await new Navegador().Get("/Contact.aspx"), false);
            var navegador = await Navegador.Conectado();
            var contacto = await navegador.Get("/Contact.aspx");
            Menu(contacto, true);

            var inicio = await navegador.Post(contacto, "lnkCerrarSesion");

            Assert.Equal("/", inicio.Url);
            Menu(inicio, false);
            // seguir is false, so the redirect a visitor gets is returned as 302 Found instead of
            // being followed.
            Assert.Equal(System.Net.HttpStatusCode.Found, (await navegador.Get("/Users/User.aspx", false)).Estado);
        }

        [Fact]
        public async Task MisCursosLlevaALasClasesYElegirUnaPoneSuVideo()
        {
            var usuario = BaseDeDatos.Unico("alumno");
            var navegador = await Navegador.Conectado(usuario);
            string curso = BaseDeDatos.Unico("curso"), clase = BaseDeDatos.Unico("clase");
            var id = CatalogoTests.Curso(curso);
            // The enrollment and the clase are made in the database, so the test starts on the
            // user's course list.
            BaseDeDatos.Ejecutar("select stp_insert_RelUsuCur(intUsuario => (select intUsuarioId from usuarios where vchUsuario = $1), intCursoId => $2)", usuario, id);
            BaseDeDatos.Ejecutar("select stp_insert_Clase(intCursoId => $1, vchTituloClase => $2, vchDescClase => '', vchURLClase => 'leccion1.mp4', bitActivo => true)", id, clase);
            var misCursos = await navegador.Get("/Users/User.aspx");

            var clases = await navegador.Post(misCursos, CatalogoTests.Enlace(misCursos, curso));
            Assert.EndsWith("/Users/ClasesUser.aspx?iCursoId=" + id, clases.Url);
            Assert.Equal(clase, clases.Texto("lblTitulo"));
            // The clase's file name must not be in the page until a clase is chosen.
            Assert.DoesNotContain("leccion1.mp4", clases.Html);
            var video = await navegador.Post(clases, CatalogoTests.Enlace(clases, clase));

            Assert.Matches("_sampleMovie\"[^>]*src=\"\\\\uploads\\\\Clases\\\\leccion1.mp4\"", video.Html);
            // The script that opens the modal must come after the modal, or it finds nothing to open.
            Assert.True(video.Html.IndexOf("$('#modalSignUp2').modal('show')") > video.Html.IndexOf("id=\"modalSignUp2\""));
        }
    }
}
