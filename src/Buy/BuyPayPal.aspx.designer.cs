namespace MiraTro.Buy
{
    public partial class BuyPayPal
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
