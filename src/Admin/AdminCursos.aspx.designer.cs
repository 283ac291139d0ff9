namespace MiraTro.Admin
{
    public partial class AdminCursos
    {
        protected global::System.Web.UI.WebControls.GridView grdCursos;
    }
}
