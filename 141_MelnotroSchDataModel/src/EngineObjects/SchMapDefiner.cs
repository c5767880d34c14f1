/*
 * Holds a mapping from one interface designator to a list of implementation designators, all
 * stored in the data object. The list can be built entry by entry or parsed from one string shaped
 * as interface, colon, then a comma-separated list. A mapping counts as trivial when it has one
 * implementation equal to the interface. The text and identifier strings both join the interface
 * and the exported list with a hyphen. Importing from the user is handed to the shared data model
 * helper.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchMapDefiner : SchBasicContainer, ISch_MapDefiner, SCHInterfaces.IMapDefiner
    {
        internal SchDataMapDefiner DataObject { get; }


        protected SchMapDefiner(SchDataMapDefiner dataObject) : base(dataObject)
        {
            // A null argument falls back to the base container's record; the `as` cast gives null
            // if that record is not a map definer.
            DataObject = dataObject ?? base.DataObject as SchDataMapDefiner;
        }

        public static SchMapDefiner Create(SchDataMapDefiner dataObject)
        {
            var result = new SchMapDefiner(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataMapDefiner);
        }

        protected override void Init()
        {
            base.Init();

            // Only a definer that was not built from an existing record gets its interface reset
            // to empty, so a loaded value is kept.
            if (!CreatedByDataObject)
            {
                DataObject.SetDesignatorInterface(string.Empty);
            }
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        // property
        public void SetState_Designator_Interface(string value) => DataObject.SetDesignatorInterface(value ?? string.Empty);

        // property
        public string GetState_Designator_Interface() => DataObject.GetDesignatorInterface();

        // method
        public int GetState_Designator_ImplementationCount() => DataObject.GetImplementationDesignatorList().GetCount();

        // method
        public string GetState_Designator_Implementation(int index) => DataObject.GetImplementationDesignatorList().GetValue(index);

        // method
        public string GetState_Designators_Implementation_AsString() => DataObject.GetImplementationDesignatorList().ExportToString();

        public bool GetState_IsTrivial()
        {
            // This is true only with exactly one implementation that matches the interface
            // ignoring case, so "U1" mapped to "u1" is trivial.
            return DataObject.GetImplementationDesignatorList().GetCount() == 1 && string.Equals(DataObject.GetDesignatorInterface(), DataObject.GetImplementationDesignatorList().GetValue(0), StringComparison.OrdinalIgnoreCase);
        }

        // method
        public void SetState_Designator_ImplementationClear() => DataObject.GetImplementationDesignatorList().Clear();

        // method
        public void SetState_Designator_ImplementationAdd(string value) => DataObject.GetImplementationDesignatorList().Add(value ?? string.Empty);

        // method
        public void SetState_AllFromString(string value)
        {
            // Null or empty input leaves every field unchanged. The implementation list is not
            // cleared, so parsed entries are appended to any existing ones.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var colonPosition = value.IndexOf(':');
            // With no colon the interface becomes empty, and Substring(0) below keeps the whole
            // input as the list.
            DataObject.SetDesignatorInterface(colonPosition == -1 ? string.Empty : value.Substring(0, colonPosition));

            value = value.Substring(colonPosition + 1);
            // From here colonPosition holds the position of the next comma.
            colonPosition = value.IndexOf(',');
            while (colonPosition > -1)
            {
                // A comma at position 0 marks an empty segment, which is skipped.
                if (colonPosition > 0)
                {
                    string designator = value.Substring(0, colonPosition);
                    DataObject.GetImplementationDesignatorList().Add(designator);
                }

                // Leading spaces, commas and '(' are trimmed off the rest. For example, "U1:A, B,
                // C" gives interface "U1" and then adds "A", "B" and, after the loop, "C".
                value = value.Substring(colonPosition).TrimStart(new[] { ' ', ',', '(' });
                colonPosition = value.IndexOf(',');
            }

            // remove the final bracket if it exists
            if (!string.IsNullOrEmpty(value) && value.EndsWith(")"))
            {
                value = value.Remove(value.Length - 1);
            }
            // The last segment is always added, even when it is empty: "U1:A," adds "A" and then
            // "".
            DataObject.GetImplementationDesignatorList().Add(value);
        }

        // implementation of state interface

        // property
        public override string GetState_Text() => GetTextIdentifier();

        public override bool Import_FromUser() => SchDataModel.Instance.Helper.MapDefiner_Import_FromUser(this);


        // implementation of graphical object interface
        public override string GetState_IdentifierString() => GetTextIdentifier();

        // method
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "SouthbridgeCheck0029:Incomplete partial method implementation", Justification = "This property implementation has zero handwritten code. Regenerating this file will be an option in future.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "SouthbridgeCheck0007:A method without a body cannot have a modifier", Justification = "This is only a trivial use of partial method easily observable in C# language")]
        public override TObjectId GetState_ObjectId() => TObjectId.eMapDefiner;

        public override void ExportToDebug()
        {
            OutputDebug("Designator Interface: " + DataObject.GetDesignatorInterface());
            OutputDebug("Designators Implementation: " + GetState_Designators_Implementation_AsString());
            // The empty line separates this entry from the next one in the debug output.
            OutputDebug("");
        }

        /// <summary>
        /// The format of the list part comes from ExportToString.
        /// </summary>
        private string GetTextIdentifier() => DataObject.GetDesignatorInterface() + "-" + GetState_Designators_Implementation_AsString();
    }
}
