namespace MiraTro.Admin
{
    public partial class AdminCharlas
    {
        protected global::System.Web.UI.WebControls.GridView grdCharlas;

        protected global::System.Web.UI.WebControls.HiddenField HideidCurso;
    }
}
