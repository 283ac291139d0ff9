namespace MiraTro.Admin
{
    public partial class UsuarioDetalle
    {
        protected global::System.Web.UI.WebControls.HiddenField HideidCurso;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUsuario;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtContrasena;

        protected global::System.Web.UI.HtmlControls.HtmlInputText TxtTelefono;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMovil;

        protected global::System.Web.UI.WebControls.CheckBox chkUserActivo;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField6;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField7;

        protected global::System.Web.UI.WebControls.ListBox ListBox1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;

        protected global::System.Web.UI.WebControls.ListBox ListBox2;
    }
}
