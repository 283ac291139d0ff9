namespace MiraTro.Admin
{
    public partial class AdminUsuarios
    {
        protected global::System.Web.UI.WebControls.GridView grdUsers;
    }
}
