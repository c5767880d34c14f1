/*
 * View-model base that brackets an action with begin and end messages to the schematic robot
 * manager, either for one graphical object or for a whole process, so the action's edits are
 * reported as one modification.
 */
using Melnotro.Controls.Wpf;
using Rt_Schematic;
using SCHInterfaces;
using System;

namespace Melnotro.Views.Common
{
   public class ViewModelBase : NotifyPropertyChangedBase
    {
        private const ushort ObjectModifyBegin = 2;
        private const ushort ObjectModifyEnd = 3;
        private const ushort ProcessModifyBegin = 8;
        private const ushort ProcessModifyEnd = 9;

        private Rt_Schematic.ISch_RobotManager robotManager;
        private Rt_Schematic.ISch_RobotManager RobotManager
        {
            get
            {

                // The manager is looked up lazily; if the SCH module or its manager is unavailable
                // the field stays null and the lookup is retried on the next access.
                if (robotManager == null)
                    robotManager = (DXP.GlobalVars.Client.GetServerModuleByName("SCH") as Rt_Schematic.ISch_ServerInterface)?.GetState_RobotManager();

                return robotManager;
            }
        }

        protected void InvokeDomainMethod(IGraphicalObject graphicalObject, Action method)
        {
            SendMessage(graphicalObject , ObjectModifyBegin);
            try
            {
                method?.Invoke();
            }
            finally
            {
                // Sending the end message in finally keeps begin and end paired even when the
                // action throws.
                SendMessage(graphicalObject, ObjectModifyEnd);
            }
        }

        protected void InvokeProcessDomainMethod(Action method)
        {
            SendMessage(ProcessModifyBegin);
            try
            {
                method?.Invoke();
            }
            finally
            {
                SendMessage(ProcessModifyEnd);
            }
        }

        private void SendMessage(ushort message)
        {
            SendMessage(null, message);
        }
        private void SendMessage(IGraphicalObject graphicalObject, ushort message)
        {
            // Objects that aren't basic containers are sent as null, and nothing is sent while no
            // manager is available.
            RobotManager?.SendMessage(graphicalObject as ISch_BasicContainer, null, message, null);
        }
    }
}
