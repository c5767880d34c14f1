/*
 * Finds components whose designator repeats one already seen on the board, and can reannotate the
 * board to fix them. IDynamicContextGetter.Get builds one DynamicContext per run from the board's
 * designator display mode. GetViolationsCount hands each component to that context's Check, which
 * remembers the source ids and designators seen so far, so results depend on visiting order and
 * the first holder of a name is never flagged. A flagged component yields a record that keeps the
 * context, and its Fix runs the reannotate action at most once.
 */
using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.Records;
using Melnotro.HealthChecker.HealthChecks.Common;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class DuplicatedComponentDesignatorsCheck : HealthCheckPrimitiveBase, IDynamicContextGetter
    {
        /// <summary>
        /// Mutable per-run state; one instance must serve all components of a run so that its sets
        /// see every designator.
        /// </summary>
        public class DynamicContext : IHealthCheckCommonContext
        {
            private readonly Func<IPCB_Component, bool> hasUniqueDesignator;
            private HashSet<string> names;
            private HashSet<string> strictSourceUniqueIds;

            private readonly Action fixerImpl;

            private bool processed;

            public DynamicContext(TDesignatorDisplayMode argDesignatorDisplayMode, Action argFixerImpl)
            {
                names = new HashSet<string>();
                strictSourceUniqueIds = new HashSet<string>();

                // Only the name-and-value display mode compares names: HashSet.Add returns false
                // for a repeat, so a second "R1" is reported as not unique. Every other mode
                // accepts all components.
                switch (argDesignatorDisplayMode)
                {
                    case TDesignatorDisplayMode.eAnnotationNameValue:
                        hasUniqueDesignator = (component) => names.Add(component.GetState_Name().GetState_Text());
                        break;
                    case TDesignatorDisplayMode.eAnnotationValue:
                        hasUniqueDesignator = (component) => true;
                        break;
                    default:
                        hasUniqueDesignator = (component) => true;
                        break;
                }

                this.fixerImpl = argFixerImpl;
                if (this.fixerImpl == null)
                {
                    throw new ArgumentNullException("fixerImpl");
                }
            }

            /// <summary>
            /// Returns true for a component that is not a duplicate. A component whose stripped
            /// source id was already seen returns true before its name is looked at, so it is never
            /// flagged and its name is not added. An empty source id skips this step.
            /// </summary>
            public bool Check(IPCB_Component component)
            {
                string strictSourceUniqueId = GetStrictSourceUniqueId(component);
                if (!string.IsNullOrEmpty(strictSourceUniqueId) && !strictSourceUniqueIds.Add(strictSourceUniqueId))
                    return true;

                return hasUniqueDesignator(component);
            }

            /// <summary>
            /// The processed flag makes Fix idempotent within a context: the reannotate action runs
            /// once even when many records call Fix.
            /// </summary>
            public void Fix()
            {
                if (processed)
                { return; }
                fixerImpl();
                processed = true;
            }

            /// <summary>
            /// Cuts the id at the last '@', e.g. "A@B@C" becomes "A@B" while "A" stays "A"; null or
            /// empty ids are returned unchanged.
            /// </summary>
            private string GetStrictSourceUniqueId(IPCB_Component component)
            {
                string genericUniqueId = component.GetState_SourceUniqueId();
                if (string.IsNullOrEmpty(genericUniqueId))
                    return genericUniqueId;

                const string layerSufix = "@";
                int lastNameIndex = genericUniqueId.LastIndexOf(layerSufix[0]);
                if (lastNameIndex >= 0)
                    genericUniqueId = genericUniqueId.Remove(lastNameIndex);

                return genericUniqueId;
            }
        }

        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckDuplicatedComponentDesignators;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Components.DuplicatedDesignators";
        }
        
        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
                return null;
            
            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0)
                return null;
            
            { return new DuplicatedComponentDesignatorsRecord(HealthCheckId(), violationsCount, argPrimitive as IPCB_Component, (argContext as DynamicContext)); }
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_Component;
        }
        
        protected override int GetViolationsCount(IAgileObject argPrimitive,
            IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            IPCB_Component component = argPrimitive as IPCB_Component;
            // Without a DynamicContext there are no sets to compare against, so a missing or
            // foreign context throws instead of counting.
            if (!(argContext is DynamicContext))
            { throw new ArgumentException("argContext"); }

            return !(argContext as DynamicContext).Check(component) ? 1 : 0;
        }


        IHealthCheckCommonContext IDynamicContextGetter.Get(IPCB_Board2 argBoard)
        { 
            if (argBoard == null)
            { throw new ArgumentNullException("argBoard"); }

            // The fix action sends the PCB:Reannotate process with Method=AX-AY to the current
            // view; if the client does not implement IProcessLauncher, the ?. makes the action do
            // nothing.
            return new DynamicContext(argBoard.GetState_DesignatorDisplayMode(),
                                      () => { IServerDocumentView serverDocumentView = DXP.GlobalVars.Client.GetCurrentView();
                                          (DXP.GlobalVars.Client as IProcessLauncher)?.SendMessage(new System.Text.StringBuilder("PCB:Reannotate"),
                                                                                    new System.Text.StringBuilder("Method=AX-AY"),
                                                                                    0, //this is a waitable message
                                                                                    serverDocumentView); });
        }
    }
}
