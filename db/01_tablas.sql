-- Tablas del sitio (PostgreSQL 15)

CREATE TABLE usuarios (
    intUsuarioId       serial PRIMARY KEY,
    vchUsuario         varchar(100) NOT NULL UNIQUE,
    vchEmail           varchar(200),
    vchContrasena      varchar(100),
    vchTelefono        varchar(50),
    vchMovil           varchar(50),
    bitActivo          boolean NOT NULL DEFAULT true,
    datFalta           timestamp NOT NULL DEFAULT now(),
    bitAdministrador   boolean NOT NULL DEFAULT false,
    vchNombre          varchar(100),
    vchApellidoPaterno varchar(100),
    vchApellidoMaterno varchar(100),
    vchFechaNacimiento varchar(50),
    vchSexo            varchar(20),
    vchCodigoPostal    varchar(20),
    vchDireccion       varchar(200),
    vchColonia         varchar(100),
    vchCiudad          varchar(100),
    vchEstado          varchar(100),
    vchPais            varchar(100)
);

CREATE TABLE cursos (
    intCursoId          serial PRIMARY KEY,
    vchTitulo           varchar(200) NOT NULL,
    vchDescripcionCorta varchar(500),
    vchDescripcion      text,
    decCosto            numeric(12,2) NOT NULL DEFAULT 0,
    decIva              numeric(12,2) NOT NULL DEFAULT 0,
    decCostoTotal       numeric(12,2) NOT NULL DEFAULT 0,
    datFalta            timestamp NOT NULL DEFAULT now(),
    bitActivo           boolean NOT NULL DEFAULT true
);

CREATE TABLE clases (
    intClaseID     serial PRIMARY KEY,
    intCursoId     integer NOT NULL REFERENCES cursos ON DELETE CASCADE,
    vchTituloClase varchar(200),
    vchDescClase   text,
    vchURLClase    varchar(500),
    bitActivo      boolean NOT NULL DEFAULT true,
    datFalta       timestamp NOT NULL DEFAULT now()
);

CREATE TABLE charlas (
    intCharlaId         serial PRIMARY KEY,
    vchTitulo           varchar(200) NOT NULL,
    vchFecha            timestamp,
    vchDescripcionCorta varchar(500),
    vchUrl              varchar(500),
    datFalta            timestamp NOT NULL DEFAULT now(),
    bitActivo           boolean NOT NULL DEFAULT true
);

-- Pagos de PayPal; sin llaves foráneas: el pago queda aunque se borre el curso
CREATE TABLE pagos_detalle (
    intPagoID      serial PRIMARY KEY,
    vchUsuario     varchar(100),
    intUsuarioId   integer,
    vchFolioPayPal varchar(100),
    decMontoPago   numeric(12,2),
    intCursoId     integer,
    bitConfirmado  boolean NOT NULL DEFAULT false,
    datFechaPago   date,
    datFechaAlta   date,
    vchEstatusPago varchar(50),
    vchMetodoPago  varchar(50),
    vchCurso       varchar(200)
);

-- Cursos en que está inscrito cada usuario
CREATE TABLE rel_usuario_curso (
    intUsuarioId integer NOT NULL REFERENCES usuarios ON DELETE CASCADE,
    intCursoId   integer NOT NULL REFERENCES cursos ON DELETE CASCADE,
    datFalta     timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (intUsuarioId, intCursoId)
);
