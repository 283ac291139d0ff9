<%@ Page Title="Detalle del curso" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.CursosDetalle" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function agregarClase() {
            PageMethods.AgregarClase($('[id$=HideidCurso]').val(), $('#vchTituloClase').val(), $('#vchDescClase').val(), $('#vchURLClase').val(),
                function () { location.href = location.href; }, function (error) { alert(error.get_message()); });
        }
        function subirVideo() {
            var archivo = document.getElementById('fileVideo').files[0];
            var datos = new FormData();
            datos.append('archivo', archivo);
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'FileUploadHandler.ashx');
            xhr.onload = function () { $('#lblSubida').text(xhr.responseText); $('#vchURLClase').val(archivo.name); };
            xhr.send(datos);
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/cursos.png" /> Detalle del curso</h2>
    <asp:HiddenField ID="HideidCurso" runat="server" />
    <div class="form-group">
        <label for="<%= txtModTitulo.ClientID %>">Título</label>
        <input type="text" id="txtModTitulo" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtModDesc.ClientID %>">Descripción</label>
        <input type="text" id="txtModDesc" runat="server" class="form-control" />
    </div>
    <div class="form-group">
        <label for="<%= txtModCosto.ClientID %>">Costo</label>
        <input type="text" id="txtModCosto" runat="server" class="form-control" />
    </div>
    <div class="checkbox">
        <asp:CheckBox ID="chkCursoActivo" runat="server" Text="Activo" />
    </div>

    <h3>Clases</h3>
    <asp:GridView ID="grdClases" runat="server" AutoGenerateColumns="false" CssClass="table table-striped"
        OnRowDeleting="grdClases_RowDeleting" OnRowDataBound="grdClases_RowDataBound">
        <Columns>
            <asp:BoundField DataField="intClaseID" HeaderText="Id" />
            <asp:BoundField DataField="vchTituloClase" HeaderText="Título" />
            <asp:BoundField DataField="vchDescClase" HeaderText="Descripción" />
            <asp:BoundField DataField="vchURLClase" HeaderText="Video" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnEliminar" runat="server" Text="Eliminar" UseSubmitBehavior="false" CommandName="Delete" CssClass="btn btn-danger btn-xs" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>

    <h3>Nueva clase</h3>
    <div class="form-group">
        <label for="vchTituloClase">Título</label>
        <input type="text" id="vchTituloClase" class="form-control" />
    </div>
    <div class="form-group">
        <label for="vchDescClase">Descripción</label>
        <input type="text" id="vchDescClase" class="form-control" />
    </div>
    <div class="form-group">
        <label for="fileVideo">Video</label>
        <input type="file" id="fileVideo" accept="video/*" />
        <input type="button" value="Subir video" class="btn btn-default" onclick="subirVideo()" />
        <span id="lblSubida" class="help-block"></span>
        <input type="text" id="vchURLClase" class="form-control" placeholder="Nombre del archivo de video" />
    </div>
    <input type="button" value="Agregar clase" class="btn btn-primary" onclick="agregarClase()" />
    <p><a href="AdminCursos.aspx" class="btn btn-default">Regresar</a></p>
</asp:Content>
