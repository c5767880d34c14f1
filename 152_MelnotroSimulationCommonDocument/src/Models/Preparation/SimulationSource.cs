/*
 * Wraps a design component so that its designator, source kind, comment and simulation
 * participation can be read and toggled. Whenever a design component is present, Name, Kind and
 * Value come from it; otherwise they fall back to the schematic component, which is resolved
 * lazily and cached. Participation is stored as an ExcludeFromSimulation parameter on the
 * component's current SIM implementation, not on the component itself. Toggling it also dims or
 * undims the schematic symbol, then repaints the document and marks it modified.
 */
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Preparation
{
    public class SimulationSource
    {
        IComponent component;
        ISchComponent schComponent;

        public SimulationSource(IComponent component)
        {
            this.component = component;
        }

        /// <summary>
        /// Only a non-null result is cached, so a failed lookup is repeated on the next access.
        /// </summary>
        public ISchComponent SchComponent => this.schComponent ?? (this.schComponent = this.component.GetSchComponent());


        /// <summary>
        /// This is null when the schematic component is not a voltage source, and Kind then returns
        /// null on the schematic path.
        /// </summary>
        public Rt_Schematic.ISch_Voltage SchVoltage => this.SchComponent as Rt_Schematic.ISch_Voltage;

        public bool Used
        {
            get => GetUsed();
            set => SetUsed(value);
        }


        public string Name
        {
            get
            {
                // The design model wins regardless of load state, so the schematic text is reached
                // only when no design component was given.
                if (this.component != null)
                    return this.component?.DM_FullPhysicalDesignator();

                return this.SchComponent?.GetState_Designator()?.GetState_Text();
            }
        }

        public string Kind
        {
            get
            {
                // SubKind is read from the current SIM implementation, so a component with no SIM
                // implementation yields null.
                if (this.component != null)
                    return this.GetSimulationDmImplementation()?.DM_GetParameterByName("SubKind")?.DM_Value();

                return this.SchVoltage?.GetState_SignalType();
            }
        }

        public string Value
        {
            get
            {
                if (this.component != null)
                    return this.component?.DM_Comment();

                return this.SchComponent?.GetState_Comment()?.GetState_Text();
            }
        }

        bool GetUsed()
        {
            return !this.IsExcludedFromSimulation();
        }

        void SetUsed(bool value)
        {
            // Only a real change acts, mirroring ProbeSource, so repeating the current state
            // leaves the document unmodified.
            if (value && !Used)
            {
                this.IncludeToSimulation();
                this.SchComponent?.SetState_Dimmed(false);
                UpdateDocument();
            }
            else if (!value && Used)
            {
                this.ExcludeFromSimulation();
                this.SchComponent?.SetState_Dimmed(true);
                UpdateDocument();
            }
        }

        void UpdateDocument()
        {
            this.SchComponent?.GetDocument()?.GraphicallyInvalidate();
            this.SchComponent?.GetDocument()?.ServerDocumentBasic()?.SetModified(true);
        }

        void IncludeToSimulation()
        {
            RemoveExcludeParameter();
        }

        void ExcludeFromSimulation()
        {
            AddExcludeParameter();
        }

        void AddExcludeParameter()
        {
            // Without a SIM implementation nothing is added, so Used keeps reading true after an
            // attempt to exclude.
            this.GetSimulationImplementation()?.AddParameter(Rt_Schematic.TParameterType.eParameterString, "ExcludeFromSimulation", "True");
        }

        void RemoveExcludeParameter()
        {
            var simImp = this.GetSimulationImplementation();
            if (simImp != null)
            {
                simImp.RemoveParameter(GetExcludeParameter(simImp));
            }
        }

        IComponentImplementation GetSimulationDmImplementation()
        {
            return this.component?.DM_CurrentImplementation("SIM");
        }

        IImplementation GetSimulationImplementation()
        {
            return this.SchComponent?.GetState_ImplementationCurrentByModelType("SIM");
        }

        IParameter GetExcludeDmParameter(IComponentImplementation implementation)
        {
            if(implementation == null)
                return null;

            return implementation.DM_GetParameterByName("ExcludeFromSimulation");
        }

        ISchParameter GetExcludeParameter(IImplementation implementation)
        {
            if (implementation == null)
                return null;

            return implementation.GetState_ParameterByName("ExcludeFromSimulation");
        }

        bool IsExcludedFromSimulation()
        {
            // A null component makes this comparison null rather than false, so it takes the
            // schematic path below.
            if (this.component?.IsOwnerDocumentLoaded() == false)
            {
                var simImp = this.GetSimulationDmImplementation();

                return this.GetExcludeDmParameter(simImp) != null;
            }

            var impl = this.GetSimulationImplementation();

            return this.GetExcludeParameter(impl) != null;
        }
    }
}
