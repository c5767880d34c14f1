/*
 * Converts a PSpice netlist template stored on a schematic component into a SIM simulation
 * implementation on that same component. Run takes the template from the constructor argument or
 * from the component's PSpiceTemplate parameter. ExtractModelParameters then rewrites @REFDES
 * tokens and %pin references into numbered pins and builds a pin map, and CreateModel fills the
 * SIM implementation. For a recognised SPICE prefix letter, a FillModelDetail_ method writes fixed
 * Kind, SubKind, Spice Prefix and Netlist parameters and carries the PSpice component parameters
 * over. Otherwise the rewritten template, the pin map and an optional model file link are stored.
 * All intermediate text lives in importer fields, so the call order inside Run matters.
 */
using System;
using System.Collections.Generic;

using DXP;
using RT_Importer;
using Rt_Schematic;
using rt_basic;
using RT_UIUtility;
using Melnotro.Importers;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Interface;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Dratatia.Utils;

namespace Melnotro.Importers.Dratatia
{
    /// <summary>
    /// Holds two container helpers used by the nested importer, the TPSpiceTemplateImporter class
    /// itself, and the string constants for the Kind and SubKind parameter names and values that
    /// the importer writes into SIM implementations.
    /// </summary>
    public static class PSpiceTemplateImport
    {

        /// <summary>
        /// GetOrCreateParameter.
        /// </summary>
        private static Rt_Schematic.ISch_Parameter GetOrCreateParameter(Rt_Schematic.ISch_BasicContainer aContainer, string aName)
        {
            // Returns the container's existing parameter with this name, so repeated calls with
            // one name update a single parameter instead of adding duplicates. Otherwise a new
            // parameter is built through the global schematic server's factory, named, hidden and
            // added to the container. Null is returned only when the factory does not yield an
            // ISch_Parameter, and every caller in this class tests for null before using the
            // result.
            Rt_Schematic.ISch_Parameter lResult = aContainer.GetState_SchParameterByName(aName);
            if (lResult == null)
            {
                Rt_Schematic.TObjectId lParameterType = Rt_Schematic.TObjectId.eParameter;
                Rt_Schematic.TObjectCreationMode lCreationMode = Rt_Schematic.TObjectCreationMode.eCreationMode_InsideSchServer;
                Rt_Schematic.ISch_GlobalSchServer lSchGlobalService = SCH.GlobalVars.SchServer;
                // The 'as' cast gives null instead of throwing when the factory returns some other
                // object type, and the next test turns that into a null result.
                Rt_Schematic.ISch_Parameter lParameter = lSchGlobalService.SchObjectFactory(lParameterType, lCreationMode) as Rt_Schematic.ISch_Parameter;
                if (lParameter == null)
                {
                    return null;
                }
                else
                {
                    lResult = lParameter;
                    lResult.SetState_Name(aName);
                    // New parameters start hidden, and none of the callers here unhides them. The
                    // name is set before AddSchObject, so the container only ever holds an
                    // already-named parameter.
                    lResult.SetState_IsHidden(true);
                    aContainer.AddSchObject(lResult);
                }
            }
            return lResult;
        }

        /// <summary>
        /// ParameterValueByName.
        /// </summary>
        private static string ParameterValueByName(Rt_Schematic.ISch_BasicContainer aContainer, string aName)
        {
            Rt_Schematic.ISch_Parameter lParameter;
            // Walks every parameter under the container at all iteration levels, not just the top
            // level. It returns the text of the first one whose name matches aName by
            // StringUtils.SameText, or an empty string when none does; Run treats that empty
            // result the same as a missing template.
            string lResult = "";
            bool lFound = false;
            Rt_Schematic.ISch_Iterator lIterator = aContainer.SchIterator_Create();
            try
            {
                // The object-set filter limits the iterator to parameter objects, which is what
                // makes the direct casts to ISch_Parameter inside the loop valid.
                Rt_Schematic.TObjectSet lObjectSet = new Rt_Schematic.TObjectSet(new Rt_Schematic.TObjectId[] { Rt_Schematic.TObjectId.eParameter });
                lIterator.AddFilter_ObjectSet(ref lObjectSet);
                lIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateAllLevels);
                lParameter = (Rt_Schematic.ISch_Parameter)lIterator.FirstSchObject();
                // lFound ends the loop after the first match, so later parameters with the same
                // name are ignored. The iterator still advances once more before the condition is
                // checked again.
                while (lParameter != null && !lFound)
                {
                    if (StringUtils.SameText(lParameter.GetState_Name(), aName))
                    {
                        lResult = lParameter.GetState_Text();
                        lFound = true;
                    }
                    lParameter = (Rt_Schematic.ISch_Parameter)lIterator.NextSchObject();
                }
            }
            finally
            {
                // The iterator is destroyed in finally, so it is released even when a cast or a
                // parameter call inside the loop throws.
                aContainer.SchIterator_Destroy(ref lIterator);
            }
            return lResult;
        }

        
        /// <summary>
        /// TPSpiceTemplateImporter.
        /// </summary>
        public class TPSpiceTemplateImporter
        {
            /// <summary>
            /// Raw PSpice template text. When it is constructed with null or empty text, Run fills
            /// it from the component's PSpiceTemplate parameter. Its first character becomes the
            /// SPICE prefix.
            /// </summary>
            private string fPSpiceTemplate = "";
            private RT_Importer.ILogSection fLogSection = null;
            /// <summary>
            /// Component being converted. Its pins supply designators for the pin map, and its
            /// parameters and comment are renamed, copied or rewritten during CreateModel.
            /// </summary>
            private Rt_Schematic.ISch_Component fSchComponent = null;
            /// <summary>
            /// SIM implementation chosen or added by CreateModel. It stays null until then, and
            /// every FillModelDetail_ method and FillModelParameByCompParam return false while it
            /// is null.
            /// </summary>
            private Rt_Schematic.ISch_Implementation fModel = null;
            private string fModelName = "";
            /// <summary>
            /// File path linked as PSpice model data, used only on the generic path and only when
            /// it is not empty.
            /// </summary>
            private string fModelPath = "";
            /// <summary>
            /// Pin map text such as "(3:1),(2:2)" built by GetModelMapAndTranslatePinNames. It is
            /// stored on the implementation only when no FillModelDetail_ method reported success.
            /// </summary>
            private string fModelMap = "";
            private string fNetlistTemplate = "";
            /// <summary>
            /// First character of the raw template, used as the SPICE element letter that picks a
            /// FillModelDetail_ method and, on the generic path, as the Spice Prefix value.
            /// </summary>
            private string fSpicePrefix = "";

