namespace MiraTro
{
    public partial class Template
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.Image Image3;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.HyperLink hpbtnMiscursos;
        protected global::System.Web.UI.WebControls.HyperLink hp_session;
        protected global::System.Web.UI.WebControls.HyperLink hp_registrarse;
        protected global::System.Web.UI.WebControls.HyperLink hp_administrar;
        protected global::System.Web.UI.WebControls.HyperLink hp_Perfil;
        protected global::System.Web.UI.WebControls.LinkButton lnkCerrarSesion;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
