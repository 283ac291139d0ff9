namespace MiraTro.Cursos
{
    public partial class DetalleCursos
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblCosto;
        protected global::System.Web.UI.WebControls.Label lblTitulo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDescripcion;
        protected global::System.Web.UI.WebControls.Label lblDescripcion;
        protected global::System.Web.UI.WebControls.LinkButton lnkInscribir;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender2;
        protected global::System.Web.UI.WebControls.Panel panelPay;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.DataList DataCursos;
        protected global::System.Web.UI.WebControls.Panel pnlVerPagos;
        protected global::System.Web.UI.WebControls.Button btnCancelaUsu;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
    }
}
