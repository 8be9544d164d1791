// Stand-in for the shared domain library (PAComun): alarm rule actions (stored in
// SAT_ReglaAlarma.Configuracion) and the worker group alarm settings (SAT_GrupoTrabajador).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using PGNucleo;

namespace PAComun.ServicioAlarmas
{
    /// <summary>
    /// The actions an alarm rule runs.
    /// </summary>
    public class ConfiguracionAccionesAlarma : PGObjetoSerializableXML
    {
        public ConfiguracionAccionesAlarma()
        {
            AccionesAlarma = new List<AccionAlarma>();
        }

        [Category("10Acciones")]
        [DisplayName("Acciones")]
        [Description("Acciones que se realizan cuando una alarma cumple la regla.")]
        public List<AccionAlarma> AccionesAlarma { get; set; }

        /// <summary>
        /// Throws with the first invalid action's message.
        /// </summary>
        public void Validar()
        {
            foreach (var a in AccionesAlarma)
                a.Validar();
        }
    }

    /// <summary>
    /// Base of the alarm actions.
    /// </summary>
    [XmlInclude(typeof(AccionAlarma_EnviarAPCCliente))]
    [XmlInclude(typeof(AccionAlarma_EnviarConsolaEnfermeraNX0418))]
    public abstract class AccionAlarma : PGObjetoSerializableXML
    {
        public abstract void Validar();
    }

    /// <summary>
    /// Sends the alarm to one control post (PC client).
    /// </summary>
    public class AccionAlarma_EnviarAPCCliente : AccionAlarma
    {
        public AccionAlarma_EnviarAPCCliente()
        {
            NombrePC = "";
        }

        [Category("10Puesto de control")]
        [DisplayName("Puesto de control")]
        [Description("Nombre del PC del puesto de control que recibe la alarma.")]
        public string NombrePC { get; set; }

        [Category("10Puesto de control")]
        [DisplayName("Retardo (s)")]
        [Description("Segundos de espera antes de enviar la alarma (0 a 3600).")]
        public int Retardo { get; set; }

        [Category("10Puesto de control")]
        [DisplayName("Sólo si no se atiende")]
        [Description("Envía la alarma sólo si nadie la ha atendido al acabar el retardo.")]
        public bool SoloSiNoAtendida { get; set; }

        public override void Validar()
        {
            if (string.IsNullOrWhiteSpace(NombrePC))
                throw new Exception("Falta el nombre del puesto de control.");
            if (Retardo < 0 || Retardo > 3600)
                throw new Exception("El retardo debe estar entre 0 y 3600 segundos.");
        }

        public override string ToString()
        {
            return "Enviar al puesto de control " + NombrePC + (Retardo > 0 ? " tras " + Retardo + " s" : "");
        }
    }

    /// <summary>
    /// Notifies a nurse console.
    /// </summary>
    public class AccionAlarma_EnviarConsolaEnfermeraNX0418 : AccionAlarma
    {
        public AccionAlarma_EnviarConsolaEnfermeraNX0418()
        {
            NumeroConsola = 1;
            Sonido = true;
        }

        [Category("10Consola de enfermera")]
        [DisplayName("Número de consola")]
        [Description("Número de la consola de enfermera (1 a 99).")]
        public int NumeroConsola { get; set; }

        [Category("10Consola de enfermera")]
        [DisplayName("Sonido")]
        [Description("La consola avisa también con sonido.")]
        public bool Sonido { get; set; }

        public override void Validar()
        {
            if (NumeroConsola < 1 || NumeroConsola > 99)
                throw new Exception("El número de consola debe estar entre 1 y 99.");
        }

        public override string ToString()
        {
            return "Enviar a la consola de enfermera " + NumeroConsola;
        }
    }

    /// <summary>
    /// How the users of a worker group take part in tasks and alarms.
    /// </summary>
    public class ConfiguracionGrupoTrabajador : PGObjetoSerializableXML
    {
        public ConfiguracionGrupoTrabajador()
        {
            RealizaTareas = true;
            AtiendeAlarmas = true;
        }

        [Category("10Grupo")]
        [DisplayName("Realiza tareas")]
        [Description("Los usuarios del grupo reciben tareas.")]
        public bool RealizaTareas { get; set; }

        [Category("10Grupo")]
        [DisplayName("Atiende alarmas")]
        [Description("Los usuarios del grupo reciben y atienden alarmas.")]
        public bool AtiendeAlarmas { get; set; }

        [Category("10Grupo")]
        [DisplayName("Sólo alarmas de sus zonas")]
        [Description("Los usuarios sólo reciben las alarmas de las zonas que tienen asignadas.")]
        public bool SoloAlarmasDeSusZonas { get; set; }
    }
}
