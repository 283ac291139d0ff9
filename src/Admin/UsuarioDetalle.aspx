<%@ Page Title="Detalle del usuario" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.UsuarioDetalle" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Detalle del usuario</h2>
    <asp:HiddenField ID="HideidCurso" runat="server" />
    <asp:HiddenField ID="HiddenField6" runat="server" />
    <asp:HiddenField ID="HiddenField7" runat="server" />
    <div class="form-group">
        <label for="<%= txtUsuario.ClientID %>">Usuario</label>
        <input type="text" id="txtUsuario" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtEmail.ClientID %>">Correo</label>
        <input type="text" id="txtEmail" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtContrasena.ClientID %>">Contraseña</label>
        <input type="text" id="txtContrasena" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= TxtTelefono.ClientID %>">Teléfono</label>
        <input type="text" id="TxtTelefono" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtMovil.ClientID %>">Móvil</label>
        <input type="text" id="txtMovil" runat="server" class="form-control" />
    </div>
    <div class="checkbox">
        <asp:CheckBox ID="chkUserActivo" runat="server" Text="Activo" />
    </div>

    <h3>Cursos</h3>
    <div class="row">
        <div class="col-md-5">
            <label for="<%= ListBox1.ClientID %>">Cursos disponibles</label>
            <asp:ListBox ID="ListBox1" runat="server" CssClass="form-control" Rows="8" />
            <asp:LinkButton ID="LinkButton1" runat="server" CssClass="btn btn-primary" OnClick="LinkButton1_Click">Inscribir &raquo;</asp:LinkButton>
        </div>
        <div class="col-md-5">
            <label for="<%= ListBox2.ClientID %>">Cursos del usuario</label>
            <asp:ListBox ID="ListBox2" runat="server" CssClass="form-control" Rows="8" />
            <asp:LinkButton ID="LinkButton2" runat="server" CssClass="btn btn-default" OnClick="LinkButton2_Click">&laquo; Quitar</asp:LinkButton>
        </div>
    </div>
    <p><a href="AdminUsuarios.aspx" class="btn btn-default">Regresar</a></p>
</asp:Content>
