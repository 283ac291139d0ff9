namespace MiraTro.Users
{
    public partial class ShowVideo
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sampleMovie;
    }
}
