using RT_MBA.Types;
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin
{
    public class ObjectsCutter
    {
        /// <summary>
        /// Both Active and Freeze count as active; only ModeOff does not.
        /// </summary>
        public bool IsActive => state != TMBASectionViewState.TMBASectionViewStateModeOff;

        private DocumentViewInstance documentViewInstance;

        private enum Function
        {
            Off = 0,
            Positive = 1,
            Negative = 2,
            Freeze = 3
        }

        /// <summary>
        /// Cycles through Off → Active → Freeze → Off via ToggleEnable.
        /// </summary>
        private TMBASectionViewState state = TMBASectionViewState.TMBASectionViewStateModeOff;
        private bool visible = false;
        private bool flipCutoutZone = false;
        private ObjectsCutterPlane clipPlanesFunction;

        public ObjectsCutter(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
            clipPlanesFunction = new ObjectsCutterPlane();

            RefreshViewer();
        }

        public void ToggleVisible(bool? isvisible = null)
        {
            visible = isvisible ?? !visible;

            documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlaneVisibility, visible ? 1 : 0));
        }

        public void SetSettings(SectionViewPlaneOptions sectionViewPlaneXOptions,
                                SectionViewPlaneOptions sectionViewPlaneYOptions,
                                SectionViewPlaneOptions sectionViewPlaneZOptions,
                                bool flipCutoutZone,
                                TMBASectionViewState state,
                                string cutPlanesState)
        {
            // Going from Off straight to Freeze first applies the settings as Active with
            // rendering paused, so there is an active cut to freeze; the recursive call cannot
            // enter this branch again because this.state is no longer Off.
            if (this.state == TMBASectionViewState.TMBASectionViewStateModeOff
                && state == TMBASectionViewState.TMBASectionViewStateModeFreeze)
            {
                documentViewInstance.RenderingStateSetPause();
                SetSettings(sectionViewPlaneXOptions,
                            sectionViewPlaneYOptions,
                            sectionViewPlaneZOptions,
                            flipCutoutZone,
                            TMBASectionViewState.TMBASectionViewStateModeActive,
                            null);

                // change state for changes notice
                documentViewInstance.ProcessCommand(Command.CommandType.Command_ForcedRefreshVisual);
                documentViewInstance.RenderingStateContinue();
            }

            // Assigned after the recursive call, so the requested state is the final one.
            this.state = state;
            this.flipCutoutZone = flipCutoutZone;

            clipPlanesFunction.Set(sectionViewPlaneXOptions, sectionViewPlaneYOptions, sectionViewPlaneZOptions);
            // Plane gizmos are shown only in Active mode, and are hidden while frozen.
            ToggleVisible(state == TMBASectionViewState.TMBASectionViewStateModeActive);
            // A null or empty cutPlanesState leaves the current plane positions untouched.
            if (!string.IsNullOrEmpty(cutPlanesState))
            {
                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SectionSetPosition, 0, 0, cutPlanesState));
            }

            RefreshViewer();
        }

        public void ToggleEnable()
        {
            switch (state)
            {
                case TMBASectionViewState.TMBASectionViewStateModeOff:
                    state = TMBASectionViewState.TMBASectionViewStateModeActive;
                    break;
                case TMBASectionViewState.TMBASectionViewStateModeActive:
                    state = TMBASectionViewState.TMBASectionViewStateModeFreeze;
                    break;
                case TMBASectionViewState.TMBASectionViewStateModeFreeze:
                    state = TMBASectionViewState.TMBASectionViewStateModeOff;
                    break;
            }

            // The viewer is refreshed before visibility changes and before the new state is
            // published to the document view.
            RefreshViewer();
            // mode changed here
            ToggleVisible(state == TMBASectionViewState.TMBASectionViewStateModeActive);
            documentViewInstance.SetSectionViewState(state);
        }

        private void RefreshViewer()
        {
            // Freeze is sent without a plane code and takes priority over the plane settings.
            if (state == TMBASectionViewState.TMBASectionViewStateModeFreeze)
            {
                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlanesEnable, (int)Function.Freeze, 0));
                return;
            }

            // With no planes enabled, clipping is switched off even while Active.
            if (state == TMBASectionViewState.TMBASectionViewStateModeOff || clipPlanesFunction.NoOnePlaneActive())
            {
                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlanesEnable, (int)Function.Off, 0));
                return;
            }

            // Flipping the cutout zone swaps Positive for Negative clipping; the plane code stays
            // the same.
            Function func = !flipCutoutZone ? Function.Positive : Function.Negative;
            documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlanesEnable,
                                                            (int)func,
                                                            clipPlanesFunction.GetFunctionCode()));
        }
    }
}
