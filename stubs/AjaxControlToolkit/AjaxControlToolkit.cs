// Stand-in for the AJAX Control Toolkit, which no package registry reachable here serves.
// Only the controls and members that the site's code and markup use, rendered as plain HTML:
// tabs switch with a few lines of inline script, and a modal popup is shown or hidden by the
// server in each response (Show/Hide), its cancel button hiding it in the browser.
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }

    public class TabPanel : Panel
    {
        public string HeaderText { get; set; }
    }

    [ParseChildren(false), PersistChildren(true)]
    public class TabContainer : WebControl
    {
        public int ActiveTabIndex { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int indice;
            if (Page.IsPostBack && int.TryParse(Page.Request.Form[UniqueID], out indice))
                ActiveTabIndex = indice;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManager.RegisterClientScriptBlock(this, typeof(TabContainer), "tabs",
                "function ajaxTab(id,n){var c=document.getElementById(id),p=c.querySelectorAll('.ajax__tab_panel');" +
                "for(var i=0;i<p.length;i++)p[i].style.display=i==n?'block':'none';c.querySelector('input').value=n;return false;}", true);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var tabs = Controls.OfType<TabPanel>().ToList();
            writer.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\" /><div class=\"ajax__tab_header\">", UniqueID, ActiveTabIndex);
            for (int i = 0; i < tabs.Count; i++)
                writer.Write("<a href=\"#\" onclick=\"return ajaxTab('{0}',{1});\">{2}</a> ", ClientID, i, HttpUtility.HtmlEncode(tabs[i].HeaderText));
            writer.Write("</div>");
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].CssClass = "ajax__tab_panel";
                tabs[i].Style["display"] = i == ActiveTabIndex ? "block" : "none";
                tabs[i].RenderControl(writer);
            }
        }
    }

    public class ModalPopupExtender : Control
    {
        private bool mostrar;

        /// <summary>
        /// TargetControlID is never read, so clicking the target opens nothing; the popup shows
        /// only after a server-side Show. The toolkit's extender opens it in the browser on that
        /// click.
        /// </summary>
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
        public string CancelControlID { get; set; }

        public void Show()
        {
            mostrar = true;
        }

        public void Hide()
        {
            mostrar = false;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl popup = (WebControl)NamingContainer.FindControl(PopupControlID);
            popup.Style["display"] = mostrar ? "block" : "none";
            if (!String.IsNullOrEmpty(CancelControlID))
            {
                WebControl cancelar = (WebControl)NamingContainer.FindControl(CancelControlID);
                cancelar.Attributes["onclick"] = "document.getElementById('" + popup.ClientID + "').style.display='none';return false;";
            }
        }
    }

    /// <summary>
    /// Renders nothing and ignores both properties, so the target box gets no pop-up calendar,
    /// unlike the toolkit's extender.
    /// </summary>
    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }
        public string Format { get; set; }
    }
}
