<%@ Page Language="C#" CodeFile="Submit.aspx.cs" Inherits="MIS_Task_Submit" %>
