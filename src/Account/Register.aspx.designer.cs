namespace MiraTro.Account
{
    public partial class Register
    {
        protected global::System.Web.UI.WebControls.TextBox UserName;

        protected global::System.Web.UI.WebControls.TextBox Email;

        protected global::System.Web.UI.WebControls.TextBox Password;

        protected global::System.Web.UI.WebControls.TextBox Telefono;

        protected global::System.Web.UI.WebControls.TextBox Movil;

        protected global::System.Web.UI.WebControls.Button btnRegistrar;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblError;
    }
}
