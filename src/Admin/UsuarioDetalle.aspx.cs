/*
 * Admin page for one user's details and course enrolments. The query string supplies both the
 * numeric user id and the user name: the name drives the lookup of profile fields, while the id
 * drives the two list boxes. ListBox1 holds courses the user lacks and ListBox2 those already
 * assigned. LinkButton1 adds the course selected in ListBox1 and LinkButton2 removes the one
 * selected in ListBox2; each reloads both lists after a successful change, so the course moves
 * from one box to the other.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiraTro.Admin
{
    public partial class UsuarioDetalle : System.Web.UI.Page
    {

        public int intUsuarioId;
        public string vchUsuario;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Both values are reread on every request, including postbacks, so the click handlers
            // see the current user id in intUsuarioId.
            intUsuarioId = Convert.ToInt32(Request.QueryString["idUsuario"]);
            vchUsuario =Request.QueryString["vchUsuario"];

            // Profile fields are refilled on every request, before any click handler runs.
            this.getUsuario(vchUsuario);
            var oUsu = new Data_objects.Usuarios();
            oUsu.intUsuarioId = intUsuarioId;

            // The lists are filled only on the first load, so the posted-back selection is still
            // there when a click handler reads SelectedValue.
            if (!this.IsPostBack)
            {
                this.getCursos_NotUsu(oUsu);
                this.get_CursosByUser(oUsu);
            }

          
      
        }


        public void getCursos_NotUsu (Data_objects.Usuarios oUsu)
        {
            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();
      
            ListBox1.DataSource = getDatos.get_Cursos_CurNotUsu(oUsu);
            // Items show the course title and carry intCursoId as their value, which the click
            // handlers convert back to an int.
            ListBox1.DataTextField = "vchTitulo";
            ListBox1.DataValueField = "intCursoId";
            ListBox1.DataBind();
        }


        public void get_CursosByUser(Data_objects.Usuarios oUsu)
        {
            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();

            ListBox2.DataSource = getDatos.get_Cursos_by_User(oUsu);
            ListBox2.DataTextField = "vchTitulo";
            ListBox2.DataValueField = "intCursoId";
            ListBox2.DataBind();
        }

        


        public void getUsuario(string Usuario) 
        {

            Data_objects.DataLayer getDatos = new Data_objects.DataLayer();
            var uUsuarios = new Data_objects.Usuarios();

            uUsuarios.vchUsuario = Usuario;

            // With several matching users, the last one's values remain. With none, the fields
            // keep whatever they already held.
            foreach (var user in getDatos.get_UsuarioByUser(uUsuarios))
            {
               

                txtUsuario.Value = user.vchUsuario;
                txtEmail.Value = user.vchEmail;
                // The password field is always blanked rather than filled from the record.
                txtContrasena.Value = String.Empty;
                TxtTelefono.Value = user.vchTelefono;
                txtMovil.Value = user.vchMovil;
                chkUserActivo.Checked = user.bitActivo;

            }

        }



        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Data_objects.Usuarios oUsu = new Data_objects.Usuarios();
            oUsu.intUsuarioId = intUsuarioId;

            Data_objects.DataLayer dal = new Data_objects.DataLayer();

            Data_objects.Usuarios oUsuario = new Data_objects.Usuarios();
            Data_objects.Cursos ocurso = new Data_objects.Cursos();

            Data_objects.Errores eResult = new Data_objects.Errores();

            oUsuario.intUsuarioId = intUsuarioId;
            // With nothing selected, SelectedValue is empty and the click does nothing.
            if (ListBox1.SelectedValue == String.Empty)
                return;
            ocurso.intCursoId = Convert.ToInt32(ListBox1.SelectedValue);
           
            // oUsuario and oUsu carry the same id; oUsu is used only to reload the lists.
            eResult = dal.insertRelCurUsu(oUsuario, ocurso);
            if (!eResult.bitError) 
            {
                this.getCursos_NotUsu(oUsu);
                this.get_CursosByUser(oUsu);
            
            }


        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            Data_objects.Usuarios oUsu = new Data_objects.Usuarios();
            oUsu.intUsuarioId = intUsuarioId;

            Data_objects.DataLayer dal = new Data_objects.DataLayer();

            Data_objects.Usuarios oUsuario = new Data_objects.Usuarios();
            Data_objects.Cursos ocurso = new Data_objects.Cursos();

            Data_objects.Errores eResult = new Data_objects.Errores();

            oUsuario.intUsuarioId = intUsuarioId;
            if (ListBox2.SelectedValue == String.Empty)
                return;
            ocurso.intCursoId = Convert.ToInt32(ListBox2.SelectedValue);

            // Same flow as the add button, but using ListBox2 and DeleteRelCurUsu. On error, both
            // lists keep their current items.
            eResult = dal.DeleteRelCurUsu(oUsuario, ocurso);
            if (!eResult.bitError)
            {
                this.getCursos_NotUsu(oUsu);
                this.get_CursosByUser(oUsu);

            }

        }
        
    }
}
