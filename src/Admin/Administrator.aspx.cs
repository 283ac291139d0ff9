/*
 * Manages talks (Charlas), courses (Cursos), the classes of each course (Clases), users, and which
 * courses each user has, on one page of grids and modal popups. Each grid is filled by a get
 * method that queries DataLayer. Selecting a row loads its record into a popup and sets that
 * popup's accept button to "Actualizar"; an add button clears the popup and sets "Guardar". The
 * accept handler reads the button text to choose between insert and update, and it hides the popup
 * and rebinds only when Errores.bitError is false. Ids are carried between postbacks in hidden
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro.Data_objects;


namespace MiraTro.Admin
{
    using Charlas = MiraTro.Data_objects.Charlas;
    using Cursos = MiraTro.Data_objects.Cursos;

    public partial class Administrator : System.Web.UI.Page
    {
        /// <summary>
        /// Grids are bound only on the first request; later postbacks rely on view state, and each
        /// handler rebinds its own grid after a change.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getCharlas();
                getCursos();
                getUsuarios();
            }
        }

        public void getUsuarios() {
            DataLayer db = new DataLayer();
            grdUsers.DataSource = db.get_AllUsers();
            grdUsers.DataBind();
        }

        public void getCharlas() {
            DataLayer db = new DataLayer();
            Charlas oCh = new Charlas();
            grdCharlas.DataSource = db.get_Charlas(oCh);
            grdCharlas.DataBind();

        }

        /// <summary>
        /// The button text is the mode flag: "Guardar" inserts a new talk and "Actualizar" updates
        /// the one whose id is in hidId. The handler never changes the text, so at most one of the
        /// two blocks runs. On error the popup isn't hidden and the grid isn't refreshed.
        /// </summary>
        protected void btnAceptar_Click(object sender, EventArgs e)
        {
            if (btnAceptar.Text == "Guardar") {
                Charlas oCh;
                DataLayer db;
                Errores oErr;
                List<Charlas> lstCharlas = new List<Charlas>();
                oCh = new Charlas();
                db = new DataLayer();
                oErr = new Errores();
                oCh.vchTitulo = txtTitulo.Text;
                oCh.vchUrl = txtUrl.Text;
                oCh.vchFecha = txtFcharla.Text;
                oCh.vchDescripcionCorta = txtDescCorta.Text;
                oCh.bitActivo = chkActivo.Checked;
                lstCharlas.Add(oCh);
                oErr = db.insertCharla(lstCharlas);
                if (!oErr.bitError)
                {
                    ModalPopupExtender1.Hide();
                    getCharlas();
                }
            }
            if (btnAceptar.Text == "Actualizar")
            {
                Charlas oCh;
                DataLayer db;
                Errores oErr;
                List<Charlas> lstCharlas = new List<Charlas>();
                oCh = new Charlas();
                db = new DataLayer();
                oErr = new Errores();
                oCh.intCharlaId = Convert.ToInt32(hidId.Value);
                oCh.vchTitulo = txtTitulo.Text;
                oCh.vchUrl = txtUrl.Text;
                oCh.vchFecha = txtFcharla.Text;
                oCh.vchDescripcionCorta = txtDescCorta.Text;
                oCh.bitActivo = chkActivo.Checked;
                lstCharlas.Add(oCh);
                oErr = db.UpdateCharla(lstCharlas);
                if (!oErr.bitError)
                {
                    ModalPopupExtender1.Hide();
                    getCharlas();
                }
            }

        }

        /// <summary>
        /// The talk id is read from the text of the row's first cell, so that column must show
        /// intCharlaId. If the lookup returns several rows, the last one fills the form.
        /// </summary>
        protected void grdCharlas_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            GridViewRow row = grdCharlas.Rows[e.NewSelectedIndex];
            DataLayer db = new DataLayer();
            Charlas och = new Charlas();
            och.intCharlaId = Convert.ToInt32(row.Cells[0].Text);

            foreach (Charlas item in db.get_Charlas_by_Id(och))
            {

                hidId.Value = item.intCharlaId.ToString();
                txtTitulo.Text = item.vchTitulo;
                txtFcharla.Text = item.vchFecha;
                txtDescCorta.Text = item.vchDescripcionCorta;
                chkActivo.Checked = item.bitActivo;
                txtUrl.Text = item.vchUrl;
            }
            btnAceptar.Text = "Actualizar";
            ModalPopupExtender1.Show();
        }

        /// <summary>
        /// hidId is not cleared here; the "Guardar" path never reads it.
        /// </summary>
        protected void btnAddCharla_Click(object sender, EventArgs e)
        {
            controlClearCharlas();
            btnAceptar.Text = "Guardar";
            ModalPopupExtender1.Show();
        }

        public void controlClearCharlas() 
        {
            txtTitulo.Text = String.Empty;
            txtFcharla.Text = String.Empty;
            txtDescCorta.Text = String.Empty;
            txtUrl.Text = String.Empty;
            chkActivo.Checked = false;
        }

        /// <summary>
        /// The first entry of e.Values is taken as the talk id to delete.
        /// </summary>
        protected void grdCharlas_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            List<Charlas> lstCharlas = new List<Charlas>();
            Charlas oCh = new Charlas();
            DataLayer db = new DataLayer();
            Errores oErr = new Errores();

            oCh.intCharlaId = Convert.ToInt32(e.Values[0]);
            lstCharlas.Add(oCh);
            oErr = db.DeleteCharla(lstCharlas);
            if (!oErr.bitError)
            {
                getCharlas();
            }
        }

        /// <summary>
        /// Every delete image button gets a browser confirm; returning false when the user cancels
        /// stops the postback, so RowDeleting never runs.
        /// </summary>
        protected void grdCharlas_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    foreach (Control control in cell.Controls)
                    {
                        ImageButton button = control as ImageButton;
                        if (button != null && button.CommandName == "Delete")
                            button.OnClientClick = "if (!confirm('Are you sure you want to delete this record?')) return false;";
                    }
                }
            }

        }

        #region Sección Cursos

        public void getCursos() 
        {
            DataLayer db = new DataLayer();
            Cursos oCur = new Cursos();
            grdCursos.DataSource = db.get_Cursos(oCur);
            grdCursos.DataBind();

        }

        /// <summary>
        /// Same pattern as the talk grid: the course id comes from the first cell, the form is
        /// filled, and popup 2 opens in update mode with the id kept in hidId0.
        /// </summary>
        protected void grdCursos_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            GridViewRow row = grdCursos.Rows[e.NewSelectedIndex];
            DataLayer db = new DataLayer();
            Cursos oCurso = new Cursos();
            oCurso.intCursoId = Convert.ToInt32(row.Cells[0].Text);

            foreach (Cursos item in db.get_Cursos_by_Id(oCurso))
            {
                hidId0.Value = item.intCursoId.ToString();
                txtTitCurso.Text = item.vchTitulo;
                txtDesCurCorta.Text = item.vchDescripcionCorta;                
                txtDesc.Text = item.vchDescripcion;
                txtCosto.Text = item.decCosto.ToString();
                chkCursoActivo.Checked = item.bitActivo;
            }
            btnAceptarCr.Text = "Actualizar";
            ModalPopupExtender2.Show();
        }

        protected void grdCursos_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            List<Cursos> lstCursos = new List<Cursos>();
            Cursos oCur = new Cursos();
            DataLayer db = new DataLayer();
            Errores oErr = new Errores();

            // The first entry of e.Values is taken as the course id.
            oCur.intCursoId = Convert.ToInt32(e.Values[0]);
            lstCursos.Add(oCur);
            oErr = db.DeleteCursos(lstCursos);
            if (!oErr.bitError)
            {
                getCursos();
            }
        }

        /// <summary>
        /// Convert.ToDecimal parses the cost with the current culture and throws FormatException on
        /// empty or non-numeric text, so a blank cost fails before any insert or update. For
        /// example, "1500.50" parses in a culture whose decimal separator is a dot.
        /// </summary>
        protected void btnAceptarCr_Click(object sender, EventArgs e)
        {
            if (btnAceptarCr.Text == "Guardar")
            {
                Cursos oCur;
                DataLayer db;
                Errores oErr;
                List<Cursos> lstCursos = new List<Cursos>();
                oCur = new Cursos();
                db = new DataLayer();
                oErr = new Errores();
                oCur.vchTitulo = txtTitCurso.Text;
                oCur.vchDescripcionCorta = txtDesCurCorta.Text;
                oCur.vchDescripcion = txtDesc.Text;
                oCur.decCosto = Convert.ToDecimal(txtCosto.Text);
                oCur.bitActivo = chkCursoActivo.Checked;
                lstCursos.Add(oCur);
                oErr = db.insertCurso(lstCursos);
                if (!oErr.bitError)
                {
                    ModalPopupExtender2.Hide();
                    getCursos();
                }
            }
            if (btnAceptarCr.Text == "Actualizar")
            {
                Cursos oCur;
                DataLayer db;
                Errores oErr;
                List<Cursos> lstCursos = new List<Cursos>();
                oCur = new Cursos();
                db = new DataLayer();
                oErr = new Errores();
                oCur.intCursoId = Convert.ToInt32(hidId0.Value);
                oCur.vchTitulo = txtTitCurso.Text;
                oCur.vchDescripcionCorta = txtDesCurCorta.Text;
                oCur.vchDescripcion = txtDesc.Text;
                oCur.decCosto = Convert.ToDecimal(txtCosto.Text);
                oCur.bitActivo = chkCursoActivo.Checked;
                lstCursos.Add(oCur);
                oErr = db.UpdateCursos(lstCursos);
                if (!oErr.bitError)
                {
                    ModalPopupExtender2.Hide();
                    getCursos();
                }
            }
        }

        protected void btnAddCrs_Click(object sender, EventArgs e)
        {
            controlClearCursos();
            btnAceptarCr.Text = "Guardar";
            ModalPopupExtender2.Show();
        }

        public void controlClearCursos()
        {
            txtTitCurso.Text = String.Empty;
            txtDesCurCorta.Text = String.Empty;
            txtDesc.Text = String.Empty;
            txtCosto.Text = String.Empty;
            chkCursoActivo.Checked = false;
        }
        
        protected void grdCursos_RowDataBound1(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    foreach (Control control in cell.Controls)
                    {
                        ImageButton button = control as ImageButton;
                        if (button != null && button.CommandName == "Delete")
                            button.OnClientClick = "if (!confirm('Are you sure you want to delete this record?')) return false;";
                    }
                }
            }
        }

        /// <summary>
        /// The class form is cleared inline, and HiddenField3 must already hold the selected course
        /// id, which ImageButton1_Command sets, because the "Guardar" branch reads it.
        /// </summary>
        protected void btnAddCls_Click(object sender, EventArgs e)
        {
            txtTitClase.Text = String.Empty;
            txtDescClase.Text = String.Empty;
            txtURLclase.Text = String.Empty;
            chkActClase.Checked = false;
            btnAceptarCL.Text = "Guardar";
            ModalPopupExtender3.Show();
        }

        /// <summary>
        /// All classes of the course in HiddenField3 are loaded, and only the one whose intClaseID
        /// equals the first cell's value fills the form. Its class id goes to HiddenField2 and its
        /// own course id to HiddenField1 for the update.
        /// </summary>
        protected void grdClases_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            GridViewRow row = grdClases.Rows[e.NewSelectedIndex];
            DataLayer db = new DataLayer();
            Clases oCls = new Clases();
            oCls.intCursoId = Convert.ToInt32(HiddenField3.Value);

            foreach (Clases item in db.get_Clases(oCls))
            {
                if (item.intClaseID == Convert.ToInt32(row.Cells[0].Text))
                {
                    HiddenField2.Value = item.intClaseID.ToString();
                    HiddenField1.Value = item.intCursoId.ToString();
                    txtTitClase.Text = item.vchTituloClase;
                    txtDescClase.Text = item.vchDescClase;
                    txtURLclase.Text = item.vchURLClase;
                    chkActClase.Checked = item.bitActivo;
                }
            }
            btnAceptarCL.Text = "Actualizar";
            ModalPopupExtender3.Show();
        }

        /// <summary>
        /// Both branches refresh the class grid from HiddenField3, the course currently shown, and
        /// not from the class's own course id.
        /// </summary>
        protected void btnAceptarCL_Click(object sender, EventArgs e)
        {
            if (btnAceptarCL.Text == "Guardar")
            {
                Clases oCls;
                DataLayer db;
                Errores oErr;
                List<Clases> lstClases = new List<Clases>();                
                oCls = new Clases();
                db = new DataLayer();
                oErr = new Errores();
                oCls.intCursoId =Convert.ToInt32(HiddenField3.Value);
                oCls.vchTituloClase = txtTitClase.Text;
                oCls.vchDescClase = txtDescClase.Text;
                oCls.vchURLClase = txtURLclase.Text;
                oCls.bitActivo = chkActClase.Checked;
                lstClases.Add(oCls);
                oErr = db.insertClase(lstClases);
                if (!oErr.bitError)
                {
                    ModalPopupExtender3.Hide();
                    getClases(Convert.ToInt32(HiddenField3.Value));
                }
            }
            if (btnAceptarCL.Text == "Actualizar")
            {
                List<Clases> lstClases = new List<Clases>();
                Clases oCls;
                DataLayer db;
                Errores oErr;
                oCls = new Clases();
                db = new DataLayer();
                oErr = new Errores();
                oCls.intClaseID = Convert.ToInt32(HiddenField2.Value);
                oCls.intCursoId = Convert.ToInt32(HiddenField1.Value);
                oCls.vchTituloClase = txtTitClase.Text;
                oCls.vchDescClase = txtDescClase.Text;
                oCls.vchURLClase = txtURLclase.Text;
                oCls.bitActivo = chkActClase.Checked;
                lstClases.Add(oCls);
                oErr = db.UpdateClases(lstClases);
                if (!oErr.bitError)
                {
                    ModalPopupExtender3.Hide();
                    getClases(Convert.ToInt32(HiddenField3.Value));
                }
            }

        }

        protected void grdCursos_RowEditing(object sender, GridViewEditEventArgs e)
        {
            
        }

        /// <summary>
        /// The grid is bound to null first, which empties it before the new course's classes are
        /// bound.
        /// </summary>
        public void getClases(int idCurso) 
        {
            grdClases.DataSource = null;
            grdClases.DataBind();

            DataLayer db = new DataLayer();
            Clases oCls = new Clases();
            oCls.intCursoId = idCurso;
            grdClases.DataSource = db.get_Clases(oCls);
            grdClases.DataBind();
        }

        /// <summary>
        /// CommandArgument carries the course id, which is stored in HiddenField3 for the later
        /// class handlers; the button's CommandName text becomes the label shown above the class
        /// grid.
        /// </summary>
        protected void ImageButton1_Command(object sender, CommandEventArgs e)
        {
            HiddenField3.Value = e.CommandArgument.ToString();
            getClases(Convert.ToInt32(e.CommandArgument));
            lblCurso.Text = e.CommandName;
        }
        #endregion

        #region Usuarios

        /// <summary>
        /// CommandArgument is the user id, kept in HiddenField4 for the save, and CommandName is
        /// the user name used for the lookup. The password box is always left blank, so an existing
        /// password is never shown.
        /// </summary>
        protected void imgBtnEditUsu_Command(object sender, CommandEventArgs e)
        {
            HiddenField4.Value = e.CommandArgument.ToString();
            DataLayer db = new DataLayer();
            Usuarios oUsu = new Usuarios();
            oUsu.vchUsuario = e.CommandName;
            foreach (Usuarios item in db.get_UsuarioByUser(oUsu))
            {
                txtUsuario.Text = item.vchUsuario;
                txtEmail.Text = item.vchEmail;
                txtContrasena.Text = String.Empty;
                TxtTelefono.Text = item.vchTelefono;
                txtMovil.Text = item.vchMovil;
                chkUserActivo.Checked = item.bitActivo;
            }
            btnAceptUsu.Text = "Actualizar";
            ModalPopupExtender4.Show();
        }

        protected void btnAceptUsu_Click(object sender, EventArgs e)
        {
            List<Usuarios> lstUsu = new List<Usuarios>();
            Usuarios oUsu = new Usuarios();
            DataLayer db = new DataLayer();
            Errores oErr = new Errores();

            oUsu.intUsuarioId = Convert.ToInt32(HiddenField4.Value);
            oUsu.vchUsuario = txtUsuario.Text;
            oUsu.vchEmail = txtEmail.Text;
            // A blank password box sends an empty string; any other text is sent as
            // Contrasenas.Hash of that text, never as plain text.
            oUsu.vchContrasena = txtContrasena.Text == String.Empty ? String.Empty : Contrasenas.Hash(txtContrasena.Text);
            oUsu.vchTelefono = TxtTelefono.Text;
            oUsu.vchMovil = txtMovil.Text;
            oUsu.bitActivo = chkUserActivo.Checked;
            lstUsu.Add(oUsu);
            oErr = db.UpdateUsuario(lstUsu);
            if (!oErr.bitError)
            {
                ModalPopupExtender4.Hide();
                getUsuarios();
            }
        }
        #endregion

        /// <summary>
        /// The user id is kept in HiddenField7 so the two link buttons can act on the same user.
        /// ListBox1 gets the courses the user lacks and ListBox2 the courses they have, both
        /// showing vchTitulo with intCursoId as the value.
        /// </summary>
        protected void imgBtnCurByUser_Command(object sender, CommandEventArgs e)
        {
            ModalPopupExtender5.Show();
            HiddenField7.Value = e.CommandArgument.ToString();
            Usuarios oU = new Usuarios();
            oU.intUsuarioId = Convert.ToInt32(e.CommandArgument);
            getCursos_NotUsu(oU);
            get_CursosByUser(oU);

        }

        protected void btnAddCrsUsu_Click(object sender, EventArgs e)
        {

        }

        public void getCursos_NotUsu(Usuarios oUsu) 
        {
            DataLayer db = new DataLayer();
            ListBox1.DataSource = db.get_Cursos_CurNotUsu(oUsu);
            ListBox1.DataTextField = "vchTitulo";
            ListBox1.DataValueField = "intCursoId";
            ListBox1.DataBind();
        }

        public void get_CursosByUser(Usuarios oUsu) 
        {
            DataLayer db = new DataLayer();
            ListBox2.DataSource = db.get_Cursos_by_User(oUsu);
            ListBox2.DataTextField = "vchTitulo";
            ListBox2.DataValueField = "intCursoId";
            ListBox2.DataBind();
        }

        /// <summary>
        /// Assigns the course selected in ListBox1 to the user in HiddenField7. Show is called
        /// again on each path because the popup would otherwise close on this postback, and with no
        /// selection the handler stops there. On success both lists are reloaded, so the course
        /// moves from ListBox1 to ListBox2.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Usuarios oU = new Usuarios();
            oU.intUsuarioId = Convert.ToInt32(HiddenField7.Value);
            DataLayer db = new DataLayer();
            Usuarios oUsu = new Usuarios();
            Cursos oCur = new Cursos();
            Errores oErr = new Errores();
            oUsu.intUsuarioId = Convert.ToInt32(HiddenField7.Value);
            if (ListBox1.SelectedValue == String.Empty)
            {
                ModalPopupExtender5.Show();
                return;
            }
            oCur.intCursoId = Convert.ToInt32(ListBox1.SelectedValue);
            oErr = db.insertRelCurUsu(oUsu, oCur);
            if (!oErr.bitError)
            {
                ModalPopupExtender5.Show();
                getCursos_NotUsu(oU);
                get_CursosByUser(oU);

            }

        }

        /// <summary>
        /// The reverse of LinkButton1_Click: removes the course selected in ListBox2 from the user,
        /// then reloads both lists with the popup kept open.
        /// </summary>
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            Usuarios oU = new Usuarios();
            oU.intUsuarioId = Convert.ToInt32(HiddenField7.Value);
            DataLayer db = new DataLayer();
            Usuarios oUsu = new Usuarios();
            Cursos oCur = new Cursos();
            Errores oErr = new Errores();
            oUsu.intUsuarioId = Convert.ToInt32(HiddenField7.Value);
            if (ListBox2.SelectedValue == String.Empty)
            {
                ModalPopupExtender5.Show();
                return;
            }
            oCur.intCursoId = Convert.ToInt32(ListBox2.SelectedValue);
            oErr = db.DeleteRelCurUsu(oUsu, oCur);
            if (!oErr.bitError)
            {
                ModalPopupExtender5.Show();
                getCursos_NotUsu(oU);
                get_CursosByUser(oU);

            }

        }
        
    }
}
