/*
 * Checks that the contact page answers 200 inside the site's template, with its form fields under
 * ContentPlaceHolder1 and the visitor's session link from the master menu.
 */
namespace MiraTro.Tests
{
    public class ContactoTests
    {
        [Fact]
        public async Task ContactoMuestraElFormularioDentroDeLaPlantilla()
        {
            var pagina = await new Navegador().Get("/Contact.aspx");

            Assert.Equal(System.Net.HttpStatusCode.OK, pagina.Estado);
            foreach (var campo in new[] { "txtFistName", "TextBox1", "TextBox2", "btnEnviar", "Limpiar" })
                Assert.Contains("ContentPlaceHolder1$" + campo + "\"", pagina.Html);
            Assert.Contains("id=\"ctl00_hp_session\"", pagina.Html);
        }
    }
}
