/*
 * Stores a text label's text, formula text, URL, font ID, justification, mirroring and 90-degree
 * orientation. The three string setters reject null, so those fields never hold null. The copy
 * constructor copies every field directly, while CopyFieldsTo copies through the target's
 * interface setters. UpdateFontIDFromOrientation keeps the font ID in step with the orientation
 * through the shared font manager, so callers change the orientation first and then call it.
 */
using System;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataLabel : SchDataGraphicalObject, ISchDataLabel
    {
        private int fontID;
        /// <summary>
        /// This and the text and url fields start empty rather than null, which matches the null
        /// checks in their setters.
        /// </summary>
        private string formulaText = string.Empty;
        private TTextJustification justification;
        private bool isMirrored;
        private TRotationBy90 orientation;

        private string text = string.Empty;
        private string url = string.Empty;
        
        public SchDataLabel(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            SetColor(0x800000);
            // The default horizontal system font is paired with the eRotate0 orientation set next.
            fontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
            orientation = TRotationBy90.eRotate0;
        }

        public SchDataLabel(SchDataLabel dataLabel) 
            : base(dataLabel)
        {
            fontID = dataLabel.fontID;
            formulaText = dataLabel.formulaText;
            justification = dataLabel.justification;
            isMirrored = dataLabel.isMirrored;
            orientation = dataLabel.orientation;
            text = dataLabel.text;
            url = dataLabel.url;
        }

        /// <summary>
        /// When displayAsRotated is true, the stored orientation comes back unchanged. Otherwise
        /// upside-down orientations fold onto upright ones: eRotate180 gives eRotate0, eRotate270
        /// gives eRotate90, and eRotate0 and eRotate90 pass through.
        /// </summary>
        public virtual TRotationBy90 GetDisplayOrientation(bool displayAsRotated)
        {
            if (displayAsRotated)
            {
                return orientation;
            }

            switch (orientation)
            {
                case TRotationBy90.eRotate180:
                    return TRotationBy90.eRotate0;
                case TRotationBy90.eRotate270:
                    return TRotationBy90.eRotate90;
                default:
                    return orientation;
            }
        }

        public int GetFontID()
        {
            return fontID;
        }

        public string GetFormulaText()
        {
            return formulaText;
        }

        public bool GetIsMirrored()
        {
            return isMirrored;
        }

        public TTextJustification GetJustification()
        {
            return justification;
        }

        public TRotationBy90 GetOrientation()
        {
            return orientation;
        }

        public string GetText()
        {
            return text;
        }

        public string GetUrl()
        {
            return url;
        }

        public void SetFontID(int value)
        {
            fontID = value;
        }

        public void SetFormulaText(string value)
        {
            // Null throws ArgumentNullException, so clearing the field needs string.Empty.
            formulaText = value ?? throw new ArgumentNullException(nameof(value));
        }

        public void SetIsMirrored(bool value)
        {
            isMirrored = value;
        }

        public void SetJustification(TTextJustification value)
        {
            justification = value;
        }

        public void SetOrientation(TRotationBy90 value)
        {
            orientation = value;
        }

        public virtual void SetText(string value)
        {
            text = value ?? throw new ArgumentNullException(nameof(value));
        }

        public void SetUrl(string value)
        {
            url = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Rebuilds the font ID so its rotation matches the displayed orientation, keeping size,
        /// style flags and face name from the current font. For example, orientation eRotate270
        /// with displayAsRotated false becomes eRotate90, and that orientation's angle becomes the
        /// new rotation.
        /// </summary>
        public virtual void UpdateFontIDFromOrientation(bool displayAsRotated)
        {
            var size = 0;
            var rotation = 0;
            var bold = false;
            var italic = false;
            var underline = false;
            var strikeout = false;
            var faceName = string.Empty;

            // The font manager overwrites these locals with the spec of the current fontID through
            // the ref parameters.
            SchDataFontManager.Instance.GetFontSpec(fontID, ref size, ref rotation, ref bold, ref italic,
                ref underline, ref strikeout, ref faceName);

            rotation = SchDataUtils.GetRotationBy90Angle(GetDisplayOrientation(displayAsRotated));

            // The label then refers to whatever ID the manager returns for this combined spec.
            fontID = SchDataFontManager.Instance.GetFontID(size, rotation, bold, italic, underline, strikeout, faceName);
        }

        public override void MarkFontEntryInFontTable()
        {
            // Flags this label's font for saving before the base class marks any fonts of its own.
            SchDataFontManager.Instance.SetSaveFlag(fontID);

            base.MarkFontEntryInFontTable();
        }

        // Copies fields from one label instance to another same class instance
        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            // The base copy runs for any target; the label fields below are copied only into an
            // ISchDataLabel.
            if (!(argDataObject is ISchDataLabel dataLabel))
            {
                return;
            }

            dataLabel.SetFontID(fontID);
            dataLabel.SetText(text);
            dataLabel.SetOrientation(orientation);
            dataLabel.SetJustification(justification);
            dataLabel.SetIsMirrored(isMirrored);
            dataLabel.SetUrl(url);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            // The default label text is the literal "Text". Font, orientation, justification and
            // mirroring go back to their starting values, and the color comes from the text color
            // preference.
            text = "Text";
            url = string.Empty;
            fontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
            orientation = TRotationBy90.eRotate0;
            justification = TTextJustification.eTextFull;
            isMirrored = false;
            SetColor(Melnotro.Sch.DataModel.Preferences.SchDataColorPreferences.Instance.GetText());
        }
    }
}
