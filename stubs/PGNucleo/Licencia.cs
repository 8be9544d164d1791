// Stand-in for the host's licence check (PGFContenedorCliente). No licence can be granted here: there is
// no key, setting, argument or date that grants one, so a module that requires a licence is always refused.
namespace PGNucleo.PGFContenedorCliente
{
    public static class Licencia
    {
        public static bool Concede(PGModulo modulo)
        {
            return false;
        }
    }
}
