<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="SamplePanelbar._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Home</h2>
    <p><a href="KAccordion.aspx">Panel bar</a></p>
</asp:Content>
