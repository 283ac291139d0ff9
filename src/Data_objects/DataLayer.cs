/*
 * Maps the application's Charlas, Cursos, Clases, Pagos and Usuarios objects to and from SQL
 * Server stored procedures, with one public method per procedure. Every method reads the
 * "BrabeLia" connection string, opens its own SqlConnection, runs one procedure and closes that
 * connection, so calls share no state and can be made in any order. Read methods copy result
 * columns by ordinal position into new objects and turn DBNull into 0, an empty string or false.
 * Write methods take a list, reuse one command for every item on one open connection, and report
 * success or the caught exception through an Errores object instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiraTro;
namespace MiraTro.Data_objects
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls, and each method's outcome
    /// depends only on its arguments and the database.
    /// </summary>
    public class DataLayer
    {
        /// <summary>
        /// Runs stp_get_Charlas with no parameters and builds one Charlas per returned row, in the
        /// order the procedure returns them; an empty result gives an empty list, never null.
        /// </summary>
        public List<Charlas> get_Charlas(Charlas ObjCharlas)
        {
            // The connection string is looked up on every call, so a config change applies from
            // the next call on; a missing "BrabeLia" entry makes the indexer return null and the
            // .ConnectionString access throw NullReferenceException.
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_Charlas";
            List<Charlas> lstCharlas = new List<Charlas>();

            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            // Read methods have no try/catch, so failures in Open, ExecuteReader or a Convert call
            // reach the caller as exceptions, unlike the write methods below, which return them
            // inside Errores.
            conn.Open();
            // ExecuteReader streams the rows; each Read moves to the next row and returns false
            // after the last, so on an empty result the loop body never runs.
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Charlas objCharlas = new Charlas();
                // Columns are read by ordinal, so the procedure's SELECT must return the id,
                // Titulo, Fecha, DescripcionCorta, Url, Falta and Activo values in exactly this
                // order; reordering them there shifts values into the wrong fields or makes a
                // Convert call throw. A NULL Url, for example, is read as "".
                objCharlas.intCharlaId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objCharlas.vchTitulo = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                // The date comes back as text through Convert.ToString, which formats a DateTime
                // column with the current thread culture; insertCharla and UpdateCharla parse such
                // text back with Convert.ToDateTime, so both sides must run under the same
                // culture, e.g. a dd/MM/yyyy string parsed under a month-first culture fails once
                // the day is above 12.
                objCharlas.vchFecha = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                objCharlas.vchDescripcionCorta = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                objCharlas.vchUrl = res[4] is DBNull ? "" : Convert.ToString(res[4]);
                objCharlas.datFalta = res[5] is DBNull ? "" : Convert.ToString(res[5]);
                objCharlas.bitActivo = (res[6] is DBNull) ? false : Convert.ToBoolean(res[6]);
                lstCharlas.Add(objCharlas);
            }
            // The list is fully built before this point, so the caller gets plain objects that no
            // longer depend on the reader or the connection.
            conn.Close();
            return lstCharlas;
        }
        /// <summary>
        /// Inserts each Charlas through stp_Insert_Charla, one call per item on one open
        /// connection; intCharlaId and datFalta of the items are not sent.
        /// </summary>
        public Errores insertCharla(List<Charlas> lstCharlas)
        {
            // The result starts as a new Errores; only the assignments below change bitError and
            // vchError.
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Insert_Charla";            
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                // The parameters are declared once, without sizes, and the loop only overwrites
                // their Value, so every item reuses the same five entries; ADO.NET takes each
                // VarChar length from the value assigned.
                command.Parameters.Add("@vchTitulo", SqlDbType.VarChar);
                command.Parameters.Add("@vchFecha", SqlDbType.DateTime);
                command.Parameters.Add("@vchDescripcionCorta", SqlDbType.VarChar);
                command.Parameters.Add("@vchUrl", SqlDbType.VarChar);
                command.Parameters.Add("@bitActivo", SqlDbType.Bit);
                conn.Open();
                foreach (Charlas oCharla in lstCharlas)
                {
                    command.Parameters["@vchTitulo"].Value = oCharla.vchTitulo;
                    // Convert.ToDateTime parses the text with the current culture; an empty or
                    // malformed vchFecha throws FormatException, which ends the batch in the catch
                    // with bitError true. SqlDbType.DateTime keeps the time of day.
                    command.Parameters["@vchFecha"].Value = Convert.ToDateTime(oCharla.vchFecha);
                    command.Parameters["@vchDescripcionCorta"].Value = oCharla.vchDescripcionCorta;
                    command.Parameters["@vchUrl"].Value = oCharla.vchUrl;
                    command.Parameters["@bitActivo"].Value = oCharla.bitActivo;                    
                    // bitError is set to false only when the procedure reports at least one
                    // affected row, and once set it stays false for the rest of the batch; a count
                    // of zero, or -1 when the procedure suppresses row counts, leaves the flag as
                    // the new Errores had it. An empty list skips the loop and likewise leaves it
                    // untouched.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        objError.bitError = false;
                    }
                }
                conn.Close();
                return objError;                    
            }
            catch (Exception Ex)
            {
                // The returned text is InnerException.ToString() when there is one, otherwise the
                // exception's own ToString(), and both include type, message and stack trace. No
                // transaction wraps the loop, so with three items and a bad date in the second,
                // the first row stays written and the third is never sent.
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }           
        }
        /// <summary>
        /// Runs stp_get_Cursos with no parameters and maps all nine columns, 0 through 8; of the
        /// Cursos readers here, only this one fills decIva and decCostoTotal.
        /// </summary>
        public List<Cursos> get_Cursos(Cursos objCursos)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_Cursos";
            List<Cursos> lstCursos = new List<Cursos>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Cursos ocursos = new Cursos();
                ocursos.intCursoId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                ocursos.vchTitulo = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                ocursos.vchDescripcionCorta = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                ocursos.vchDescripcion = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                // The money columns are copied as decimals with no arithmetic here: a row holding
                // 100, 16 and 116 in ordinals 4, 5 and 6 becomes decCosto 100, decIva 16 and
                // decCostoTotal 116, and a NULL in any of them becomes 0.
                ocursos.decCosto = res[4] is DBNull ? 0 : Convert.ToDecimal(res[4]);
                ocursos.decIva = res[5] is DBNull ? 0 : Convert.ToDecimal(res[5]);
                ocursos.decCostoTotal = res[6] is DBNull ? 0 : Convert.ToDecimal(res[6]);
                // datFalta is kept as culture-formatted text, not as a DateTime, the same as the
                // date fields of the other readers.
                ocursos.datFalta = res[7] is DBNull ? "" : Convert.ToString(res[7]);                
                ocursos.bitActivo = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                lstCursos.Add(ocursos);
            }
            conn.Close();
            return lstCursos;
        }

        /// <summary>
        /// Passes ObjCharlas.intCharlaId to stp_getCharlaBy_Id and maps rows exactly like
        /// get_Charlas; the result is a list, empty when no row matches. ObjCharlas must not be
        /// null, since its id is read outside any try block.
        /// </summary>
        public List<Charlas> get_Charlas_by_Id(Charlas ObjCharlas)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_getCharlaBy_Id";
            List<Charlas> lstCharlas = new List<Charlas>();

            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intCharlaId", SqlDbType.Int);
            command.Parameters["@intCharlaId"].Value = ObjCharlas.intCharlaId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Charlas objCharlas = new Charlas();
                objCharlas.intCharlaId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objCharlas.vchTitulo = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                objCharlas.vchFecha = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                objCharlas.vchDescripcionCorta = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                objCharlas.vchUrl = res[4] is DBNull ? "" : Convert.ToString(res[4]);
                objCharlas.datFalta = res[5] is DBNull ? "" : Convert.ToString(res[5]);
                objCharlas.bitActivo = (res[6] is DBNull) ? false : Convert.ToBoolean(res[6]);
                lstCharlas.Add(objCharlas);
            }
            conn.Close();
            return lstCharlas;
        }
 
        /// <summary>
        /// Looks up stp_getCursoBy_Id by ObjCursos.intCursoId but maps only ordinals 0 to 4 and 8,
        /// so decIva, decCostoTotal and datFalta on the returned objects keep whatever a new Cursos
        /// holds; a caller that needs them has to use get_Cursos.
        /// </summary>
        public List<Cursos> get_Cursos_by_Id(Cursos ObjCursos)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_getCursoBy_Id";
            List<Cursos> lstCursos = new List<Cursos>();

            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intCursoId", SqlDbType.Int);
            command.Parameters["@intCursoId"].Value = ObjCursos.intCursoId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Cursos objCurso = new Cursos();
                objCurso.intCursoId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objCurso.vchTitulo = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                objCurso.vchDescripcionCorta = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                objCurso.vchDescripcion = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                objCurso.decCosto = res[4] is DBNull ? 0 : Convert.ToDecimal(res[4]);
                // Reading ordinal 8 means the procedure must return at least nine columns, with
                // the active flag ninth as in get_Cursos; with fewer columns the indexer throws
                // IndexOutOfRangeException.
                objCurso.bitActivo = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                lstCursos.Add(objCurso);
            }
            conn.Close();
            return lstCursos;
        }
       
        /// <summary>
        /// Calls stp_delete_Charla once per item with only its intCharlaId; every other field of
        /// each Charlas is ignored.
        /// </summary>
        public Errores DeleteCharla(List<Charlas> lstCharlas)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_delete_Charla";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intCharlaId", SqlDbType.Int);
                conn.Open();
                foreach (Charlas objCharlas in lstCharlas)
                {
                    command.Parameters["@intCharlaId"].Value = objCharlas.intCharlaId;                    
                    // The affected-row count is discarded, so deleting an id that matches nothing
                    // still counts as success.
                    command.ExecuteNonQuery();
                }
                // Set after the loop finishes, so an empty list also returns bitError false,
                // unlike the insert methods, which set it only on a positive row count.
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                // Returns at once with the exception text; items handled before the failing one
                // stay deleted.
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }
        /// <summary>
        /// Sends every field of each Charlas except datFalta to stp_Update_Charla, keyed by
        /// intCharlaId, one call per item, with the parameters declared once and their values
        /// overwritten on each pass.
        /// </summary>
        public Errores UpdateCharla(List<Charlas> lstCharlas)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Update_Charla";            
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intCharlaId", SqlDbType.Int);
                command.Parameters.Add("@vchTitulo", SqlDbType.VarChar);
                command.Parameters.Add("@vchFecha", SqlDbType.DateTime);
                command.Parameters.Add("@vchDescripcionCorta", SqlDbType.VarChar);
                command.Parameters.Add("@vchUrl", SqlDbType.VarChar);
                command.Parameters.Add("@bitActivo", SqlDbType.Bit);
                conn.Open();
                foreach (Charlas oCharla in lstCharlas)
                {
                    command.Parameters["@intCharlaId"].Value = oCharla.intCharlaId;
                    command.Parameters["@vchTitulo"].Value = oCharla.vchTitulo;
                    // The same culture-dependent parse as in insertCharla: vchFecha text obtained
                    // from get_Charlas comes back to the same date only when the thread culture
                    // did not change between the read and this write.
                    command.Parameters["@vchFecha"].Value = Convert.ToDateTime(oCharla.vchFecha);
                    command.Parameters["@vchDescripcionCorta"].Value = oCharla.vchDescripcionCorta;
                    command.Parameters["@vchUrl"].Value = oCharla.vchUrl;
                    command.Parameters["@bitActivo"].Value = oCharla.bitActivo;
                    // The row count is ignored, so an intCharlaId that matches no row still ends
                    // with bitError false.
                    command.ExecuteNonQuery();
                }
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }
        /// <summary>
        /// Deletes each Cursos by intCursoId through stp_delete_Cursos, one call per item; success
        /// is set after the loop no matter how many rows each call touched, and a failure keeps
        /// earlier deletions.
        /// </summary>
        public Errores DeleteCursos(List<Cursos> lstCursos)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_delete_Cursos";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intCursoId", SqlDbType.Int);
                conn.Open();
                foreach (Cursos objCur in lstCursos)
                {
                    command.Parameters["@intCursoId"].Value = objCur.intCursoId;
                    command.ExecuteNonQuery();
                }
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        public Errores DeleteClase(List<Clases> lstClases)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_delete_Clase";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intClaseID", SqlDbType.Int);
                conn.Open();
                foreach (Clases objClases in lstClases)
                {
                    command.Parameters["@intClaseID"].Value = objClases.intClaseID;
                    command.ExecuteNonQuery();
                }
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Updates each Cursos through stp_Update_Curso with its id, title, both descriptions,
        /// decCosto and bitActivo; decIva and decCostoTotal are not sent.
        /// </summary>
        public Errores UpdateCursos(List<Cursos> lstCursos)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Update_Curso";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intCursoId", SqlDbType.Int);
                command.Parameters.Add("@vchTitulo", SqlDbType.VarChar);
                command.Parameters.Add("@vchDescripcionCorta", SqlDbType.VarChar);
                command.Parameters.Add("@vchDescripcion", SqlDbType.VarChar);
                // SqlDbType.Decimal is declared with no precision or scale, so SqlClient derives
                // them from each value; 1234.50m, for example, goes out with scale 2.
                command.Parameters.Add("@decCosto", SqlDbType.Decimal);
                command.Parameters.Add("@bitActivo", SqlDbType.Bit);
                conn.Open();
                foreach (Cursos objCurso in lstCursos)
                {
                    command.Parameters["@intCursoId"].Value = objCurso.intCursoId;
                    command.Parameters["@vchTitulo"].Value = objCurso.vchTitulo;
                    command.Parameters["@vchDescripcionCorta"].Value = objCurso.vchDescripcionCorta;
                    command.Parameters["@vchDescripcion"].Value = objCurso.vchDescripcion;
                    command.Parameters["@decCosto"].Value = objCurso.decCosto;                    
                    command.Parameters["@bitActivo"].Value = objCurso.bitActivo;
                    command.ExecuteNonQuery();
                }
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }
        /// <summary>
        /// Inserts each Cursos through stp_Insert_Curso with title, both descriptions, decCosto and
        /// bitActivo; intCursoId, decIva, decCostoTotal and datFalta are not passed.
        /// </summary>
        public Errores insertCurso(List<Cursos> lstCursos)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Insert_Curso";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@vchTitulo", SqlDbType.VarChar);
                command.Parameters.Add("@vchDescripcionCorta", SqlDbType.VarChar);
                command.Parameters.Add("@vchDescripcion", SqlDbType.VarChar);
                command.Parameters.Add("@decCosto", SqlDbType.Decimal);
                command.Parameters.Add("@bitActivo", SqlDbType.Bit);
                conn.Open();
                foreach (Cursos oCurso in lstCursos)
                {
                    command.Parameters["@vchTitulo"].Value = oCurso.vchTitulo;
                    command.Parameters["@vchDescripcionCorta"].Value = oCurso.vchDescripcionCorta;
                    command.Parameters["@vchDescripcion"].Value = oCurso.vchDescripcion;
                    command.Parameters["@decCosto"].Value = oCurso.decCosto;                    
                    command.Parameters["@bitActivo"].Value = oCurso.bitActivo;
                    // A single positive row count anywhere in the batch is enough to set bitError
                    // to false for the whole call; items whose calls touch no rows do not change
                    // it back.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        objError.bitError = false;
                    }
                }
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Inserts each Clases under its parent course through stp_insert_Clase; intClaseID and
        /// datFalta are not sent.
        /// </summary>
        public Errores insertClase(List<Clases> lstClases)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_insert_Clase";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intCursoId", SqlDbType.Int);
                command.Parameters.Add("@vchTituloClase", SqlDbType.VarChar);
                command.Parameters.Add("@vchDescClase", SqlDbType.VarChar);
                command.Parameters.Add("@vchURLClase", SqlDbType.VarChar);
                command.Parameters.Add("@bitActivo", SqlDbType.Bit);
                conn.Open();
                foreach (Clases objclases in lstClases)
                {
                    command.Parameters["@intCursoId"].Value = objclases.intCursoId;
                    command.Parameters["@vchTituloClase"].Value = objclases.vchTituloClase;
                    command.Parameters["@vchDescClase"].Value = objclases.vchDescClase;
                    command.Parameters["@vchURLClase"].Value = objclases.vchURLClase;
                    command.Parameters["@bitActivo"].Value = objclases.bitActivo;
                    // The same flag rule as the other insert methods: bitError changes only on a
                    // positive row count or an exception.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        objError.bitError = false;
                    }
                }
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;            
        }


        /// <summary>
        /// Updates each Clases through stp_update_Clase, keyed by intClaseID; intCursoId is not
        /// sent, so a class keeps the course it already has.
        /// </summary>
        public Errores UpdateClases(List<Clases> lstClases)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_update_Clase";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
               
                conn.Open();
                foreach (Clases objclases in lstClases)
                {
                    // Here the parameters are cleared and added again for every item instead of
                    // being declared once. The call receives the same values either way, but the
                    // Clear is required: without it the collection would grow by five entries per
                    // item and the second call would carry duplicate names.
                    command.Parameters.Clear();
                    command.Parameters.Add("@intClaseID", SqlDbType.Int).Value = objclases.intClaseID;
                    command.Parameters.Add("@vchTituloClase", SqlDbType.VarChar).Value = objclases.vchTituloClase;
                    command.Parameters.Add("@vchDescClase", SqlDbType.VarChar).Value = objclases.vchDescClase;
                    command.Parameters.Add("@vchURLClase", SqlDbType.VarChar).Value = objclases.vchURLClase;
                    command.Parameters.Add("@bitActivo", SqlDbType.Bit).Value = objclases.bitActivo;
                    command.ExecuteNonQuery();
                }
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }


        /// <summary>
        /// Returns the classes of one course by passing objCursos.intCursoId to
        /// stp_get_ClasesbyCurso; a null objCursos throws before the connection opens.
        /// </summary>
        public List<Clases> get_ClasesByIdCurso(Cursos objCursos)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_ClasesbyCurso";
            List<Clases> lstClases = new List<Clases>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intCursoId", SqlDbType.Int).Value = objCursos.intCursoId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Clases objclases = new Clases();
                // In this layout ordinal 5 is the active flag and 6 the creation text, the reverse
                // of Charlas, where datFalta is 5 and bitActivo is 6; the two mappings cannot be
                // copied between methods unchanged.
                objclases.intClaseID = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objclases.intCursoId = res[1] is DBNull ? 0 : Convert.ToInt32(res[1]);
                objclases.vchTituloClase = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                objclases.vchDescClase = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                objclases.vchURLClase = res[4] is DBNull ? "" : Convert.ToString(res[4]);                
                objclases.bitActivo = (res[5] is DBNull) ? false : Convert.ToBoolean(res[5]);
                objclases.datFalta = res[6] is DBNull ? "" : Convert.ToString(res[6]);
                lstClases.Add(objclases);
            }
            conn.Close();
            return lstClases;
        }

        /// <summary>
        /// Takes a Clases rather than a Cursos but filters the same way, by its intCursoId, through
        /// stp_get_Clases, and maps the same seven columns as get_ClasesByIdCurso.
        /// </summary>
        public List<Clases> get_Clases(Clases objClases)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_Clases";
            List<Clases> lstClases = new List<Clases>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intCursoId", SqlDbType.Int).Value = objClases.intCursoId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Clases oClases = new Clases();
                oClases.intClaseID = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                oClases.intCursoId = res[1] is DBNull ? 0 : Convert.ToInt32(res[1]);
                oClases.vchTituloClase = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                oClases.vchDescClase = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                oClases.vchURLClase = res[4] is DBNull ? "" : Convert.ToString(res[4]);                
                oClases.bitActivo = (res[5] is DBNull) ? false : Convert.ToBoolean(res[5]);
                oClases.datFalta = res[6] is DBNull ? "" : Convert.ToString(res[6]);
                lstClases.Add(oClases);
            }
            conn.Close();
            return lstClases;
        }

        /// <summary>
        /// Records each Pagos through stp_Insert_Pago_Detalle with all its fields except intPagoID,
        /// rebuilding the eleven parameters for each item after clearing the collection.
        /// </summary>
        public Errores insertPago(List<Pagos> lstPagos)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Insert_Pago_Detalle";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn; 
                conn.Open();
                foreach (Pagos objPagos in lstPagos)
                {
                    command.Parameters.Clear();
                    command.Parameters.Add("@vchUsuario", SqlDbType.VarChar).Value = objPagos.vchUsuario;
                    command.Parameters.Add("@intUsuarioId", SqlDbType.Int).Value = objPagos.intUsuarioId;
                    command.Parameters.Add("@vchFolioPayPal", SqlDbType.VarChar).Value = objPagos.vchFolioPayPal;
                    // The amount goes out as a Decimal whose precision and scale SqlClient derives
                    // from the value itself.
                    command.Parameters.Add("@decMontoPago", SqlDbType.Decimal).Value = objPagos.decMontoPago;
                    command.Parameters.Add("@intCursoId", SqlDbType.Int).Value = objPagos.intCursoId;
                    command.Parameters.Add("@bitConfirmado", SqlDbType.Bit).Value = objPagos.bitConfirmado;
                    // Both dates are parsed from text with Convert.ToDateTime and sent as
                    // SqlDbType.Date, which keeps only the calendar day, so a string that includes
                    // an evening time is stored as that day alone. Text that cannot be parsed
                    // throws FormatException and ends the batch in the catch.
                    command.Parameters.Add("@datFechaPago", SqlDbType.Date).Value = Convert.ToDateTime(objPagos.datFechaPago);
                    command.Parameters.Add("@datFechaAlta", SqlDbType.Date).Value = Convert.ToDateTime(objPagos.datFechaAlta);
                    command.Parameters.Add("@vchEstatusPago", SqlDbType.VarChar).Value = objPagos.vchEstatusPago;
                    command.Parameters.Add("@vchMetodoPago", SqlDbType.VarChar).Value = objPagos.vchMetodoPago;
                    command.Parameters.Add("@vchCurso", SqlDbType.VarChar).Value = objPagos.vchCurso;
                    // As in the other insert methods, bitError changes only on a positive row
                    // count, and earlier items stay recorded if a later one fails.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        objError.bitError = false;
                    }
                }
                conn.Close();
            }
            catch(Exception ex)
            {
                objError.vchError = ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Reads every payment from stp_get_Pagos_Detalle as twelve columns with intPagoID at
        /// ordinal 0; of the three payment readers, only this one fills intPagoID, which DeletePago
        /// and ConfirmPago send.
        /// </summary>
        public List<Pagos> get_AllPagos()
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_Pagos_Detalle";
            List<Pagos> lstPagos = new List<Pagos>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;            
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Pagos objpago = new Pagos();
                objpago.intPagoID = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objpago.vchUsuario = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                objpago.intUsuarioId = res[2] is DBNull ? 0 : Convert.ToInt32(res[2]);
                objpago.vchFolioPayPal = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                objpago.decMontoPago = res[4] is DBNull ? 0 : Convert.ToDecimal(res[4]);
                objpago.intCursoId = res[5] is DBNull ? 0 : Convert.ToInt32(res[5]);
                objpago.bitConfirmado = (res[6] is DBNull) ? false : Convert.ToBoolean(res[6]);
                // Both payment dates are returned as culture-formatted text; insertPago parses
                // that text back, so the thread culture must match between the read and the write.
                objpago.datFechaPago = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                objpago.datFechaAlta = res[8] is DBNull ? "" : Convert.ToString(res[8]);
                objpago.vchEstatusPago = res[9] is DBNull ? "" : Convert.ToString(res[9]);
                objpago.vchMetodoPago = res[10] is DBNull ? "" : Convert.ToString(res[10]);
                objpago.vchCurso = res[11] is DBNull ? "" : Convert.ToString(res[11]);
                lstPagos.Add(objpago);
            }
            conn.Close();
            return lstPagos;
        }

        /// <summary>
        /// Filters stp_get_Pagos_Detalle_By_PagoId by pago.intPagoID and expects eleven columns
        /// with intUsuarioId at 0 and vchUsuario at 1; from vchFolioPayPal onward each field sits
        /// one ordinal lower than in get_AllPagos, e.g. decMontoPago at 3 rather than 4.
        /// </summary>
        public List<Pagos> get_AllPagos_bypagoId(Pagos pago)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_Pagos_Detalle_By_PagoId";
            List<Pagos> lstPagos = new List<Pagos>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intPagoID", SqlDbType.Int).Value = pago.intPagoID;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Pagos objpago = new Pagos();
                // intPagoID is not read back in this layout, so the returned objects carry
                // whatever a new Pagos holds there, not the id that was searched for.
                objpago.intUsuarioId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objpago.vchUsuario = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                objpago.vchFolioPayPal = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                objpago.decMontoPago = res[3] is DBNull ? 0 : Convert.ToDecimal(res[3]);
                objpago.intCursoId = res[4] is DBNull ? 0 : Convert.ToInt32(res[4]);
                objpago.bitConfirmado = (res[5] is DBNull) ? false : Convert.ToBoolean(res[5]);
                objpago.datFechaPago = res[6] is DBNull ? "" : Convert.ToString(res[6]);
                objpago.datFechaAlta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                objpago.vchEstatusPago = res[8] is DBNull ? "" : Convert.ToString(res[8]);
                objpago.vchMetodoPago = res[9] is DBNull ? "" : Convert.ToString(res[9]);
                objpago.vchCurso = res[10] is DBNull ? "" : Convert.ToString(res[10]);
                lstPagos.Add(objpago);
            }
            conn.Close();
            return lstPagos;
        }

        /// <summary>
        /// Uses the same eleven-column mapping as get_AllPagos_bypagoId, filtered by
        /// pago.intUsuarioId through stp_get_Pagos_Detalle_By_User; the returned items likewise
        /// have no intPagoID read back.
        /// </summary>
        public List<Pagos> get_AllPagos_byUsuario(Pagos pago)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_get_Pagos_Detalle_By_User";
            List<Pagos> lstPagos = new List<Pagos>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intUsuarioId", SqlDbType.Int).Value = pago.intUsuarioId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Pagos objpago = new Pagos();
                objpago.intUsuarioId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                objpago.vchUsuario = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                objpago.vchFolioPayPal = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                objpago.decMontoPago = res[3] is DBNull ? 0 : Convert.ToDecimal(res[3]);
                objpago.intCursoId = res[4] is DBNull ? 0 : Convert.ToInt32(res[4]);
                objpago.bitConfirmado = (res[5] is DBNull) ? false : Convert.ToBoolean(res[5]);
                objpago.datFechaPago = res[6] is DBNull ? "" : Convert.ToString(res[6]);
                objpago.datFechaAlta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                objpago.vchEstatusPago = res[8] is DBNull ? "" : Convert.ToString(res[8]);
                objpago.vchMetodoPago = res[9] is DBNull ? "" : Convert.ToString(res[9]);
                objpago.vchCurso = res[10] is DBNull ? "" : Convert.ToString(res[10]);
                lstPagos.Add(objpago);
            }
            conn.Close();
            return lstPagos;
        }

        /// <summary>
        /// Deletes payments through stp_delete_Pagos_Detalle_By_User, one call per item keyed only
        /// by intPagoID, so it needs items whose intPagoID was filled, such as those returned by
        /// get_AllPagos.
        /// </summary>
        public Errores DeletePago(List<Pagos> lstPagos)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_delete_Pagos_Detalle_By_User";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;                
                conn.Open();
                foreach (Pagos pago in lstPagos)
                {
                    command.Parameters.Clear();
                    command.Parameters.Add("@intPagoID", SqlDbType.VarChar).Value = pago.intPagoID;
                    command.ExecuteNonQuery();
                }
                // Set after the loop, so an empty list or ids that match nothing still report
                // success.
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }
        public Errores ConfirmPago(List<Pagos> lstPagos)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Confirm_Pagos";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                conn.Open();
                foreach (Pagos pago in lstPagos)
                {
                    command.Parameters.Clear();
                    command.Parameters.Add("@intPagoID", SqlDbType.VarChar).Value = pago.intPagoID;
                    command.Parameters.Add("@intUsuario", SqlDbType.VarChar).Value = pago.intUsuarioId;
                    command.Parameters.Add("@intCursoID", SqlDbType.VarChar).Value = pago.intCursoId;
                    command.ExecuteNonQuery();
                }
                // Row counts are ignored here, so success only means that no call threw.
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Creates each user through stp_Insert_Usuario with the name, email, contraseña, phone and
        /// mobile fields; intUsuarioId, bitAdministrador and the personal fields that
        /// get_UsuarioByUser reads are not sent.
        /// </summary>
        public Errores insertUsuario(List<Usuarios> lstUsuarios)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Insert_Usuario";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                conn.Open();
                foreach (Usuarios objUsuarios in lstUsuarios)
                {
                    command.Parameters.Clear();
                    command.Parameters.Add("@vchUsuario", SqlDbType.VarChar).Value=objUsuarios.vchUsuario;
                    command.Parameters.Add("@vchEmail", SqlDbType.VarChar).Value = objUsuarios.vchEmail;
                    command.Parameters.Add("@vchContrasena", SqlDbType.VarChar).Value = objUsuarios.vchContrasena;
                    command.Parameters.Add("@vchTelefono", SqlDbType.VarChar).Value = objUsuarios.vchTelefono;
                    command.Parameters.Add("@vchMovil", SqlDbType.VarChar).Value = objUsuarios.vchMovil;
                    // The literal true replaces objUsuarios.bitActivo, so every user created here
                    // starts active whatever the object held; making one inactive takes a later
                    // UpdateUsuario call.
                    command.Parameters.Add("@bitActivo", SqlDbType.Bit).Value = true;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        objError.bitError = false;
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                objError.vchError = ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Updates each user by intUsuarioId through stp_Update_Usuario with the same contact
        /// fields as insertUsuario plus the object's own bitActivo.
        /// </summary>
        public Errores UpdateUsuario(List<Usuarios> lstUsuarios)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Update_Usuario";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                conn.Open();
                foreach (Usuarios objUsuarios in lstUsuarios)
                {
                    command.Parameters.Clear();
                    command.Parameters.Add("@vchUsuario", SqlDbType.VarChar).Value = objUsuarios.vchUsuario;
                    command.Parameters.Add("@intUsuarioId", SqlDbType.Int).Value = objUsuarios.intUsuarioId;
                    command.Parameters.Add("@vchEmail", SqlDbType.VarChar).Value = objUsuarios.vchEmail;
                    // vchContrasena is always sent, so an object loaded by a reader passes back
                    // the value read at ordinal 3, while one built without it sends whatever the
                    // field holds.
                    command.Parameters.Add("@vchContrasena", SqlDbType.VarChar).Value = objUsuarios.vchContrasena;
                    command.Parameters.Add("@vchTelefono", SqlDbType.VarChar).Value = objUsuarios.vchTelefono;
                    command.Parameters.Add("@vchMovil", SqlDbType.VarChar).Value = objUsuarios.vchMovil;
                    command.Parameters.Add("@bitActivo", SqlDbType.Bit).Value = objUsuarios.bitActivo;
                    command.ExecuteNonQuery();
                }
                objError.bitError = false;
                conn.Close();
            }
            catch (Exception Ex)
            {
                objError.vchError = Ex.InnerException != null ? Ex.InnerException.ToString() : Ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Finds users by vchEmail through stp_Select_Usuario_byEmail and maps nine columns, 0 to
        /// 8, including vchContrasena and bitAdministrador; the result is a list, so the caller
        /// decides what zero or several matches mean.
        /// </summary>
        public List<Usuarios> get_UsuarioByEmail(Usuarios objUsuario)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Select_Usuario_byEmail";
            List<Usuarios> lstUsuarios = new List<Usuarios>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@vchEmail", SqlDbType.VarChar).Value = objUsuario.vchEmail;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Usuarios ousuarios = new Usuarios();
                ousuarios.intUsuarioId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                ousuarios.vchUsuario = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                ousuarios.vchEmail = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                ousuarios.vchContrasena = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                ousuarios.vchTelefono = res[4] is DBNull ? "" : Convert.ToString(res[4]);
                ousuarios.vchMovil = res[5] is DBNull ? "" : Convert.ToString(res[5]);
                ousuarios.bitActivo = (res[6] is DBNull) ? false : Convert.ToBoolean(res[6]);
                ousuarios.datFalta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                // A NULL administrator flag is read as false, so a user counts as an administrator
                // only when the column holds a true value.
                ousuarios.bitAdministrador = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                lstUsuarios.Add(ousuarios);
            }
            conn.Close();
            return lstUsuarios;
        }

        public List<Usuarios> get_UsuarioByUser(Usuarios objUsuario)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Select_Usuario_byUser";
            List<Usuarios> lstUsuarios = new List<Usuarios>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@vchUser", SqlDbType.VarChar).Value = objUsuario.vchUsuario;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Usuarios ousuarios = new Usuarios();
                ousuarios.intUsuarioId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                ousuarios.vchUsuario = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                ousuarios.vchEmail = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                ousuarios.vchContrasena = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                ousuarios.vchTelefono = res[4] is DBNull ? "" : Convert.ToString(res[4]);
                ousuarios.vchMovil = res[5] is DBNull ? "" : Convert.ToString(res[5]);
                ousuarios.bitActivo = (res[6] is DBNull) ? false : Convert.ToBoolean(res[6]);
                ousuarios.datFalta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                ousuarios.bitAdministrador = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                ousuarios.vchNombre = res[9] is DBNull ? "" : Convert.ToString(res[9]);
                ousuarios.vchApellidoPaterno = res[10] is DBNull ? "" : Convert.ToString(res[10]);
                ousuarios.vchApellidoMaterno = res[11] is DBNull ? "" : Convert.ToString(res[11]);
                // vchFechaNacimiento is formatted text like the other date fields and carries the
                // same culture dependence if it is parsed later.
                ousuarios.vchFechaNacimiento = res[12] is DBNull ? "" : Convert.ToString(res[12]);
                ousuarios.vchSexo = res[13] is DBNull ? "" : Convert.ToString(res[13]);
                ousuarios.vchCodigoPostal = res[14] is DBNull ? "" : Convert.ToString(res[14]);
                ousuarios.vchDireccion = res[15] is DBNull ? "" : Convert.ToString(res[15]);
                ousuarios.vchColonia = res[16] is DBNull ? "" : Convert.ToString(res[16]);
                ousuarios.vchCiudad = res[17] is DBNull ? "" : Convert.ToString(res[17]);
                ousuarios.vchEstado = res[18] is DBNull ? "" : Convert.ToString(res[18]);
                ousuarios.vchPais = res[19] is DBNull ? "" : Convert.ToString(res[19]);
                lstUsuarios.Add(ousuarios);
            }
            conn.Close();
            return lstUsuarios;
        }
        
        /// <summary>
        /// Returns every row of stp_Select_Usuarios with the nine-column layout of
        /// get_UsuarioByEmail; the fields that get_UsuarioByUser fills beyond ordinal 8 stay unset.
        /// </summary>
        public List<Usuarios> get_AllUsers()
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Select_Usuarios";
            List<Usuarios> lstUsuarios = new List<Usuarios>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Usuarios ousuarios = new Usuarios();
                ousuarios.intUsuarioId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                ousuarios.vchUsuario = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                ousuarios.vchEmail = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                ousuarios.vchContrasena = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                ousuarios.vchTelefono = res[4] is DBNull ? "" : Convert.ToString(res[4]);
                ousuarios.vchMovil = res[5] is DBNull ? "" : Convert.ToString(res[5]);
                ousuarios.bitActivo = (res[6] is DBNull) ? false : Convert.ToBoolean(res[6]);
                ousuarios.datFalta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                ousuarios.bitAdministrador = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                lstUsuarios.Add(ousuarios);
            }
            conn.Close();
            return lstUsuarios;
        }

        public List<Cursos> get_Cursos_by_User(Usuarios objUsuario)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Select_RelUsuCur";
            List<Cursos> lstCursos = new List<Cursos>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intUsuario", SqlDbType.Int);
            command.Parameters["@intUsuario"].Value = objUsuario.intUsuarioId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Cursos ocursos = new Cursos();
                ocursos.intCursoId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                ocursos.vchTitulo = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                ocursos.vchDescripcionCorta = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                ocursos.vchDescripcion = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                ocursos.datFalta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                ocursos.bitActivo = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                lstCursos.Add(ocursos);
            }
            conn.Close();
            return lstCursos;
        }

        /// <summary>
        /// Takes the same parameter and uses the same mapping as get_Cursos_by_User, against
        /// stp_Select_CurNotUsu; the two methods differ only in the procedure they call.
        /// </summary>
        public List<Cursos> get_Cursos_CurNotUsu(Usuarios objUsuario)
        {
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Select_CurNotUsu";
            List<Cursos> lstCursos = new List<Cursos>();
            SqlConnection conn = new SqlConnection(strConnection);
            SqlCommand command = new SqlCommand();
            command.CommandText = strsql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = conn;
            command.Parameters.Add("@intUsuario", SqlDbType.Int);
            command.Parameters["@intUsuario"].Value = objUsuario.intUsuarioId;
            conn.Open();
            SqlDataReader res = command.ExecuteReader();
            while (res.Read())
            {
                Cursos ocursos = new Cursos();
                ocursos.intCursoId = res[0] is DBNull ? 0 : Convert.ToInt32(res[0]);
                ocursos.vchTitulo = res[1] is DBNull ? "" : Convert.ToString(res[1]);
                ocursos.vchDescripcionCorta = res[2] is DBNull ? "" : Convert.ToString(res[2]);
                ocursos.vchDescripcion = res[3] is DBNull ? "" : Convert.ToString(res[3]);
                ocursos.datFalta = res[7] is DBNull ? "" : Convert.ToString(res[7]);
                ocursos.bitActivo = (res[8] is DBNull) ? false : Convert.ToBoolean(res[8]);
                lstCursos.Add(ocursos);
            }
            conn.Close();
            return lstCursos;
        }

        /// <summary>
        /// Links one user to one course by sending both ids to stp_insert_RelUsuCur in a single
        /// call; unlike the list-based writers it takes exactly one pair. A null argument throws
        /// inside the try and comes back as an error result.
        /// </summary>
        public Errores insertRelCurUsu(Usuarios oUsu,Cursos oCur)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_insert_RelUsuCur";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intUsuario", SqlDbType.Int);
                command.Parameters.Add("@intCursoId", SqlDbType.Int);
                command.Parameters["@intUsuario"].Value = oUsu.intUsuarioId;
                command.Parameters["@intCursoId"].Value = oCur.intCursoId;
                conn.Open();
                // Only a positive row count sets bitError to false; an error raised by the
                // procedure, such as a key violation, arrives as a SqlException and ends in the
                // catch instead.
                if (command.ExecuteNonQuery() > 0)
                {
                    objError.bitError = false;
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                objError.vchError = ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }

        /// <summary>
        /// Removes the link between one user and one course through stp_Delete_RelUsuCur, using the
        /// same parameters and result handling as insertRelCurUsu.
        /// </summary>
        public Errores DeleteRelCurUsu(Usuarios oUsu, Cursos oCur)
        {
            Errores objError = new Errores();
            string strConnection = ConfigurationManager.ConnectionStrings["BrabeLia"].ConnectionString;
            string strsql = "stp_Delete_RelUsuCur";
            try
            {
                SqlConnection conn = new SqlConnection(strConnection);
                SqlCommand command = new SqlCommand();
                command.CommandText = strsql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.Add("@intUsuario", SqlDbType.Int);
                command.Parameters.Add("@intCursoId", SqlDbType.Int);
                command.Parameters["@intUsuario"].Value = oUsu.intUsuarioId;
                command.Parameters["@intCursoId"].Value = oCur.intCursoId;
                conn.Open();
                // When the procedure reports zero rows, for a pair that was never linked, bitError
                // is left as the new Errores had it rather than set to false.
                if (command.ExecuteNonQuery() > 0)
                {
                    objError.bitError = false;
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                objError.vchError = ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString();
                objError.bitError = true;
                return objError;
            }
            return objError;
        }


    }
}
