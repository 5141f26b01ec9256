<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.DataGridDemo1" %>
<!DOCTYPE html>
<html>
<head><title>DataGridDemo1</title></head>
<body>
    <form id="Form1" method="post" runat="server">
        <asp:Label id="lblResults" runat="server" />
        <asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" ShowFooter="True"
            OnItemDataBound="DataGrid1_ItemDataBound">
            <Columns>
                <asp:BoundColumn HeaderText="CustomerID" DataField="CustomerID" />
                <asp:BoundColumn HeaderText="ContactName" DataField="ContactName" />
                <asp:BoundColumn HeaderText="ContactTitle" DataField="ContactTitle" />
                <asp:BoundColumn HeaderText="CompanyName" DataField="CompanyName" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
