namespace MiraTro.Users
{
    public partial class ClasesUser
    {
        protected global::System.Web.UI.WebControls.Label lblTitulo;
        protected global::System.Web.UI.WebControls.Label lblDescripCorta;
        protected global::System.Web.UI.WebControls.Label lblFecha;
        protected global::System.Web.UI.WebControls.DataList DataClases;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sampleMovie;
    }
}
