-- Una función por procedimiento que llama DataLayer.cs.
-- Los parámetros se nombran como en DataLayer (sin '@'); dentro de los cuerpos se
-- califican con el nombre de la función cuando una columna se llama igual.

-- Charlas

CREATE FUNCTION stp_get_Charlas()
RETURNS TABLE(intCharlaId integer, vchTitulo varchar, vchFecha timestamp, vchDescripcionCorta varchar,
              vchUrl varchar, datFalta timestamp, bitActivo boolean)
LANGUAGE sql AS $$
    SELECT c.intCharlaId, c.vchTitulo, c.vchFecha, c.vchDescripcionCorta, c.vchUrl, c.datFalta, c.bitActivo
    FROM charlas c ORDER BY c.vchFecha DESC, c.intCharlaId DESC
$$;

CREATE FUNCTION stp_getCharlaBy_Id(intCharlaId integer)
RETURNS TABLE(intCharlaId integer, vchTitulo varchar, vchFecha timestamp, vchDescripcionCorta varchar,
              vchUrl varchar, datFalta timestamp, bitActivo boolean)
LANGUAGE sql AS $$
    SELECT * FROM stp_get_Charlas() c WHERE c.intCharlaId = stp_getCharlaBy_Id.intCharlaId
$$;

CREATE FUNCTION stp_Insert_Charla(vchTitulo varchar, vchFecha timestamp, vchDescripcionCorta varchar,
                                  vchUrl varchar, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO charlas (vchTitulo, vchFecha, vchDescripcionCorta, vchUrl, bitActivo)
    VALUES (vchTitulo, vchFecha, vchDescripcionCorta, vchUrl, bitActivo)
$$;

CREATE FUNCTION stp_Update_Charla(intCharlaId integer, vchTitulo varchar, vchFecha timestamp,
                                  vchDescripcionCorta varchar, vchUrl varchar, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE charlas SET vchTitulo = stp_Update_Charla.vchTitulo,
                       vchFecha = stp_Update_Charla.vchFecha,
                       vchDescripcionCorta = stp_Update_Charla.vchDescripcionCorta,
                       vchUrl = stp_Update_Charla.vchUrl,
                       bitActivo = stp_Update_Charla.bitActivo
    WHERE charlas.intCharlaId = stp_Update_Charla.intCharlaId
$$;

CREATE FUNCTION stp_delete_Charla(intCharlaId integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM charlas WHERE charlas.intCharlaId = stp_delete_Charla.intCharlaId
$$;

-- Cursos (fila de 9 columnas; decIva = 16 % de decCosto)

CREATE FUNCTION stp_get_Cursos()
RETURNS TABLE(intCursoId integer, vchTitulo varchar, vchDescripcionCorta varchar, vchDescripcion text,
              decCosto numeric, decIva numeric, decCostoTotal numeric, datFalta timestamp, bitActivo boolean)
LANGUAGE sql AS $$
    SELECT c.intCursoId, c.vchTitulo, c.vchDescripcionCorta, c.vchDescripcion,
           c.decCosto, c.decIva, c.decCostoTotal, c.datFalta, c.bitActivo
    FROM cursos c ORDER BY c.intCursoId
$$;

CREATE FUNCTION stp_getCursoBy_Id(intCursoId integer)
RETURNS TABLE(intCursoId integer, vchTitulo varchar, vchDescripcionCorta varchar, vchDescripcion text,
              decCosto numeric, decIva numeric, decCostoTotal numeric, datFalta timestamp, bitActivo boolean)
LANGUAGE sql AS $$
    SELECT * FROM stp_get_Cursos() c WHERE c.intCursoId = stp_getCursoBy_Id.intCursoId
$$;

CREATE FUNCTION stp_Insert_Curso(vchTitulo varchar, vchDescripcionCorta varchar, vchDescripcion varchar,
                                 decCosto numeric, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO cursos (vchTitulo, vchDescripcionCorta, vchDescripcion, decCosto, decIva, decCostoTotal, bitActivo)
    VALUES (vchTitulo, vchDescripcionCorta, vchDescripcion, decCosto,
            round(decCosto * 0.16, 2), decCosto + round(decCosto * 0.16, 2), bitActivo)
$$;

CREATE FUNCTION stp_Update_Curso(intCursoId integer, vchTitulo varchar, vchDescripcionCorta varchar,
                                 vchDescripcion varchar, decCosto numeric, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE cursos SET vchTitulo = stp_Update_Curso.vchTitulo,
                      vchDescripcionCorta = stp_Update_Curso.vchDescripcionCorta,
                      vchDescripcion = stp_Update_Curso.vchDescripcion,
                      decCosto = stp_Update_Curso.decCosto,
                      decIva = round(stp_Update_Curso.decCosto * 0.16, 2),
                      decCostoTotal = stp_Update_Curso.decCosto + round(stp_Update_Curso.decCosto * 0.16, 2),
                      bitActivo = stp_Update_Curso.bitActivo
    WHERE cursos.intCursoId = stp_Update_Curso.intCursoId
$$;

-- Borra también sus clases e inscripciones (ON DELETE CASCADE)
CREATE FUNCTION stp_delete_Cursos(intCursoId integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM cursos WHERE cursos.intCursoId = stp_delete_Cursos.intCursoId
$$;

-- Clases

CREATE FUNCTION stp_get_Clases(intCursoId integer)
RETURNS TABLE(intClaseID integer, intCursoId integer, vchTituloClase varchar, vchDescClase text,
              vchURLClase varchar, bitActivo boolean, datFalta timestamp)
LANGUAGE sql AS $$
    SELECT c.intClaseID, c.intCursoId, c.vchTituloClase, c.vchDescClase, c.vchURLClase, c.bitActivo, c.datFalta
    FROM clases c WHERE c.intCursoId = stp_get_Clases.intCursoId ORDER BY c.intClaseID
$$;

CREATE FUNCTION stp_get_ClasesbyCurso(intCursoId integer)
RETURNS TABLE(intClaseID integer, intCursoId integer, vchTituloClase varchar, vchDescClase text,
              vchURLClase varchar, bitActivo boolean, datFalta timestamp)
LANGUAGE sql AS $$
    SELECT * FROM stp_get_Clases(stp_get_ClasesbyCurso.intCursoId)
$$;

CREATE FUNCTION stp_insert_Clase(intCursoId integer, vchTituloClase varchar, vchDescClase varchar,
                                 vchURLClase varchar, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO clases (intCursoId, vchTituloClase, vchDescClase, vchURLClase, bitActivo)
    VALUES (intCursoId, vchTituloClase, vchDescClase, vchURLClase, bitActivo)
$$;

CREATE FUNCTION stp_update_Clase(intClaseID integer, vchTituloClase varchar, vchDescClase varchar,
                                 vchURLClase varchar, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE clases SET vchTituloClase = stp_update_Clase.vchTituloClase,
                      vchDescClase = stp_update_Clase.vchDescClase,
                      vchURLClase = stp_update_Clase.vchURLClase,
                      bitActivo = stp_update_Clase.bitActivo
    WHERE clases.intClaseID = stp_update_Clase.intClaseID
$$;

CREATE FUNCTION stp_delete_Clase(intClaseID integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM clases WHERE clases.intClaseID = stp_delete_Clase.intClaseID
$$;

-- Pagos

CREATE FUNCTION stp_Insert_Pago_Detalle(vchUsuario varchar, intUsuarioId integer, vchFolioPayPal varchar,
                                        decMontoPago numeric, intCursoId integer, bitConfirmado boolean,
                                        datFechaPago date, datFechaAlta date, vchEstatusPago varchar,
                                        vchMetodoPago varchar, vchCurso varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO pagos_detalle (vchUsuario, intUsuarioId, vchFolioPayPal, decMontoPago, intCursoId, bitConfirmado,
                               datFechaPago, datFechaAlta, vchEstatusPago, vchMetodoPago, vchCurso)
    VALUES (vchUsuario, intUsuarioId, vchFolioPayPal, decMontoPago, intCursoId, bitConfirmado,
            datFechaPago, datFechaAlta, vchEstatusPago, vchMetodoPago, vchCurso)
$$;

CREATE FUNCTION stp_get_Pagos_Detalle()
RETURNS TABLE(intPagoID integer, vchUsuario varchar, intUsuarioId integer, vchFolioPayPal varchar,
              decMontoPago numeric, intCursoId integer, bitConfirmado boolean, datFechaPago date,
              datFechaAlta date, vchEstatusPago varchar, vchMetodoPago varchar, vchCurso varchar)
LANGUAGE sql AS $$
    SELECT p.intPagoID, p.vchUsuario, p.intUsuarioId, p.vchFolioPayPal, p.decMontoPago, p.intCursoId,
           p.bitConfirmado, p.datFechaPago, p.datFechaAlta, p.vchEstatusPago, p.vchMetodoPago, p.vchCurso
    FROM pagos_detalle p ORDER BY p.intPagoID
$$;

CREATE FUNCTION stp_get_Pagos_Detalle_By_PagoId(intPagoID integer)
RETURNS TABLE(intUsuarioId integer, vchUsuario varchar, vchFolioPayPal varchar, decMontoPago numeric,
              intCursoId integer, bitConfirmado boolean, datFechaPago date, datFechaAlta date,
              vchEstatusPago varchar, vchMetodoPago varchar, vchCurso varchar)
LANGUAGE sql AS $$
    SELECT p.intUsuarioId, p.vchUsuario, p.vchFolioPayPal, p.decMontoPago, p.intCursoId, p.bitConfirmado,
           p.datFechaPago, p.datFechaAlta, p.vchEstatusPago, p.vchMetodoPago, p.vchCurso
    FROM pagos_detalle p WHERE p.intPagoID = stp_get_Pagos_Detalle_By_PagoId.intPagoID
$$;

CREATE FUNCTION stp_get_Pagos_Detalle_By_User(intUsuarioId integer)
RETURNS TABLE(intUsuarioId integer, vchUsuario varchar, vchFolioPayPal varchar, decMontoPago numeric,
              intCursoId integer, bitConfirmado boolean, datFechaPago date, datFechaAlta date,
              vchEstatusPago varchar, vchMetodoPago varchar, vchCurso varchar)
LANGUAGE sql AS $$
    SELECT p.intUsuarioId, p.vchUsuario, p.vchFolioPayPal, p.decMontoPago, p.intCursoId, p.bitConfirmado,
           p.datFechaPago, p.datFechaAlta, p.vchEstatusPago, p.vchMetodoPago, p.vchCurso
    FROM pagos_detalle p WHERE p.intUsuarioId = stp_get_Pagos_Detalle_By_User.intUsuarioId
    ORDER BY p.intPagoID
$$;

-- Borra un pago por su id (DataLayer lo manda como VarChar)
CREATE FUNCTION stp_delete_Pagos_Detalle_By_User(intPagoID integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM pagos_detalle WHERE pagos_detalle.intPagoID = stp_delete_Pagos_Detalle_By_User.intPagoID
$$;

-- Confirma el pago e inscribe al usuario en el curso (ids llegan como VarChar)
CREATE FUNCTION stp_Confirm_Pagos(intPagoID integer, intUsuario integer, intCursoID integer)
RETURNS void LANGUAGE sql AS $$
    UPDATE pagos_detalle SET bitConfirmado = true WHERE pagos_detalle.intPagoID = stp_Confirm_Pagos.intPagoID;
    INSERT INTO rel_usuario_curso (intUsuarioId, intCursoId) VALUES (intUsuario, intCursoID)
    ON CONFLICT DO NOTHING;
$$;

-- Usuarios

CREATE FUNCTION stp_Insert_Usuario(vchUsuario varchar, vchEmail varchar, vchContrasena varchar,
                                   vchTelefono varchar, vchMovil varchar, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO usuarios (vchUsuario, vchEmail, vchContrasena, vchTelefono, vchMovil, bitActivo)
    VALUES (vchUsuario, vchEmail, vchContrasena, vchTelefono, vchMovil, bitActivo)
$$;

-- Una contraseña vacía deja la que ya estaba guardada
CREATE FUNCTION stp_Update_Usuario(vchUsuario varchar, intUsuarioId integer, vchEmail varchar,
                                   vchContrasena varchar, vchTelefono varchar, vchMovil varchar, bitActivo boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE usuarios SET vchUsuario = stp_Update_Usuario.vchUsuario,
                        vchEmail = stp_Update_Usuario.vchEmail,
                        vchContrasena = COALESCE(NULLIF(stp_Update_Usuario.vchContrasena, ''), usuarios.vchContrasena),
                        vchTelefono = stp_Update_Usuario.vchTelefono,
                        vchMovil = stp_Update_Usuario.vchMovil,
                        bitActivo = stp_Update_Usuario.bitActivo
    WHERE usuarios.intUsuarioId = stp_Update_Usuario.intUsuarioId
$$;

CREATE FUNCTION stp_Select_Usuarios()
RETURNS TABLE(intUsuarioId integer, vchUsuario varchar, vchEmail varchar, vchContrasena varchar,
              vchTelefono varchar, vchMovil varchar, bitActivo boolean, datFalta timestamp, bitAdministrador boolean)
LANGUAGE sql AS $$
    SELECT u.intUsuarioId, u.vchUsuario, u.vchEmail, u.vchContrasena, u.vchTelefono, u.vchMovil,
           u.bitActivo, u.datFalta, u.bitAdministrador
    FROM usuarios u ORDER BY u.intUsuarioId
$$;

CREATE FUNCTION stp_Select_Usuario_byEmail(vchEmail varchar)
RETURNS TABLE(intUsuarioId integer, vchUsuario varchar, vchEmail varchar, vchContrasena varchar,
              vchTelefono varchar, vchMovil varchar, bitActivo boolean, datFalta timestamp, bitAdministrador boolean)
LANGUAGE sql AS $$
    SELECT * FROM stp_Select_Usuarios() u WHERE u.vchEmail = stp_Select_Usuario_byEmail.vchEmail ORDER BY u.intUsuarioId
$$;

CREATE FUNCTION stp_Select_Usuario_byUser(vchUser varchar)
RETURNS TABLE(intUsuarioId integer, vchUsuario varchar, vchEmail varchar, vchContrasena varchar,
              vchTelefono varchar, vchMovil varchar, bitActivo boolean, datFalta timestamp, bitAdministrador boolean,
              vchNombre varchar, vchApellidoPaterno varchar, vchApellidoMaterno varchar, vchFechaNacimiento varchar,
              vchSexo varchar, vchCodigoPostal varchar, vchDireccion varchar, vchColonia varchar,
              vchCiudad varchar, vchEstado varchar, vchPais varchar)
LANGUAGE sql AS $$
    SELECT u.intUsuarioId, u.vchUsuario, u.vchEmail, u.vchContrasena, u.vchTelefono, u.vchMovil,
           u.bitActivo, u.datFalta, u.bitAdministrador, u.vchNombre, u.vchApellidoPaterno, u.vchApellidoMaterno,
           u.vchFechaNacimiento, u.vchSexo, u.vchCodigoPostal, u.vchDireccion, u.vchColonia,
           u.vchCiudad, u.vchEstado, u.vchPais
    FROM usuarios u WHERE u.vchUsuario = vchUser
$$;

-- Inscripciones usuario-curso

CREATE FUNCTION stp_Select_RelUsuCur(intUsuario integer)
RETURNS TABLE(intCursoId integer, vchTitulo varchar, vchDescripcionCorta varchar, vchDescripcion text,
              decCosto numeric, decIva numeric, decCostoTotal numeric, datFalta timestamp, bitActivo boolean)
LANGUAGE sql AS $$
    SELECT c.* FROM stp_get_Cursos() c JOIN rel_usuario_curso r ON r.intCursoId = c.intCursoId
    WHERE r.intUsuarioId = intUsuario ORDER BY c.intCursoId
$$;

CREATE FUNCTION stp_Select_CurNotUsu(intUsuario integer)
RETURNS TABLE(intCursoId integer, vchTitulo varchar, vchDescripcionCorta varchar, vchDescripcion text,
              decCosto numeric, decIva numeric, decCostoTotal numeric, datFalta timestamp, bitActivo boolean)
LANGUAGE sql AS $$
    SELECT * FROM stp_get_Cursos() c
    WHERE NOT EXISTS (SELECT 1 FROM rel_usuario_curso r
                      WHERE r.intCursoId = c.intCursoId AND r.intUsuarioId = intUsuario)
    ORDER BY c.intCursoId
$$;

CREATE FUNCTION stp_insert_RelUsuCur(intUsuario integer, intCursoId integer)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO rel_usuario_curso (intUsuarioId, intCursoId) VALUES (intUsuario, intCursoId)
    ON CONFLICT DO NOTHING
$$;

CREATE FUNCTION stp_Delete_RelUsuCur(intUsuario integer, intCursoId integer)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM rel_usuario_curso r
    WHERE r.intUsuarioId = intUsuario AND r.intCursoId = stp_Delete_RelUsuCur.intCursoId
$$;
