/*
 * Reports a port in the constraint file of a configuration that has no pin mapped. It records the
 * port name, the configuration and the location.
 */
using DXP;
using rt_basic;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_ConstraintPortWithoutPin : Violation
    {
        public string PortName;

        public Connective Configuration;
        public Violation_ConstraintPortWithoutPin(Connective aDocument, Connective aConfiguration, string aPortName, TLocation aLocation) : base(aDocument, TErrorKind.eConstraintPortWithoutPin)
        {
            PortName = aPortName;
            Configuration = aConfiguration;
            Location = aLocation;
        }

        public override string GetState_ErrorDetails()
        {
            // The configuration is cast to Configuration to read its name.
            string lDetailString = "Configuration " + ((Configuration)Configuration).Name + " has port in constraint file without any pin mapped: " + PortName;
            return lDetailString;
        }
    }
}
