<%@ WebHandler Language="C#" Class="Ixlelin.Framework.DockNavigatorHandler" %>
