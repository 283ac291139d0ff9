<%@ Page Title="Contacto" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Contact" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Contacto</h2>
    <div class="form-group">
        <label for="<%= txtFistName.ClientID %>">Nombre</label>
        <asp:TextBox ID="txtFistName" runat="server" CssClass="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= TextBox1.ClientID %>">Correo</label>
        <asp:TextBox ID="TextBox1" runat="server" CssClass="form-control" TextMode="Email" />
    </div>
    <div class="form-group">
        <label for="<%= TextBox2.ClientID %>">Mensaje</label>
        <asp:TextBox ID="TextBox2" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="5" />
    </div>
    <asp:Button ID="btnEnviar" runat="server" Text="Enviar" CssClass="btn btn-primary" />
    <asp:Button ID="Limpiar" runat="server" Text="Limpiar" CssClass="btn btn-default" />
</asp:Content>
