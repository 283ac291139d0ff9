<%@ Page Title="Cursos" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.AdminCursos" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function guardarCurso() {
            PageMethods.SaveCurso($('#txtTitCurso').val(), $('#txtDesc').val(), $('#txtCosto').val(),
                function () { location.href = location.href; }, function (error) { alert(error.get_message()); });
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Cursos</h2>
    <asp:GridView ID="grdCursos" runat="server" AutoGenerateColumns="false" DataKeyNames="intCursoId" CssClass="table table-striped"
        OnRowCommand="grdCursos_RowCommand" OnRowDeleting="grdCursos_RowDeleting" OnRowDataBound="grdCursos_RowDataBound">
        <Columns>
            <asp:BoundField DataField="intCursoId" HeaderText="Id" />
            <asp:BoundField DataField="vchTitulo" HeaderText="Título" />
            <asp:BoundField DataField="vchDescripcion" HeaderText="Descripción" />
            <asp:BoundField DataField="decCosto" HeaderText="Costo" />
            <asp:BoundField DataField="decIva" HeaderText="IVA" />
            <asp:BoundField DataField="decCostoTotal" HeaderText="Total" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnDetalle" runat="server" Text="Detalle" UseSubmitBehavior="false" CommandName="detail" CommandArgument="<%# Container.DataItemIndex %>" CssClass="btn btn-default btn-xs" />
                    <asp:Button ID="btnEliminar" runat="server" Text="Eliminar" UseSubmitBehavior="false" CommandName="Delete" CommandArgument="<%# Container.DataItemIndex %>" CssClass="btn btn-danger btn-xs" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>

    <h3>Nuevo curso</h3>
    <div class="form-group">
        <label for="txtTitCurso">Título</label>
        <input type="text" id="txtTitCurso" class="form-control" />
    </div>
    <div class="form-group">
        <label for="txtDesc">Descripción</label>
        <input type="text" id="txtDesc" class="form-control" />
    </div>
    <div class="form-group">
        <label for="txtCosto">Costo</label>
        <input type="number" id="txtCosto" class="form-control" />
    </div>
    <input type="button" value="Guardar" class="btn btn-primary" onclick="guardarCurso()" />
</asp:Content>
