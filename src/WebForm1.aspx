<%@ Page Title="Inicio" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.WebForm1" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-8">
            <h2>Charlas</h2>
            <asp:DataList ID="DataCharlas" runat="server" RepeatLayout="Flow">
                <ItemTemplate>
                    <h4><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" CommandArgument='<%# Eval("intCharlaId") %>' Text='<%# Eval("vchTitulo") %>' /></h4>
                    <p><%# Eval("vchDescripcionCorta") %></p>
                </ItemTemplate>
            </asp:DataList>
            <h2>Cursos</h2>
            <asp:DataList ID="DataCursos" runat="server" RepeatLayout="Flow">
                <ItemTemplate>
                    <h4><asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" CommandArgument='<%# Eval("intCursoId") %>' Text='<%# Eval("vchTitulo") %>' /></h4>
                    <p><%# Eval("vchDescripcionCorta") %></p>
                </ItemTemplate>
            </asp:DataList>
        </div>
        <div class="col-md-4">
            <div class="panel panel-default">
                <div class="panel-heading"><asp:Label ID="lblTitulo" runat="server" Text="Próxima charla" /></div>
                <div class="panel-body">
                    <h4><asp:Label ID="lblTitCharla" runat="server" /></h4>
                    <asp:Label ID="lblDescCharla" runat="server" />
                </div>
            </div>
            <div class="panel panel-default">
                <div class="panel-heading"><asp:Label ID="lbldescripcion" runat="server" Text="Del blog" /></div>
                <ul class="list-unstyled panel-body">
                    <li><asp:HyperLink ID="HyperLink1" runat="server" Visible="false" /></li>
                    <li><asp:HyperLink ID="HyperLink2" runat="server" Visible="false" /></li>
                    <li><asp:HyperLink ID="HyperLink3" runat="server" Visible="false" /></li>
                    <li><asp:HyperLink ID="HyperLink4" runat="server" Visible="false" /></li>
                    <li><asp:HyperLink ID="HyperLink5" runat="server" Visible="false" /></li>
                    <li><asp:HyperLink ID="HyperLink6" runat="server" Visible="false" /></li>
                    <li><asp:HyperLink ID="HyperLink7" runat="server" Visible="false" /></li>
                </ul>
            </div>
        </div>
    </div>
</asp:Content>
