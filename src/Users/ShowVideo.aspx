<%@ Page Title="Video" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Users.ShowVideo" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <video id="sampleMovie" runat="server" controls="controls" width="100%"></video>
</asp:Content>
