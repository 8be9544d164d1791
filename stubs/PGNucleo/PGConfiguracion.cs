// Stand-in for the host's UI framework (PGNucleo): base of a module's XML-stored configuration.
namespace PGNucleo
{
    public abstract class PGConfiguracion : PGObjetoSerializableXML
    {
        public abstract void Validar();
    }
}
