/*
 * Holds the setup of one mouse action kind: which of Ctrl, Shift and Alt must be held, which
 * button action it uses, and an index and description. The constructor fills every field from the
 * kind's row of defaultKeysState and from the shared description and button-action tables. The
 * values can be saved and loaded in two ways. One is a ParameterList string whose keys carry the
 * kind's description as a prefix. The other is an options section named MouseConfiguration plus
 * that description. Both import paths hand the current field values to the reader with each key.
 */
using DXP;
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;
using System;

namespace Melnotro.Sch.DataModel.Preferences
{
    public class ConfigMouseAction : IConfigMouseAction
    {
        private const String IndexParamName = "Index";
        private const String CtrlKeyPressedParamName = "CtrlKeyPressed";
        private const String ShiftKeyPressedParamName = "ShiftKeyPressed";
        private const String AltKeyPressedParamName = "AltKeyPressed";
        private const String MouseButtonActionParamName = "MouseButtonAction";
        private const String MouseConfigurationSectionName = "MouseConfiguration";

        //  0 represents pressed key CtrlKeyPressed
        //  1 represents pressed key ShiftKeyPressed
        //  2 represents pressed key AltKeyPressed
        private readonly bool[,] defaultKeysState = { { true, false, false }, { false, false, false }, { false, true, false },
                                                { true, false, false }, { true, true, false }, { true, true, false } };

        /// <summary>
        /// Fixed for the object's lifetime. It selects the default row, the description, and the
        /// key prefix or section name used by every import and export.
        /// </summary>
        readonly TMouseActionKind actionKind;
        String description;
        Boolean ctrlKeyPressed;
        Boolean shiftKeyPressed;
        Boolean altKeyPressed;
        TMouseButtonActionKind mouseButtonAction;
        /// <summary>
        /// Starts as the kind's integer value but is saved and read back on its own, so an imported
        /// value can differ from the kind.
        /// </summary>
        Int32 index;

        public ConfigMouseAction(TMouseActionKind actionKind)
        {
            this.actionKind = actionKind;
            // Runs in the constructor so every field has a value before any import runs.
            SetState_Default();
        }

        /// <summary>
        /// Overwrites every field except the kind, discarding edits and imported values.
        /// </summary>
        public void SetState_Default()
        {
            index = (int) actionKind;
            description = RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[actionKind];
            // Rows are indexed by the kind's integer value, and the table has six rows, so only
            // kinds 0 to 5 have one; a higher value throws IndexOutOfRangeException. Kind 4, for
            // example, reads { true, true, false }: Ctrl and Shift on, Alt off.
            ctrlKeyPressed = defaultKeysState[(int) actionKind, 0];
            shiftKeyPressed = defaultKeysState[(int) actionKind, 1];
            altKeyPressed = defaultKeysState[(int) actionKind, 2];
            mouseButtonAction = RT_MouseConfigurationOptions.Consts.cDefaultMouseActions[actionKind];
        }

        public TMouseActionKind GetState_Kind()
        {
            return actionKind;
        }

        public Boolean GetState_AltKeyPressed()
        {
            return altKeyPressed;
        }

        public Boolean GetState_CtrlKeyPressed()
        {
            return ctrlKeyPressed;
        }

        public Boolean GetState_ShiftKeyPressed()
        {
            return shiftKeyPressed;
        }

        public TMouseButtonActionKind GetState_MouseButtonAction()
        {
            return mouseButtonAction;
        }

        public String GetState_Description()
        {
            return description;
        }

        public void SetState_MouseButtonAction(TMouseButtonActionKind value)
        {
            mouseButtonAction = value;
        }

        public void SetState_AltKeyPressed(Boolean value)
        {
            altKeyPressed = value;
        }

        public void SetState_CtrlKeyPressed(Boolean value)
        {
            ctrlKeyPressed = value;
        }

        public void SetState_ShiftKeyPressed(Boolean value)
        {
            shiftKeyPressed = value;
        }

