<%@ Page Title="Charla" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Charlas.DetalleCharlas" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-8">
            <h2><asp:Label ID="lblTitulo" runat="server" /></h2>
            <p class="text-muted"><asp:Label ID="lblFecha" runat="server" /></p>
            <div id="divVideo" runat="server"></div>
            <p><asp:Label ID="lblDescripcion" runat="server" /></p>
        </div>
        <div class="col-md-4">
            <h3>Otras charlas</h3>
            <asp:DataList ID="DataCharlas" runat="server" RepeatLayout="Flow">
                <ItemTemplate>
                    <h4><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" CommandArgument='<%# Eval("intCharlaId") %>' Text='<%# Eval("vchTitulo") %>' /></h4>
                </ItemTemplate>
            </asp:DataList>
        </div>
    </div>
</asp:Content>
