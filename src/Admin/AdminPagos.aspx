<%@ Page Title="Pagos" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.AdminPagos" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function confirmarPago() {
            PageMethods.ConfirmaPago($('[id$=txtPagoID]').val(), $('[id$=txtCursoID]').val(), $('[id$=txtUsuario]').val(),
                function () { location.href = location.href; }, function (error) { alert(error.get_message()); });
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Pagos</h2>
    <asp:GridView ID="grdPagos" runat="server" AutoGenerateColumns="false" DataKeyNames="intPagoID" CssClass="table table-striped"
        OnRowCommand="grdPagos_RowCommand">
        <Columns>
            <asp:BoundField DataField="intPagoID" HeaderText="Id" />
            <asp:BoundField DataField="intUsuarioId" HeaderText="Usuario" />
            <asp:BoundField DataField="vchCurso" HeaderText="Curso" />
            <asp:BoundField DataField="vchFolioPayPal" HeaderText="Folio PayPal" />
            <asp:BoundField DataField="decMontoPago" HeaderText="Monto" />
            <asp:BoundField DataField="datFechaPago" HeaderText="Fecha de pago" />
            <asp:BoundField DataField="vchEstatusPago" HeaderText="Estatus" />
            <asp:CheckBoxField DataField="bitConfirmado" HeaderText="Confirmado" />
            <asp:ButtonField CommandName="detail" Text="Detalle" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="txtPagoID" runat="server" />
    <asp:HiddenField ID="txtCursoID" runat="server" />
    <asp:HiddenField ID="txtUsuario" runat="server" />

    <div class="modal fade" id="modalConfirmar" tabindex="-1" role="dialog">
        <div class="modal-dialog" role="document">
            <div class="modal-content">
                <div class="modal-header">
                    <button type="button" class="close" data-dismiss="modal">&times;</button>
                    <h4 class="modal-title">Confirmar pago</h4>
                </div>
                <div class="modal-body">
                    <p>¿Desea confirmar el pago <strong><%= txtPagoID.Value %></strong>? El usuario quedará inscrito en el curso.</p>
                </div>
                <div class="modal-footer">
                    <button type="button" class="btn btn-default" data-dismiss="modal">Cancelar</button>
                    <button type="button" class="btn btn-primary" onclick="confirmarPago()">Confirmar</button>
                </div>
            </div>
        </div>
    </div>
</asp:Content>
