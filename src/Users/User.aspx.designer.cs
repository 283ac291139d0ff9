namespace MiraTro.Users
{
    public partial class User
    {
        protected global::System.Web.UI.WebControls.DataList DataCursos;
    }
}
