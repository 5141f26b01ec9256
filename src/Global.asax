<%@ Application Inherits="DataGridVB.Global" Language="C#" %>