            private bool fUsesValueParam = false;

            /// <summary>
            /// Supplied by the caller. When it is true, CreateModel skips every FillModelDetail_
            /// method and always takes the generic PSpice path.
            /// </summary>
            private bool fImplDefined = false;

            /// <summary>
            /// TPSpiceTemplateImporter.
            /// </summary>
            public TPSpiceTemplateImporter(string aPSpiceTemplate, Rt_Schematic.ISch_Component aSChComponent, string aModelName, string aModelPath, bool aImplDef, RT_Importer.ILogSection aLogSection)
            {
                // Only stores the arguments and resets derived state; no schematic object is
                // touched until Run is called. aLogSection may be null, because every log call in
                // this class tests it first.
                fLogSection = aLogSection;
                fPSpiceTemplate = aPSpiceTemplate;
                fSchComponent = aSChComponent;
                fModel = null;
                fModelName = aModelName;
                fModelPath = aModelPath;
                fModelMap = "";
                fNetlistTemplate = "";
                fSpicePrefix = "";
                fUsesValueParam = false;
                fImplDefined = aImplDef;
            }

            /// <summary>
            /// Run.
            /// </summary>
            public bool Run()
            {
                // Returns false when there is no component or no template can be found, and true
                // as soon as a template exists, whatever ExtractModelParameters and CreateModel
                // then do. CreateModel can still return early without writing anything, for
                // example when the model name is empty or "*".
                bool lResult = false;
                if (fSchComponent is null)
                {
                    return lResult;
                }

                if (string.IsNullOrEmpty(fPSpiceTemplate))
                {
                    // Falls back to the component's own PSpiceTemplate parameter, searched at
                    // every iteration level of the component.
                    fPSpiceTemplate = ParameterValueByName(fSchComponent, "PSpiceTemplate");
                }

                if (string.IsNullOrEmpty(fPSpiceTemplate))
                {
                    // This guard must come before ExtractModelParameters, which reads
                    // fPSpiceTemplate[0] and would throw on empty text.
                    return lResult;
                }

                lResult = true;
                // ExtractModelParameters must run first, because CreateModel reads the prefix, the
                // rewritten template, the pin map and fUsesValueParam that it produces.
                ExtractModelParameters();
                CreateModel();
                return lResult;
            }

            /// <summary>
            /// PinNameToSchPinList.
            /// </summary>
            private List<string> PinNameToSchPinList(string aPinName)
            {
                // Collects the designator of every component pin whose name matches aPinName by
                // StringUtils.SameText, so one template pin name can map to several physical pins.
                // An empty list means the name matched no pin; the caller logs that and leaves the
                // name unmapped.
                List<string> lResult = new List<string>();
                Rt_Schematic.ISch_Component lSchComponent = fSchComponent;
                List<Rt_Schematic.ISch_Pin> Pins = SchUtils.GetState_AllPins(lSchComponent);
                for (int i = 0, loopTo = Pins.Count - 1; i <= loopTo; i++)
                {
                    Rt_Schematic.ISch_Pin Pin = Pins[i];
                    if (StringUtils.SameText(Pin.GetState_Name(), aPinName))
                    {
                        lResult.Add(Pin.GetState_Designator());
                    }
                }
                return lResult;
            }


            /// <summary>
            /// TranslateParameterNames.
            /// </summary>
            private void TranslateParameterNames()
            {
                // The ^@REFDES replacement must run before the plain @REFDES one. In the other
                // order, ^@REFDES would already have become ^@DESIGNATOR and the first pattern
                // would never match. Example: "R^@REFDES %1 %2 @VALUE" becomes "R_@DESIGNATOR %1
                // %2 @VALUE". Both replacements ignore case.
                fNetlistTemplate = fNetlistTemplate.Replace("^@REFDES", "_@DESIGNATOR", StringComparison.InvariantCultureIgnoreCase);
                fNetlistTemplate = fNetlistTemplate.Replace("@REFDES", "@DESIGNATOR", StringComparison.InvariantCultureIgnoreCase);
                // IndexOf returns -1 when the text is absent, so adding 1 and testing > 0 is a
                // plain contains test on the upper-cased text. Any token that merely starts with
                // @VALUE also sets the flag.
                fUsesValueParam = fNetlistTemplate.ToUpperInvariant().IndexOf("@VALUE") + 1 > 0;
            }

