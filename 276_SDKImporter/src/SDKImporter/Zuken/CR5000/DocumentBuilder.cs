/*
 * Serves as the common base for builders that fill a CRLib Document from parsed file data. The
 * constructor stores the target document and the root data and opens a log section. A subclass
 * then implements Build, MaxNodeTag and LastProcessedNodeTag, which DoProgress reads to report how
 * far processing has got. Cancellation flows the other way: a subscriber sets Cancel on the event
 * args, and the subclass polls NeedToCancel. The StrTo* helpers map text from the file onto enum
 * values through the names each value carries in its NameAttribute.
 */
using System;
using SDKImporter.Common;

namespace SDKImporter.Zuken.CR5000
{
    using CRLib;
    using CRLib.PCB;
    
    abstract class DocumentBuilder
    {
        /// <summary>
        /// Target document. Every log helper and the log section opened in the constructor write to
        /// it.
        /// </summary>
        public Document Document { get; private set; }

        /// <summary>
        /// Latched cancel request. Once any progress subscriber sets Cancel, this stays true for
        /// the builder's lifetime, because DoProgress ORs each new answer into it.
        /// </summary>
        private bool needToCancel;

        public ZukenFileData RootData { get; protected set; }
        /// <summary>
        /// Upper bound of the progress range passed to subscribers; LastProcessedNodeTag supplies
        /// the current position within it.
        /// </summary>
        protected abstract int MaxNodeTag();
        protected abstract int LastProcessedNodeTag { get; set; }
        
        protected DocumentBuilder(Document document, ZukenFileData rootData)
        {
            Document = document;
            RootData = rootData;
            // Runs during construction, so each builder opens its own section in the document log
            // before Build is called.
            Document.AddLogSection(String.Format("Analyze Document from - {0}", Document.SrcFileName));
        }
        
        public abstract bool Build();

        protected void LogError(string message)
        {
            Document.LogError(message);
        }

        protected void LogWarning(string message)
        {
            Document.LogWarning(message);
        }

        protected void LogEvent(string message)
        {
            Document.LogEvent(message);
        }

        /// <summary>
        /// Occurs when import progress is changed.
        /// </summary>
        public event ProgressDelegate OnProgress;

        protected bool NeedToCancel
        {
            get { return needToCancel; }
        }

        /// <summary>
        /// Reports progress only when someone has subscribed; with no subscriber, no args are built
        /// and cancellation can never be requested. For example, MaxNodeTag 500 and
        /// LastProcessedNodeTag 120 go into the args, and if the handler sets Cancel, NeedToCancel
        /// returns true from then on.
        /// </summary>
        protected void DoProgress()
        {
            if (OnProgress != null)
            {
                var args = new ProgressEventArgs(MaxNodeTag(), LastProcessedNodeTag);
                OnProgress(this, args);
                needToCancel = needToCancel || args.Cancel;
            }
        }

        /// <summary>
        /// True when name matches either the primary or the secondary name that NameAttribute gives
        /// for the enum value e, compared with Utils.SameText.
        /// </summary>
        public bool NameInEnumValueNames(string name, Enum e)
        {
            return Utils.SameText(name, NameAttribute.GetName(e)) || Utils.SameText(name, NameAttribute.GetName2(e));
        }

        /// <summary>
        /// Scans the values of enum T in the order Enum.GetValues returns them and gives back the
        /// first one whose attribute names match name, or defaultValue when none match. The round
        /// trip through object is needed because T has no enum constraint, so a direct cast from
        /// Enum to T would not compile. If T is not an enum type, Enum.GetValues throws.
        /// </summary>
        protected T EnumValueByName<T>(string name, T defaultValue, string errorText)
        {
            var values = Enum.GetValues(typeof(T));
            foreach (Enum valueToCheck in values)
            {
                if (NameInEnumValueNames(name, valueToCheck)) 
                    return (T)(object)valueToCheck;
            }
            return defaultValue;
        }

        /// <summary>
        /// Every StrTo* conversion below delegates to EnumValueByName with its enum's UNKNOWN
        /// member as the fallback, so text that matches no NameAttribute name comes back as
        /// UNKNOWN.
        /// </summary>
        public CRUnit StrToUnit(string str)
        {
            return EnumValueByName<CRUnit>(str, CRUnit.UNKNOWN, "Unknown Unit");
        }

        public FootprintLayerType StrToFootprintLayerType(string str)
        {
            return EnumValueByName(str, FootprintLayerType.UNKNOWN, "Unknown FootprintLayerType");
        }

        public NonConductiveLayerType StrToNonConductiveLayerType(string str)
        {
            return EnumValueByName(str, NonConductiveLayerType.UNKNOWN, "Unknown NonConductiveLayerType");
        }

