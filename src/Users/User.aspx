<%@ Page Title="Mis cursos" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Users.User" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Mis cursos</h2>
    <asp:DataList ID="DataCursos" runat="server" RepeatLayout="Flow">
        <ItemTemplate>
            <h4><asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" CommandArgument='<%# Eval("intCursoId") %>' Text='<%# Eval("vchTitulo") %>' /></h4>
            <p><%# Eval("vchDescripcionCorta") %></p>
        </ItemTemplate>
    </asp:DataList>
</asp:Content>
