<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcWebServices" %>