            /// <summary>
            /// GetModelMapAndTranslatePinNames.
            /// </summary>
            private string GetModelMapAndTranslatePinNames()
            {
                List<string> schPins;
                string pinName = "";
                // Scans the template one character at a time and copies it back into
                // fNetlistTemplate, replacing each %name pin reference with a pin number. Numbers
                // are assigned in order of first appearance. The method returns the pin map as
                // comma-joined (designator:number) pairs. A reference runs from just after the %
                // to one of these delimiter characters, another %, or the end of the text.
                HashSet<char> Delims = CharSet.CreateInstance(' ', '\t', ',', '.', ';', '/', '|', '[', ']', '(', ')', '{', '}');
                // s keeps the original text, while fNetlistTemplate is cleared and rebuilt as the
                // output.
                string s = fNetlistTemplate;
                // pos is the scanner state. A value of 0 means outside a pin reference; otherwise
                // it is the 1-based index of the first character after the %.
                int pos = 0;
                fNetlistTemplate = "";
                string result = "";
                // pinNo counts distinct pin names seen, and processed holds those names in the
                // same order. As a result, a name's index in processed plus one equals the number
                // it was given.
                int pinNo = 0;
                List<string> processed = new List<string>();
                void ProcessPinName()
                {
                    // Called whenever a pin name ends. A repeated name reuses its earlier number
                    // and adds nothing to the map. For example, "%a %b %a" becomes "%1 %2 %1" when
                    // a and b both match pins.
                    int ix = CommonUtils.IndexOfIgnoreCase(processed, pinName);
                    if (ix >= 0)
                    {
                        fNetlistTemplate += (ix + 1).ToString();
                        return;
                    }
                    // The number is taken and the name recorded before the pin lookup. An
                    // unmatched name therefore still uses up a number, and the names after it are
                    // numbered one higher.
                    pinNo += 1;
                    processed.Add(pinName);
                    schPins = PinNameToSchPinList(pinName);
                    if (schPins.Count > 0)
                    {
                        for (int i = 0, loop = schPins.Count - 1; i <= loop; i++)
                        {
                            // Each matching pin adds one pair. Example: pins named c, b and e with
                            // designators 3, 2 and 1 turn the template "%c %b %e" into "%1 %2 %3"
                            // and the map into ",(3:1),(2:2),(1:3)"; the leading comma is removed
                            // at the end.
                            result += "," + "(" + schPins[i] + ":" + pinNo.ToString() + ")";
                        }
                        fNetlistTemplate += pinNo.ToString();
                    }
                    else
                    {
                        if (fLogSection is object)
                        {
                            // An unmatched name is only logged as information, under the
                            // component's library reference, and is copied back as written, so the
                            // netlist keeps the original %name.
                            fLogSection.AddLogText(TLogTextType.eLogTextInformation, $"Could not map PSpice template pin \"{pinName}\" on component \"{fSchComponent.GetState_LibReference()}\"");
                        }

                        fNetlistTemplate += pinName;
                    }
                }

                // i is 1-based, which is why the characters are read as s[i - 1] throughout the
                // loop.
                for (int i = 1, loop1 = s.Length; i <= loop1; i++)
                {
                    if (pos <= 0)
                    {
                        // The % itself is copied to the output by the statement after this block,
                        // so translated references keep their % marker, as in "%1".
                        if (s[i - 1] == '%')
                        {
                            // If % is the last character, pos points past the end and the loop
                            // finishes without processing any name.
                            pos = i + 1;
                            pinName = "";
                        }
                        fNetlistTemplate += char.ToString(s[i - 1]);
                    }
                    else if (pos == i)
                    {
                        // A % or a delimiter right after % ends the reference with no name. The
                        // character is copied and no pin is processed, so "%%" and "% " pass
                        // through unchanged.
                        if (s[i - 1] == '%' || Delims.Contains(s[i - 1]))
                        {
                            pos = 0;
                            fNetlistTemplate += char.ToString(s[i - 1]);
                        }
                        else
                        {
                            pinName = char.ToString(s[i - 1]);
                            // A one-character name at the very end of the text has no delimiter
                            // after it, so it has to be processed here.
                            if (i == s.Length)
                            {
                                ProcessPinName();
                            }
                        }
                    }
                    else if (pos > 0)
                    {
                        // A closing % after at least one name character means the sequence is not
                        // a pin reference. It is logged as unmapped, copied back whole (for
                        // example "%ab%" stays "%ab%"), and gets no number.
                        if (s[i - 1] == '%')
                        {
                            if (fLogSection is object)
                            {
                                fLogSection.AddLogText(TLogTextType.eLogTextInformation, $"Could not map PSpice template pin \"{pinName}\" on component \"{fSchComponent.GetState_LibReference()}\"");
                            }

                            fNetlistTemplate = fNetlistTemplate + pinName + char.ToString(s[i - 1]);
                            pos = 0;
                        }
                        else if (Delims.Contains(s[i - 1]))
                        {
                            // A delimiter closes the name. The pin is processed first so that its
                            // number is written before the delimiter in the output.
                            ProcessPinName();
                            fNetlistTemplate += char.ToString(s[i - 1]);
                            pos = 0;
                        }
                        else
                        {
                            pinName = pinName + char.ToString(s[i - 1]);
                            // As with the one-character case, a longer name that runs to the end
                            // of the text must be processed here because no delimiter follows it.
                            if (i == s.Length)
                            {
                                ProcessPinName();
                            }
                        }
                    }
                }

                // Every pair is written with a leading comma, so only the first character needs
                // removing. An empty map stays empty.
                if (!string.IsNullOrEmpty(result) && result[0] == ',')
                {
                    result = result.Remove(0, 1);
                }

                return result;
            }

            /// <summary>
            /// GetSimImplementation.
            /// </summary>
            private Rt_Schematic.ISch_Implementation GetSimImplementation()
            {
                // Reuses the first implementation whose model type matches SIM by
                // StringUtils.SameText and which is marked current. A SIM implementation that is
                // not current is passed over, and a new implementation is added instead.
                // CreateModel stops if the result is null.
                Rt_Schematic.ISch_Implementation lResult = null;
                List<Rt_Schematic.ISch_Implementation> Impls = SchUtils.GetState_AllImplementations(fSchComponent);
                for (int i = 0, loopTo = Impls.Count - 1; i <= loopTo; i++)
                {
                    Rt_Schematic.ISch_Implementation impl = Impls[i];
                    if (StringUtils.SameText(impl.GetState_ModelType(), "SIM") && impl.GetState_IsCurrent())
                    {
                        lResult = impl;
                        return lResult;
                    }
                }

                if (lResult is null)
                {
                    // Reached only when the loop found no match, because a match returns straight
                    // away.
                    lResult = fSchComponent.AddSchImplementation();
                }

                return lResult;
            }


