namespace MiraTro.Admin
{
    public partial class CursosDetalle
    {
        protected global::System.Web.UI.WebControls.HiddenField HideidCurso;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtModTitulo;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtModDesc;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtModCosto;

        protected global::System.Web.UI.WebControls.CheckBox chkCursoActivo;

        protected global::System.Web.UI.WebControls.GridView grdClases;

        protected global::System.Web.UI.WebControls.Image Image1;
    }
}
