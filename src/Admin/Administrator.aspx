<%@ Page Title="Administrar" Language="C#" MasterPageFile="~/Template.master" AutoEventWireup="true" Inherits="MiraTro.Admin.Administrator" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Administrar</h2>
            <ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
                <ajaxToolkit:TabPanel ID="TabPanel11" runat="server" HeaderText="Usuarios">
                    <asp:GridView ID="grdUsers" runat="server" AutoGenerateColumns="false" CssClass="table table-striped">
                        <Columns>
                            <asp:BoundField DataField="intUsuarioId" HeaderText="Id" />
                            <asp:BoundField DataField="vchUsuario" HeaderText="Usuario" />
                            <asp:BoundField DataField="vchEmail" HeaderText="Correo" />
                            <asp:BoundField DataField="vchTelefono" HeaderText="Teléfono" />
                            <asp:CheckBoxField DataField="bitActivo" HeaderText="Activo" />
                            <asp:TemplateField HeaderText="Editar">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnEditUsu" runat="server" ImageUrl="~/Images/editar.png" AlternateText="Editar" OnCommand="imgBtnEditUsu_Command" CommandArgument='<%# Eval("intUsuarioId") %>' CommandName='<%# Eval("vchUsuario") %>' />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Cursos">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnCurByUser" runat="server" ImageUrl="~/Images/cursos.png" AlternateText="Cursos" OnCommand="imgBtnCurByUser_Command" CommandArgument='<%# Eval("intUsuarioId") %>' />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Charlas">
                    <asp:GridView ID="grdCharlas" runat="server" AutoGenerateColumns="false" DataKeyNames="intCharlaId" CssClass="table table-striped"
                        OnSelectedIndexChanging="grdCharlas_SelectedIndexChanging" OnRowDeleting="grdCharlas_RowDeleting" OnRowDataBound="grdCharlas_RowDataBound">
                        <Columns>
                            <asp:BoundField DataField="intCharlaId" HeaderText="Id" />
                            <asp:BoundField DataField="vchTitulo" HeaderText="Título" />
                            <asp:BoundField DataField="vchFecha" HeaderText="Fecha" />
                            <asp:BoundField DataField="vchDescripcionCorta" HeaderText="Descripción" />
                            <asp:CheckBoxField DataField="bitActivo" HeaderText="Activo" />
                            <asp:TemplateField HeaderText="Editar">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnSelect" runat="server" ImageUrl="~/Images/editar.png" AlternateText="Editar" CommandName="Select" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Eliminar">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/Images/eliminar.png" AlternateText="Eliminar" CommandName="Delete" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btnAddCharla" runat="server" Text="Agregar charla" CssClass="btn btn-primary" OnClick="btnAddCharla_Click" />
                    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="Button1" PopupControlID="pnlSeleccionarDatos" CancelControlID="btnCancelar" />
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Cursos">
                    <asp:GridView ID="grdCursos" runat="server" AutoGenerateColumns="false" DataKeyNames="intCursoId" CssClass="table table-striped"
                        OnSelectedIndexChanging="grdCursos_SelectedIndexChanging" OnRowDeleting="grdCursos_RowDeleting" OnRowDataBound="grdCursos_RowDataBound1" OnRowEditing="grdCursos_RowEditing">
                        <Columns>
                            <asp:BoundField DataField="intCursoId" HeaderText="Id" />
                            <asp:BoundField DataField="vchTitulo" HeaderText="Título" />
                            <asp:BoundField DataField="vchDescripcionCorta" HeaderText="Descripción" />
                            <asp:BoundField DataField="decCosto" HeaderText="Costo" />
                            <asp:BoundField DataField="decIva" HeaderText="IVA" />
                            <asp:BoundField DataField="decCostoTotal" HeaderText="Total" />
                            <asp:CheckBoxField DataField="bitActivo" HeaderText="Activo" />
                            <asp:TemplateField HeaderText="Editar">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnSelect" runat="server" ImageUrl="~/Images/editar.png" AlternateText="Editar" CommandName="Select" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Eliminar">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/Images/eliminar.png" AlternateText="Eliminar" CommandName="Delete" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Clases">
                                <ItemTemplate>
                                    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Images/clases.png" AlternateText="Clases" OnCommand="ImageButton1_Command" CommandArgument='<%# Eval("intCursoId") %>' CommandName='<%# Eval("vchTitulo") %>' />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btnAddCrs" runat="server" Text="Agregar curso" CssClass="btn btn-primary" OnClick="btnAddCrs_Click" />
                    <asp:HiddenField ID="HiddenField3" runat="server" />
                    <h3>Clases del curso: <asp:Label ID="lblCurso" runat="server" /></h3>
                    <asp:GridView ID="grdClases" runat="server" AutoGenerateColumns="false" DataKeyNames="intClaseID" CssClass="table table-striped"
                        OnSelectedIndexChanging="grdClases_SelectedIndexChanging">
                        <Columns>
                            <asp:BoundField DataField="intClaseID" HeaderText="Id" />
                            <asp:BoundField DataField="vchTituloClase" HeaderText="Título" />
                            <asp:BoundField DataField="vchDescClase" HeaderText="Descripción" />
                            <asp:BoundField DataField="vchURLClase" HeaderText="URL" />
                            <asp:CheckBoxField DataField="bitActivo" HeaderText="Activa" />
                            <asp:TemplateField HeaderText="Editar">
                                <ItemTemplate>
                                    <asp:ImageButton ID="imgBtnSelect" runat="server" ImageUrl="~/Images/editar.png" AlternateText="Editar" CommandName="Select" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btnAddCls" runat="server" Text="Agregar clase" CssClass="btn btn-primary" OnClick="btnAddCls_Click" />
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="btnOpenDial" PopupControlID="PanelCursos" CancelControlID="btnCancelarCr" />
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender3" runat="server" TargetControlID="btnOpenDialcl" PopupControlID="panelClases" CancelControlID="btnCancelarCL" />
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender4" runat="server" TargetControlID="btnOpendialogUsu" PopupControlID="panelUsuario" CancelControlID="btnCancelaUsu" />
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender5" runat="server" TargetControlID="btnOpenCurUsu" PopupControlID="panelCurUsu" CancelControlID="btnCancelCurUsu" />

            <asp:Panel ID="pnlSeleccionarDatos" runat="server" CssClass="modalPopup">
                <h4>Charla</h4>
                <asp:HiddenField ID="hidId" runat="server" />
                <div class="form-group">
                    <asp:Label ID="Label5" runat="server" AssociatedControlID="txtTitulo" Text="Título" />
                    <asp:TextBox ID="txtTitulo" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label6" runat="server" AssociatedControlID="txtFcharla" Text="Fecha" />
                    <asp:TextBox ID="txtFcharla" runat="server" CssClass="form-control" />
                    <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtFcharla" Format="dd/MM/yyyy" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label8" runat="server" AssociatedControlID="txtDescCorta" Text="Descripción corta" />
                    <asp:TextBox ID="txtDescCorta" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="3" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label2" runat="server" AssociatedControlID="txtUrl" Text="URL" />
                    <asp:TextBox ID="txtUrl" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label1" runat="server" AssociatedControlID="chkActivo" Text="Activa" />
                    <asp:CheckBox ID="chkActivo" runat="server" />
                </div>
                <asp:Button ID="btnAceptar" runat="server" Text="Guardar" CssClass="btn btn-primary" OnClick="btnAceptar_Click" />
                <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" CssClass="btn btn-default" />
            </asp:Panel>
            <asp:Button ID="Button1" runat="server" Style="display: none" />

            <asp:Panel ID="PanelCursos" runat="server" CssClass="modalPopup">
                <h4>Curso</h4>
                <asp:HiddenField ID="hidId0" runat="server" />
                <div class="form-group">
                    <asp:Label ID="Label3" runat="server" AssociatedControlID="txtTitCurso" Text="Título" />
                    <asp:TextBox ID="txtTitCurso" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label4" runat="server" AssociatedControlID="txtDesCurCorta" Text="Descripción corta" />
                    <asp:TextBox ID="txtDesCurCorta" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label7" runat="server" AssociatedControlID="txtDesc" Text="Descripción" />
                    <asp:TextBox ID="txtDesc" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="4" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label9" runat="server" AssociatedControlID="txtCosto" Text="Costo" />
                    <asp:TextBox ID="txtCosto" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label10" runat="server" AssociatedControlID="chkCursoActivo" Text="Activo" />
                    <asp:CheckBox ID="chkCursoActivo" runat="server" />
                </div>
                <asp:Button ID="btnAceptarCr" runat="server" Text="Guardar" CssClass="btn btn-primary" OnClick="btnAceptarCr_Click" />
                <asp:Button ID="btnCancelarCr" runat="server" Text="Cancelar" CssClass="btn btn-default" />
            </asp:Panel>
            <asp:Button ID="btnOpenDial" runat="server" Style="display: none" />

            <asp:Panel ID="panelClases" runat="server" CssClass="modalPopup">
                <h4>Clase</h4>
                <asp:HiddenField ID="HiddenField1" runat="server" />
                <asp:HiddenField ID="HiddenField2" runat="server" />
                <div class="form-group">
                    <asp:Label ID="Label11" runat="server" AssociatedControlID="txtTitClase" Text="Título" />
                    <asp:TextBox ID="txtTitClase" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label13" runat="server" AssociatedControlID="txtDescClase" Text="Descripción" />
                    <asp:TextBox ID="txtDescClase" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="3" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label14" runat="server" AssociatedControlID="txtURLclase" Text="URL del video" />
                    <asp:TextBox ID="txtURLclase" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label15" runat="server" AssociatedControlID="chkActClase" Text="Activa" />
                    <asp:CheckBox ID="chkActClase" runat="server" />
                </div>
                <asp:Button ID="btnAceptarCL" runat="server" Text="Guardar" CssClass="btn btn-primary" OnClick="btnAceptarCL_Click" />
                <asp:Button ID="btnCancelarCL" runat="server" Text="Cancelar" CssClass="btn btn-default" />
            </asp:Panel>
            <asp:Button ID="btnOpenDialcl" runat="server" Style="display: none" />

            <asp:Panel ID="panelUsuario" runat="server" CssClass="modalPopup">
                <h4>Usuario</h4>
                <asp:HiddenField ID="HiddenField4" runat="server" />
                <asp:HiddenField ID="HiddenField5" runat="server" />
                <div class="form-group">
                    <asp:Label ID="Label12" runat="server" AssociatedControlID="txtUsuario" Text="Usuario" />
                    <asp:TextBox ID="txtUsuario" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label16" runat="server" AssociatedControlID="txtEmail" Text="Correo" />
                    <asp:TextBox ID="txtEmail" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label17" runat="server" AssociatedControlID="txtContrasena" Text="Contraseña" />
                    <asp:TextBox ID="txtContrasena" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label19" runat="server" AssociatedControlID="TxtTelefono" Text="Teléfono" />
                    <asp:TextBox ID="TxtTelefono" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label20" runat="server" AssociatedControlID="txtMovil" Text="Móvil" />
                    <asp:TextBox ID="txtMovil" runat="server" CssClass="form-control" />
                </div>
                <div class="form-group">
                    <asp:Label ID="Label18" runat="server" AssociatedControlID="chkUserActivo" Text="Activo" />
                    <asp:CheckBox ID="chkUserActivo" runat="server" />
                </div>
                <asp:Button ID="btnAceptUsu" runat="server" Text="Actualizar" CssClass="btn btn-primary" OnClick="btnAceptUsu_Click" />
                <asp:Button ID="btnCancelaUsu" runat="server" Text="Cancelar" CssClass="btn btn-default" />
            </asp:Panel>
            <asp:Button ID="btnOpendialogUsu" runat="server" Style="display: none" />

            <asp:Panel ID="panelCurUsu" runat="server" CssClass="modalPopup">
                <h4>Cursos del usuario</h4>
                <asp:HiddenField ID="HiddenField6" runat="server" />
                <asp:HiddenField ID="HiddenField7" runat="server" />
                <div class="row">
                    <div class="col-sm-5">
                        <p>Cursos disponibles</p>
                        <asp:ListBox ID="ListBox1" runat="server" CssClass="form-control" Rows="8" />
                    </div>
                    <div class="col-sm-2">
                        <asp:LinkButton ID="LinkButton1" runat="server" CssClass="btn btn-default" OnClick="LinkButton1_Click">Agregar &gt;</asp:LinkButton>
                        <asp:LinkButton ID="LinkButton2" runat="server" CssClass="btn btn-default" OnClick="LinkButton2_Click">&lt; Quitar</asp:LinkButton>
                    </div>
                    <div class="col-sm-5">
                        <p>Cursos del usuario</p>
                        <asp:ListBox ID="ListBox2" runat="server" CssClass="form-control" Rows="8" />
                    </div>
                </div>
                <asp:Button ID="btnAcepCurUsu" runat="server" Text="Aceptar" CssClass="btn btn-primary" OnClick="btnAddCrsUsu_Click" />
                <asp:Button ID="btnCancelCurUsu" runat="server" Text="Cancelar" CssClass="btn btn-default" />
            </asp:Panel>
            <asp:Button ID="btnOpenCurUsu" runat="server" Style="display: none" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