            /// <summary>
            /// GetAdNetlistTemplate.
            /// </summary>
            private string GetAdNetlistTemplate()
            {
                // Drops the text before @DESIGNATOR when the template starts with the SPICE prefix
                // letter, so the stored netlist starts at @DESIGNATOR like the fixed netlists in
                // the FillModelDetail_ methods. Example: "R_@DESIGNATOR %1 %2 @VALUE" with prefix
                // R becomes "@DESIGNATOR %1 %2 @VALUE". Without @DESIGNATOR, or with a different
                // first letter, the text is returned unchanged.
                string lResult = fNetlistTemplate;
                int ix = fNetlistTemplate.ToUpperInvariant().IndexOf("@DESIGNATOR") + 1;
                // ix > 0 is evaluated first and implies the text is non-empty, so the [0] on the
                // template cannot run past the end. fSpicePrefix holds one character once
                // ExtractModelParameters has run. Both sides are upper-cased, so r and R match.
                if (ix > 0 && fNetlistTemplate.ToUpperInvariant()[0] == fSpicePrefix.ToUpperInvariant()[0])
                {
                    // ix is one more than the zero-based index, hence ix - 1 as the start of the
                    // kept text.
                    lResult = fNetlistTemplate.Substring(ix - 1);
                }

                return lResult;
            }

            /// <summary>
            /// ExtractModelParameters.
            /// </summary>
            private void ExtractModelParameters()
            {
                // The order matters. Names are translated on the copy before the pin scan rewrites
                // it, and the prefix is taken from the raw template. The pin scan both rewrites
                // fNetlistTemplate and returns the map. fPSpiceTemplate[0] cannot fail because Run
                // has already rejected empty text.
                fNetlistTemplate = fPSpiceTemplate;
                TranslateParameterNames();
                fSpicePrefix = char.ToString(fPSpiceTemplate[0]);
                fModelMap = GetModelMapAndTranslatePinNames();
            }

            /// <summary>
            /// CreateModel.
            /// </summary>
            private void CreateModel()
            {
                Rt_Schematic.ISch_Parameter lParameter;
                TLocation Loc = new TLocation();
                // Returns without touching the component when the model name is empty or exactly
                // "*". In that case no SIM implementation is added, and the Value handling at the
                // end is skipped too.
                if (string.IsNullOrEmpty(fModelName) || string.Equals(fModelName, "*"))
                {
                    return;
                }

                // fModel must be set before any FillModelDetail_ method runs, because each of them
                // returns false while it is null.
                fModel = GetSimImplementation();
                if (fModel is null)
                {
                    return;
                }

                // The model type and name are written on every path, including on an
                // implementation that was just added.
                fModel.SetState_ModelType("SIM");
                fModel.SetState_ModelName(fModelName);
                bool fFilled = false;
                if (!fImplDefined)
                {
                    // Matches the prefix letter in either case. A letter outside this list leaves
                    // fFilled false and falls through to the generic PSpice path. A fill method
                    // that returns false does the same; given a model, only
                    // FillModelDetail_CurrentSource does so, for a model name it does not list.
                    switch (fSpicePrefix[0])
                    {
                        case 'R':
                        case 'r':
                            {
                                fFilled = FillModelDetail_Resistor();
                                break;
                            }

                        case 'C':
                        case 'c':
                            {
                                fFilled = FillModelDetail_Capacitor();
                                break;
                            }

                        case 'L':
                        case 'l':
                            {
                                fFilled = FillModelDetail_Inductor();
                                break;
                            }

                        case 'I':
                        case 'i':
                            {
                                fFilled = FillModelDetail_CurrentSource(fModelName);
                                break;
                            }

                        case 'V':
                        case 'v':
                            {
                                fFilled = FillModelDetail_VoltageSource(fModelName);
                                break;
                            }

                        case 'E':
                        case 'e':
                            {
                                fFilled = FillModelDetail_VCVS(fModelName);
                                break;
                            }

                        case 'G':
                        case 'g':
                            {
                                fFilled = FillModelDetail_VCCS();
                                break;
                            }

                        case 'H':
                        case 'h':
                            {
                                fFilled = FillModelDetail_CCVS();
                                break;
                            }

                        case 'F':
                        case 'f':
                            {
                                fFilled = FillModelDetail_CCCS();
                                break;
                            }
                    }
                }

                if (fFilled)
                {
                    // A filled model is flagged as a database model and an integrated model and is
                    // made current. The generic path below sets none of these flags, so it does
                    // not mark the implementation current.
                    fModel.SetState_DatabaseModel(true);
                    fModel.SetState_IntegratedModel(true);
                    fModel.SetState_IsCurrent(true);
                }
                else
                {
                    // Generic path: stores the pin map built from the template, a Syntax parameter
                    // set to PSpice, the netlist trimmed by GetAdNetlistTemplate, and the prefix
                    // letter exactly as written in the template.
                    fModel.SetState_MapAsString(fModelMap);
                    lParameter = GetOrCreateParameter(fModel, "Syntax");
                    if (lParameter is object)
                    {
                        lParameter.SetState_Text("PSpice");
                    }

                    if (!string.IsNullOrEmpty(fNetlistTemplate))
                    {
                        lParameter = GetOrCreateParameter(fModel, "Netlist");
                        if (lParameter is object)
                        {
                            lParameter.SetState_Text(GetAdNetlistTemplate());
                        }
                    }

                    lParameter = GetOrCreateParameter(fModel, "Spice Prefix");
                    if (lParameter is object)
                    {
                        lParameter.SetState_Text(fSpicePrefix);
                    }

                    if (!string.IsNullOrEmpty(fModelPath))
                    {
                        // A model file is linked only when a path was given. Only in that case is
                        // the simulation support server asked to initialise the model from it.
                        fModel.AddDataFileLink(fModelName, fModelPath, "PSpice");
                        try
                        {
                            Rt_AdvSim.ISimSupportServerModule lSim = RtAdvSimUtils.GetSimSupportServer();
                            if (lSim is object)
                            {
                                // Initialisation runs only when the server object also implements
                                // IModelEditor4. Otherwise the link stays in place without
                                // initialisation.
                                if (lSim is RT_IntegratedLibrary.IModelEditor4)
                                {
                                    RT_IntegratedLibrary.IModelEditor4 lModelEditIntf = (RT_IntegratedLibrary.IModelEditor4)lSim;
                                    lModelEditIntf.InitModel(fModel, fSchComponent);
                                }
                            }
                        }
                        catch
                        {
                            // Any exception while fetching the server or initialising the model is
                            // caught and logged as information, so the Value handling below still
                            // runs. This message names the part by its designator text, whereas
                            // the pin messages use the library reference.
                            if (fLogSection is object)
                            {
                                fLogSection.AddLogText(TLogTextType.eLogTextInformation, $"Could not initialize model : \"{fModelName}\" for part \"{fSchComponent.GetState_SchDesignator().GetState_Text()}\"");
                            }
                        }
                    }
                }

                // When the PSpice template refers to @VALUE, the component comment's text and
                // display attributes are copied onto a Value parameter on the component, and the
                // comment text is then replaced by "=Value". A comment that is exactly "*" is left
                // alone.
                if (fUsesValueParam)
                {
                    // The parameter is fetched or created before the "*" test, so a Value
                    // parameter may be added even when nothing is copied into it. A newly created
                    // one stays hidden, because only the listed display attributes are copied.
                    lParameter = GetOrCreateParameter(fSchComponent, "Value");
                    if (!string.Equals(fSchComponent.GetState_SchComment().GetState_Text(), "*"))
                    {
                        if (lParameter is object)
                        {
                            lParameter.SetState_Text(fSchComponent.GetState_SchComment().GetState_Text());
                        }

                        if (lParameter is object)
                        {
                            lParameter.SetState_Autoposition(fSchComponent.GetState_SchComment().GetState_Autoposition());
                        }

                        if (lParameter is object)
                        {
                            lParameter.SetState_ShowName(fSchComponent.GetState_SchComment().GetState_ShowName());
                        }

                        // The location is copied through the local TLocation holding the comment's
                        // X and Y, so the Value parameter sits where the comment was.
                        Loc.X = fSchComponent.GetState_SchComment().GetState_Location().X;
                        Loc.Y = fSchComponent.GetState_SchComment().GetState_Location().Y;
                        if (lParameter is object)
                        {
                            lParameter.SetState_Location(Loc);
                        }

                        if (lParameter is object)
                        {
                            lParameter.SetState_Color(fSchComponent.GetState_SchComment().GetState_Color());
                        }

                        if (lParameter is object)
                        {
                            lParameter.SetState_FontId(fSchComponent.GetState_SchComment().GetState_FontId());
                        }

                        if (lParameter is object)
                        {
                            lParameter.SetState_Orientation(fSchComponent.GetState_SchComment().GetState_Orientation());
                        }

                        if (lParameter is object)
                        {
                            lParameter.SetState_Justification(fSchComponent.GetState_SchComment().GetState_Justification());
                        }

                        // This is done last, after every attribute has been read from the comment;
                        // setting it earlier would copy "=Value" into the parameter text at the
                        // first step.
                        fSchComponent.GetState_SchComment().SetState_Text("=Value");

                    }
                }
            }

