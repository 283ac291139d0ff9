<%@ Page Title="Charlas" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Charlas.Charlas" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Charlas</h2>
    <asp:DataList ID="DataCharlas" runat="server" RepeatLayout="Flow" OnItemCommand="DataCharlas_ItemCommand">
        <ItemTemplate>
            <h4><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" CommandArgument='<%# Eval("intCharlaId") %>' Text='<%# Eval("vchTitulo") %>' /></h4>
            <p class="text-muted"><%# Eval("vchFecha") %></p>
            <p><%# Eval("vchDescripcionCorta") %></p>
        </ItemTemplate>
    </asp:DataList>
</asp:Content>
