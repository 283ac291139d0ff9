<%@ Page Title="Curso" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Cursos.DetalleCursos" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-8">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <h2><asp:Label ID="lblTitulo" runat="server" /></h2>
                    <div id="divDescripcion" runat="server">
                        <asp:Label ID="lblDescripcion" runat="server" />
                    </div>
                    <p>Costo: $<asp:Label ID="lblCosto" runat="server" /></p>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:LinkButton ID="lnkInscribir" runat="server" OnClick="lnkInscribir_Click" CssClass="btn btn-primary">Inscribir</asp:LinkButton>
            <asp:Panel ID="panelPay" runat="server">
                <p>Pague el curso con PayPal:</p>
                <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Images/paypal.png" AlternateText="Pagar con PayPal" OnClick="ImageButton1_Click" />
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="lnkInscribir" PopupControlID="pnlVerPagos" CancelControlID="btnCancelaUsu" />
            <asp:Panel ID="pnlVerPagos" runat="server" CssClass="modalPopup">
                <p>Para inscribirse en el curso inicie sesión.</p>
                <a href="../Account/Login.aspx" class="btn btn-primary">Iniciar sesión</a>
                <asp:Button ID="btnCancelaUsu" runat="server" Text="Cancelar" CssClass="btn btn-default" />
            </asp:Panel>
        </div>
        <div class="col-md-4">
            <h3>Cursos</h3>
            <asp:DataList ID="DataCursos" runat="server" RepeatLayout="Flow">
                <ItemTemplate>
                    <h4><asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" CommandArgument='<%# Eval("intCursoId") %>' Text='<%# Eval("vchTitulo") %>' /></h4>
                </ItemTemplate>
            </asp:DataList>
        </div>
    </div>
</asp:Content>
