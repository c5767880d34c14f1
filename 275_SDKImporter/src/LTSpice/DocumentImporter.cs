/*
 * Base class for the LTSpice importers that turn parsed LTSpice symbols into server documents
 * through the SCH API. It supplies the shared steps: coordinate and font scaling, output file
 * naming, creating and saving the target document, building component parameters from LTSpice
 * attributes and attribute windows, and progress reporting. A caller hands a status handler to
 * Run, after which StartProgress, DoProgress and StopProgress drive it; with no handler they do
 * nothing. CreateComponentParams branches on whether the importer is a SchematicsImporter: library
 * symbols get a prefix-based designator, while schematics copy InstName and Value onto the
 * designator and comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DXP;
using SCH;
using PCB;
using Handler_Status = RT_Importer.IHandler_Status;
using ILogSection = RT_Importer.ILogSection;
using TLogTextType = RT_Importer.TLogTextType;
using SDKImporter.LogReport;
using SDKImporter.LTSpice.SCH;
using SDKImporter.Common;

namespace SDKImporter.LTSpice
{
    internal abstract class DocumentImporter
    {
        // Helper methods

        public const int HalfGridStep = 8;
        public const int GridStep = 16;

        /// <summary>
        /// Passes the value through EDP.Utils.MilsToCoord, multiplies by HalfGridStep (8) and
        /// rounds to int with Convert.ToInt32; CreateComponentParams negates window Y before
        /// calling it.
        /// </summary>
        public int LTSpiceValueConvert(int val) { return (Convert.ToInt32(EDP.Utils.MilsToCoord(val) * HalfGridStep)); }

        /// <summary>
        /// Multipliers indexed by LTSpice font size codes 0 to 7; index 2 (1.5) is the default code
        /// used by CalcFontSize.
        /// </summary>
        private double[] fontSizeMul = new double[8] { 0.625, 1, 1.5, 2, 2.5, 3.5, 5, 7 };

        //
        // FONT SIZE

        public int BasicFontSize { get; set; } = 28;   // 14px font size like in LTSpice
        public string BasicFontName { get; set; } = "Tahoma";

        /// <summary>
        /// Halves BasicFontSize times the multiplier for the code: with the default 28 and code 2,
        /// 28 × 1.5 / 2 = 21. A code outside 0..7 makes the array index throw, and the catch
        /// returns the integer 28 / 2 = 14 instead.
        /// </summary>
        public int CalcFontSize(int size = 2)
        {
            try
            {
                return Convert.ToInt32(BasicFontSize * fontSizeMul[size] / 2);
            }
            catch
            {
                return Convert.ToInt32(BasicFontSize / 2);
            }

        }

        //
        // PROGRESS support
        //

        private int lastPercent;


        protected DocumentImporter(Project project, AbstractDocument document, ImporterOptions options)
        {
            Project = project;
            Document = document;
            Options = options;
        }

        protected Project Project { get; private set; }

        protected AbstractDocument Document { get; private set; }



        protected ImporterOptions Options { get; set; }



        public virtual void Close()
        {
        }

        /// <summary>
        /// Spaces in the attribute value become hyphens and a value holding = / ( ) or a backslash
        /// is dropped. The value is appended only when it differs from name ignoring case and is
        /// not already inside name, so R with value 10 k gives R-10-k, while R with value r gives
        /// R.
        /// </summary>
        protected string GetSymbolName(string name, SCHSymAttr attrib)
        {
            String value = "";
            if (attrib != null)
            {
                value = attrib.Value;
                if (value.IndexOfAny(new char[] { '=', '/', '(', ')', '\\' }) != -1)
                    value = ""; // not a valid filename
                value = value.Replace(" ", "-");
            }
            if (value != "" && name.ToUpper() != value.ToUpper())
                if (!name.Contains(value))
                    return name + "-" + value;
            return name;
        }


        protected abstract String FileFormat { get; }


        protected abstract string DocKind { get; }

        /// <summary>
        /// Takes fileName's base name when given, otherwise the document's DstFileName, adds the
        /// extension registered for DocKind and places the result in Project.OutputDir, so amp.asc
        /// becomes amp plus that extension inside OutputDir.
        /// </summary>
        public virtual string GetDestFileName(String fileName = null)
        {
            string destFileName;
            if (fileName != null) destFileName = Path.GetFileNameWithoutExtension(fileName);
            else destFileName = Document.DstFileName;
            destFileName = destFileName + '.' + GlobalVars.DocumentKindExtension(DocKind);
            return Path.Combine(Project.OutputDir, destFileName);
        }

        // LABEL helpers

        void SetLabelAttributes(ISch_Parameter schText, string justification, int fontSize)
        {
            // Maps an LTSpice justification keyword, compared in upper case, to a label
            // justification; the V-prefixed forms also rotate the text by 90 degrees, INVISIBLE
            // only hides it, and any other word is logged as an error while the font below is
            // still applied.
            switch (justification.ToUpper())
            {
                case ("LEFT"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_CenterLeft); break;
                case ("TOP"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_TopCenter); break;
                case ("RIGHT"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_CenterRight); break;
                case ("BOTTOM"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_BottomCenter); break;
                case ("VLEFT"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_Center); 
                    ISch_LabelHelper.SetState_Orientation(schText, TRotationBy90.eRotate90); 
                    break;
                case ("VTOP"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_TopCenter);
                    ISch_LabelHelper.SetState_Orientation(schText, TRotationBy90.eRotate90);
                    break;
                case ("VRIGHT"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_CenterRight);
                    ISch_LabelHelper.SetState_Orientation(schText, TRotationBy90.eRotate90);
                    break;
                case ("VBOTTOM"):ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_BottomCenter);
                    ISch_LabelHelper.SetState_Orientation(schText, TRotationBy90.eRotate90);
                    break;
                case ("CENTER"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_Center); break;
                case ("VCENTER"): ISch_LabelHelper.SetState_Justification(schText, TTextJustification.eJustify_Center);
                    ISch_LabelHelper.SetState_Orientation(schText, TRotationBy90.eRotate90);
                    break;
                case ("INVISIBLE"): schText.SetState_IsHidden(true); break;
                default: LogSectionHelper.AddError(LogSection, string.Format("Unknown justification : {0} ", justification)); break;
            }
            ISch_Label labelText = (ISch_Label)schText;

            
            // The size code goes through CalcFontSize, so an unknown code falls back to half of
            // BasicFontSize; the family is always BasicFontName.
            labelText.SetState_FontId((ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(fontSize), 0, false, false,
                true, false, BasicFontName)));
            } 

        // LogSection

        public RT_Importer.ILogSection LogSection { get; set; }

        // get parameter with name in component

        protected ISch_Parameter FindParam(ISch_BasicContainer schComp, string name)
        {
            // Iterates only parameter objects of the container and returns the first whose name
            // matches ignoring case, or null; the finally block destroys the iterator even when a
            // match returns early.
            ISch_Iterator it = ISch_BasicContainerHelper.SchIterator_Create(schComp);

            try
            {
                TObjectSet pobj = new TObjectSet();
                pobj.Add(TObjectId.eParameter);
                ISch_IteratorHelper.AddFilter_ObjectSet(it, pobj);

                ISch_Parameter schPar = ISch_IteratorHelper.FirstSchObject(it) as ISch_Parameter;
                while (schPar != null)
                {
                    if (schPar.GetState_Name().Equals(name, StringComparison.OrdinalIgnoreCase)) return schPar;
                    schPar = ISch_IteratorHelper.NextSchObject(it) as ISch_Parameter;
                }
            }
            finally
            {
                ISch_BasicContainerHelper.SchIterator_Destroy(schComp, ref it);
            }
            return null;
        }

        /// <summary>
        /// Copies text, location, justification, font, orientation, autoposition and hidden state,
        /// so the target shows exactly where and how the source parameter did.
        /// </summary>
        private void CopyParameter(ISch_Parameter dest, ISch_Parameter src)
       {
            dest.SetState_Text(src.GetState_Text());
            dest.SetState_Location(src.GetState_Location());
            ISch_LabelHelper.SetState_Justification(dest, ISch_LabelHelper.GetState_Justification(src));
            dest.SetState_FontId(src.GetState_FontId());
            ISch_LabelHelper.SetState_Orientation(dest, ISch_LabelHelper.GetState_Orientation(src));
            dest.SetState_Autoposition(src.GetState_Autoposition());
            dest.SetState_IsHidden(src.GetState_IsHidden());
        }

        /// <summary>
        /// New parameters start hidden with autoposition off; µ is replaced by u and the text
        /// trimmed, so a value of 10µF with a trailing space becomes 10uF.
        /// </summary>
        public ISch_Parameter CreateParameter(string name, string value)
        {
            ISch_Parameter schParam = ISch_ServerInterfaceHelper.SchObjectFactory(GlobalVars.SCHServer, TObjectId.eParameter, TObjectCreationMode.eCreate_Default) as ISch_Parameter;
            schParam.SetState_Name(name);
            schParam.SetState_Text(value.Replace('µ', 'u').Trim());
            schParam.SetState_IsHidden(true);
            schParam.SetState_Autoposition(false);
            return schParam;
        }

        public void CreateComponentParams(ISch_Component schComp, List<SCHSymAttrWindow> windows, Dictionary<string, SCHSymAttr> attributes)
        {
            // Maps attribute names to their parameter objects so window IDs can be resolved below;
            // Dictionary.Add throws if two attributes carry the same Name.
            Dictionary<string, ISch_Parameter> dictParams = new Dictionary<string, ISch_Parameter>();
            // create params from attributes dict and link to dict by name
            foreach (SCHSymAttr attr in attributes.Values)
            { 
                // An existing parameter of that name is reused and only its text updated, so the
                // component does not gain a second parameter with the same name.
                ISch_Parameter schParam = FindParam(schComp, attr.Name);
                if (schParam == null)
                {
                    schParam = CreateParameter(attr.Name, attr.Value);
                    schComp.AddSchObject(schParam);
                }
                else schParam.SetState_Text(attr.Value);
                dictParams.Add(attr.Name, schParam);
            }
            // create windows
            rt_basic.TLocation p = new rt_basic.TLocation();

            foreach (SCHSymAttrWindow window in windows)
            {

                ISch_Parameter schText = null;

                // Each LTSpice window ID selects which attribute becomes visible; an ID whose
                // attribute was never created leaves schText null and the window is skipped, while
                // an unlisted ID is logged as an error.
                switch (window.ID)
                {
                    case 0: // InstName
                        dictParams.TryGetValue("InstName", out schText);
                        break;
                    case 3: // Value 
                        dictParams.TryGetValue("Value", out schText);
                        break;
                    case 38: // SpiceModel
                        dictParams.TryGetValue("SpiceModel", out schText);
                        break;
                    case 39: // SpiceLine 1
                        dictParams.TryGetValue("SpiceLine", out schText);
                        break;
                    case 40: // SpiceLine 2
                        dictParams.TryGetValue("SpiceLine2", out schText);
                        break;
                    case 123: // Sim.Device 
                        dictParams.TryGetValue("Value2", out schText);
                        break;
                    default: LogSectionHelper.AddError(LogSection, string.Format("Unknown window modifier : {0} ", window.ID)); break;
                }

                if (schText != null)
                {
                    schText.SetState_OwnerPartId(1); // all in only one part for now
                    schText.SetState_IsHidden(false);
                    // Y is negated before scaling, so a window at (16, 32) is placed at the
                    // converted values of 16 and -32.
                    p.X = LTSpiceValueConvert(window.X);
                    p.Y = LTSpiceValueConvert(-window.Y);
                    schText.SetState_Location(p);
                    SetLabelAttributes(schText, window.Justification, window.FontSize);
                }
            }

            // if parameter Prefix exists in component - set designator of part with it
            if (!(this is SchematicsImporter))                   // not in schematic
            { 
                // For library symbols the designator becomes the Prefix text plus ?, so Prefix R
                // gives R?, and InstName, when present, is set to that same text.
                ISch_Parameter prefix = FindParam(schComp, "Prefix");
                if (prefix != null)
                {
                    schComp.GetState_SchDesignator().SetState_Text(prefix.GetState_Text() + "?");
                    // and replace InstName paramater text
                    prefix = FindParam(schComp, "InstName");
                    if (prefix != null) prefix.SetState_Text(schComp.GetState_SchDesignator().GetState_Text());
                }
            }
            // In a schematic, InstName and Value are matched by exact, case-sensitive name, copied
            // onto the designator and comment, and then hidden so their text is not shown twice.
            if (this is SchematicsImporter) { // in schematic
                // copy parameter with name "InstName" to designator and hide it
                ISch_Iterator schIt1 = ISch_BasicContainerHelper.SchIterator_Create(schComp);
                try
                {  
                    TObjectSet pobj = new TObjectSet();
                    pobj.Add(TObjectId.eParameter);
                    ISch_IteratorHelper.AddFilter_ObjectSet(schIt1, pobj);

                    ISch_Parameter schPar = ISch_IteratorHelper.FirstSchObject(schIt1) as ISch_Parameter;
                    while (schPar != null)
                    {
                        if (schPar.GetState_Name() == "InstName")
                        {
                            CopyParameter(schComp.GetState_SchDesignator(), schPar);
                            schPar.SetState_IsHidden(true);
                        } else
                        if (schPar.GetState_Name() == "Value")
                        {
                            CopyParameter(schComp.GetState_SchComment(), schPar);
                            schPar.SetState_IsHidden(true);
                        }                        
                        schPar = ISch_IteratorHelper.NextSchObject(schIt1) as ISch_Parameter;

                    }
                }
                finally
                {
                    ISch_BasicContainerHelper.SchIterator_Destroy(schComp, ref schIt1);
                }
            }
            schComp.SetState_xSizeySize();
        }

        protected IHandler_Status ImportStatus { get; set; }


        /// <summary>
        /// Only records the status handler; StartProgress, DoProgress and StopProgress skip all
        /// work while it is null.
        /// </summary>
        public virtual void Run(Handler_Status importStatus)
        {
            ImportStatus = importStatus;
        }

        /// <summary>
        /// Opens a new document of DocKind named after the destination file, shows it, points it at
        /// the full output path and passes that path to ImporterUtils.CreateDocumentFile; a null
        /// result from OpenNewDocument raises LTSpiceException.
        /// </summary>
        protected IServerDocument CreateDocument(string fileName = null)
        {
            string destFileName = GetDestFileName(fileName);
            String name = Path.GetFileName(destFileName);


            IServerDocument serverDocument = IClientHelper.OpenNewDocument(GlobalVars.Client, DocKind, name, name, false);
            if (serverDocument == null) throw new LTSpiceException(String.Format("Cannot create document of kind {0} from '{1}'.", DocKind, name));
            GlobalVars.Client.ShowDocument(serverDocument);
            serverDocument.SetFileName(destFileName);
            ImporterUtils.CreateDocumentFile(destFileName);
            return serverDocument;
        }

        /// <summary>
        /// Saves through ImporterUtils using the FileFormat declared by the derived importer.
        /// </summary>
        protected void SaveDocument(IServerDocument document)
        {
            ImporterUtils.SaveDocument(document, true, this.FileFormat);
        }

        /// <summary>
        /// Converts progress to a whole percent and advances the bar only by the gain since the
        /// last advance: with lastPercent 10, 25 of 200 gives 12 and a step of 2. A lower or equal
        /// percent adds nothing, so the bar never moves back; StartProgress must reset lastPercent
        /// before a new run.
        /// </summary>
        protected void DoProgress(int currentProgress, int maxProgress, string message = null)
        {
            if (ImportStatus == null) return;
            int percent = (int)((float)currentProgress / (float)maxProgress * 100);
            int step = percent - lastPercent;
            if (step > 0) {
                Handler_StatusHelper.PercentIncSafe(ImportStatus, step);
                lastPercent = percent;
            }
            if (!String.IsNullOrEmpty(message)) Handler_StatusHelper.Set_StatusText1Safe(ImportStatus, message);
        }

        /// <summary>
        /// Resets the percent counter even without a handler, then clears the bar and begins a
        /// 100-step range matching DoProgress's percentages.
        /// </summary>
        protected void StartProgress(string message)
        {
            lastPercent = 0;
            if (ImportStatus != null)
            {
                Handler_StatusHelper.Set_StatusText1Safe(ImportStatus, message);
                Handler_StatusHelper.PercentClearSafe(ImportStatus);
                Handler_StatusHelper.PercentBeginSafe(ImportStatus, 100);
            }
        }
        protected void StopProgress(string message)
        {
            if (ImportStatus != null)
            {
                ImportStatus.PercentEnd();
                Handler_StatusHelper.Set_StatusText1Safe(ImportStatus, message);
            }
        }
    }

}
