using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Constraint_ConnectionToPort : Constraint_Connection
    {
        public Constraint_Connector FConnector { get; set; }

        public int FIndex { get; set; }

        public Constraint_PortBus FPortBus { get; set; }

        public ConstraintGroup FResolvedLink { get; set; }

        public Constraint_ConnectionToPort()
        {
            FIndex = -1;
            FConnector = null;
            this.FPortBus = null;
            this.FResolvedLink = null;
        }

        /// <summary>
        /// Creates the physical link of this port: a copy of the port's constraint group extended with the parameters of the connected pin, except ConnectTo
        /// </summary>
        /// <returns>Physical/Direct link corresponding to port</returns>
        public ConstraintGroup CreatePhysicalLink()
        {
            this.FResolvedLink = null;
            if (FConnector == null)
            {
                return null;
            }
            ConstraintGroup vPhysicalLink = null;
            Constraint_ConnectionToPin vPin = FConnector.FindPin(this);
            if (vPin != null)
            {
                // The port's own group is copied and never changed, so the port can be resolved
                // again.
                ConstraintGroup vPhysicalLink_2 = FConstraintGroup.Replicate();

                for (int i = 0, j = vPin.FConstraintGroup.Parameters.Count; i < j; i++)
                {
                    Parameter vParameter = (Parameter)vPin.FConstraintGroup.Parameters[i];
                    // The pin's ConnectTo names the mating connector, not a property of the port,
                    // so it is not copied into the link.
                    if(StringUtils.SameText(vParameter.Name, "ConnectTo"))
                    {
                        //Disregards connectto parameters in FConstraintGroup.Parameters
                    }
                    else
                    {
                        vPhysicalLink_2.Parameters.Add(vParameter.Replicate());
                    }
                }

                vPhysicalLink = vPhysicalLink_2;
            }
            this.FResolvedLink = vPhysicalLink;
            if (vPhysicalLink == null)
            {
                Constraint_ErrorReporter.ReportPortWithoutPin(this);
            }
            return vPhysicalLink;
        }

        public string GetPortName()
        {
            if (FConstraintGroup == null)
            {
                return string.Empty;
            }
            return FConstraintGroup.TargetId;
        }

        /// <summary>
        /// Resolves the physical link of a port that is not a bus member
        /// </summary>
        /// <returns>Physical/Direct link corresponding to port</returns>
        public override ConstraintGroup ResolvePhysicalLink()
        {
            //Must only link if member of not bus, else accumulate into resolved bus
            if (this.FPortBus != null)
            {
                return null;
            }
            return CreatePhysicalLink();
        }
    }
}
