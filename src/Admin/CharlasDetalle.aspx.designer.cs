namespace MiraTro.Admin
{
    public partial class CharlasDetalle
    {
        protected global::System.Web.UI.WebControls.HiddenField HideidCurso;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTitulo;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFcharla;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDescCorta;

        protected global::System.Web.UI.WebControls.CheckBox chkActivo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblVideo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sampleMovie;
    }
}
