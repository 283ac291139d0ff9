namespace MiraTro.Account
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.TextBox UserName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox Password;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblError;
    }
}
