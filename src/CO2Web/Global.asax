<%@ Application Language="C#" Inherits="CO2Web.Global" %>
