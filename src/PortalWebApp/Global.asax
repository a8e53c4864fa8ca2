<%@ Application Codebehind="Global.asax.cs" Inherits="PortalWebApp.Global" Language="C#" %>
