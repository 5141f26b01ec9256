<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.DataGridDemo4" %>
<!DOCTYPE html>
<html>
<head><title>DataGridDemo4</title></head>
<body>
    <form id="Form1" method="post" runat="server">
        <asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:HyperLinkColumn HeaderText="CustomerID" DataTextField="CustomerID" DataNavigateUrlField="CustomerID"
                    DataNavigateUrlFormatString="DataGridDemo4_Detail.aspx?CustomerID={0}" />
                <asp:BoundColumn HeaderText="CompanyName" DataField="CompanyName" />
                <asp:BoundColumn HeaderText="ContactName" DataField="ContactName" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
