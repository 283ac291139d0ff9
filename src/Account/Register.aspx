<%@ Page Title="Registrarse" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Account.Register" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Registrarse</h2>
    <div class="form-group">
        <label for="<%= UserName.ClientID %>">Usuario</label>
        <asp:TextBox ID="UserName" runat="server" CssClass="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= Email.ClientID %>">Correo</label>
        <asp:TextBox ID="Email" runat="server" TextMode="Email" CssClass="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= Password.ClientID %>">Contraseña</label>
        <asp:TextBox ID="Password" runat="server" TextMode="Password" CssClass="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= Telefono.ClientID %>">Teléfono</label>
        <asp:TextBox ID="Telefono" runat="server" CssClass="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= Movil.ClientID %>">Móvil</label>
        <asp:TextBox ID="Movil" runat="server" CssClass="form-control" />
    </div>
    <asp:Button ID="btnRegistrar" runat="server" Text="Registrarse" OnClick="btnRegistrar_Click" CssClass="btn btn-primary" />
    <span id="lblError" runat="server" class="text-danger"></span>
</asp:Content>
