namespace MiraTro.Admin
{
    public partial class AdminPagos
    {
        protected global::System.Web.UI.WebControls.GridView grdPagos;
        protected global::System.Web.UI.WebControls.HiddenField txtPagoID;
        protected global::System.Web.UI.WebControls.HiddenField txtCursoID;
        protected global::System.Web.UI.WebControls.HiddenField txtUsuario;
    }
}