            /// <summary>
            /// FillModelDetail_VoltageSource.
            /// </summary>
            private bool FillModelDetail_VoltageSource(string aModelName)
            {
                // Marks the model as a voltage source with prefix V, then picks SubKind, a fixed
                // netlist and parameter renames by model name; VDC and VSRC share one branch. With
                // justRename true, FillModelParameByCompParam renames the component's own PSpice
                // parameter, for example DC to Value. Returns true for every model name once the
                // component and model exist.
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindVoltageSource);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("V");
                }

                if (StringUtils.SameText(aModelName, "VDC") || StringUtils.SameText(aModelName, "VSRC"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindDCSource);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 @VALUE #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "Value", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "VAC"))
                {
                    // Same SubKind and netlist as VDC, but the AC magnitude is taken from the
                    // ACMAG parameter instead of AC.
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindDCSource);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 @VALUE #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "Value", true);
                    FillModelParameByCompParam("ACMAG", "AC Magnitude", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "VSIN"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindSinusoidal);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| SIN(?OFFSET/&OFFSET//0/ ?AMPLITUDE/&AMPLITUDE//1/ ?FREQUENCY/&FREQUENCY//1K/ ?DELAY/&DELAY//0/ ?\"DAMPING FACTOR\"/&\"DAMPING FACTOR\"//0/ &PHASE) #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    // Renames the PSpice sine parameters to the names that appear, upper-cased, in
                    // the netlist above, such as VAMPL to Amplitude and VOFF to Offset. Parameters
                    // that are missing or empty are skipped by FillModelParameByCompParam and left
                    // as they are.
                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("FREQ", "Frequency", true);
                    FillModelParameByCompParam("VAMPL", "Amplitude", true);
                    FillModelParameByCompParam("VOFF", "Offset", true);
                    FillModelParameByCompParam("PHASE", "Phase", true);
                    FillModelParameByCompParam("DF", "Damping Factor", true);
                    FillModelParameByCompParam("TD", "Delay", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "VPULSE"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindPulse);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| PULSE(?\"INITIAL VALUE\"/&\"INITIAL VALUE\"//0/ ?\"PULSED VALUE\"/&\"PULSED VALUE\"//5/ ?\"TIME DELAY\"/&\"TIME DELAY\"//0/ ?\"RISE TIME\"/&\"RISE TIME\"//4U/ ?\"FALL TIME\"/&\"FALL TIME\"//1U/ ?\"PULSE WIDTH\"/&\"PULSE WIDTH\"//0/ ?PERIOD/&PERIOD//5U/ &PHASE) #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    // V1 and V2 become Initial Value and Pulsed Value, and PER becomes Period,
                    // matching the names used inside the PULSE(...) part of the netlist.
                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("PW", "Pulse Width", true);
                    FillModelParameByCompParam("TD", "Time Delay", true);
                    FillModelParameByCompParam("TF", "Fall Time", true);
                    FillModelParameByCompParam("TR", "Rise Time", true);
                    FillModelParameByCompParam("V1", "Initial Value", true);
                    FillModelParameByCompParam("V2", "Pulsed Value", true);
                    FillModelParameByCompParam("PER", "Period", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "VEXP"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindExponential);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| EXP(?\"INITIAL VALUE\"/&\"INITIAL VALUE\"//0/ ?\"PULSED VALUE\"/&\"PULSED VALUE\"//5/ ?\"RISE DELAY TIME\"/&\"RISE DELAY TIME\"//1U/ ?\"RISE TIME CONSTANT\"/&\"RISE TIME CONSTANT\"//700N/ ?\"FALL DELAY TIME\"/&\"FALL DELAY TIME\"//2U/ &\"FALL TIME CONSTANT\") #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    // TC1 and TC2 map to the rise and fall time constants, and TD1 and TD2 to the
                    // rise and fall delay times, named as in the EXP(...) part of the netlist.
                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("TC1", "Rise Time Constant", true);
                    FillModelParameByCompParam("TC2", "Fall Time Constant", true);
                    FillModelParameByCompParam("TD1", "Rise Delay Time", true);
                    FillModelParameByCompParam("TD2", "Fall Delay Time", true);
                    FillModelParameByCompParam("V1", "Initial Value", true);
                    FillModelParameByCompParam("V2", "Pulsed Value", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "VSFFM"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindSingleFM);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| SFFM(@OFFSET @AMPLITUDE @\"CARRIER FREQUENCY\" @\"MODULATION INDEX\" @\"SIGNAL FREQUENCY\") #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    // FC and FM map to the carrier and signal frequencies, and MOD to the
                    // modulation index, as named in the SFFM(...) part of the netlist.
                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("FC", "Carrier Frequency", true);
                    FillModelParameByCompParam("FM", "Signal Frequency", true);
                    FillModelParameByCompParam("MOD", "Modulation Index", true);
                    FillModelParameByCompParam("VAMPL", "Amplitude", true);
                    FillModelParameByCompParam("VOFF", "Offset", true);
                    lResult = true;
                }
                else
                {
                    // Any other model name keeps the PSpice template itself, trimmed by
                    // GetAdNetlistTemplate, instead of a fixed netlist. Because this branch still
                    // returns true, CreateModel takes the filled path and stores neither the pin
                    // map nor the Syntax parameter for such models.
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindGenericEditor);
                    }

                    if (!string.IsNullOrEmpty(fNetlistTemplate))
                    {
                        param = GetOrCreateParameter(fModel, "Netlist");
                        if (param is object)
                        {
                            param.SetState_Text(GetAdNetlistTemplate());
                        }
                    }

                    lResult = true;
                }

                return lResult;
            }

            /// <summary>
            /// FillModelDetail_CurrentSource.
            /// </summary>
            private bool FillModelDetail_CurrentSource(string aModelName)
            {
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindCurrentSource);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("I");
                }

