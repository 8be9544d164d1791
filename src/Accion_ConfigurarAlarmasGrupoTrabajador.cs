/*
 * Lets a user choose, for one worker group, whether its users take no part in alarm tasks or
 * follow an editable alarm configuration. EjecutarAccion loads the group and any
 * SAT_GrupoTrabajador row for it in one data context. It preselects the matching dialog option,
 * then deletes, creates or edits that row and submits. After saving, EnviarEventosRecursosGrupos
 * sends a resource-assigned event to the server for each resource of each worker reached through
 * the group's profile users.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BD;
using PAComun;
using PAComun.Clases;
using PAComun.ServicioAlarmas;
using PGNucleo;

namespace Modulo_Telefonia
{
    public class Accion_ConfigurarAlarmasGrupoTrabajador : PGAccionApartado
    {
        public override int IDApartado
        {
            get
            {
                return 1001;
            }
        }

        public override string Grupo
        {
            get
            {
                return Properties.Resources.Acciones_Apartado_SistemaDeAlarmas;
            }
        }

        public override string Nombre
        {
            get
            {
                return Properties.Resources.Acciones_Apartado_Configuracion;
            }
        }

        public override string Descripcion
        {
            get
            {
                return Properties.Resources.Acciones_Apartado_PermiteConfigurarLaFormaEnLaQueElGrupoDeTrabaj_Etc;
            }
        }

        public override Image Imagen
        {
            get
            {
                return PAComun.Properties.Resources.Apartado_ConfiguracionSistemaAlarmas;
            }
        }

        public override Boolean RequiereIDEntidad
        {
            get
            {
                return true;
            }
        }

        public override void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana)
        {
            using (BDDataContext bd = new BDDataContext())
            {
                var grupo = bd.TRA_GrupoTrabajadors.FirstOrDefault(g => g.ID == idEntidad);
                // A group deleted since it was selected yields null here, so the action stops with
                // an error before any dialog opens.
                if (grupo == null)
                {
                    PGMessageBox.Error(Properties.Resources.Acciones_Apartado_ElGrupoSeleccionadoYaNoExisteEnLaBaseDeDatos);
                    return;
                }

                var configuracion = bd.SAT_GrupoTrabajadors.FirstOrDefault(g => g.IDGrupoTrabajador == idEntidad);
                // The preselected index follows the list order below: 0 when the group has no
                // configuration row, 1 when it has one.
                int iOpcion = 0;
                if (configuracion != null)
                    iOpcion = 1;

                string titulo = Properties.Resources.Acciones_Apartado_ConfiguracionDelGrupo + ": " + grupo.Nombre;
                var seleccion = PGDialogoModal.PedirOpcion(
                    titulo,
                    Properties.Resources.Acciones_Apartado_SeleccioneLaOpcionDeseada,
                    "",
                    new List<String>
                    {
                        Properties.Resources.Acciones_Apartado_ElGrupoNoRealizaNiTareasNiAtencionesDeAlarmasM_Etc,
                        Properties.Resources.Acciones_Apartado_ConfigurarElModoEnElQueLosUsuariosDelGrupoReal_Etc
                    },
                    iOpcion);

                // A null selection means the dialog was closed without choosing, so nothing is
                // saved and no events are sent.
                if (seleccion == null)
                    return;

                switch (seleccion)
                {
                    case (0):
                        {
                            // Removing the row is what marks the group as not taking part; with no
                            // row there is nothing to delete.
                            if (configuracion != null)
                                bd.SAT_GrupoTrabajadors.DeleteOnSubmit(configuracion);
                        } break;

                    case (1):
                        {
                            if (configuracion == null)
                            {
                                // A new row is seeded with a default configuration so that
                                // LeerConfiguracion below has something to read; the insert stays
                                // pending until SubmitChanges.
                                configuracion = new SAT_GrupoTrabajador();
                                configuracion.IDGrupoTrabajador = idEntidad.Value;
                                configuracion.EscribirConfiguracion(new ConfiguracionGrupoTrabajador());
                                bd.SAT_GrupoTrabajadors.InsertOnSubmit(configuracion);
                            }

                            var config = configuracion.LeerConfiguracion();
                            // Cancelling the editor returns before SubmitChanges, so a row queued
                            // for insert above is dropped with the context and no events go out.
                            if (!PGDialogoModal.GestionarObjeto(titulo, Properties.Resources.Acciones_Apartado_ConfigurarElModoEnElQueLosUsuariosDelGrupoReal_Etc, config))
                                return;

                            // The edited object is written back into the row, and that is the
                            // change SubmitChanges persists.
                            configuracion.EscribirConfiguracion(config);
                        } break;
                }

                // Events are sent for every outcome that reaches here, including option 0 when no
                // configuration existed, and they go out after the changes are saved.
                bd.SubmitChanges();
                EnviarEventosRecursosGrupos(grupo);
            }
        }

        public override Boolean ModificaDatos
        {
            get
            {
                return true;
            }
        }

        private void EnviarEventosRecursosGrupos(TRA_GrupoTrabajador grupo)
        {
            // The profile's user links are copied to a list before looping.
            foreach (var usuarioPerfil in grupo.PGT_Perfil.PGT_Usuario_Perfils.ToList())
            {
                // Only the first worker linked to each user is used, and users with no worker are
                // skipped.
                var trabajador = usuarioPerfil.PGT_Usuario.TRA_Trabajadors.FirstOrDefault();
                if (trabajador == null)
                    continue;

                foreach (var recurso in trabajador.PAC_Persona.REC_Recursos)
                {
                    PAEvento_RecursoAsignado evento = new PAEvento_RecursoAsignado();
                    // Current and previous person are the same, so each event reports a resource
                    // still held by the same person.
                    evento.IDPersonaActual = trabajador.IDPersona;
                    evento.IDPersonaAnterior = trabajador.IDPersona;
                    evento.IDRecurso = recurso.ID;
                    evento.IDTipoRecurso = recurso.IDTipoRecurso;

                    PGFContenedorCliente.IContenedorCliente.EnviarEventoAlServidor(evento);
                }
            }
        }
    }
}
