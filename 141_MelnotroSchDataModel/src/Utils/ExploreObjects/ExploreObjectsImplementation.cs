/*
 * Decides, for schematic objects and their attributes, whether an attribute can be jumped to or
 * edited, and compares or copies one attribute's value between two objects. CanEditAttribute gates
 * RunEditAttributeDialog, which wraps the object's own import-from-user call in its pre- and
 * post-processing hooks. CompareAttributeValues and CopyAttributeTo test the attribute against the
 * category sets in Rt_Schematic.Consts and send it to the matching Get/Set helper for ordinal,
 * float or string values. Pin name and designator attributes in PinListMultiEditAttrs skip that
 * path and are copied directly from pin to pin.
 */
using System;
using SCHInterfaces;

using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using RtSchematicExt = Melnotro.Sch.DataModel.Utils.RtSchematicExt;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Pin-only attributes that CopyAttributeTo handles before any generic category, each
        /// through its own pin getter and setter; membership here decides the route, so adding an
        /// entry without a matching case in that switch makes the copy do nothing.
        /// </summary>
        private static readonly Rt_Schematic.TObjectAttribute[] PinListMultiEditAttrs =
        {
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_PositionMode,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_Margin,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_Margin,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_VerticalMargin,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_FontMode,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomFontID,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomColor,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_VerticalMargin,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_FontMode,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomFontID,
            Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor
        };

        #region Text const definitions

        /// <summary>
        /// Separator characters for connector, field, pin and bundle text; pins and bundles share
        /// the comma, while parameters use a comma followed by a space.
        /// </summary>
        private const char ConnectorSeparator = '|';
        private const char FieldSeparator = ':';
        private const char PinsSeparator = ',';
        private const char BundlesSeparator = ',';
        private const string ParametersSeparator = ", ";
        /// <summary>
        /// Each description is one string with its choices separated by CRLF, one choice per line:
        /// four rotation steps here and two in RotationRelativeDescription below.
        /// </summary>
        private const string RotationBy90Description = "0 Degrees\r\n90 Degrees\r\n180 Degrees\r\n270 Degrees";
        private const string RotationRelativeDescription = "0 Degrees\r\n90 Degrees";
        private const string HorizontalJustificationDescription = "Left\r\nCenter\r\nRight";
        private const string VerticalJustificationDescription = "Bottom\r\nCenter\r\nTop";
        private const string ParameterSetStyleDescription = "Large\r\nTiny";
        private const string PinItemModeDescription = "Default\r\nCustom";
        private const string RotationAnchorDescription = "Pin\r\nComponent";
        /// <summary>
        /// Eight choices: the four horizontal arrow styles first, then the four vertical ones.
        /// </summary>
        private const string PortArrowStyleDescription =
            "None (Horizontal)\r\nLeft\r\nRight\r\nLeft & Right\r\nNone (Vertical)\r\nTop\r\nBottom\r\nTop & Bottom";
        private const string PortIOTypeDescription = "Unspecified\r\nOutput\r\nInput\r\nBidirectional";
        private const string AlignmentDescription = "Center\r\nLeft\r\nRight";
        private const string BusTextStyleDescription = "Full\r\nPrefix";


        /// <summary>
        /// Unlike the constants above, these descriptions are mutable static fields with no
        /// initializer, so each reads as null until something assigns it.
        /// </summary>
        private static string crossSheetConnectorStyleDescription;
        private static string sizeDescription;
        private static string lineStyleDescription;
        private static string noERCSymbolDescription;
        private static string parameterTypeDescription;
        private static string textHorzAnchorDescription;
        private static string textVertAnchorDescription;
        private static string stdLogicStateDescription;
        private static string harnessBrushDescription;
        private static string pinElectricalDescription;
        private static string lineShapeDescription;
        private static string powerObjectStyleDescription;
        private static string componentKindDescription;
        private static string arrowKindDescription;
        private static string ieeeSymbolFullDescription;
        private static string leftRightSideDescription;

        #endregion


        /// <summary>
        /// True only for the listed pairs of attribute and object kind; any attribute not named in
        /// the switch falls through to false whatever the object is.
        /// </summary>
        public static bool AttributeSupportsJumping(
            IBasicContainer basicContainer,
            Rt_Schematic.TObjectAttribute attribute)
        {
            switch (attribute)
            {
                // Designator graphical text can be jumped on many text-bearing kinds, from
                // designators and parameters to pins, sheet names and pin text.
                case Rt_Schematic.TObjectAttribute.eAttr_Designator_GraphicalText:
                    return basicContainer is IDesignator
                        || basicContainer is ISchParameter
                        || basicContainer is ISchPin
                        || basicContainer is ISheetFileName
                        || basicContainer is ISheetName
                        || basicContainer is IBasicEntry
                        || basicContainer is ISchPinText;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SchComponentFootprint:
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_DesignItemID:
                    return basicContainer is ISchComponent;
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SheetFileName:
                case Rt_Schematic.TObjectAttribute.eObjectAttribute_SheetName:
                    return basicContainer is ISchSheetSymbol;
                // Harness destination accepts splices as well as the other harness kinds.
                case Rt_Schematic.TObjectAttribute.eAttr_Harness_Destination:
                    return (basicContainer is ISchHarnessCable)
                           || (basicContainer is ISchHarnessWire)
                           || (basicContainer is ISchHarnessLayoutLabel)
                           || (basicContainer is ISchHarnessSplice)
                           || (basicContainer is ISchHarnessBundle)
                           || (basicContainer is ISchHarnessLayoutCovering);
                // Unlike the destination case above, harness name leaves out splices, so a splice
                // returns false here.
                case Rt_Schematic.TObjectAttribute.eAttr_Harness_Name:
                    return (basicContainer is ISchHarnessCable)
                           || (basicContainer is ISchHarnessWire)
                           || (basicContainer is ISchHarnessLayoutLabel)
                           || (basicContainer is ISchHarnessBundle)
                           || (basicContainer is ISchHarnessLayoutCovering);
            }

            return false;
        }

        /// <summary>
        /// Order matters: the read-only set is checked first, so an attribute listed there is
        /// refused even for a single object. After that, only the unique ID depends on
        /// multipleObjects; every other attribute depends on the object's kind alone.
        /// </summary>
        public static bool CanEditAttribute(
            IBasicContainer basicContainer,
            Rt_Schematic.TObjectAttribute attribute,
            bool multipleObjects)
        {
            if (attribute.OneOf(Rt_Schematic.Consts.cReadOnlyAttributes))
                return false;

            if (attribute == Rt_Schematic.TObjectAttribute.eAttr_UniqueID)
            {
                // A unique ID may be edited on one object but never on a multi-selection, since
                // giving several objects the same value is blocked here; for example,
                // multipleObjects true with eAttr_UniqueID returns false.
                return !multipleObjects;
            }
            else
            {
                Rt_Schematic.TObjectAttributes objectAttributes;
                // The attribute set is looked up by the object's kind id; a kind missing from
                // ObjectAttributesSet has no editable attributes and returns false.
                if (!RtSchematicExt.ObjectAttributesSet.TryGetValue(
                    basicContainer.GetState_ObjectId(),
                    out objectAttributes))
                {
                    return false;
                }

                return objectAttributes.ContainsValue(attribute);
            }
        }

        /// <summary>
        /// An attribute the object lets edit is edited in the object's own dialog (with its
        /// pre- and post-processing); true when the user accepted it.
        /// </summary>
        public static bool RunEditAttributeDialog(
            IBasicContainer basicContainer,
            Rt_Schematic.TObjectAttribute attribute)
        {
            // Passes multipleObjects as false, so the unique ID counts as editable through the
            // dialog.
            if (!CanEditAttribute(basicContainer, attribute, false))
                return false;

            // PreProcess is called before the try, so if it throws, PostProcess is not run; once
            // it has returned, the finally makes sure PostProcess runs even if the import throws.
            basicContainer.PreProcess_Import_FromUser();
            try
            {
                return basicContainer.Import_FromUser();
            }
            finally
            {
                basicContainer.PostProcess_Import_FromUser();
            }
        }

        /// <summary>
        /// Returns a negative number, zero or a positive number, like a comparer, but only its sign
        /// is meaningful because the branches return raw differences or −1/0/1. The tests run in a
        /// fixed order (test-point reference, ordinal, float, server, string, then display text),
        /// so an attribute in more than one set takes the first branch that matches.
        /// </summary>
        public static int CompareAttributeValues(
            this IBasicContainer basicContainer,
            Rt_Schematic.TObjectAttribute attribute,
            IBasicContainer containerToCompare,
            bool skipServerParameters = false)
        {
            // A null on either side counts as equal, so comparing against a missing object never
            // orders it.
            if (basicContainer == null || containerToCompare == null)
                return 0;

            // Test-point references are ordered by the objects' kind ids, not by any text; for
            // example, ids 7 and 4 give 3.
            if (attribute == Rt_Schematic.TObjectAttribute.eAttr_Testpoint_Ref)
                return (int)basicContainer.GetState_ObjectId() - (int)containerToCompare.GetState_ObjectId();
            
            if (attribute.OneOf(Rt_Schematic.Consts.cOrdinalAttributes))
            {
                // Ordinal values are compared by subtraction; for example, 2 against 5 gives −3.
                int ordinalValue = GetOrdinalAttribute(basicContainer, attribute);
                int secondOrdinalValue = GetOrdinalAttribute(containerToCompare, attribute);
                return ordinalValue - secondOrdinalValue;
            }

            if (attribute.OneOf(Rt_Schematic.Consts.cFloatAttributes))
            {
                double floatValue = GetFloatAttribute(basicContainer, attribute);
                double secondFloatValue = GetFloatAttribute(containerToCompare, attribute);
                // Every float attribute is passed through angle normalisation before comparing,
                // and values within 0.001 count as equal; for example, 10.0004 against 10.0
                // returns 0, while 10.002 against 10.0 returns 1.
                GeometryUtils.NormalizeAngle(ref floatValue);
                GeometryUtils.NormalizeAngle(ref secondFloatValue);
                if (System.Math.Abs(floatValue - secondFloatValue) <= 0.001)
                    return 0;
                if (floatValue < secondFloatValue)
                    return -1;
                return 1;
            }
            // Server attributes take this branch only when skipServerParameters is true; otherwise
            // they go to the string or display-text comparison below.
            if (skipServerParameters && attribute.OneOf(Rt_Schematic.Consts.cServerAttributes))
            {
                var value = GetServerStringAttribute(basicContainer, attribute);
                var secondValue = GetServerStringAttribute(containerToCompare, attribute);
                return String.Compare(value, secondValue, StringComparison.OrdinalIgnoreCase);
            }
            if (attribute.OneOf(Rt_Schematic.Consts.cStringAttributes))
            {
                string value = GetStringAttribute(basicContainer, attribute);
                string secondValue = GetStringAttribute(containerToCompare, attribute);
                return String.Compare(value, secondValue, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                // Any attribute outside the typed sets is compared by the text shown for it,
                // ignoring case.
                string value = GetAttributeDisplayText(basicContainer, attribute);
                var secondValue = GetAttributeDisplayText(containerToCompare, attribute);
                return String.Compare(value, secondValue, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Does nothing when either object is null or when the attribute belongs to none of the
        /// handled groups; the special cases below return early, and the generic typed copy runs
        /// only if none of them applied.
        /// </summary>
        public static void CopyAttributeTo(
            IBasicContainer source,
            IBasicContainer destination,
            Rt_Schematic.TObjectAttribute attribute)
        {
            if (source == null || destination == null)
                return;

            // Pin attributes go only from pin to pin; if either object is not a pin, nothing is
            // copied and the generic path is not tried.
            if (attribute.OneOf(PinListMultiEditAttrs))
            {
                //Multipin-specific attributes
                ISchPin pin = source as ISchPin;
                if (pin == null)
                    return;

                ISchPin destinationPin = destination as ISchPin;
                if (destinationPin == null)
                    return;

                switch (attribute)
                {
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_PositionMode:
                        destinationPin.SetState_Name_PositionMode(pin.GetState_Name_PositionMode());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_Margin:
                        // The list's plain "Margin" attribute maps to the pin's horizontal margin;
                        // the vertical margin has its own attribute.
                        destinationPin.SetState_Name_CustomPosition_HorizontalMargin(
                            pin.GetState_Name_CustomPosition_HorizontalMargin());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_VerticalMargin:
                        destinationPin.SetState_Name_CustomPosition_VerticalMargin(
                            pin.GetState_Name_CustomPosition_VerticalMargin());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative:
                        destinationPin.SetState_Name_CustomPosition_RotationRelative(
                            pin.GetState_Name_CustomPosition_RotationRelative());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor:
                        destinationPin.SetState_Name_CustomPosition_RotationAnchor(
                            pin.GetState_Name_CustomPosition_RotationAnchor());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_FontMode:
                        destinationPin.SetState_Name_FontMode(pin.GetState_Name_FontMode());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomFontID:
                        destinationPin.SetState_Name_CustomFontID(pin.GetState_Name_CustomFontID());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinName_CustomColor:
                        destinationPin.SetState_Name_CustomColor(pin.GetState_Name_CustomColor());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode:
                        destinationPin.SetState_Designator_PositionMode(pin.GetState_Designator_PositionMode());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_Margin:
                        destinationPin.SetState_Designator_CustomPosition_HorizontalMargin(
                            pin.GetState_Designator_CustomPosition_HorizontalMargin());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_VerticalMargin:
                        destinationPin.SetState_Designator_CustomPosition_VerticalMargin(
                            pin.GetState_Designator_CustomPosition_VerticalMargin());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative:
                        destinationPin.SetState_Designator_CustomPosition_RotationRelative(
                            pin.GetState_Designator_CustomPosition_RotationRelative());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor:
                        destinationPin.SetState_Designator_CustomPosition_RotationAnchor(
                            pin.GetState_Designator_CustomPosition_RotationAnchor());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_FontMode:
                        destinationPin.SetState_Designator_FontMode(pin.GetState_Designator_FontMode());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomFontID:
                        destinationPin.SetState_Designator_CustomFontID(pin.GetState_Designator_CustomFontID());
                        return;
                    case Rt_Schematic.TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor:
                        destinationPin.SetState_Designator_CustomColor(pin.GetState_Designator_CustomColor());
                        return;
                }

                // Returns even when the switch matched nothing, so a pin-list attribute never
                // reaches the generic copy.
                return;
            }

            // For the word-wrap attribute, the frame's text is copied when both objects are text
            // frames; if either is not a text frame, control falls through to the generic copy
            // below.
            if (attribute == Rt_Schematic.TObjectAttribute.eObjectAttribute_TextFrameWordWrap)
            {
                ITextFrame textFrame = source as ITextFrame;
                if (textFrame != null)
                {
                    ITextFrame destFrame = destination as ITextFrame;
                    if (destFrame != null)
                    {
                        // Returns right after copying the text, so the word-wrap attribute itself
                        // is not also copied by the generic path.
                        destFrame.SetState_Text(textFrame.GetState_Text());
                        return;
                    }
                }
            }

            // Note text is copied through the note interface when both objects are notes; for any
            // other pairing, control falls through to the generic copy.
            if (attribute == Rt_Schematic.TObjectAttribute.eAttr_Note_Text)
            {
                INote note = source as INote;
                if (note != null)
                {
                    INote destNote = destination as INote;
                    if (destNote != null)
                    {
                        destNote.SetState_Text(note.GetState_Text());
                        return;
                    }
                }
            }

            // The value keeps its category: ordinal values go to ordinal setters, floats to float
            // setters and strings to string setters, with no conversion between them.
            if (attribute.OneOf(Rt_Schematic.Consts.cOrdinalAttributes))
            {
                int ordinalValue = GetOrdinalAttribute(source, attribute);
                SetOrdinalAttribute(destination, attribute, ordinalValue);
            }
            else if (attribute.OneOf(Rt_Schematic.Consts.cFloatAttributes))
            {
                double floatValue = GetFloatAttribute(source, attribute);
                SetFloatAttribute(destination, attribute, floatValue);
            }
            else if (attribute.OneOf(Rt_Schematic.Consts.cStringAttributes))
            {
                string stringValue = GetStringAttribute(source, attribute);
                SetStringAttribute(destination, attribute, stringValue);
            }
        }
    }
}