                if (StringUtils.SameText(aModelName, "IDC"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindDCSource);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 @VALUE #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "Value", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "IAC"))
                {
                    // Unlike the VAC branch, IAC also renames ACPHASE to AC Phase.
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindDCSource);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 @VALUE #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "Value", true);
                    FillModelParameByCompParam("ACMAG", "AC Magnitude", true);
                    FillModelParameByCompParam("ACPHASE", "AC Phase", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "ISIN"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindSinusoidal);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| SIN(?OFFSET/&OFFSET//0/ ?AMPLITUDE/&AMPLITUDE//1/ ?FREQUENCY/&FREQUENCY//1K/ ?DELAY/&DELAY//0/ ?\"DAMPING FACTOR\"/&\"DAMPING FACTOR\"//0/ &PHASE) #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("FREQ", "Frequency", true);
                    // IAMPL and IOFF take the place of VAMPL and VOFF in the voltage version.
                    FillModelParameByCompParam("IAMPL", "Amplitude", true);
                    FillModelParameByCompParam("IOFF", "Offset", true);
                    FillModelParameByCompParam("PHASE", "Phase", true);
                    FillModelParameByCompParam("DF", "Damping Factor", true);
                    FillModelParameByCompParam("TD", "Delay", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "IPULSE"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindPulse);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| PULSE(?\"INITIAL VALUE\"/&\"INITIAL VALUE\"//0/ ?\"PULSED VALUE\"/&\"PULSED VALUE\"//5/ ?\"TIME DELAY\"/&\"TIME DELAY\"//0/ ?\"RISE TIME\"/&\"RISE TIME\"//4U/ ?\"FALL TIME\"/&\"FALL TIME\"//1U/ ?\"PULSE WIDTH\"/&\"PULSE WIDTH\"//0/ ?PERIOD/&PERIOD//5U/ &PHASE) #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("PW", "Pulse Width", true);
                    FillModelParameByCompParam("TD", "Time Delay", true);
                    FillModelParameByCompParam("TF", "Fall Time", true);
                    FillModelParameByCompParam("TR", "Rise Time", true);
                    // I1 and I2 take the place of V1 and V2 in the voltage version.
                    FillModelParameByCompParam("I1", "Initial Value", true);
                    FillModelParameByCompParam("I2", "Pulsed Value", true);
                    FillModelParameByCompParam("PER", "Period", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "IEXP"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindExponential);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| EXP(?\"INITIAL VALUE\"/&\"INITIAL VALUE\"//0/ ?\"PULSED VALUE\"/&\"PULSED VALUE\"//5/ ?\"RISE DELAY TIME\"/&\"RISE DELAY TIME\"//1U/ ?\"RISE TIME CONSTANT\"/&\"RISE TIME CONSTANT\"//700N/ ?\"FALL DELAY TIME\"/&\"FALL DELAY TIME\"//2U/ &\"FALL TIME CONSTANT\") #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("TC1", "Rise Time Constant", true);
                    FillModelParameByCompParam("TC2", "Fall Time Constant", true);
                    FillModelParameByCompParam("TD1", "Rise Delay Time", true);
                    FillModelParameByCompParam("TD2", "Fall Delay Time", true);
                    FillModelParameByCompParam("I1", "Initial Value", true);
                    FillModelParameByCompParam("I2", "Pulsed Value", true);
                    lResult = true;
                }
                else if (StringUtils.SameText(aModelName, "ISFFM"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindSingleFM);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        param.SetState_Text("@DESIGNATOR %1 %2 ?\"DC MAGNITUDE\"|DC @\"DC MAGNITUDE\"| SFFM(@OFFSET @AMPLITUDE @\"CARRIER FREQUENCY\" @\"MODULATION INDEX\" @\"SIGNAL FREQUENCY\") #\"AC MAGNITUDE\"|AC @\"AC MAGNITUDE\"| @\"AC PHASE\"");
                    }

                    FillModelParameByCompParam("DC", "DC Magnitude", true);
                    FillModelParameByCompParam("AC", "AC Magnitude", true);
                    FillModelParameByCompParam("FC", "Carrier Frequency", true);
                    FillModelParameByCompParam("FM", "Signal Frequency", true);
                    FillModelParameByCompParam("MOD", "Modulation Index", true);
                    FillModelParameByCompParam("IAMPL", "Amplitude", true);
                    FillModelParameByCompParam("IOFF", "Offset", true);
                    lResult = true;
                }

                return lResult;
            }


            /// <summary>
            /// FillModelDetail_VCVS.
            /// </summary>
            private bool FillModelDetail_VCVS(string aModelName)
            {
                // Always returns true once the component and model exist. The model name MULT
                // produces a General, Generic Editor model that keeps the trimmed PSpice template;
                // every other name produces a voltage-controlled voltage source with a fixed
                // netlist and GAIN renamed to Gain.
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("E");
                }

                if (StringUtils.SameText(aModelName, "MULT"))
                {
                    param = GetOrCreateParameter(fModel, cParameterName_Kind);
                    if (param is object)
                    {
                        param.SetState_Text(cKindGeneral);
                    }

                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindGenericEditor);
                    }

