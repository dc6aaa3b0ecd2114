<%@ Control Language="C#" AutoEventWireup="false" Inherits="HtmlTextBox2.contentviewer" %>
<h2><%= this.Server.HtmlEncode(this.Title) %></h2>
<p>Code: <%= this.Server.HtmlEncode(this.Code) %></p>
<div><%= this.Content %></div>
