<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.DataGridDemo4_Detail" %>
<!DOCTYPE html>
<html>
<head><title>DataGridDemo4_Detail</title></head>
<body>
    <form id="Form1" method="post" runat="server">
        <asp:Label id="Label1" runat="server" />
        <p><a href="DataGridDemo4.aspx">Back to the customers</a></p>
    </form>
</body>
</html>
