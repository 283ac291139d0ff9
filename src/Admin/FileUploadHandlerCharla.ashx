<%@ WebHandler Language="C#" Class="MiraTro.Admin.FileUploadHandlerCharla" %>
