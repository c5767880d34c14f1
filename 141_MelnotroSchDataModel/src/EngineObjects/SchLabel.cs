/*
 * Implements a schematic text label. Text, URL, font, orientation, justification and mirroring are
 * read from and written to a SchDataLabel, while the override string, superscript text and
 * measured size stay in fields of this class. Setters that change what is drawn pass the old and
 * new values to InvalidateTextRectIfNotEqual before storing, and SetState_Text also re-derives the
 * URL from the evaluated text and re-measures the label. The shown string comes from an active
 * override or from the owner document's parameter evaluator. SetState_xSizeySize turns that string
 * into xSize and ySize, which CalculateBoundingRectangle places around the location by
 * justification and orientation. Import and export handlers convert between '=' formula text and
 * the dotted keywords of the eSchDoc format.
 */
using System;
using System.Collections.Generic;
using Melnotro.DotNetSupport;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using rt_basic;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// The same instance answers for every interface listed here. Create is the entry point,
    /// because the constructor is protected and does not call Init itself.
    /// </summary>
    public class SchLabel : SchTextObject, ISch_Hyperlink, ISch_Label, ISch_GraphicalObject, ISch_BasicContainer, IHyperlink, ILabel, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// Chooses between overrideDisplayString and the evaluated text in GetState_DisplayString
        /// and GetState_CalculatedValueStringInternal. SetState_OverrideDisplayString keeps it
        /// equal to 'override string is non-empty'. SetState_IsDisplayStringOverridden and the
        /// 'IsDisplayStringOverridden' parameter set it on their own, so an empty override can
        /// still be in force.
        /// </summary>
        private bool isDisplayStringOverridden;
        /// <summary>
        /// Only stored and returned by this class, and CopyFieldsTo does not carry it to copies.
        /// </summary>
        private bool isMouseOver;
        /// <summary>
        /// Kept here rather than in DataObject, so it is left out of AddFieldsToHash and reaches
        /// copies only through CopyFieldsTo; SetState_Default resets it to empty.
        /// </summary>
        private string overrideDisplayString;
        /// <summary>
        /// Re-entrancy guard for GetState_SuperscriptString. It is set while that method follows
        /// the formula to another parameter, so a chain of parameters that leads back to this label
        /// ends with the stored superscriptString instead of recursing without end.
        /// </summary>
        private bool isSuperscriptStringBeingCalculated;
        /// <summary>
        /// Fallback superscript used when the formula names no parameter found in the container
        /// chain. SetState_SuperscriptString maps null to empty, so the string methods can call
        /// IndexOf on it directly.
        /// </summary>
        private string superscriptString;
        /// <summary>
        /// Measured extent along the reading direction, including any superscript and its gap. The
        /// bounding-rectangle helpers lay it out horizontally at 0 and 180 degrees and vertically
        /// at 90 and 270. SetState_XSize can set it, but the next SetState_xSizeySize call
        /// overwrites it.
        /// </summary>
        private int xSize;
        /// <summary>
        /// Measured extent across the reading direction, taken from the display string alone; the
        /// superscript never changes it.
        /// </summary>
        private int ySize;

        /// <summary>
        /// Every getter and setter for text, URL, font, orientation, justification and mirroring
        /// goes straight to this object, so this class caches none of those values.
        /// </summary>
        private SchDataLabel DataObject { get; }

        protected SchLabel(SchDataLabel dataObject)
            : base(dataObject)
        {
            // Both strings start empty rather than null; Init resets them again through
            // SetState_Default.
            overrideDisplayString = String.Empty;
            superscriptString = String.Empty;
            // When null is passed, the cast through SchContainer reads the DataObject that the
            // base type exposes rather than this private property. That object is kept only if it
            // is a SchDataLabel.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataLabel;
        }

        /// <summary>
        /// Construction and initialisation happen together only here. An instance built through the
        /// constructor alone has not had Init, and so SetState_Default, applied.
        /// </summary>
        public static SchLabel Create(SchDataLabel dataObject)
        {
            var instance = new SchLabel(dataObject);
            instance.Init();
            return instance;
        }

        /// <summary>
        /// The base type calls this when it needs a new instance of the same kind. An argument that
        /// is not a SchDataLabel becomes null, and the constructor then falls back to the base
        /// DataObject.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return SchLabel.Create(dataObject as SchDataLabel);
        }

        /// <summary>
        /// Base initialisation runs first. Defaults are then applied in the default unit system
        /// with isNewObject set to true, and CreatedByDataObject is passed through unchanged.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        /// <summary>
        /// Applies a set of named values to the label. Each Process call is joined with the
        /// non-short-circuit '|', so every call runs even after an earlier one returned true. The
        /// method returns true if any call returned true.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<String, String> parameters)
        {
            // Order matters. 'S' and 'Text' both go through SetState_Text, so when both are given,
            // the 'Text' value is set last. 'OverrideDisplayString' writes the field without
            // touching the flag or invalidating. 'URL' comes after the text, so it replaces a URL
            // that SetState_Text derived, and it skips SetState_Url's hyperlink font and colour.
            return base.SetFromParameters(parameters) |

                   parameters.Process("S", SetState_Text) |
                   parameters.Process("Text", SetState_Text) |

                   parameters.Process("OverrideDisplayString", (string v) => overrideDisplayString = v) |

                   parameters.Process("Orientation", (int v) => SetState_Orientation((TRotationBy90)v)) |

                   parameters.Process("FontID", (string v) =>
                                                {
                                                    // The value is a font description rather than an id,
                                                    // and the font manager turns it into an id.
                                                    int newFontId = SchDataFontManager.Instance.GetFontIdFromDescription(v);
                                                    // Only positive ids are applied; a description that
                                                    // yields zero or less leaves the current font in
                                                    // place.
                                                    if (newFontId > 0)
                                                    {
                                                        SetState_FontId(newFontId);
                                                    }
                                                }) |
                   parameters.Process("IsMirrored", SetState_IsMirrored, GetState_IsMirrored) |
                   parameters.Process("IsDisplayStringOverridden", SetState_IsDisplayStringOverridden, GetState_IsDisplayStringOverridden) |
                   parameters.Process("URL", DataObject.SetUrl);
        }

        /// <summary>
        /// The invalidation compares the id still held by DataObject with the new one, so it must
        /// run before SetFontID; after the store both would be equal.
        /// </summary>
        public virtual void SetState_FontId(int fontId)
        {
            InvalidateTextRectIfNotEqual(DataObject.GetFontID(), fontId);
            DataObject.SetFontID(fontId);
        }

        public virtual void SetState_Orientation(TRotationBy90 value)
        {
            // Follows the same compare-before-store order as SetState_FontId. RotateBy90 does not
            // come through here and invalidates on its own.
            InvalidateTextRectIfNotEqual(DataObject.GetOrientation(), value);
            DataObject.SetOrientation(value);
        }

        public override void SetState_Text(string text)
        {
            var oldValue = DataObject.GetText();
            var oldUrl = DataObject.GetUrl();

            var urlMatch = String.Equals(oldValue, oldUrl) || String.Equals("http://" + oldValue, oldUrl);

            // Null text is stored as empty.
            var newValue = text ?? String.Empty;

            // The new text must already be in DataObject, because the evaluation below reads the
            // label text from there or through the evaluator.
            DataObject.SetText(newValue);

            // Stays empty if evaluation throws, so the website checks below test an empty string.
            var hyperlink = String.Empty; 

            try
            {
                // When the display string is overridden, the override string, not the evaluated
                // text, is what gets tested for a website below.
                hyperlink = GetState_CalculatedValueStringInternal();
                // Runs only when evaluation succeeded; after a failure no invalidation is
                // requested here.
                InvalidateTextRectIfNotEqual(oldValue, newValue);
            }
            catch
            {
                // A text that makes evaluation throw is rolled back to the previous text. The
                // method then goes on with the URL and size steps.
                DataObject.SetText(oldValue);
            }

            // Derived types that return false from CanHyperlink keep their URL untouched by text
            // edits.
            if (CanHyperlink())
            {
                if (RtUtilEx.IsWebsite(hyperlink))
                {
                    if (RtUtilEx.IsUrl(hyperlink))
                    {
                        SetState_Url(hyperlink);
                    }
                    else
                    {
                        SetState_Url("http://" + hyperlink);
                    }
                }
                else if (urlMatch)
                {
                    // Clearing happens only when the old URL had been derived from the old text,
                    // so a separately entered URL survives text edits.
                    SetState_Url(String.Empty);   
                }                
            }

            // Measured after any URL change, because SetState_Url can switch to an underlined font
            // that is then used for measuring.
            SetState_xSizeySize();
        }

        /// <summary>
        /// Overwritten the next time SetState_xSizeySize runs, which CalculateBoundingRectangle
        /// does on every call.
        /// </summary>
        public void SetState_XSize(int size)
        {
            xSize = size;
        }

        /// <summary>
        /// Like SetState_XSize, replaced when CalculateBoundingRectangle re-measures.
        /// </summary>
        public void SetState_YSize(int size)
        {
            ySize = size;
        }

        /// <summary>
        /// Direct change with compare-before-store invalidation. Mirror instead rewrites
        /// justification through MirrorJustification without passing through here.
        /// </summary>
        public void SetState_Justification(TTextJustification value)
        {
            InvalidateTextRectIfNotEqual(DataObject.GetJustification(), value);
            DataObject.SetJustification(value);
        }

        /// <summary>
        /// Null becomes empty, and the override flag follows the stored string: a non-empty value
        /// turns it on and an empty one turns it off. The invalidation compares the new value with
        /// the field before the assignment replaces it.
        /// </summary>
        public void SetState_OverrideDisplayString(String value)
        {
            var convertedValue = value ?? String.Empty;

            InvalidateTextRectIfNotEqual(convertedValue, overrideDisplayString);

            overrideDisplayString = convertedValue;
            isDisplayStringOverridden = overrideDisplayString.Length != 0;
        }

        /// <summary>
        /// Uses the same compare-before-store invalidation; Mirror toggles this flag itself without
        /// coming here.
        /// </summary>
        public void SetState_IsMirrored(Boolean value)
        {
            InvalidateTextRectIfNotEqual(DataObject.GetIsMirrored(), value);

            DataObject.SetIsMirrored(value);
        }

        public void SetState_IsMouseOver(Boolean value)
        {
            isMouseOver = value;
        }

        /// <summary>
        /// Changes only the flag and keeps overrideDisplayString, so an override can be switched
        /// off and on again without re-entering it. Invalidation happens only on a real change.
        /// </summary>
        public void SetState_IsDisplayStringOverridden(bool value)
        {
            if (isDisplayStringOverridden != value)
            {
                isDisplayStringOverridden = value;
                InvalidateTextRect();
            }
        }

        public override String GetState_Text()
        {
            return DataObject.GetText();
        }

        public int GetState_FontId()
        {
            return DataObject.GetFontID();
        }

        /// <summary>
        /// The superscript font is derived from the label's own font id, so changing the font also
        /// changes the font used to measure the superscript.
        /// </summary>
        public int GetState_SuperscriptFontId()
        {
            return GetSuperscriptFontIdInternal(GetState_FontId());
        }

        /// <summary>
        /// Text '=Name' makes Name the parameter to look up in the enclosing containers, and that
        /// parameter's own superscript is returned. When there is no formula or no such parameter,
        /// the stored superscriptString is used.
        /// </summary>
        public string GetState_SuperscriptString()
        {
            // Reached when a parameter found through the formula leads back to this label;
            // returning the stored string ends the cycle.
            if (isSuperscriptStringBeingCalculated)
            {
                return superscriptString; //oopsie... we are in loop!
            }

            // Reset in finally, so an exception from the lookup or from the other parameter does
            // not leave the guard on for later calls.
            isSuperscriptStringBeingCalculated = true;

            try
            {
                var parameterName = GetState_Formula();

                if (parameterName.Length!=0)
                {
                    var parameter = GetState_ParameterByNameInContainer(parameterName);

                    if (parameter != null)
                    {
                        return parameter.GetState_SuperscriptString();
                    }
                }

                return superscriptString;
            }
            finally
            {
                isSuperscriptStringBeingCalculated = false;
            }
        }

        public TRotationBy90 GetState_Orientation()
        {
            return DataObject.GetOrientation();
        }

        public int GetState_XSize()
        {
            return xSize;
        }

        public int GetState_YSize()
        {
            return ySize;
        }

        public TTextJustification GetState_Justification()
        {
            return DataObject.GetJustification();
        }

        /// <summary>
        /// An active override wins even when it is empty. Otherwise the text is evaluated, and the
        /// special-strings preference decides the evaluation flag.
        /// </summary>
        public virtual String GetState_DisplayString()
        {
            if (isDisplayStringOverridden)
            {
                return overrideDisplayString;
            }

            var replaceSpecialStrings = Preferences.Preferences.Instance.Get_ConvertSpecialStrings();

            return GetState_CalculatedValue(replaceSpecialStrings);
        }

        /// <summary>
        /// Virtual, and SetState_xSizeySize measures with the value returned here, so an override
        /// in a derived type changes the measured size.
        /// </summary>
        public virtual int GetState_DisplayFontId()
        {
            return GetState_FontId();
        }

        public virtual UInt32 GetState_DisplayColor()
        {
            return GetState_Color();
        }

        /// <summary>
        /// Returns the text after a leading '=', or empty when the label text is not a formula.
        /// </summary>
        public string GetState_Formula()
        {
            return GetState_FormulaFromText(DataObject.GetText());
        }

        public virtual string GetState_CalculatedValueString()
        {
            return GetState_CalculatedValueStringInternal();
        }

        /// <summary>
        /// The object id comes from GetState_ObjectId, so derived types pick their own branch.
        /// Parameters use the designator preference and net labels the net-label preference. A
        /// plain label qualifies only when its formula names the sheet-number or document-number
        /// system parameter. Every other case returns false.
        /// </summary>
        public bool CanDisplaySuperScript()
        {
            var objId = GetState_ObjectId();

            if (objId == TObjectId.eParameter)
            {
                var superscriptMode = Preferences.Preferences.Instance.Get_SuperscriptDesignator();

                return CanDisplaySuperScriptString(superscriptMode, GetState_DisplayString(), GetState_SuperScriptDisplayString());

            }
            if (objId == TObjectId.eNetLabel)
            {
                var superscriptMode = Preferences.Preferences.Instance.Get_SuperscriptNetLabel();

                return CanDisplaySuperScriptString(superscriptMode, GetState_DisplayString(), GetState_SuperScriptDisplayString());

            }

            var formula = GetState_Formula();
            // Formula names are compared with system parameter names ignoring case, so a formula
            // that differs from the stored name only in letter case still counts.
            var sheetNumberVariableName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_SheetNum];

            if ((objId == TObjectId.eLabel) && (string.Equals(formula, sheetNumberVariableName, StringComparison.OrdinalIgnoreCase)))
            {
                    var superscriptMode = Preferences.Preferences.Instance.Get_SuperscriptSheetNumber();

                    return CanDisplaySuperScriptString(superscriptMode, GetState_DisplayString(), GetState_SuperScriptDisplayString());
            }

            var docNumberVariableName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocNum];

            if ((objId == TObjectId.eLabel) && (string.Equals(formula, docNumberVariableName, StringComparison.OrdinalIgnoreCase)))
            {
                var superscriptMode = Preferences.Preferences.Instance.Get_SuperscriptDocumentNumber();

                return CanDisplaySuperScriptString(superscriptMode, GetState_DisplayString(), GetState_SuperScriptDisplayString());
            }

            return false;
        }

        /// <summary>
        /// Always evaluates with the flag set to true, so it ignores both the override and the
        /// special-strings preference that GetState_DisplayString honours.
        /// </summary>
        public virtual string GetState_SimpleCalculatedString()
        {
            return GetState_CalculatedValue(true);
        }

        public String GetState_OverrideDisplayString()
        {
            return overrideDisplayString;
        }

        public Boolean GetState_IsMirrored()
        {
            return DataObject.GetIsMirrored();
        }

        /// <summary>
        /// The drawn orientation can differ from the stored one depending on the 'display strings
        /// as rotated' preference; the data object works it out.
        /// </summary>
        public TRotationBy90 GetState_DrawOrientation()
        {
            var displayStringsAsRotated = Preferences.Preferences.Instance.Get_DisplayStringsAsRotated();

            return DataObject.GetDisplayOrientation(displayStringsAsRotated);
        }

        /// <summary>
        /// Reduces the superscript to its first entry and adds ', ...' when a non-empty second
        /// entry follows. Trace: '3, B, x' gives number '3' and letter ' B', so the result is '3,
        /// ...'. The value '3' alone gives '3'. The value ', B' has an empty first entry and gives
        /// an empty result.
        /// </summary>
        public string GetState_SuperScriptDisplayString()
        {
            var superScript = GetState_SuperscriptString();

            string number;
            string letter = null;

            // The separator is the two characters comma and space; a comma without a following
            // space does not split.
            var index = superScript.IndexOf(", ", StringComparison.OrdinalIgnoreCase);

            if (index < 0)
            {
                number = superScript;
                letter = String.Empty;
            }
            else
            {
                number = superScript.Substring(0, index);
                // Skipping index + 1 drops only the comma, so the remainder keeps its leading
                // space. A value ending in ', ' leaves a single space, which still counts as a
                // letter and produces ', ...'.
                superScript = superScript.Substring(index + 1);

                if (!String.IsNullOrEmpty(superScript))
                {
                    index = superScript.IndexOf(", ", StringComparison.OrdinalIgnoreCase);

                    if (index < 0)
                    {
                        letter = superScript;
                    }
                    else
                    {
                        letter = superScript.Substring(0, index);
                    }
                }
            }

            // The letter itself is never shown; it only causes the ellipsis, and nothing is shown
            // without a first entry.
            var result = String.Empty;

            if (!String.IsNullOrEmpty(number))
            {
                result = number;

                if (!String.IsNullOrEmpty(letter)&&!String.IsNullOrEmpty(result))
                {
                    result += ", ...";
                }
            }

            return result;
        }

        public String GetState_Url()
        {
            return DataObject.GetUrl();
        }

        /// <summary>
        /// Null becomes empty. An unchanged value returns early, so font and colour are restyled
        /// only when the URL actually changes.
        /// </summary>
        public void SetState_Url(String value)
        {
            if(value==null)
            {
                value = String.Empty;
            }

            if (String.Equals(DataObject.GetUrl(), value))
            {
                return;
            }

            DataObject.SetUrl(value);

            // Restyling comes after the store because ChangeFontToHyperlinkStyle decides on
            // underlining from the URL now in DataObject.
            ChangeFontToHyperlinkStyle();

            InvalidateTextRect();
        }

        /// <summary>
        /// Rebuilds the current font with underlining on exactly when a URL is present, then
        /// switches to that font's id through SetState_FontId, which invalidates on a change. The
        /// colour is then set to the fixed value 0x800000, both when a URL is added and when one is
        /// removed.
        /// </summary>
        public void ChangeFontToHyperlinkStyle()
        {
            if (!CanHyperlink())
            {
                return;
            }

            var font = new FontDetails(DataObject.GetFontID())
                       {
                           Underline = IsHyperlink()
                       };

            SetState_FontId(font.Id);
            SetState_Color(0x800000u);
        }

        public bool GetState_IsMouseOver()
        {
            return isMouseOver;
        }

        public bool GetState_IsDisplayStringOverridden()
        {
            return isDisplayStringOverridden;
        }

        /// <summary>
        /// Evaluates with formulas on regardless of preferences; an active override is returned as
        /// stored, without evaluation.
        /// </summary>
        private string GetState_CalculatedValueStringInternal()
        {
            if (!isDisplayStringOverridden)
            {
                return GetState_CalculatedValue(true);
            }
            return overrideDisplayString;
        }

        /// <summary>
        /// The data object picks a font id that suits the current orientation, using the 'display
        /// strings as rotated' preference. This is called after rotation, after import and after
        /// the properties dialog.
        /// </summary>
        public void UpDateFontFromOrientation()
        {
            var displayStringsAsRotated = Preferences.Preferences.Instance.Get_DisplayStringsAsRotated();

            DataObject.UpdateFontIDFromOrientation(displayStringsAsRotated);
        }

        /// <summary>
        /// Copies only the font, both colours and the orientation; text, justification, mirroring
        /// and URL are not transferred.
        /// </summary>
        public virtual void CopyTo_DisplayAttributes(ILabel l)
        {
            l.SetState_FontId(DataObject.GetFontID());
            l.SetState_Color(this.GetState_Color());
            l.SetState_AreaColor(this.GetState_AreaColor());
            l.SetState_Orientation(this.GetState_Orientation());
        }

        /// <summary>
        /// Stores the fallback that GetState_SuperscriptString returns when no parameter answers;
        /// null is kept as empty.
        /// </summary>
        public void SetState_SuperscriptString(string s)
        {
            superscriptString = s ?? String.Empty;
        }

        /// <summary>
        /// Derived types return false to opt out of text-driven URLs and hyperlink styling in
        /// SetState_Text and ChangeFontToHyperlinkStyle.
        /// </summary>
        protected virtual bool CanHyperlink()
        {
            return true;
        }

        /// <summary>
        /// The base copies shared state; here the fields that exist only in this class are copied,
        /// because they are not in DataObject. isMouseOver keeps the target's own value. A target
        /// that is not a SchLabel receives only the base copy.
        /// </summary>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            var result = container as SchLabel;

            if (result != null)
            {
                result.overrideDisplayString = overrideDisplayString;
                result.superscriptString = superscriptString;

                result.xSize = xSize;
                result.ySize = ySize;

                result.isDisplayStringOverridden = isDisplayStringOverridden;
            }
        }

        /// <summary>
        /// Measures the display string at the label's location with the display font. If a
        /// superscript exists and CanDisplaySuperScript allows it, the width grows by a fixed
        /// 200000 plus the superscript's width measured with the superscript font, while the height
        /// stays as measured. Example: a text width of 500000 and a superscript width of 300000
        /// give xSize 1000000.
        /// </summary>
        public override void SetState_xSizeySize()
        {
            // The size calculator is resolved from the IoC provider on each call.
            var rect = IoCProvider.Resolve<Melnotro.Sch.Interfaces.Objects.IStringSizeCalculator>().GetStringBounds(GetState_Location(), GetState_DisplayString(), GetState_DisplayFontId());

            xSize = MathHelper.AbsSafe(rect.Width());
            ySize = MathHelper.AbsSafe(rect.Height());

            // The empty check runs first, so labels without a superscript skip the preference
            // lookups in CanDisplaySuperScript.
            if (!String.IsNullOrEmpty(
                GetState_SuperscriptString()) && CanDisplaySuperScript())
            {
                var ssrect = IoCProvider.Resolve<Melnotro.Sch.Interfaces.Objects.IStringSizeCalculator>().GetStringBounds(GetState_Location(), GetState_SuperScriptDisplayString(), GetState_SuperscriptFontId());

                xSize += 200000;
                xSize += Math.Abs(ssrect.Width());
            }
        }

        public override TLocation GetState_CenterLocation()
        {
            return GetState_Location();
        }

        /// <summary>
        /// Sizes are re-measured on every call, so the rectangle reflects the current text, font
        /// and superscript. The location is treated as the corner or edge midpoint named by the
        /// justification, and orientation decides whether xSize runs horizontally or vertically. A
        /// justification outside the nine handled values yields a default rectangle.
        /// </summary>
        protected override TCoordRect CalculateBoundingRectangle()
        {
            SetState_xSizeySize();

            switch (DataObject.GetJustification())
            {
                case TTextJustification.eJustify_BottomLeft:
                    {
                        return GetStateBoundingRectangle_BottomLeft();
                    }
                case TTextJustification.eJustify_BottomCenter:
                    {
                        return GetStateBoundingRectangle_BottomCenter();
                    }
                case TTextJustification.eJustify_BottomRight:
                    {
                        return GetStateBoundingRectangle_BottomRight();
                    }
                case TTextJustification.eJustify_CenterLeft:
                    {
                        return GetStateBoundingRectangle_CenterLeft();
                    }
                case TTextJustification.eJustify_Center:
                    {
                        return GetStateBoundingRectangle_Center();
                    }
                case TTextJustification.eJustify_CenterRight:
                    {
                        return GetStateBoundingRectangle_CenterRight();
                    }
                case TTextJustification.eJustify_TopLeft:
                    {
                        return GetStateBoundingRectangle_TopLeft();
                    }
                case TTextJustification.eJustify_TopCenter:
                    {
                        return GetStateBoundingRectangle_TopCenter();
                    }
                case TTextJustification.eJustify_TopRight:
                    {
                        return GetStateBoundingRectangle_TopRight();
                    }
                default:
                    return default(TCoordRect);
            }
        }

        /// <summary>
        /// Identifies the label by what it shows, so an override or an evaluated formula value
        /// becomes the identifier.
        /// </summary>
        public override String GetState_IdentifierString()
        {
            return GetState_DisplayString();
        }

        /// <summary>
        /// Opens the properties panel as a modal dialog and reports true whatever the user did in
        /// it.
        /// </summary>
        public override Boolean Import_FromUser()
        {
            IPPUtils.ShowPropertiesPanelModalDialog((IGraphicalObject)this);

            return true;
        }

        /// <summary>
        /// Base defaults come first. Then the label-only strings are cleared and the size is taken
        /// from the per-unit default tables until real text is measured. The override flag is
        /// switched off, so the label shows its evaluated text.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, Boolean isNewObject, Boolean byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            overrideDisplayString = String.Empty;
            superscriptString = String.Empty;

            xSize = Rt_Schematic.Consts.cDefaultLabelXSize[unit];
            ySize = Rt_Schematic.Consts.cDefaultLabelYSize[unit];

            isDisplayStringOverridden = false;
        }

        /// <summary>
        /// Orientation is rotated before the font update because UpDateFontFromOrientation reads
        /// the new orientation. The location is rotated about centerLocation separately, and
        /// justification is left as it is, unlike in Mirror.
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            var currentOrientation = DataObject.GetOrientation();

            DataObject.SetOrientation(currentOrientation.RotateLeft(rotateBy));

            UpDateFontFromOrientation();

            TLocation loc = GetState_Location();

            loc = GeometryUtils.RotateLocation(centerLocation, rotateBy, loc);

            SetState_Location(loc);

            InvalidateTextRect();
        }

        /// <summary>
        /// Toggles mirroring and rewrites justification for the current orientation before handing
        /// axisLocation to the base Mirror.
        /// </summary>
        public override void Mirror(TLocation axisLocation)
        {
            DataObject.SetIsMirrored(!DataObject.GetIsMirrored());
            MirrorJustification();
            
            base.Mirror(axisLocation);
        }

        /// <summary>
        /// Labels holding a formula are left untouched, so an '=' reference is never turned into a
        /// different name. The text is written straight into DataObject, so unlike SetState_Text no
        /// URL is re-derived, and the sizes are refreshed only when the bounds are next computed.
        /// </summary>
        public override void IncrementString(String incStringA, String incStringB, Boolean removeLeadingZero)
        {
            incStringA = incStringA ?? String.Empty;
            incStringB = incStringB ?? String.Empty;

            if (!String.IsNullOrEmpty(GetState_Formula()))
            {
                return;
            }

            var labelText = DataObject.GetText();
            // GeneralStringInc changes labelText in place through ref, applying incStringA and the
            // leading-zero option.
            RtUtilEx.GeneralStringInc(ref labelText, incStringA, removeLeadingZero);
            DataObject.SetText(labelText);

            InvalidateTextRect();
        }

        /// <summary>
        /// The font is refreshed first, so the base post-processing runs with the
        /// orientation-matched font already set.
        /// </summary>
        public override void PostProcess_Import_FromUser()
        {
            UpDateFontFromOrientation();
            base.PostProcess_Import_FromUser();
        }

        /// <summary>
        /// The helper is called synchronously on the main context, and its result is returned to
        /// the caller.
        /// </summary>
        protected String GetVcsRevisionString()
        {
            return ContextSwitcher
                .MainContextSync(() => SchDataModel.Instance.Helper.TLabel_GetVcsRevisionString((ISch_Label)this));
        }

        /// <summary>
        /// Walks up from the immediate container, taking the original container whenever a level
        /// has no container. It stops at the first component or when no owner is left, so null
        /// means the label belongs to no component.
        /// </summary>
        public ISchComponent GetOwnerComponent()
        {
            var owner = Container as IBasicContainer;
            while (owner != null && !(owner is ISchComponent))
            {
                owner = owner.GetState_Container() ?? owner.GetState_OriginalContainer();
            }

            return owner as ISchComponent;
        }

        /// <summary>
        /// Falls back to '*' both when there is no owner component and when the component's
        /// description is null.
        /// </summary>
        public String GetOwnerDescription()
        {
            return GetOwnerComponent()?.GetState_ComponentDescription() ?? "*";
        }

        /// <summary>
        /// Adds the six DataObject properties to the base list in a fixed order; label-only fields
        /// such as the override string and superscript are not part of the hash.
        /// </summary>
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "Orientation", DataObject.GetOrientation());
            this.AddFieldToHash(parameters, "Justification", DataObject.GetJustification());
            this.AddFieldToHash(parameters, "IsMirrored", DataObject.GetIsMirrored());
            this.AddFieldToHash(parameters, "Text", DataObject.GetText());
            this.AddFieldToHash(parameters, "Url", DataObject.GetUrl());
            this.AddFieldToHash(parameters, "FontId", DataObject.GetFontID());
        }

        /// <summary>
        /// CanDisplaySuperScript branches on this value, so a derived type's id decides which
        /// superscript preference applies to it.
        /// </summary>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eLabel;
        }

        /// <summary>
        /// For eSchDoc files only, the stored formula text becomes label text. Four dotted keywords
        /// map to '=' plus the matching system parameter name. Any other dotted keyword becomes '='
        /// plus the rest in lower case, and other text is kept as is. Example: '.TITLE' becomes
        /// '=title'. Going through SetState_Text also re-derives the URL and re-measures.
        /// </summary>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            var version = schDataEvent.GetVersion();

            if (version == RT_SchDataModel.TFileFormatVersion.eSchDoc)
            {
                string text ;

                var formulaText = DataObject.GetFormulaText();
                if (String.Equals(formulaText, ".DATE", StringComparison.OrdinalIgnoreCase))
                {
                    text = '='+RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Date];
                }
                else if (String.Equals(formulaText, ".TIME", StringComparison.OrdinalIgnoreCase))
                {
                    text = '=' + RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Time];
                }
                else if (String.Equals(formulaText, ".DOC_FILE_NAME", StringComparison.OrdinalIgnoreCase))
                { 
                    text = '=' + RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocFullPath];
                }
                else if (String.Equals(formulaText, ".DOC_FILE_NAME_NO_PATH", StringComparison.OrdinalIgnoreCase))
                {
                    text =  '=' + RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocName];
                }
                else if (!String.IsNullOrEmpty(formulaText) && formulaText.StartsWith("."))
                {
                    // Lower case does not affect the comparisons in this class, which match
                    // formula names against system parameter names ignoring case.
                    text = '=' + (formulaText.Substring(1)).ToLower();
                }
                else
                {
                    text = formulaText;
                }


                SetState_Text(text);
            }
            

            // Fonts are refreshed for both eSchDoc and FFV_V4 files, after any text conversion
            // above.
            if ((version == RT_SchDataModel.TFileFormatVersion.eSchDoc) || (version == RT_SchDataModel.TFileFormatVersion.FFV_V4))
            {
                UpDateFontFromOrientation();
            }
        }

        /// <summary>
        /// Reverses the import mapping for eSchDoc. A formula naming one of the listed system
        /// parameters, ignoring case, is stored as its dotted keyword. Example: '.TITLE' read on
        /// import returns as '.TITLE' only if 'title' matches the Title system parameter name
        /// ignoring case.
        /// </summary>
        public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleBeforeExportEvent(schDataEvent);

            var version = schDataEvent.GetVersion();

            if (version == RT_SchDataModel.TFileFormatVersion.eSchDoc)
            {
                string formula = GetState_Formula();
                if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Date], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".DATE");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Time], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".TIME");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocFullPath], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".DOC_FILE_NAME");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocName], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".DOC_FILE_NAME_NO_PATH");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_CompanyName], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".ORGANIZATION");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Address1], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".ADDRESS1");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Address2], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".ADDRESS2");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Address3], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".ADDRESS3");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Address4], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".ADDRESS4");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Title], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".TITLE");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocNum], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".DOCUMENTNUMBER");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Revision], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".REVISION");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_SheetNum], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".SHEETNUMBER");
                }
                else if (String.Equals(formula, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_SheetCount], StringComparison.OrdinalIgnoreCase))
                {
                    DataObject.SetFormulaText(".SHEETTOTAL");
                }
                else
                {
                    // Plain text and formulas naming other parameters are exported as the full
                    // label text, including any leading '='.
                    DataObject.SetFormulaText(GetState_Text());
                }
            }
        }

        /// <summary>
        /// Examples: '=Title' gives 'Title', while '=' gives empty. 'Title' and null also give
        /// empty.
        /// </summary>
        public string GetState_FormulaFromText(string text)
        {
            if (String.IsNullOrEmpty(text) || !text.StartsWith("="))
            {
                return String.Empty;
            }

            return text.Substring(1);
        }

        /// <summary>
        /// Mirroring flips only the horizontal reading of the text. At 0 and 180 degrees left and
        /// right swap, at 90 and 270 degrees top and bottom swap, and a centred position on the
        /// swapped axis stays as it is. The helpers read the current orientation, and an unlisted
        /// justification is left unchanged.
        /// </summary>
        private void MirrorJustification()
        {
            switch (DataObject.GetJustification())
            {
                case TTextJustification.eJustify_BottomLeft:
                    {
                        MirrorJustification_BottomLeft();
                        break;
                    }
                case TTextJustification.eJustify_BottomCenter:
                    {
                        MirrorJustification_BottomCenter();
                        break;
                    }
                case TTextJustification.eJustify_BottomRight:
                    {
                        MirrorJustification_BottomRight();
                        break;
                    }
                case TTextJustification.eJustify_CenterLeft:
                    {
                        MirrorJustification_CenterLeft();
                        break;
                    }
                case TTextJustification.eJustify_Center:
                    {
                        MirrorJustification_Center();
                        break;
                    }
                case TTextJustification.eJustify_CenterRight:
                    {
                        MirrorJustification_CenterRight();
                        break;
                    }
                case TTextJustification.eJustify_TopLeft:
                    {
                        MirrorJustification_TopLeft();
                        break;
                    }
                case TTextJustification.eJustify_TopCenter:
                    {
                        MirrorJustification_TopCenter();
                        break;
                    }
                case TTextJustification.eJustify_TopRight:
                    {
                        MirrorJustification_TopRight();
                        break;
                    }
            }
        }

        /// <summary>
        /// Example: BottomLeft becomes BottomRight at 0 or 180 degrees and TopLeft at 90 or 270. An
        /// orientation other than the three named cases is handled like 0.
        /// </summary>
        private void MirrorJustification_BottomLeft()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopLeft);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomRight);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopLeft);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomRight);
                        break;
                    }
            }
        }

        /// <summary>
        /// Already centred horizontally, so it stays BottomCenter at 0 and 180 degrees and becomes
        /// TopCenter at 90 and 270.
        /// </summary>
        private void MirrorJustification_BottomCenter()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopCenter);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomCenter);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopCenter);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomCenter);
                        break;
                    }
            }
        }

        /// <summary>
        /// Becomes BottomLeft at 0 or 180 degrees and TopRight at 90 or 270.
        /// </summary>
        private void MirrorJustification_BottomRight()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopRight);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomLeft);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopRight);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomLeft);
                        break;
                    }
            }
        }

        /// <summary>
        /// Already centred vertically, so it stays CenterLeft at 90 and 270 degrees and becomes
        /// CenterRight at 0 and 180.
        /// </summary>
        private void MirrorJustification_CenterLeft()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterLeft);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterRight);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterLeft);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterRight);
                        break;
                    }
            }
        }

        private void MirrorJustification_Center()
        {
        }

        /// <summary>
        /// Mirror image of the CenterLeft table: CenterLeft at 0 or 180 degrees, unchanged at 90 or
        /// 270.
        /// </summary>
        private void MirrorJustification_CenterRight()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterRight);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterLeft);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterRight);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_CenterLeft);
                        break;
                    }
            }
        }

        /// <summary>
        /// Becomes TopRight at 0 or 180 degrees and BottomLeft at 90 or 270.
        /// </summary>
        private void MirrorJustification_TopLeft()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomLeft);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopRight);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomLeft);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopRight);
                        break;
                    }
            }
        }

        /// <summary>
        /// Stays TopCenter at 0 and 180 degrees and becomes BottomCenter at 90 and 270.
        /// </summary>
        private void MirrorJustification_TopCenter()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomCenter);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopCenter);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomCenter);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopCenter);
                        break;
                    }
            }
        }

        /// <summary>
        /// Becomes TopLeft at 0 or 180 degrees and BottomRight at 90 or 270.
        /// </summary>
        private void MirrorJustification_TopRight()
        {
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomRight);
                        break;
                    }
                case TRotationBy90.eRotate180:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopLeft);
                        break;
                    }
                case TRotationBy90.eRotate270:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_BottomRight);
                        break;
                    }
                default:
                    {
                        DataObject.SetJustification(TTextJustification.eJustify_TopLeft);
                        break;
                    }
            }
        }

        /// <summary>
        /// The location is the bottom-left corner in reading direction. Example at 0 degrees with
        /// location (100, 200), xSize 50 and ySize 10: Left 100, Bottom 200, Right 150, Top 210. At
        /// 90 degrees the same label gives Left 90, Bottom 200, Right 100, Top 250.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_BottomLeft()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X - ySize;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + xSize;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        // BL' -> TR
                        result.Left = GetState_Location().X - xSize;
                        result.Bottom = GetState_Location().Y - ySize;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - xSize;
                        result.Right = GetState_Location().X + ySize;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + xSize;
                        result.Top = GetState_Location().Y + ySize;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the midpoint of the baseline edge. Halves use integer division, so an
        /// odd xSize loses one unit: xSize 51 spans 25 on each side, 50 in total.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_BottomCenter()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X - ySize;
                        result.Bottom = GetState_Location().Y - xSize / 2;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + xSize / 2;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X - xSize / 2;
                        result.Bottom = GetState_Location().Y - ySize;
                        result.Right = GetState_Location().X + xSize / 2;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - xSize / 2;
                        result.Right = GetState_Location().X + ySize;
                        result.Top = GetState_Location().Y + xSize / 2;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X - xSize / 2;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + xSize / 2;
                        result.Top = GetState_Location().Y + ySize;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the bottom-right corner in reading direction, so at 180 degrees the box
        /// extends right of and below it.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_BottomRight()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X - ySize;
                        result.Bottom = GetState_Location().Y - xSize;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - ySize;
                        result.Right = GetState_Location().X + xSize;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + ySize;
                        result.Top = GetState_Location().Y + xSize;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X - xSize;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + ySize;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the midpoint of the left edge, with ySize split in half across the
        /// reading direction.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_CenterLeft()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X - ySize / 2;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + ySize / 2;
                        result.Top = GetState_Location().Y + xSize;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X - xSize;
                        result.Bottom = GetState_Location().Y - ySize / 2;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + ySize / 2;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X - ySize / 2;
                        result.Bottom = GetState_Location().Y - xSize;
                        result.Right = GetState_Location().X + ySize / 2;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - ySize / 2;
                        result.Right = GetState_Location().X + xSize;
                        result.Top = GetState_Location().Y + ySize / 2;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the centre, so 0 and 180 degrees give the same box, and so do 90 and 270
        /// with the extents swapped.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_Center()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X - ySize / 2;
                        result.Bottom = GetState_Location().Y - xSize / 2;
                        result.Right = GetState_Location().X + ySize / 2;
                        result.Top = GetState_Location().Y + xSize / 2;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X - xSize / 2;
                        result.Bottom = GetState_Location().Y - ySize / 2;
                        result.Right = GetState_Location().X + xSize / 2;
                        result.Top = GetState_Location().Y + ySize / 2;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X - ySize / 2;
                        result.Bottom = GetState_Location().Y - xSize / 2;
                        result.Right = GetState_Location().X + ySize / 2;
                        result.Top = GetState_Location().Y + xSize / 2;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X - xSize / 2;
                        result.Bottom = GetState_Location().Y - ySize / 2;
                        result.Right = GetState_Location().X + xSize / 2;
                        result.Top = GetState_Location().Y + ySize / 2;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the midpoint of the right edge, so at 0 degrees the box extends left of
        /// it.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_CenterRight()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X - ySize / 2;
                        result.Bottom = GetState_Location().Y - xSize;
                        result.Right = GetState_Location().X + ySize / 2;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - ySize / 2;
                        result.Right = GetState_Location().X + xSize;
                        result.Top = GetState_Location().Y + ySize / 2;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X - ySize / 2;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + ySize / 2;
                        result.Top = GetState_Location().Y + xSize;
                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X - xSize;
                        result.Bottom = GetState_Location().Y - ySize / 2;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + ySize / 2;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the top-left corner in reading direction, so at 0 degrees the box hangs
        /// below and to the right of it.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_TopLeft()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + ySize;
                        result.Top = GetState_Location().Y + xSize;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X - xSize;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + ySize;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X - ySize;
                        result.Bottom = GetState_Location().Y - xSize;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - ySize;
                        result.Right = GetState_Location().X + xSize;
                        result.Top = GetState_Location().Y;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the midpoint of the top edge, using the same integer halving of xSize as
        /// BottomCenter.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_TopCenter()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                    case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - xSize / 2;
                        result.Right = GetState_Location().X + ySize;
                        result.Top = GetState_Location().Y + xSize / 2;
                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X - xSize / 2;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + xSize / 2;
                        result.Top = GetState_Location().Y + ySize;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X - ySize;
                        result.Bottom = GetState_Location().Y - xSize / 2;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + xSize / 2;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X - xSize / 2;
                        result.Bottom = GetState_Location().Y - ySize;
                        result.Right = GetState_Location().X + xSize / 2;
                        result.Top = GetState_Location().Y;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The location is the top-right corner in reading direction, so at 0 degrees the box lies
        /// left of and below it.
        /// </summary>
        private TCoordRect GetStateBoundingRectangle_TopRight()
        {
            var result = new TCoordRect();

            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y - xSize;
                        result.Right = GetState_Location().X + ySize;
                        result.Top = GetState_Location().Y;

                        break;
                    }

                case TRotationBy90.eRotate180:
                    {
                        result.Left = GetState_Location().X;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X + xSize;
                        result.Top = GetState_Location().Y + ySize;

                        break;
                    }

                case TRotationBy90.eRotate270:
                    {
                        result.Left = GetState_Location().X - ySize;
                        result.Bottom = GetState_Location().Y;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y + xSize;

                        break;
                    }

                default:
                    {
                        result.Left = GetState_Location().X - xSize;
                        result.Bottom = GetState_Location().Y - ySize;
                        result.Right = GetState_Location().X;
                        result.Top = GetState_Location().Y;

                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Unlike GetOwnerComponent, this looks only one level up: the container, or the original
        /// container when the container is not an IBasicContainer. The fallback text is returned
        /// when that owner is not a component or has no current 'PCBLIB' model.
        /// </summary>
        public string GetOwnerComponentCurrentFootprint()
        {
            var footprint = "No Footprint Defined";

            var owner = (Container as IBasicContainer ?? GetState_OriginalContainer()) as ISchComponent;
            if (owner != null)
            {
                var implementation = owner.GetState_ImplementationCurrentByModelType("PCBLIB");
                if (implementation != null)
                {
                    footprint = implementation.GetState_ModelName();
                    
                }
            }

            return footprint;
        }

        /// <summary>
        /// A label counts as a hyperlink exactly when its URL is non-empty, and
        /// ChangeFontToHyperlinkStyle underlines on that basis.
        /// </summary>
        private Boolean IsHyperlink()
        {
            return !String.IsNullOrEmpty(DataObject.GetUrl());
        }

        /// <summary>
        /// With an evaluator from the owner document, the label is evaluated and the owner
        /// component's description is passed along; that description is null without an owner. A
        /// null result becomes empty. Without an evaluator the raw text is used. When the 'replace
        /// empty value with name' preference is on, an empty result is replaced by the raw text, so
        /// an unresolved '=Name' still shows.
        /// </summary>
        private string GetState_CalculatedValue(bool evaluateFormula)
        {
            var evaluator = GetOwnerDocumentExt().GetParameterEvaluator();

            var calculatedValue = evaluator != null
                ? evaluator.Evaluate(this, evaluateFormula, GetOwnerComponent()?.GetState_ComponentDescription()) ?? String.Empty
                : DataObject.GetText();
            if (String.IsNullOrEmpty(calculatedValue) && Preferences.Preferences.Instance.Get_ReplaceEmptyValueWithName())
            {
                calculatedValue = DataObject.GetText();
            }

            return calculatedValue;
        }

        /// <summary>
        /// Starts at the label's container rather than the label itself and moves one level up per
        /// pass, using the original container where a level has none. The first ancestor that
        /// yields a parameter other than this label wins; null is returned once the chain runs out.
        /// </summary>
        private ISchParameter GetState_ParameterByNameInContainer(String paramName)
        {
            SchBasicContainer tmp = this;

            while (tmp != null)
            {
                var container = (SchBasicContainer)tmp.Container;
                tmp = container ?? (SchBasicContainer)tmp.GetState_OriginalContainer();

                // tmp becomes null when the chain ends; the null-conditional then yields null and
                // the loop exits.
                var result = tmp?.GetState_ParameterByName(paramName);

                //we should be prepared that some components are broken, so GetState_ParameterByName will return self
                if (result != null && result != this)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// eDisplaySuperscriptIfDifferent compares ignoring case. Example: display '3' with
        /// superscript '3' gives false, while 'U1' with '3' gives true. A mode not listed here also
        /// gives false.
        /// </summary>
        private bool CanDisplaySuperScriptString(TSuperscriptMode superscriptMode, string objectDisplayString, string superScriptString)
        {
            switch (superscriptMode)
            {
                case TSuperscriptMode.eDoNotDisplaySuperscript:return false;                    
                case TSuperscriptMode.eAlwaysDisplaySuperscript:return true;
                case TSuperscriptMode.eDisplaySuperscriptIfDifferent:
                    return !String.Equals(objectDisplayString, superScriptString, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }
    }
}