                    // As in the unlisted voltage-source case, the true result means CreateModel
                    // stores no pin map or Syntax parameter for MULT.
                    if (!string.IsNullOrEmpty(fNetlistTemplate))
                    {
                        param = GetOrCreateParameter(fModel, "Netlist");
                        if (param is object)
                        {
                            param.SetState_Text(GetAdNetlistTemplate());
                        }
                    }
                }
                else
                {
                    param = GetOrCreateParameter(fModel, cParameterName_Kind);
                    if (param is object)
                    {
                        param.SetState_Text(cKindVoltageSource);
                    }

                    param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                    if (param is object)
                    {
                        param.SetState_Text(cSubKindVoltageControlled);
                    }

                    param = GetOrCreateParameter(fModel, "Netlist");
                    if (param is object)
                    {
                        // Output pins %3 %4 come before controlling pins %1 %2, the node order of
                        // a SPICE E element, so pins 1 and 2 of the part act as the controlling
                        // input.
                        param.SetState_Text("@DESIGNATOR %3 %4 %1 %2 @GAIN");
                    }

                    FillModelParameByCompParam("GAIN", "Gain", true);
                }

                lResult = true;
                return lResult;
            }

            /// <summary>
            /// FillModelDetail_VCCS.
            /// </summary>
            private bool FillModelDetail_VCCS()
            {
                // Uses the same fixed netlist and GAIN rename as the non-MULT voltage-controlled
                // voltage source, but as a current source with prefix G.
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindCurrentSource);
                }

                param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                if (param is object)
                {
                    param.SetState_Text(cSubKindVoltageControlled);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("G");
                }

                param = GetOrCreateParameter(fModel, "Netlist");
                if (param is object)
                {
                    param.SetState_Text("@DESIGNATOR %3 %4 %1 %2 @GAIN");
                }

                FillModelParameByCompParam("GAIN", "Gain", true);
                lResult = true;
                return lResult;
            }

            /// <summary>
            /// FillModelDetail_CCVS.
            /// </summary>
            private bool FillModelDetail_CCVS()
            {
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindVoltageSource);
                }

                param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                if (param is object)
                {
                    param.SetState_Text(cSubKindCurrentControlled);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("H");
                }

                // Writes a two-line netlist. The first line places a 0V source, named V followed
                // by the designator, between pins 1 and 2 to carry the controlling current. The
                // second line places the element between pins 3 and 4 and refers to that source by
                // name, because SPICE current-controlled elements name a voltage source as their
                // control.
                param = GetOrCreateParameter(fModel, "Netlist");
                if (param is object)
                {
                    param.SetState_Text("V@DESIGNATOR %1 %2 0V\r\n@DESIGNATOR %3 %4 V@DESIGNATOR @GAIN");
                }

                FillModelParameByCompParam("GAIN", "Gain", true);
                lResult = true;
                return lResult;
            }

            /// <summary>
            /// FillModelDetail_CCCS.
            /// </summary>
            private bool FillModelDetail_CCCS()
            {
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindCurrentSource);
                }

                param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                if (param is object)
                {
                    param.SetState_Text(cSubKindCurrentControlled);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("F");
                }

                // Uses the same two-line netlist as the current-controlled voltage source, with
                // the F prefix and the Current Source kind.
                param = GetOrCreateParameter(fModel, "Netlist");
                if (param is object)
                {
                    param.SetState_Text("V@DESIGNATOR %1 %2 0V\r\n@DESIGNATOR %3 %4 V@DESIGNATOR @GAIN");
                }

                FillModelParameByCompParam("GAIN", "Gain", true);
                lResult = true;
                return lResult;
            }

            /// <summary>
            /// FillModelDetail_Resistor.
            /// </summary>
            private bool FillModelDetail_Resistor()
            {
                // Unlike the source methods, this checks only fModel; FillModelParameByCompParam
                // itself returns false when there is no component. Value and TOLERANCE are copied
                // (justRename false) into model parameters, and the component keeps its own
                // parameters unchanged.
                bool lResult = false;
                if (fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindGeneral);
                }

                param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                if (param is object)
                {
                    param.SetState_Text(cSubKindResistor);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("R");
                }

                param = GetOrCreateParameter(fModel, "Netlist");
                if (param is object)
                {
                    param.SetState_Text("@DESIGNATOR %1 %2 @VALUE");
                }

                FillModelParameByCompParam("Value", "Value", false);
                FillModelParameByCompParam("TOLERANCE", "Tolerance", false);
                lResult = true;
                return lResult;
            }

            /// <summary>
            /// FillModelDetail_Capacitor.
            /// </summary>
            private bool FillModelDetail_Capacitor()
            {
                bool lResult = false;
                if (fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindGeneral);
                }

                param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                if (param is object)
                {
                    param.SetState_Text(cSubKindCapacitor);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("C");
                }

                param = GetOrCreateParameter(fModel, "Netlist");
                if (param is object)
                {
                    param.SetState_Text("@DESIGNATOR %1 %2 @VALUE");
                }

                FillModelParameByCompParam("Value", "Value", false);
                FillModelParameByCompParam("TOLERANCE", "Tolerance", false);
                // IC is copied as Initial Voltage here, whereas the inductor copies the same
                // PSpice name as Initial Current.
                FillModelParameByCompParam("IC", "Initial Voltage", false);
                lResult = true;
                return lResult;
            }

            /// <summary>
            /// FillModelDetail_Inductor.
            /// </summary>
            private bool FillModelDetail_Inductor()
            {
                bool lResult = false;
                if (fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = GetOrCreateParameter(fModel, cParameterName_Kind);
                if (param is object)
                {
                    param.SetState_Text(cKindGeneral);
                }

                param = GetOrCreateParameter(fModel, cParameterName_SubKind);
                if (param is object)
                {
                    param.SetState_Text(cSubKindInductor);
                }

                param = GetOrCreateParameter(fModel, "Spice Prefix");
                if (param is object)
                {
                    param.SetState_Text("L");
                }

                param = GetOrCreateParameter(fModel, "Netlist");
                if (param is object)
                {
                    param.SetState_Text("@DESIGNATOR %1 %2 @VALUE ?\"INITIAL CURRENT\"|IC=@\"INITIAL CURRENT\"|");
                }

                FillModelParameByCompParam("Value", "Value", false);
                FillModelParameByCompParam("TOLERANCE", "Tolerance", false);
                // IC becomes Initial Current, the name the optional initial-current clause in the
                // netlist above refers to.
                FillModelParameByCompParam("IC", "Initial Current", false);
                lResult = true;
                return lResult;
            }


            /// <summary>
            /// FillModelParameByCompParam.
            /// </summary>
            private bool FillModelParameByCompParam(string aDratatiaName, string aADName, bool justRename = true)
            {
                // Carries one PSpice parameter of the component across to the name aADName.
                // Returns false and changes nothing when the component or model is missing, when
                // the component has no parameter named aDratatiaName, or when that parameter's
                // text is empty.
                Rt_Schematic.ISch_Parameter par;
                bool lResult = false;
                if (fSchComponent is null || fModel is null)
                {
                    return lResult;
                }

                Rt_Schematic.ISch_Parameter param = fSchComponent.GetState_SchParameterByName(aDratatiaName);
                if (param is null)
                {
                    return lResult;
                }

                string s = param.GetState_Text();
                if (string.IsNullOrEmpty(s))
                {
                    return lResult;
                }

                // Braces are stripped only when the first { comes before the first }, and then
                // every brace is removed. So "{RLOAD}" becomes "RLOAD" and "{A}+{B}" becomes
                // "A+B", while "}x{" is kept as written.
                int p1 = s.IndexOf("{") + 1;
                int p2 = s.IndexOf("}") + 1;
                if (p1 > 0 && p2 > p1)
                {
                    s = s.Replace("{", "", StringComparison.InvariantCulture);
                    s = s.Replace("}", "", StringComparison.InvariantCulture);
                }

                // justRename changes the component's own parameter in place: it is renamed to
                // aADName and given the brace-stripped text, and nothing is created on the model.
                if (justRename)
                {
                    if (param is object)
                    {
                        param.SetState_Name(aADName);
                    }

                    if (param is object)
                    {
                        param.SetState_Text(s);
                    }

                    lResult = true;
                }
                else
                {
                    // Otherwise the text is copied into a model parameter named aADName, created
                    // if needed, while the component parameter keeps its name and original text.
                    // The result is true only when that model parameter exists.
                    par = GetOrCreateParameter(fModel, aADName);
                    if (par is object)
                    {
                        if (par is object)
                        {
                            par.SetState_Text(s);
                        }

                        lResult = true;
                    }
                }

                return lResult;
            }
        }
        // TPSpiceTemplateImporter
        public const sbyte cPSpiceImplementationType = 5;

        // parameter names
        public const string cParameterName_Kind = "Kind";
        /// <summary>
        /// Names of the model parameters that classify a SIM implementation. Every FillModelDetail_
        /// method writes Kind once the model exists, and SubKind is written in every branch except
        /// an unlisted model name in FillModelDetail_CurrentSource.
        /// </summary>
        public const string cParameterName_SubKind = "SubKind";

        // parameter value constants
        public const string cKindGeneral = "General";
        /// <summary>
        /// Kind values. Voltage and current sources use these two, while resistors, capacitors,
        /// inductors and the MULT model use General.
        /// </summary>
        public const string cKindVoltageSource = "Voltage Source";
        public const string cKindCurrentSource = "Current Source";

        /// <summary>
        /// SubKind values written next to Kind. Source models pick DC Source, Sinusoidal, Pulse,
        /// Exponential or Single-Frequency FM by model name (VAC and IAC also use DC Source), and
        /// controlled sources pick Voltage-Controlled or Current-Controlled by prefix.
        /// </summary>
        public const string cSubKindResistor = "Resistor";
        public const string cSubKindCapacitor = "Capacitor";
        public const string cSubKindInductor = "Inductor";
        public const string cSubKindCurrentControlled = "Current-Controlled";
        /// <summary>
        /// Generic Editor marks models whose netlist is the trimmed PSpice template rather than one
        /// of the fixed netlists.
        /// </summary>
        public const string cSubKindGenericEditor = "Generic Editor";
        public const string cSubKindDCSource = "DC Source";
        public const string cSubKindExponential = "Exponential";
        public const string cSubKindPulse = "Pulse";
        public const string cSubKindSinusoidal = "Sinusoidal";
        public const string cSubKindSingleFM = "Single-Frequency FM";
        public const string cSubKindVoltageControlled = "Voltage-Controlled";
        /// <summary>
        /// Same texts as the Syntax parameter name and value that CreateModel writes on its generic
        /// path.
        /// </summary>
        public const string cSyntaxKey = "Syntax";
        public const string cSyntaxPSpice = "PSpice";
    }
    // Module PSpiceTemplateImport
}
