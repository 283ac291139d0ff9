<%@ Page Title="Usuarios" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.AdminUsuarios" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Usuarios</h2>
    <asp:GridView ID="grdUsers" runat="server" AutoGenerateColumns="false" DataKeyNames="intUsuarioId" CssClass="table table-striped"
        OnRowCommand="grdUsers_RowCommand" OnRowDeleting="grdUsers_RowDeleting" OnRowDataBound="grdUsers_RowDataBound">
        <Columns>
            <asp:BoundField DataField="intUsuarioId" HeaderText="Id" />
            <asp:BoundField DataField="vchUsuario" HeaderText="Usuario" />
            <asp:BoundField DataField="vchEmail" HeaderText="Correo" />
            <asp:BoundField DataField="vchTelefono" HeaderText="Teléfono" />
            <asp:BoundField DataField="vchMovil" HeaderText="Móvil" />
            <asp:CheckBoxField DataField="bitActivo" HeaderText="Activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnDetalle" runat="server" Text="Detalle" UseSubmitBehavior="false" CommandName="detail" CommandArgument="<%# Container.DataItemIndex %>" CssClass="btn btn-default btn-xs" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
