// Stand-in for the shared domain library (PAComun): a peripheral's firmware and its updater, as
// stored (XML) in SAT_FirmwareDispositivo.Firmware.
using PGNucleo;

namespace PAComun
{
    public class FirmwareDispositivoFenbenia : PGObjetoSerializableXML
    {
        public S19 Firmware { get; set; }

        public S19 Updater { get; set; }
    }
}
