// Stand-in for the shared domain library (PAComun): event telling the server that a new IP
// device firmware was stored. Global namespace Eventos, as the module names it.
using System;
using PGNucleo;

namespace Eventos
{
    [Serializable]
    public class PGEvento_NuevoFirmware : PGEvento
    {
        public string VersionAntigua { get; set; }

        public string VersionNueva { get; set; }

        /// <summary>
        /// SAT_TipoDispositivo.ID.
        /// </summary>
        public int IDTipoDispositivo { get; set; }

        public string TipoDispositivo { get; set; }
    }
}
