using System.Collections.Generic;
using RT_Annotation;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation.NamingSchemes
{
    /// <summary>
    /// PCB Components naming scheme
    /// </summary>
    internal class PCBComponentsNamingScheme : PhysicalNamingScheme, IPCBComponentsNamingScheme
    {
        /// <summary>
        /// Name annotation naming scheme
        /// </summary>
        public string NamingFormat { get; set; }

        /// <summary>
        /// Creates a new instance of PCBComponentsNamingScheme
        /// </summary>
        public PCBComponentsNamingScheme()
        {
            Name = "PCB Components";
        }

        /// <summary>
        /// Calculates the new physical designator for PCB components
        /// </summary>
        protected override void DoAnnotate(PhysicalAnnotator annotator, List<PhysicalComponent> fixedComponents, List<PhysicalComponent> annotableComponents)
        {
            // Fixed components are ignored; only components in scope are renamed.
            foreach (PhysicalComponent physicalComponent in annotableComponents)
            {
                CalculatePCBComponentName(physicalComponent);
            }
        }

        /// <summary>
        /// Calculates the new PCB component names based on naming format string
        /// </summary>
        /// <param name="physicalComponent"></param>
        public void CalculatePCBComponentName(PhysicalComponent physicalComponent)
        {
            // Empty components are skipped. SetNewPhysicalDesignator_Channel also returns early
            // for them, so this is a second guard.
            if (physicalComponent.PhysicalPartCount > 0)
            {
                physicalComponent.SetNewPhysicalDesignator_Channel(this.NamingFormat);
            }
        }

        #region IPCBComponentsNamingScheme
        public string GetNamingFormat()
        {
            return NamingFormat;
        }

        public void SetNamingFormat(string namingFormat)
        {
            NamingFormat = namingFormat;
        }

        public void CalculatePCBComponentName(IPhysicalComponent component)
        {
            // Anything that is not a PhysicalComponent becomes null through the cast and then
            // throws on the PhysicalPartCount check.
            CalculatePCBComponentName(component as PhysicalComponent);
        }
        #endregion
    }
}
