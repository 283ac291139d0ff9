namespace MiraTro
{
    public partial class Contact
    {
        protected global::System.Web.UI.WebControls.TextBox txtFistName;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.TextBox TextBox2;

        protected global::System.Web.UI.WebControls.Button btnEnviar;

        protected global::System.Web.UI.WebControls.Button Limpiar;
    }
}
