<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.ADONETDemo2" %>
<!DOCTYPE html>
<html>
<head><title>ADONETDemo2</title></head>
<body>
    <form id="Form1" method="post" runat="server">
        <p><asp:Label id="Label4" runat="server" Text="Customers read from ADOsample1.xml" /></p>
        <asp:Label id="lblError" runat="server" />
        <p><asp:Label id="Label1" runat="server" Text="Company:" /> <asp:TextBox id="txtCompany" runat="server" /></p>
        <p><asp:Label id="Label2" runat="server" Text="Contact:" /> <asp:TextBox id="txtContact" runat="server" /></p>
        <p><asp:Label id="Label3" runat="server" Text="Phone:" /> <asp:TextBox id="txtPhone" runat="server" /></p>
        <asp:Button id="Button1" runat="server" Text="Read the file" />
        <asp:DataGrid id="DataGrid1" runat="server" />
    </form>
</body>
</html>
