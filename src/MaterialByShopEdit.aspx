<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MaterialByShopEdit.aspx.cs" Inherits="MaterialByShopEdit" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>MaterialByShopEdit</title>
    <script type="text/javascript">
        var currentcolor;
        function ShowTypeshow() {
            document.getElementById('divProduct').style.display = '';
        }
        function ShowTypeHiden() {
            document.getElementById('divProduct').style.display = 'none';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <div>
            <asp:DropDownList ID="ddlMaterialLevel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMaterialLevel_SelectedIndexChanged" />
            <asp:DropDownList ID="ddlMaterialGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMaterialGroup_SelectedIndexChanged" />
            <asp:DropDownList ID="ddlMaterialDept" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMaterialDept_SelectedIndexChanged" />
        </div>
        <div id="divProduct">
            <asp:Label ID="Label3" runat="server" />
            <asp:LinkButton ID="LinkButtonSelect" runat="server" Text="Select all" OnClick="LinkButtonSelect_Click" />
            <asp:LinkButton ID="LinkButtonClear" runat="server" Text="Clear" OnClick="LinkButtonClear_Click" />
            <asp:GridView ID="GvMaterial" runat="server" AutoGenerateColumns="false" OnRowDataBound="GvMaterial_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:CheckBox ID="ckID" runat="server" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="MaterialID" />
                    <asp:BoundField DataField="MaterialCode" />
                    <asp:BoundField DataField="MaterialGroupName" />
                    <asp:BoundField DataField="MaterialDeptName" />
                    <asp:BoundField DataField="MaterialName" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="bntOk" runat="server" OnClick="bntOk_Click" />
        </div>
    </form>
</body>
</html>
