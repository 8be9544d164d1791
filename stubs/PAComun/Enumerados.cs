// Stand-in for the shared domain library (PAComun): resource type enumerations. The values are
// the REC_TipoRecurso.ID / REC_Recurso.IDTipoRecurso of each type (the stand-in's own numbering,
// except -44, -500 and -516, which the module's code fixes).
namespace PAComun
{
    public enum PAEnumTiposRecurso
    {
        Telefono = -20,
        TelefonoVozIP = -21,
        NX0015 = -44,
        Luz_Pasillo = -171,
        TerminalIP_500 = -500,
        TerminalIP_516 = -516,
        PulsadorIP = -520,
    }

    public enum PGSistemaItemTipoRecurso
    {
        Luz_Pasillo = -171,
    }
}
