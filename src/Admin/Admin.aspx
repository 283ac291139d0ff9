<%@ Page Title="Administración" Language="C#" MasterPageFile="~/Admin/Admin.master" AutoEventWireup="true" Inherits="MiraTro.Admin.Admin" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Administración</h2>
    <p>Elija en el menú lo que desea administrar.</p>
</asp:Content>
