<%@ WebHandler Language="C#" Class="MiraTro.Admin.FileUploadHandler" %>
