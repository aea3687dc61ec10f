<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="many.aspx.cs" Inherits="ManyToMany.UI.Web.many" %>

<html>
<body>
    <form id="form1" runat="server">
        <p>
            Products: <asp:Label ID="LBQtyProduct" runat="server" />
            Suppliers: <asp:Label ID="LBQtySupplier" runat="server" />
        </p>
        <p>
            <asp:DropDownList ID="DDProduct" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BindSupplierByProduct" />
            <asp:DropDownList ID="DDSupplier" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BindProductBySupplier" />
            <asp:Button ID="BTAddRelation" runat="server" Text="Link" OnClick="AddRelationshipWithData" />
            <asp:Button ID="BTRemove" runat="server" Text="Unlink" OnClick="DeleteRelationship" />
        </p>
        <p>
            Product: <asp:TextBox ID="TBProduct" runat="server" />
            Supplier: <asp:TextBox ID="TBSupplier" runat="server" />
            <asp:Button ID="BTAdd" runat="server" Text="Add" OnClick="AddRelationshipWithoutData" />
        </p>
        <h3><asp:Label ID="LBTitleTable" runat="server" /></h3>
        <asp:Repeater ID="RPData" runat="server" OnItemDataBound="RPData_ItemDataBound">
            <ItemTemplate>
                <div><asp:Label ID="LBRPId" runat="server" /> <asp:Label ID="LBRPName" runat="server" /></div>
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
