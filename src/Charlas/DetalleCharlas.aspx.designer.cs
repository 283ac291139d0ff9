namespace MiraTro.Charlas
{
    public partial class DetalleCharlas
    {
        protected global::System.Web.UI.WebControls.Label lblTitulo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divVideo;

        protected global::System.Web.UI.WebControls.Label lblFecha;

        protected global::System.Web.UI.WebControls.Label lblDescripcion;

        protected global::System.Web.UI.WebControls.DataList DataCharlas;
    }
}
