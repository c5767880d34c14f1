namespace Melnotro.Sch.Commands.Editors
{
    using System.Threading.Tasks;
    using Melnotro.Sch.Commands.ProcessFactories.EditFactories;
    using Melnotro.Sch.Commands.ProcessFactories.PlacementFactories;
    using Melnotro.Sch.DataModel.EngineObjects.SchDocument.GraphicalViews;
    using Melnotro.Sch.DataModel.EngineObjects.SchHarness.NotPlacedObjects;
    using Rt_Schematic;
    using SCHInterfaces;

    /// <summary>
    /// Class for editing Harness Wire object through dialog.
    /// </summary>
    public class EditorHarnessWire : EditorWire
    {
        /// <summary>
        /// The designator text and its hidden flag as they were when placement began.
        /// ShouldIncrementString and AfterPlacedProc read them later.
        /// </summary>
        private string fOldWireName = null;
        private bool fOldDesignatorIsHidden = false;

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="EditorHarnessWire"/> class.
        /// </summary>
        /// <param name="hotSpotArrayFactory"> Factory to create HotSpotArray.</param>
        /// <param name="preferences"> Current preferences.</param>
        /// <param name="wirerManager"> Creates instance of Auto-Wirer.</param>
        public EditorHarnessWire(IHotSpotArrayFactory hotSpotArrayFactory, IPreferences preferences, IWirerManager wirerManager) : base(hotSpotArrayFactory, preferences, wirerManager)
        {
        }

        /// <summary>
        /// Determines whether incrementing designator is needed based on object
        /// state.
        /// </summary>
        /// <param name="globalObject"> Object to check.</param>
        /// <returns> True if incrementing designator is needed; otherwise false.</returns>
        protected override bool ShouldIncrementString(IGraphicalObject globalObject)
        {
            bool shouldIncrementString = base.ShouldIncrementString(globalObject);

            if (globalObject is ISchHarnessDesignatedLine harnessLine)
            {
                // The name is incremented only when the designator still holds the name it had
                // when placement began. Otherwise the old name is written back. The comparison is
                // case-insensitive.
                shouldIncrementString = DXP.StringUtils.SameText(harnessLine.GetState_Designator().GetState_Text(), this.fOldWireName);
                if (!shouldIncrementString)
                {
                    harnessLine.GetState_Designator().SetState_Text(this.fOldWireName);
                }
            }

            return shouldIncrementString;
        }

        /// <summary>
        /// Runs all the processes that are required to place an graphical object.
        /// </summary>
        /// <param name="graphicalObject"> The graphical object being placed.</param>
        /// <param name="view"> The view to which the editor object belongs.</param>
        /// <returns> The placement result.</returns>
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            // Set before the type check, so it also applies when the method returns early with
            // Error.
            this.ResetAllPointsBeforePlacement = true;

            if (!(graphicalObject is ISchHarnessDesignatedLine harnessLine))
            {
                return TPlacementResult.ePlacementError;
            }

            // These values are saved before the designator and comment are hidden for the drag, so
            // they can be restored afterwards.
            this.fOldWireName = harnessLine.GetState_Designator().GetState_Text();
            this.fOldDesignatorIsHidden = harnessLine.GetState_Designator().GetState_IsHidden();
            bool oldCommentIsHidden = harnessLine.GetState_Comment().GetState_IsHidden();
            harnessLine.GetState_Designator().SetState_IsHidden(true);
            harnessLine.GetState_Comment().SetState_IsHidden(true);

            // Crossovers are cleared before routing so stale ones are not carried into the new
            // path.
            harnessLine.GetState_CrossOversArray().ResetAll();

            await base.RunPlacementProcessesAsync(graphicalObject, view);

            // The designator and comment are placed again after the base placement has set the
            // final geometry.
            harnessLine.ResetDesignatorAndCommentPosition();

            if (harnessLine is ISchHarnessBundle harnessBundle)
            {
                harnessBundle.ResetLengthParameterPosition();
            }

            // The comment is shown again right away. The designator stays hidden until placement
            // finishes or is restored.
            harnessLine.GetState_Comment().SetState_IsHidden(oldCommentIsHidden);

            switch (this.PlacementResult)
            {
                case TPlacementResult.ePlacementOK:
                    Register_if_not_placed_setup();
                    break;
                case TPlacementResult.ePlacementProcessContinue:
                    // In non-modal mode, finishing registers the wire's setup and cancelling
                    // restores the designator.
                    view.ObjectEditor().RegisterCallback(TInteractiveEvent.eInteractiveEvent_Finish, new InteractiveEventActions(Register_if_not_placed_setup, Restore_if_not_placed_setup));
                    break;
                default:
                    Restore_if_not_placed_setup();
                    break;
            }

            return this.PlacementResult;

            // Ends auto-wiring and turns it off for this line. The designator is made visible only
            // if it was visible before placement.
            void Register_if_not_placed_setup()
            {
                Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IWirerManager>().AutoWirerFinish();
                harnessLine.SetState_AutoWire(false);

                if (graphicalObject is ISchHarnessWire harnessWire)
                {
                    harnessWire.SetState_ShouldSetNameFromLogicalSignal();
                }

                if (!this.fOldDesignatorIsHidden)
                {
                    harnessLine.SetState_ShouldSetDesignatorVisible();
                }
            }

            void Restore_if_not_placed_setup()
            {
                harnessLine.GetState_Designator().SetState_IsHidden(this.fOldDesignatorIsHidden);
            }
        }

        /// <summary>
        /// Performs actions on object after placement is over.
        /// </summary>
        /// <param name="globalObject"> Object to perform action on.</param>
        protected override void AfterPlacedProc(IGraphicalObject globalObject)
        {
            base.AfterPlacedProc(globalObject);

            if (globalObject is ISchHarnessDesignatedLine harnessLine)
            {
                // The designator's hidden flag is set back to the value saved at the start of
                // placement.
                harnessLine.GetState_Designator().SetState_IsHidden(this.fOldDesignatorIsHidden);
            }
        }
    }
}
