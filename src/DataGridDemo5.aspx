<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.DataGridDemo5" %>
<!DOCTYPE html>
<html>
<head><title>DataGridDemo5</title></head>
<body>
    <form id="Form1" method="post" runat="server">
        <asp:TextBox id="txtSQLStatement" runat="server" TextMode="MultiLine" Rows="2" Columns="60" />
        <asp:DataGrid id="DataGrid1" runat="server" AllowSorting="True" AllowPaging="True" PageSize="5">
            <PagerStyle Mode="NumericPages" />
        </asp:DataGrid>
    </form>
</body>
</html>
