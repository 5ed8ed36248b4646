<%@ WebHandler Language="C#" CodeBehind="src/Handler.cs" Class="KowledgeBase.Web.UI.Handler" %>
