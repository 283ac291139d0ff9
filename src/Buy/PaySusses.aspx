<%@ Page Language="C#" AutoEventWireup="true" Inherits="MiraTro.Buy.PaySusses" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Pago recibido</title>
    <link href="/lib/bootstrap/dist/css/bootstrap.min.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="container">
            <img src="../Images/logo.png" alt="Logo" />
            <h2>Gracias por su compra</h2>
            <p>Folio de PayPal: <asp:Label ID="lblFolioPaypal" runat="server" /></p>
            <p>Su curso aparecerá en "Mis cursos" en cuanto se confirme el pago.</p>
            <asp:Button ID="Button1" runat="server" Text="Aceptar" CssClass="btn btn-primary" OnClick="Button1_Click" />
            <a href="../Users/User.aspx" class="btn btn-default">Mis cursos</a>
        </div>
    </form>
</body>
</html>
