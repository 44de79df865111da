<%@ Application Inherits="ASP.global_asax" ClassName="ModifyUserApplication" %>
