<%@ Page Language="C#" Inherits="ADMIN_frmModifyRequest" %>
