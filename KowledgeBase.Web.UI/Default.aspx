<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="src/Default.aspx.cs" Inherits="KowledgeBase.Web.UI._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Knowledge base</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Image ID="Image1" runat="server" ImageUrl="~/images/blank.png" AlternateText="Knowledge base" />
    </form>
</body>
</html>
