// Stand-in for the shared domain library (PAComun): reader of Motorola S-record (S19) files, the
// public format of the peripherals' firmware and updater files.
//
// Records: "S" + type digit + count (1 byte: address + data + checksum bytes) + address + data +
// checksum (ones' complement of the low byte of the sum of count, address and data bytes), all
// in hexadecimal. S0 header (16-bit address), S1/S2/S3 data (16/24/32-bit address), S5/S6 count
// of data records (16/24 bits), S7/S8/S9 start address (32/24/16 bits). Contiguous data records
// are joined into blocks.
// The version is the stand-in's convention: the last two bytes of the S0 header's data,
// big-endian (major, minor), e.g. 02 05 = 0x0205 = "2.05"; 0 when there is no such header.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PAComun
{
    public class S19
    {
        public class Bloque
        {
            public uint Direccion { get; set; }

            public byte[] Datos { get; set; }
        }

        public S19()
        {
            Cabecera = new byte[0];
            Bloques = new List<Bloque>();
        }

        /// <summary>
        /// Data of the S0 record.
        /// </summary>
        public byte[] Cabecera { get; set; }

        public int Version { get; set; }

        /// <summary>
        /// Start address of the S7/S8/S9 record.
        /// </summary>
        public uint DireccionInicio { get; set; }

        public List<Bloque> Bloques { get; set; }

        /// <summary>
        /// Reads an S19 file; throws on an unreadable or invalid file.
        /// </summary>
        public static S19 DeArchivo(string rutaFichero)
        {
            S19 s = new S19();
            int registrosDatos = 0;
            int numLinea = 0;
            foreach (string l in File.ReadAllLines(rutaFichero))
            {
                numLinea++;
                string linea = l.Trim();
                if (linea.Length == 0)
                    continue;
                if (linea.Length < 4 || linea.Length % 2 != 0 || (linea[0] != 'S' && linea[0] != 's'))
                    throw new InvalidDataException("Línea " + numLinea + ": no es un registro S19.");
                char tipo = linea[1];
                byte[] bytes = new byte[(linea.Length - 2) / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (!byte.TryParse(linea.Substring(2 + 2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                        throw new InvalidDataException("Línea " + numLinea + ": carácter no hexadecimal.");
                }
                if (bytes[0] != bytes.Length - 1)
                    throw new InvalidDataException("Línea " + numLinea + ": la longitud no coincide.");
                int suma = 0;
                for (int i = 0; i < bytes.Length - 1; i++)
                    suma += bytes[i];
                if ((byte)~suma != bytes[bytes.Length - 1])
                    throw new InvalidDataException("Línea " + numLinea + ": suma de control incorrecta.");

                int tamDireccion;
                switch (tipo)
                {
                    case '0': case '1': case '5': case '9': tamDireccion = 2; break;
                    case '2': case '6': case '8': tamDireccion = 3; break;
                    case '3': case '7': tamDireccion = 4; break;
                    default: throw new InvalidDataException("Línea " + numLinea + ": tipo de registro S" + tipo + " no válido.");
                }
                if (bytes.Length < 2 + tamDireccion)
                    throw new InvalidDataException("Línea " + numLinea + ": registro demasiado corto.");
                uint direccion = 0;
                for (int i = 0; i < tamDireccion; i++)
                    direccion = (direccion << 8) | bytes[1 + i];
                byte[] datos = new byte[bytes.Length - 2 - tamDireccion];
                Array.Copy(bytes, 1 + tamDireccion, datos, 0, datos.Length);

                switch (tipo)
                {
                    case '0':
                        s.Cabecera = datos;
                        break;
                    case '1': case '2': case '3':
                        registrosDatos++;
                        Bloque ultimo = s.Bloques.Count > 0 ? s.Bloques[s.Bloques.Count - 1] : null;
                        if (ultimo != null && ultimo.Direccion + (uint)ultimo.Datos.Length == direccion)
                        {
                            byte[] unidos = new byte[ultimo.Datos.Length + datos.Length];
                            ultimo.Datos.CopyTo(unidos, 0);
                            datos.CopyTo(unidos, ultimo.Datos.Length);
                            ultimo.Datos = unidos;
                        }
                        else
                            s.Bloques.Add(new Bloque { Direccion = direccion, Datos = datos });
                        break;
                    case '5': case '6':
                        if (direccion != registrosDatos)
                            throw new InvalidDataException("Línea " + numLinea + ": el número de registros no coincide.");
                        break;
                    default:
                        s.DireccionInicio = direccion;
                        break;
                }
            }
            if (s.Bloques.Count == 0)
                throw new InvalidDataException("El fichero no contiene datos S19.");
            if (s.Cabecera.Length >= 2)
                s.Version = (s.Cabecera[s.Cabecera.Length - 2] << 8) | s.Cabecera[s.Cabecera.Length - 1];
            return s;
        }
    }
}
