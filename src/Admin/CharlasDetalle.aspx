<%@ Page Title="Detalle de la charla" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.CharlasDetalle" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Detalle de la charla</h2>
    <asp:HiddenField ID="HideidCurso" runat="server" />
    <div class="form-group">
        <label for="<%= txtTitulo.ClientID %>">Título</label>
        <input type="text" id="txtTitulo" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtFcharla.ClientID %>">Fecha</label>
        <input type="text" id="txtFcharla" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtDescCorta.ClientID %>">Descripción corta</label>
        <input type="text" id="txtDescCorta" runat="server" class="form-control" />
    </div>
    <div class="checkbox">
        <asp:CheckBox ID="chkActivo" runat="server" Text="Activo" />
    </div>
    <p>Video: <span id="lblVideo" runat="server"></span></p>
    <video id="sampleMovie" runat="server" controls="controls" width="640"></video>
    <p><a href="AdminCharlas.aspx" class="btn btn-default">Regresar</a></p>
</asp:Content>