        public ConductiveLayerType StrToConductiveLayerType(string str)
        {
            return EnumValueByName(str, ConductiveLayerType.UNKNOWN, "Unknown ConductiveLayerType");
        }

        public SystemLayerType StrToSystemLayerType(string str, bool exceptionIfUnknown = true)
        {
            return EnumValueByName(str, SystemLayerType.UNKNOWN, exceptionIfUnknown ? "Unknown SystemLayerType" : null);
        }

        public PropertyType StrToPropertyType(string str, bool exceptionIfUnknown = true)
        {
            return EnumValueByName(str, PropertyType.UNKNOWN, exceptionIfUnknown ? "Unknown PropertyType" : null);
        }

        public NetType StrToNetType(string str)
        {
            return EnumValueByName(str, NetType.UNKNOWN, "Unknown NetType");
        }

        public NetLockMode StrToNetLockMode(string str)
        {
            return EnumValueByName(str, NetLockMode.UNKNOWN, "Unknown NetLockMode");
        }

        public ArcDirection StrToArcDirection(string str)
        {
            return EnumValueByName(str, ArcDirection.UNKNOWN, "Unknown ArcDirection");
        }

        public TextDir StrToTextDir(string str)
        {
            return EnumValueByName(str, TextDir.UNKNOWN, "Unknown TextDir");
        }
        
        public TextJustify StrToTextJustify(string str)
        {
            return EnumValueByName(str, TextJustify.UNKNOWN, "Unknown TextJustify");
        }

        public TextFlip StrToTextFlip(string str)
        {
            return EnumValueByName(str, TextFlip.UNKNOWN, "Unknown TextFlip");
        }

        public DrillType StrToDrillType(string str)
        {
            return EnumValueByName(str, DrillType.UNKNOWN, "Unknown DrillType");
        }

        public FilletType StrToFilletType(string str)
        {
            return EnumValueByName(str, FilletType.UNKNOWN, "Unknown FilletType");
        }

        public FilletDir StrToFilletDir(string str)
        {
            return EnumValueByName(str, FilletDir.UNKNOWN, "Unknown FilletDir");
        }
        
        public PadstackLayerConnectStatus StrToPadstackLayerConnectStatus(string str)
        {
            return EnumValueByName(str, PadstackLayerConnectStatus.UNKNOWN, "Unknown PadstackLayerConnectStatus");
        }

        public FootprintPadstackType StrToFootprintPadstackType(string str)
        {
            return EnumValueByName(str, FootprintPadstackType.UNKNOWN, "Unknown FootprintPadstackType");
        }

        public FootprintPadstackThroughMode StrToFootprintThroughMode(string str)
        {
            return EnumValueByName(str, FootprintPadstackThroughMode.UNKNOWN, "Unknown FootprintPadstackThroughMode");
        }

        public DimArrowDir StrToArrowDir(string str)
        {
            return EnumValueByName(str, DimArrowDir.UNKNOWN, "Unknown DimArrowDir");
        }

        public DimMeasureType StrToMeasureType(string str)
        {
            return EnumValueByName(str, DimMeasureType.UNKNOWN, "Unknown DimMeasureType");
        }

        public DimTextDir StrToDimTextDir(string str)
        {
            return EnumValueByName(str, DimTextDir.UNKNOWN, "Unknown DimTextDir");
        }

        public DimToleAlign StrToDimToleAlign(string str)
        {
            return EnumValueByName(str, DimToleAlign.UNKNOWN, "Unknown DimToleAlign");
        }

        public DimArrowShape StrToDimArrowShape(string str)
        {
            return EnumValueByName(str, DimArrowShape.UNKNOWN, "Unknown DimArrowShape");
        }
        
        public PinLockMode StrToPinLockMode(string str)
        {
            return EnumValueByName(str, PinLockMode.UNKNOWN, "Unknown PinLockMode");
        }
        
        public LineType StrToLineType(string str)
        {
            return EnumValueByName(str, LineType.UNKNOWN, "Unknown LineType");
        }

        public SymbolTextType StrToSymbolTextType(string str)
        {
            return EnumValueByName(str, SymbolTextType.UNKNOWN, "Unknown SymbolTextType");
        }

        public PatterWidthShape StrToPatterWidthShape(string str)
        {
            return EnumValueByName(str, PatterWidthShape.UNKNOWN, "Unknown PatterWidthShape");
        }

        public RuleElement StrToRuleElement(string str)
        {
            return EnumValueByName(str, RuleElement.UNKNOWN, "Unknown RuleElement");
        }

        public PlacementLayer StrToPlacementLayer(string str)
        {
            return EnumValueByName(str, PlacementLayer.UNKNOWN, "Unknown PlacementLayer");
        }

     }
}
