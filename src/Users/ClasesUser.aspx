<%@ Page Title="Clases" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Users.ClasesUser" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-8">
            <h2><asp:Label ID="lblTitulo" runat="server" /></h2>
            <p class="text-muted"><asp:Label ID="lblFecha" runat="server" /></p>
            <p><asp:Label ID="lblDescripCorta" runat="server" /></p>
        </div>
        <div class="col-md-4">
            <h3>Clases</h3>
            <asp:DataList ID="DataClases" runat="server" RepeatLayout="Flow" OnItemCommand="DataClases_ItemCommand">
                <ItemTemplate>
                    <h4><asp:LinkButton ID="lnkClase" runat="server" CommandArgument='<%# Eval("vchURLClase") %>' Text='<%# Eval("vchTituloClase") %>' /></h4>
                    <p><%# Eval("vchDescClase") %></p>
                </ItemTemplate>
            </asp:DataList>
        </div>
    </div>
    <div class="modal fade" id="modalSignUp2" tabindex="-1" role="dialog">
        <div class="modal-dialog modal-lg" role="document">
            <div class="modal-content">
                <div class="modal-header">
                    <button type="button" class="close" data-dismiss="modal" aria-label="Cerrar"><span aria-hidden="true">&times;</span></button>
                    <h4 class="modal-title">Clase</h4>
                </div>
                <div class="modal-body">
                    <video id="sampleMovie" runat="server" controls="controls" width="100%"></video>
                </div>
            </div>
        </div>
    </div>
</asp:Content>
