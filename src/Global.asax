<%@ Application Codebehind="Global.asax.cs" Inherits="SamplePanelbar.Global" Language="C#" %>
