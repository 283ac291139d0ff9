/*
 * Plain data classes carry rows for payments, talks, courses, lessons, errors and users between
 * the data layer and the pages. Each holds only auto-properties and a constructor that presets
 * strings to empty and numbers and flags to zero or false, so bound controls and ToString calls
 * start from blank values rather than null. Dates are kept as strings throughout, so any parsing
 * or formatting is up to the code that fills or reads them.
 */
using System.Web;

namespace MiraTro.Data_objects
{
    /// <summary>
    /// Has no members; its constructor does nothing.
    /// </summary>
    public class DataEntities
    {
        public DataEntities()
        {
        }
    }

    public class Pagos
    {
        /// <summary>
        /// Every property is preset here, so a new payment starts with id 0, amount 0, unconfirmed
        /// and inactive.
        /// </summary>
        public Pagos()
        {
            intPagoID = 0;
            vchUsuario = string.Empty;
            intUsuarioId = 0;
            vchFolioPayPal = string.Empty;
            decMontoPago = 0;
            intCursoId = 0;
            bitConfirmado = false;
            datFechaPago = string.Empty;
            datFechaAlta = string.Empty;
            vchEstatusPago = string.Empty;
            bitActivo = false;
            vchMetodoPago = string.Empty;
            vchCurso = string.Empty;
        }

        public int intPagoID { get; set; }
        public string vchUsuario { get; set; }
        public int intUsuarioId { get; set; }
        public string vchFolioPayPal { get; set; }
        public decimal decMontoPago { get; set; }
        public int intCursoId { get; set; }
        public bool bitConfirmado { get; set; }
        /// <summary>
        /// Held as text like the other date fields, so no date validation happens in this class.
        /// </summary>
        public string datFechaPago { get; set; }
        public string datFechaAlta { get; set; }
        public string vchEstatusPago { get; set; }
        public bool bitActivo { get; set; }
        public string vchMetodoPago { get; set; }
        public string vchCurso { get; set; }

    }

    /// <summary>
    /// Summary description for Charlas
    /// </summary>
    public class Charlas
    {
        /// <summary>
        /// intCharlaId is not assigned here and keeps the int default of 0.
        /// </summary>
        public Charlas()
        {
            vchTitulo = string.Empty;
            vchFecha = string.Empty;
            vchDescripcionCorta = string.Empty;
            vchUrl = string.Empty;
            datFalta =  string.Empty;
            bitActivo =  false;
        }

        public int intCharlaId { get; set; }
        public string vchTitulo { get; set; }
        public string vchFecha { get; set; }
        public string vchDescripcionCorta { get; set; }
        public string vchUrl { get; set; }
        public string datFalta { get; set; }
        public bool bitActivo { get; set; }
    }
    public class Cursos
    {
        /// <summary>
        /// intCursoId and bitActivo are not assigned here and keep 0 and false; DetalleCursos
        /// passes such a blank instance straight to DataLayer.get_Cursos.
        /// </summary>
        public Cursos()
        {
            vchTitulo = string.Empty;
            vchDescripcionCorta = string.Empty;
            vchDescripcion = string.Empty;
            decCosto =  0;
            decIva = 0;
            decCostoTotal = 0;
            datFalta =  string.Empty;            
        }

        /// <summary>
        /// DetalleCursos compares this against the iCursoId query value, which becomes 0 when the
        /// key is missing, and sends it as IntCursoId in the payment URL.
        /// </summary>
        public int intCursoId { get; set; }
        public string vchTitulo { get; set; }
        public string vchDescripcionCorta { get; set; }
        public string vchDescripcion { get; set; }
        /// <summary>
        /// DetalleCursos shows this through decimal ToString in lblCosto and forwards that text as
        /// the Costo parameter.
        /// </summary>
        public decimal decCosto { get; set; }
        public decimal decIva { get; set; }
        public decimal decCostoTotal { get; set; }
        public string datFalta { get; set; }
        public bool bitActivo { get; set; }
    }
    public class Clases
    {
        public Clases()
        {
            intClaseID = 0;
            intCursoId = 0;
            vchTituloClase = string.Empty;
            vchDescClase = string.Empty;
            vchURLClase = string.Empty;
            bitActivo = false;
            datFalta = string.Empty;
        }

        public int intClaseID { get; set; }
        public int intCursoId { get; set; }
        public string vchTituloClase { get; set; }
        public string vchDescClase { get; set; }
        public string vchURLClase { get; set; }
        public bool bitActivo { get; set; }
        public string datFalta { get; set; }
    }
    public class Errores
    {
        /// <summary>
        /// Starts in the no-error state: bitError false and an empty message.
        /// </summary>
        public Errores()
        {
            bitError = false;
            vchError = string.Empty;
        }
        public bool bitError { get; set; }
        public string vchError { get; set; }
    }
    public class Usuarios
    {
        /// <summary>
        /// A new instance is neither active nor an administrator and has every text field empty
        /// until the caller sets them.
        /// </summary>
        public Usuarios()
        {
            intUsuarioId = 0;
            vchUsuario = string.Empty;
            vchEmail=string.Empty;
            vchContrasena =string.Empty;
            vchTelefono=string.Empty;
            vchMovil = string.Empty;
            bitActivo =false;
            datFalta =string.Empty;
            bitAdministrador = false;
            vchNombre = string.Empty;
            vchApellidoPaterno=string.Empty ;
            vchApellidoMaterno=string.Empty;
            vchFechaNacimiento=string.Empty;
            vchSexo=string.Empty;
            vchCodigoPostal=string.Empty;
            vchDireccion=string.Empty;
            vchColonia=string.Empty;
            vchCiudad=string.Empty;
            vchEstado=string.Empty;
            vchPais = string.Empty; 
        }
        public string vchUsuario { get; set; }
        public int intUsuarioId { get; set; }
        public string vchEmail { get; set; }
        public string vchContrasena { get; set; }
        public string vchTelefono { get; set; }
        public string vchMovil { get; set; }
        public bool bitActivo { get; set; }
        public bool bitAdministrador { get; set; }
        public string datFalta { get; set; }
        public string vchNombre { get; set; }
        public string vchApellidoPaterno { get; set; }
        public string vchApellidoMaterno { get; set; }
        public string vchFechaNacimiento { get; set; }
        public string vchSexo { get; set; }
        public string vchCodigoPostal { get; set; }
        public string vchDireccion { get; set; }
        public string vchColonia { get; set; }
        public string vchCiudad { get; set; }
        public string vchEstado { get; set; }
        public string vchPais { get; set; }
    }
}
