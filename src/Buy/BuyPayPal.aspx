<%@ Page Language="C#" AutoEventWireup="true" Inherits="MiraTro.Buy.BuyPayPal" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Pagar con PayPal</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Redirigiendo a PayPal...</p>
    </form>
</body>
</html>
