/*
 * Drives the viewer's section-view clip planes through a three-step state of off, on and fixed,
 * sending commands to the document view. Each change of state or of plane settings ends in
 * RefreshViewer. RefreshViewer maps the state, the flip flag and ObjectsCutterPlane's plane code
 * to one clip-plane enable command. The cutting plane is shown only in the on state.
 */
using RT_MBA.Types;
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin
{
    public class ObjectsCutter
    {
        /// <summary>
        /// True in both the on and the fixed state.
        /// </summary>
        public bool IsActive => state != TMBASectionViewState.svOff;

        private DocumentViewInstance documentViewInstance;

        /// <summary>
        /// These values are sent as the first argument of the clip-plane enable command.
        /// </summary>
        private enum Function
        {
            Off = 0,
            Positive = 1,
            Negative = 2,
            Freeze = 3
        }

        private TMBASectionViewState state = TMBASectionViewState.svOff;
        private bool visible = false;
        private bool flipCutoutZone = false;
        private ObjectsCutterPlane clipPlanesFunction;

        public ObjectsCutter(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
            clipPlanesFunction = new ObjectsCutterPlane();

            // With the state still off, this sends the Off function, so the viewer starts with
            // clipping disabled.
            RefreshViewer();
        }

        public void ToggleVisible(bool? isvisible = null)
        {
            // A null argument flips the current visibility; a value sets it.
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
            // Going straight from off to fixed first applies the settings as on, with rendering
            // paused and a forced refresh, so the viewer has live clip planes before they are
            // frozen. The inner call passes on and null, so it does not recurse again and sends no
            // position.
            if (this.state == TMBASectionViewState.svOff
                && state == TMBASectionViewState.svFixed)
            {
                documentViewInstance.RenderingStateSetPause();
                SetSettings(sectionViewPlaneXOptions,
                            sectionViewPlaneYOptions,
                            sectionViewPlaneZOptions,
                            flipCutoutZone,
                            TMBASectionViewState.svOn,
                            null);

                // change state for changes notice
                documentViewInstance.ProcessCommand(Command.CommandType.Command_ForcedRefreshVisual);
                documentViewInstance.RenderingStateContinue();
            }

            this.state = state;
            this.flipCutoutZone = flipCutoutZone;

            clipPlanesFunction.Set(sectionViewPlaneXOptions, sectionViewPlaneYOptions, sectionViewPlaneZOptions);
            ToggleVisible(state == TMBASectionViewState.svOn);
            // Saved plane positions are sent only when a non-empty string is given.
            if (!string.IsNullOrEmpty(cutPlanesState))
            {
                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SectionSetPosition, 0, 0, cutPlanesState));
            }

            RefreshViewer();
        }

        public void ToggleEnable()
        {
            // Each call advances off to on, on to fixed, and fixed back to off.
            switch (state)
            {
                case TMBASectionViewState.svOff:
                    state = TMBASectionViewState.svOn;
                    break;
                case TMBASectionViewState.svOn:
                    state = TMBASectionViewState.svFixed;
                    break;
                case TMBASectionViewState.svFixed:
                    state = TMBASectionViewState.svOff;
                    break;
            }

            RefreshViewer();
            // mode changed here
            ToggleVisible(state == TMBASectionViewState.svOn);
            // Unlike SetSettings, this path also reports the new state to the document view.
            documentViewInstance.SetSectionViewState(state);
        }

        private void RefreshViewer()
        {
            if (state == TMBASectionViewState.svFixed)
            {
                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlanesEnable, (int)Function.Freeze, 0));
                return;
            }

            // Clipping is switched off when the state is off or no plane is enabled, whatever the
            // flip flag says.
            if (state == TMBASectionViewState.svOff || clipPlanesFunction.NoOnePlaneActive())
            {
                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlanesEnable, (int)Function.Off, 0));
                return;
            }

            // For example, with plane code 54 an unflipped zone sends function 1 with 54, and a
            // flipped zone sends 2 with 54.
            Function func = !flipCutoutZone ? Function.Positive : Function.Negative;
            documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_SwitchClipPlanesEnable,
                                                            (int)func,
                                                            clipPlanesFunction.GetFunctionCode()));
        }
    }
}
