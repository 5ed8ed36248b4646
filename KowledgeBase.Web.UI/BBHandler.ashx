<%@ WebHandler Language="C#" CodeBehind="src/BBHandler.cs" Class="KowledgeBase.Web.UI.BBHandler" %>
