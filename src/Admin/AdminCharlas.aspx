<%@ Page Title="Charlas" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.AdminCharlas" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function guardarCharla() {
            PageMethods.SaveCharla($('#txtTitCharla').val(), $('#txtFechaCharla').val(), $('#txtDesCharCorta').val(), $('#vchURLCharla').val(),
                function () { location.href = location.href; }, function (error) { alert(error.get_message()); });
        }
        function subirVideo() {
            var archivo = document.getElementById('fileVideo').files[0];
            var datos = new FormData();
            datos.append('archivo', archivo);
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'FileUploadHandlerCharla.ashx');
            xhr.onload = function () { $('#lblSubida').text(xhr.responseText); $('#vchURLCharla').val(archivo.name); };
            xhr.send(datos);
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Charlas</h2>
    <asp:HiddenField ID="HideidCurso" runat="server" />
    <asp:GridView ID="grdCharlas" runat="server" AutoGenerateColumns="false" DataKeyNames="intCharlaId" CssClass="table table-striped"
        OnRowCommand="grdCharlas_RowCommand" OnRowDeleting="grdCharlas_RowDeleting" OnRowDataBound="grdCharlas_RowDataBound">
        <Columns>
            <asp:BoundField DataField="intCharlaId" HeaderText="Id" />
            <asp:BoundField DataField="vchTitulo" HeaderText="Título" />
            <asp:BoundField DataField="vchFecha" HeaderText="Fecha" />
            <asp:BoundField DataField="vchDescripcionCorta" HeaderText="Descripción" />
            <asp:BoundField DataField="vchUrl" HeaderText="Video" />
            <asp:CheckBoxField DataField="bitActivo" HeaderText="Activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnDetalle" runat="server" Text="Detalle" UseSubmitBehavior="false" CommandName="detail" CommandArgument="<%# Container.DataItemIndex %>" CssClass="btn btn-default btn-xs" />
                    <asp:Button ID="btnEliminar" runat="server" Text="Eliminar" UseSubmitBehavior="false" CommandName="Delete" CommandArgument="<%# Container.DataItemIndex %>" CssClass="btn btn-danger btn-xs" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>

    <h3>Nueva charla</h3>
    <div class="form-group">
        <label for="txtTitCharla">Título</label>
        <input type="text" id="txtTitCharla" class="form-control" />
    </div>
    <div class="form-group">
        <label for="txtFechaCharla">Fecha</label>
        <input type="date" id="txtFechaCharla" class="form-control" />
    </div>
    <div class="form-group">
        <label for="txtDesCharCorta">Descripción corta</label>
        <input type="text" id="txtDesCharCorta" class="form-control" />
    </div>
    <div class="form-group">
        <label for="fileVideo">Video</label>
        <input type="file" id="fileVideo" accept="video/*" />
        <input type="button" value="Subir video" class="btn btn-default" onclick="subirVideo()" />
        <span id="lblSubida" class="help-block"></span>
        <input type="text" id="vchURLCharla" class="form-control" placeholder="Nombre del archivo de video" />
    </div>
    <input type="button" value="Guardar" class="btn btn-primary" onclick="guardarCharla()" />
</asp:Content>