        public String ExportToString()
        {
            ParameterList params_ = new ParameterList();

            // Keys take the form description.Index, description.CtrlKeyPressed and so on, so
            // different kinds get distinct keys when their descriptions differ.
            String paramNamePrefix = RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[actionKind] + ".";
            params_.AddParameter(paramNamePrefix + ConfigMouseAction.IndexParamName, index);
            params_.AddParameter(paramNamePrefix + ConfigMouseAction.CtrlKeyPressedParamName, ctrlKeyPressed, true);
            params_.AddParameter(paramNamePrefix + ConfigMouseAction.ShiftKeyPressedParamName, shiftKeyPressed, true);
            params_.AddParameter(paramNamePrefix + ConfigMouseAction.AltKeyPressedParamName, altKeyPressed, true);
            // Written as the enum's integer value formatted with the invariant culture, so the
            // text does not depend on the machine's locale.
            params_.AddParameter(paramNamePrefix + ConfigMouseAction.MouseButtonActionParamName, ((Int32)mouseButtonAction).ToString(System.Globalization.CultureInfo.InvariantCulture));

            return params_.ToString() + "|";
        }

        public void ImportFromString(String parameters)
        {
            ParameterList params_ = new ParameterList(parameters);

            // Must match the prefix built in ExportToString, or the key names looked up will not
            // be the ones written.
            String paramNamePrefix = RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[actionKind] + ".";
            params_.GetParameterValueAsInt(paramNamePrefix + ConfigMouseAction.IndexParamName, ref index);
            params_.GetParameterValueAsBool(paramNamePrefix + ConfigMouseAction.CtrlKeyPressedParamName, ref ctrlKeyPressed);
            params_.GetParameterValueAsBool(paramNamePrefix + ConfigMouseAction.ShiftKeyPressedParamName, ref shiftKeyPressed);
            params_.GetParameterValueAsBool(paramNamePrefix + ConfigMouseAction.AltKeyPressedParamName, ref altKeyPressed);
            // Read as a number, as the workspace preferences send it with a decimal ("2.0").
            Double buttonAction = (Int32)mouseButtonAction;
            params_.GetParameterValueAsDouble(paramNamePrefix + ConfigMouseAction.MouseButtonActionParamName, ref buttonAction);
            // The double is truncated toward zero before the enum cast: 2.0 gives 2, and 2.9 would
            // also give 2.
            mouseButtonAction = (TMouseButtonActionKind)(Int32)buttonAction;
        }

        public void ImportFromOptionsReader(IOptionsReader optionsReader)
        {
            // ExportToOptionsWriter builds the same section name, so both sides address one
            // section per kind.
            string fullSectionName = MouseConfigurationSectionName + "." + RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[actionKind];

            // Each read is given the field's current value along with the key, and its result
            // replaces the field.
            index = optionsReader.ReadInteger(fullSectionName, IndexParamName, index);
            ctrlKeyPressed = optionsReader.ReadBoolean(fullSectionName, CtrlKeyPressedParamName, ctrlKeyPressed);
            shiftKeyPressed = optionsReader.ReadBoolean(fullSectionName, ShiftKeyPressedParamName, shiftKeyPressed);
            altKeyPressed = optionsReader.ReadBoolean(fullSectionName, AltKeyPressedParamName, altKeyPressed);

            // Read here as a plain integer, unlike the string import, which accepts a decimal
            // value.
            mouseButtonAction = (TMouseButtonActionKind)optionsReader.ReadInteger(fullSectionName, MouseButtonActionParamName, (Int32)mouseButtonAction);
        }

        public void ExportToOptionsWriter(IOptionsWriter optionsWriter)
        {
            // Writes the same five keys that ImportFromOptionsReader reads, with the button action
            // as its integer value.
            string fullSectionName = MouseConfigurationSectionName + "." + RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[actionKind];

            optionsWriter.WriteInteger(fullSectionName, IndexParamName, index);
            optionsWriter.WriteBoolean(fullSectionName, CtrlKeyPressedParamName, ctrlKeyPressed);
            optionsWriter.WriteBoolean(fullSectionName, ShiftKeyPressedParamName, shiftKeyPressed);
            optionsWriter.WriteBoolean(fullSectionName, AltKeyPressedParamName, altKeyPressed);
            optionsWriter.WriteInteger(fullSectionName, MouseButtonActionParamName, (Int32) mouseButtonAction);
        }
    }
}
