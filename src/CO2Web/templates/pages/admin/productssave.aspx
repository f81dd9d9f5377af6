<%@ Page Language="C#" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.ProductsSave" %>
