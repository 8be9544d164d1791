// Stand-in for the host's UI framework (PGNucleo): the interfaces through which the container's toolbar
// drives an open section window.
namespace PGNucleo
{
    public interface PGIFormulario
    {
        bool BotonNuevoActivo { get; }
        bool BotonBuscarActivo { get; }
        bool BotonGuardarActivo { get; }
        bool BotonEliminarActivo { get; }
        bool BotonActualizarActivo { get; }
        bool BotonImprimirActivo { get; }
        bool BotonDeshacerActivo { get; }
        bool PermitirMultiplesInstancias { get; }

        void OnBotonNuevo();
        void OnBotonBuscar();
        void OnBotonGuardar();
        void OnBotonEliminar();
        void OnBotonActualizar();
        void OnBotonImprimir();
        void OnBotonDeshacer();
    }

    public interface PGIFormularioConfiguracion
    {
        void Cargar();
        void CargarTrasDescartarCambiosOActualizar();
        void EscribirDatosEnControles();
        void LeerDatosDeControles();
        bool ValidarControles();
        void Validar();
        void Guardar();
        bool HayDatosModificados();
    }
}
