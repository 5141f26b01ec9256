<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.WebForm2" %>
<!DOCTYPE html>
<html>
<head><title>WebForm2</title></head>
<body>
    <form id="Form1" method="post" runat="server">
    </form>
</body>
</html>
