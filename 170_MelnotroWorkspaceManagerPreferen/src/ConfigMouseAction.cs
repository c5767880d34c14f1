/*
 * Holds the modifier keys and button action bound to one mouse action kind, and moves them between
 * memory and two stored forms. The constructor fixes the kind and fills every other value from the
 * default tables through SetState_Default. ImportFromString and ExportToString use a
 * DXP.ParameterList string with keys such as "<description>.Index". ImportFromOptionsReader and
 * ExportToOptionsWriter use the section "MouseConfiguration.<description>" with bare keys. Both
 * imports start from the current values, so calling SetState_Default first gives defaults for
 * anything the input leaves unchanged.
 */
using System;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class ConfigMouseAction : RT_MouseConfigurationOptions.IConfigMouseAction
    {
        /// <summary>
        /// Set only in the constructor; it selects the description, the default row and the key
        /// prefix used by every import and export.
        /// </summary>
        public RT_MouseConfigurationOptions.TMouseActionKind Kind { get; }

        public int Index { get; private set; }
        public string Description { get; private set; }
        public bool CtrlKeyPressed { get; private set; }
        public bool ShiftKeyPressed { get; private set; }
        public bool AltKeyPressed { get; private set; }
        public RT_MouseConfigurationOptions.TMouseButtonActionKind MouseButtonAction { get; private set; }

        public ConfigMouseAction(RT_MouseConfigurationOptions.TMouseActionKind aKind)
        {
            Kind = aKind;
            SetState_Default();
        }

        /// <summary>
        /// Index defaults to the numeric value of Kind, and the key flags come from row (int)Kind
        /// of DefaultKeysState; a Kind outside that table's six rows throws
        /// IndexOutOfRangeException here, and so in the constructor.
        /// </summary>
        public void SetState_Default()
        {
            Index = (int)Kind;
            Description = RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[Kind];
            CtrlKeyPressed = DefaultKeysState[(int)Kind, 0];
            ShiftKeyPressed = DefaultKeysState[(int)Kind, 1];
            AltKeyPressed = DefaultKeysState[(int)Kind, 2];
            MouseButtonAction = RT_MouseConfigurationOptions.Consts.cDefaultMouseActions[Kind];
        }

        public void ImportFromString(String parameters)
        {
            DXP.ParameterList wrkParameters = new DXP.ParameterList(parameters);

            // The description prefix keeps the keys of different actions apart inside one list;
            // for example, a description D gives "D.Index" and "D.AltKeyPressed".
            String tmpActionPref = RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[Kind] + ".";

            // Each property is copied into a local because a property cannot be passed by ref;
            // whatever the list leaves in the local becomes the new value.
            int intVal = Index;
            wrkParameters.GetParameterValueAsInt(tmpActionPref + "Index", ref intVal);
            Index = intVal;

            bool boolVal = CtrlKeyPressed;
            wrkParameters.GetParameterValueAsBool(tmpActionPref + "CtrlKeyPressed", ref boolVal);
            CtrlKeyPressed = boolVal;
            
            boolVal = ShiftKeyPressed;
            wrkParameters.GetParameterValueAsBool(tmpActionPref + "ShiftKeyPressed", ref boolVal);
            ShiftKeyPressed = boolVal;
            
            boolVal = AltKeyPressed;
            wrkParameters.GetParameterValueAsBool(tmpActionPref + "AltKeyPressed", ref boolVal);
            AltKeyPressed = boolVal;

            // The button action is seeded with its current state like the other values, and read
            // as a number, as ExportToString writes it as a float ("1.0").
            double buttonAction = (int)MouseButtonAction;
            wrkParameters.GetParameterValueAsDouble(tmpActionPref + "MouseButtonAction", ref buttonAction);

            // Casting the double to int drops any fraction, so 2.0 and 2.9 both give enum value 2;
            // the result is not checked against the defined enum values.
            MouseButtonAction = (RT_MouseConfigurationOptions.TMouseButtonActionKind)(int)buttonAction;
        }

        public String ExportToString()
        {
            DXP.ParameterList wrkParameters = new DXP.ParameterList();

            String tmpActionPref = RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[Kind] + ".";

            wrkParameters.AddParameter(tmpActionPref + "Index", Index);
            wrkParameters.AddParameter(tmpActionPref + "CtrlKeyPressed", CtrlKeyPressed, true);
            wrkParameters.AddParameter(tmpActionPref + "ShiftKeyPressed", ShiftKeyPressed, true);
            wrkParameters.AddParameter(tmpActionPref + "AltKeyPressed", AltKeyPressed, true);

            // Written as a float, so enum value 3 becomes 3.0, which is why ImportFromString reads
            // it with GetParameterValueAsDouble.
            wrkParameters.AddParameter(tmpActionPref + "MouseButtonAction", (float)(int)MouseButtonAction);

            return wrkParameters.ToString() + "|";
        }

        public void ImportFromOptionsReader(RT_ClientServerInterface.IOptionsReader optionsReader)
        {
            String tmpActionPref = "MouseConfiguration." + RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[Kind];

            // Each read passes the current value as its default argument, the same seeding
            // ImportFromString does with its locals.
            Index = optionsReader.ReadInteger(tmpActionPref, "Index", Index);
            CtrlKeyPressed = optionsReader.ReadBoolean(tmpActionPref, "CtrlKeyPressed", CtrlKeyPressed);
            ShiftKeyPressed = optionsReader.ReadBoolean(tmpActionPref, "ShiftKeyPressed", ShiftKeyPressed);
            AltKeyPressed = optionsReader.ReadBoolean(tmpActionPref, "AltKeyPressed", AltKeyPressed);

            // The button action is read back as the integer that ExportToOptionsWriter writes.
            MouseButtonAction = (RT_MouseConfigurationOptions.TMouseButtonActionKind)optionsReader.ReadInteger(tmpActionPref, "MouseButtonAction", (int)MouseButtonAction);
        }

        public void ExportToOptionsWriter(RT_ClientServerInterface.IOptionsWriter optionsWriter)
        {
            String tmpActionPref = "MouseConfiguration." + RT_MouseConfigurationOptions.Consts.cMouseActionDescriptions[Kind];
            
            optionsWriter.WriteInteger(tmpActionPref, "Index", Index);
            optionsWriter.WriteBoolean(tmpActionPref, "CtrlKeyPressed", CtrlKeyPressed);
            optionsWriter.WriteBoolean(tmpActionPref, "ShiftKeyPressed", ShiftKeyPressed);
            optionsWriter.WriteBoolean(tmpActionPref, "AltKeyPressed", AltKeyPressed);
            optionsWriter.WriteInteger(tmpActionPref, "MouseButtonAction", (int)MouseButtonAction);
        }

        public RT_MouseConfigurationOptions.TMouseActionKind GetState_Kind()
        {
            return Kind;
        }
        public bool GetState_AltKeyPressed()
        {
            return AltKeyPressed;
        }
        public bool GetState_CtrlKeyPressed()
        {
            return CtrlKeyPressed;
        }
        public bool GetState_ShiftKeyPressed()
        {
            return ShiftKeyPressed;
        }
        public RT_MouseConfigurationOptions.TMouseButtonActionKind GetState_MouseButtonAction()
        {
            return MouseButtonAction;
        }
        public String GetState_Description()
        {
            return Description;
        }
        public void SetState_MouseButtonAction(RT_MouseConfigurationOptions.TMouseButtonActionKind argValue)
        {
            MouseButtonAction = argValue;
        }
        public void SetState_AltKeyPressed(bool argValue)
        {
            AltKeyPressed = argValue;
        }
        public void SetState_CtrlKeyPressed(bool argValue)
        {
            CtrlKeyPressed = argValue;
        }
        public void SetState_ShiftKeyPressed(bool argValue)
        {
            ShiftKeyPressed = argValue;
        }

        /// <summary>
        /// Rows are indexed by (int)Kind, and the columns are Ctrl, Shift and Alt in that order, as
        /// SetState_Default reads them; for example, row 2 gives Ctrl false, Shift true and Alt
        /// false. Alt is false in every row. The row order must follow the enum order of
        /// TMouseActionKind.
        /// </summary>
        private static readonly bool[,] DefaultKeysState =
        {
            {/*mouActZoomIn*/    true, false, false},
            {/*mouActZoomOut*/   false, false, false},
            {/*mouActPan*/       false, true, false},
            {/*mouActRotate90*/  true, false, false},
            {/*mouActRotateFree*/true, true, false},
            {/*mouActRotate0*/   true, true, false},
        };
    }
}
