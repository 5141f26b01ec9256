<%@ Page Language="C#" AutoEventWireup="false" Inherits="DataGridVB.DataGridDemo6" %>
<!DOCTYPE html>
<html>
<head><title>DataGridDemo6</title></head>
<body>
    <form id="Form1" method="post" runat="server">
        <asp:Label id="lblMessage" runat="server" />
        <asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="CustomerID">
            <Columns>
                <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
                <asp:TemplateColumn HeaderText="CustomerID">
                    <ItemTemplate><asp:Label id="lblCustomerID" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "CustomerID") %>' /></ItemTemplate>
                </asp:TemplateColumn>
                <asp:BoundColumn HeaderText="ContactName" DataField="ContactName" />
                <asp:BoundColumn HeaderText="ContactTitle" DataField="ContactTitle" />
                <asp:BoundColumn HeaderText="Address" DataField="Address" />
            </Columns>
        </asp:DataGrid>
    </form>
</body>
</html>
