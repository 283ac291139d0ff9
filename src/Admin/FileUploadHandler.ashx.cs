/*
 * HTTP handler that saves uploaded class videos into uploads/Clases under each file's own name. It
 * replies in plain text with a success message or a format error.
 */
using System.Web;
using System.IO;

namespace MiraTro.Admin
{
    public class FileUploadHandler : IHttpHandler
    {

      
        public void ProcessRequest(HttpContext context)
        {
            if (context.Request.Files.Count > 0)
            {
                HttpFileCollection files = context.Request.Files;
                for (int i = 0; i < files.Count; i++)
                {

                    HttpPostedFile file = files[i];

                    // Path.GetFileName keeps only the last segment of the client-supplied name, so
                    // the file is placed directly in uploads/Clases.
                    string fname = context.Server.MapPath("~/uploads/Clases/" + Path.GetFileName(file.FileName));

                    string extension = Path.GetExtension(fname).ToLower();

                    // Both the declared content type and the lowercased extension must be on the
                    // video list. For example, "clip.MOV" sent as video/quicktime passes.
                    if ((file.ContentType.ToString() == "video/mp4" || file.ContentType.ToString() == "video/x-msvideo" || file.ContentType.ToString() == "video/mpeg" || file.ContentType.ToString() == "video/quicktime")
                        && (extension == ".mp4" || extension == ".mpg" || extension == ".mpeg" || extension == ".avi" || extension == ".mov"))
                        file.SaveAs(fname);
                    else
                    {
                        context.Response.ContentType = "text/plain";
                        context.Response.Write("El formato del archivo no es correcto intente con: mp4, mpg, mpeg, avi y mov");
                        // The first rejected file ends the request, and files saved before it stay
                        // on disk. A request with no files gets an empty response.
                        return;
                    }
                }

                context.Response.ContentType = "text/plain";
                context.Response.Write("El archivo se cargo correctamente");
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
