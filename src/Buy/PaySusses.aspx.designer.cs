namespace MiraTro.Buy
{
    public partial class PaySusses
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblFolioPaypal;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
