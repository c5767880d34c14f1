using System.Collections.Generic;
using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Class <c>Constraint_PortBus</c> groups the ports of a bus and resolves them into one physical link
    /// </summary>
    internal class Constraint_PortBus
    {
        public List<Constraint_ConnectionToPort> FConnectionToPorts { get; private set; }

        public string FBusName { get; set; }

        public ConstraintGroup FResolvedLink { get; private set; }

        public Constraint_PortBus()
        {
            FConnectionToPorts = new List<Constraint_ConnectionToPort>();
            FBusName = string.Empty;
            FResolvedLink = null;
        }

        /// <summary>
        /// Resolves connections on a bus between devices by scanning and linking subconnections
        /// </summary>
        /// <returns>The physical link between the two devices' nets</returns>
        public virtual ConstraintGroup ResolvePhysicalLink()
        {
            this.FResolvedLink = null;
            // Collect the pin number of every bus member, empty where no pin was found
            ConstraintGroup vPhysicalLink = null;
            TStringList vPortPins = new TStringList();
            // Ports are walked from last to first, so the first entry in the pin list belongs to
            // the last port in FConnectionToPorts.
            for (int i = FConnectionToPorts.Count - 1; i >= 0; --i)
            {
                ConstraintGroup vPhysicalLink_Buffer = FConnectionToPorts[i].CreatePhysicalLink();
                if (vPhysicalLink_Buffer != null)
                {
                    if (vPhysicalLink == null)
                    {
                        // The first link found is used as the template for the whole bus; the
                        // other links only supply pin numbers.
                        vPhysicalLink = vPhysicalLink_Buffer.Replicate();
                    }
                    Parameter vParameter = vPhysicalLink_Buffer.GetParameterByName("FPGA_PINNUM");
                    if (vParameter != null)
                    {
                        vPortPins.Add(vParameter.Value);
                    }
                    else
                    {
                        vPortPins.Add(string.Empty);
                    }
                }
                else
                {
                    // An empty entry is still added so that each position in the pin list keeps
                    // lining up with its bus member.
                    vPortPins.Add(string.Empty);
                }
            }
            // If no member reaches a pin, the result is null and no bus link is produced.
            if (vPhysicalLink != null)
            {
                // The bus group is renamed to the bus and its FPGA_PINNUM becomes the joined list,
                // e.g. "A1,,A3" when the middle member has no pin.
                vPhysicalLink.TargetId = FBusName;
                Parameter vPinNumParameter = vPhysicalLink.GetParameterByName("FPGA_PINNUM");
                if (vPinNumParameter != null)
                {
                    vPinNumParameter.Value = vPortPins.DelimitedText;
                }
                else
                {
                    vPhysicalLink.AddParameter("FPGA_PINNUM", vPortPins.DelimitedText);
                }
            }
            this.FResolvedLink = vPhysicalLink;
            return vPhysicalLink;
        }
    }
}
