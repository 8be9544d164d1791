// Stand-in for the terminals' protocol library (Protocolo): parameter ids of the teleprogramming.
// The parameter sets are the stand-in's own, not the devices'.
namespace Protocolo
{
    /// <summary>Parameter ids of the NX0020 (ConfiguracionFenbenia). NOMBRE_ZONA_1..8 are contiguous.</summary>
    public enum ParametroTeleprog
    {
        NOMBRE_TERMINAL = 100,
        NUMERO_MAXIMO_DE_ZONAS = 101,
        NOMBRE_ZONA_1 = 111,
        NOMBRE_ZONA_2 = 112,
        NOMBRE_ZONA_3 = 113,
        NOMBRE_ZONA_4 = 114,
        NOMBRE_ZONA_5 = 115,
        NOMBRE_ZONA_6 = 116,
        NOMBRE_ZONA_7 = 117,
        NOMBRE_ZONA_8 = 118,
        TIEMPO_PRESENCIA = 300,
        REPETIR_AVISO = 301,
        VOLUMEN_ALTAVOZ = 400,
        TONOS_DESCOLGAR = 401,
        TELEFONO_CENTRAL = 402,
    }

    /// <summary>Parameter ids of the NX0010 / NX0010IP (ConfiguracionVelbevel).</summary>
    public enum ParametroTeleprogramacionVelbevel
    {
        NOMBRE_TERMINAL = 10,
        DIRECCION_TERMINAL = 11,
        TIEMPO_PRESENCIA = 30,
        VOLUMEN_LLAMADA = 40,
        TIEMPO_MAXIMO_LLAMADA = 41,
    }
}
