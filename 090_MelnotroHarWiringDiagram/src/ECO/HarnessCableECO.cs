/*
 * Applies engineering-change requests to schematic harness cables. ChangeObject dispatches on the
 * mode: validate and undo report success without doing any work, perform hands off to Perform, and
 * any other mode value throws. Only the annotate-harness-cable kind changes anything. It finds the
 * harness cable that owns the data-model cable's source object, copies the new designator from the
 * cable's annotation interface into that harness cable's designator text between begin and end
 * process notifications, and then invalidates the document so it redraws.
 */
using Melnotro.Har.Base.ECO;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using RT_ClientServerInterface;
using RT_Workspace;
using System;
using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram.ECO
{
    internal class HarnessCableECO : HarnessObjectECOBase
    {
        /// <summary>
        /// Message codes sent through the robot manager: the begin code goes out before the
        /// designator edit and the end code after it.
        /// </summary>
        private const ushort NotifyBeginProcess = 2;
        private const ushort NotifyEndProcess = 3;

        public HarnessCableECO(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage)
            : base(document, robotManager, addMessage)
        {
        }

        public bool ChangeObject(TECO_Mode mode, TModificationKind kind, ICable cableToChange, ICable referenceCable, IUpdateParameterOptions updateParameterOptions)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECOMode_Undo:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    return Perform(kind, cableToChange, referenceCable, updateParameterOptions);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        private bool Perform(TModificationKind kind, ICable cableToChange, ICable referenceCable, IUpdateParameterOptions updateParameterOptions)
        {
            // Every other modification kind returns false, which tells the caller the change was
            // not applied.
            if (kind == TModificationKind.eModification_AnnotateHarnessCable)
            {
                return AnnotateHarnessCable(cableToChange);
            }

            return false;
        }

        private bool AnnotateHarnessCable(ICable cableToChange)
        {
            var harnessCable = GetHarnessCable(cableToChange);
            if (harnessCable is null)
            {
                return false;
            }

            var ddmObj = cableToChange as IDDMAnnotationObject;
            if (ddmObj is null)
            {
                return false;
            }

            // The null-conditional call skips both notifications when there is no robot manager,
            // but the designator is still changed.
            RobotManager?.SendMessage(harnessCable, IntPtr.Zero, NotifyBeginProcess, IntPtr.Zero);

            string newDesignator = ddmObj.GetNewDesignator();
            harnessCable.GetState_Designator().SetState_Text(newDesignator);

            RobotManager?.SendMessage(harnessCable, IntPtr.Zero, NotifyEndProcess, IntPtr.Zero);

            Document.GraphicallyInvalidate();

            return true;
        }

        private ISchHarnessCable GetHarnessCable(ICable dmCable)
        {
            if (dmCable is IDDMObject ddmObject)
            {
                return ddmObject.GetSourceObject().GetOwner() as ISchHarnessCable;
            }
            return null;
        }
    }
}
