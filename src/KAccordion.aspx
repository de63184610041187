<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KAccordion.aspx.cs" Inherits="SamplePanelbar.KAccordion" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>KAccordion</title>
    <link rel="stylesheet" href="node_modules/@progress/kendo-theme-default/dist/all.css" />
    <script src="node_modules/jquery/dist/jquery.min.js"></script>
    <script src="node_modules/kendo-ui-core/umd/kendo.ui.core.min.js"></script>
    <script src="stubs/kendo-console.js"></script>
    <script>
        var wnd;
        $(function () {
            wnd = $("#wnd").kendoWindow({ title: "Details", visible: false }).data("kendoWindow");
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="PanelGeneric" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
        <asp:Label ID="Label1" runat="server" />
        <div id="wnd">Details</div>
        <div class="console"></div>
    </form>
</body>
</html>
