// Stand-in for the shared domain library (PAComun): helpers for the terminals' firmware images.
//
// The device maker's image format is not known, so this stand-in defines its own plain layout,
// which these helpers really read. All integers are little-endian.
//
//   offset  size  field
//   0       4     magic: "FBTF" (classic terminals) or "FBIP" (IP devices)
//   4       1     device type: Terminal.TipoModeloTerminal value ("FBTF") or
//                 SAT_TipoDispositivo.ID ("FBIP")
//   5       1     version, major
//   6       1     version, minor                    -> version text "major.minor" ("2.05")
//   7       1     flags: bit 0 = the image carries an overlay
//   8       4     program length P
//   12      4     overlay length O (0 when flag bit 0 is clear)
//   16      4     checksum: sum, modulo 2^32, of the P + O bytes after the header
//   20      P     program
//   20 + P  O     overlay
//
// A valid image is exactly 20 + P + O bytes long and its checksum matches.
// "Processing" an image (what is stored in SAT_Firmware.Firmware) drops the overlay: the result
// is the header (flag cleared, O = 0, checksum of the program alone) followed by the program;
// the overlay is stored apart (SAT_Firmware.Overlay).
// Encrypted files (*.fw, and *.bin that fail validation) are the image with the magic and the
// device type (bytes 0-4) in clear and every byte i >= 5 XOR-ed with (0xA7 + 31 * i) mod 256;
// decrypting applies the same XOR.
using System;
using System.IO;
using System.Text;

namespace PAComun
{
    public static class Utilidades
    {
        const int Cabecera = 20;
        const string MagicoTerminal = "FBTF";
        const string MagicoIP = "FBIP";

        static bool TieneMagico(byte[] datos, string magico)
        {
            return datos != null && datos.Length >= Cabecera && Encoding.ASCII.GetString(datos, 0, 4) == magico;
        }

        static void ComprobarMagico(byte[] datos, string magico)
        {
            if (!TieneMagico(datos, magico))
                throw new InvalidDataException("El fichero no contiene una imagen de firmware reconocible.");
        }

        static uint Suma(byte[] datos, int inicio, long longitud)
        {
            uint suma = 0;
            for (long i = inicio; i < inicio + longitud; i++)
                suma += datos[i];
            return suma;
        }

        static bool Valida(byte[] datos, string magico)
        {
            if (!TieneMagico(datos, magico))
                return false;
            long p = BitConverter.ToUInt32(datos, 8);
            long o = BitConverter.ToUInt32(datos, 12);
            bool conOverlay = (datos[7] & 1) != 0;
            if (Cabecera + p + o != datos.Length || conOverlay != (o > 0))
                return false;
            return BitConverter.ToUInt32(datos, 16) == Suma(datos, Cabecera, p + o);
        }

        static string Version(byte[] datos)
        {
            return datos[5].ToString() + "." + datos[6].ToString("D2");
        }

        public static byte[] DesencriptarFirmwareFenbenia(byte[] datos)
        {
            byte[] ret = (byte[])datos.Clone();
            for (int i = 5; i < datos.Length; i++)
                ret[i] = (byte)(datos[i] ^ (0xA7 + 31 * i));
            return ret;
        }

        /// <summary>
        /// Terminal model the image is for; throws when the data is not an image.
        /// </summary>
        public static int DarTipoTerminalFirmware(byte[] datos)
        {
            ComprobarMagico(datos, MagicoTerminal);
            return datos[4];
        }

        public static bool ValidarFirmwareFenbenia(byte[] datos)
        {
            return Valida(datos, MagicoTerminal);
        }

        /// <summary>
        /// The image without its overlay, as it is stored and sent to the terminals.
        /// </summary>
        public static byte[] ProcesarDatosFirmwareFenbenia(byte[] datos)
        {
            if (!ValidarFirmwareFenbenia(datos))
                throw new InvalidDataException("El firmware no es válido.");
            int p = (int)BitConverter.ToUInt32(datos, 8);
            byte[] ret = new byte[Cabecera + p];
            Array.Copy(datos, ret, Cabecera + p);
            ret[7] = (byte)(ret[7] & ~1);
            Array.Copy(BitConverter.GetBytes(0u), 0, ret, 12, 4);
            Array.Copy(BitConverter.GetBytes(Suma(ret, Cabecera, p)), 0, ret, 16, 4);
            return ret;
        }

        public static string VersionFirmwareFenbenia(byte[] datos)
        {
            ComprobarMagico(datos, MagicoTerminal);
            return Version(datos);
        }

        public static bool RequiereOverlay(byte[] datos)
        {
            ComprobarMagico(datos, MagicoTerminal);
            return (datos[7] & 1) != 0 && BitConverter.ToUInt32(datos, 12) > 0;
        }

        public static byte[] ExtraerOverlay(byte[] datos)
        {
            if (!RequiereOverlay(datos))
                return null;
            int p = (int)BitConverter.ToUInt32(datos, 8);
            int o = (int)BitConverter.ToUInt32(datos, 12);
            byte[] ret = new byte[o];
            Array.Copy(datos, Cabecera + p, ret, 0, o);
            return ret;
        }

        public static bool ValidarFirmwareFenbeniaIP(byte[] datos)
        {
            return Valida(datos, MagicoIP);
        }

        public static string VersionFirmwareFenbeniaIP(byte[] datos)
        {
            ComprobarMagico(datos, MagicoIP);
            return Version(datos);
        }
    }
}
