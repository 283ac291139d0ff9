<%@ Page Title="Iniciar sesión" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Account.Login" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Iniciar sesión</h2>
    <div class="form-group">
        <label for="<%= UserName.ClientID %>">Usuario o correo</label>
        <asp:TextBox ID="UserName" runat="server" CssClass="form-control" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="UserName" ErrorMessage="El usuario es obligatorio." CssClass="text-danger" />
    </div>
    <div class="form-group">
        <asp:Label ID="Label2" runat="server" AssociatedControlID="Password" Text="Contraseña" />
        <asp:TextBox ID="Password" runat="server" TextMode="Password" CssClass="form-control" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="Password" ErrorMessage="La contraseña es obligatoria." CssClass="text-danger" />
    </div>
    <asp:Button ID="Button1" runat="server" Text="Iniciar sesión" OnClick="Unnamed6_Click" CssClass="btn btn-primary" />
    <span id="lblError" runat="server" class="text-danger"></span>
</asp:Content>
