namespace MiraTro
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.WebControls.Label lblTitulo;
        protected global::System.Web.UI.WebControls.Label lbldescripcion;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink4;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink5;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink6;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink7;
        protected global::System.Web.UI.WebControls.Label lblTitCharla;
        protected global::System.Web.UI.WebControls.Label lblDescCharla;
        protected global::System.Web.UI.WebControls.DataList DataCharlas;
        protected global::System.Web.UI.WebControls.DataList DataCursos;
    }
}
