namespace MiraTro.Charlas
{
    public partial class Charlas
    {
        protected global::System.Web.UI.WebControls.DataList DataCharlas;
    }
}
