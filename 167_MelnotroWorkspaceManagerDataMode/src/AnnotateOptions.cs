/*
 * Holds the annotation settings: sort order and location, subpart replacement, the list of
 * parameters matched between parts, a naming format and global index sorting, plus per-document
 * physical options. Import_FromFile and Export_ToFile store these under the "Annotate" section,
 * with numbered keys for both lists. The constructor calls SetState_Default, so a file read
 * afterwards only overrides keys it contains. CopyTo clears the target's lists before refilling
 * them. AddPhysicalAnnotateOption and FindPhysicalAnnotateOption keep at most one physical option
 * per UniqueIDPath and DocumentName pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;
using RT_Workspace;

using WS_Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AnnotateOptions : AbstractObject
    {
        /// <summary>
        /// Parameter names are kept in Strings, and each name's strict-match flag is boxed as a
        /// bool in the matching Objects slot; insertion order is kept and duplicate names are not
        /// rejected.
        /// </summary>
        private DXP.TStringList fMatchParameters;
        /// <summary>
        /// Filled only through AddPhysicalAnnotateOption, which skips a path and name pair that is
        /// already present.
        /// </summary>
        private List<PhysicalAnnotateOption> fPhysicalAnnotateOptions;

        public TSortOrder SortOrder { get; set; }
        public TSortLocation SortLocation { get; set; }
        public TReplaceSubparts ReplaceSubparts { get; set; }

        public string PhysicalNamingFormat { get; set; }
        public TSortOrder GlobalIndexSortOrder { get; set; }
        public TSortLocation GlobalIndexSortLocation { get; set; }

        public TPackageCompletion PackageCompletion { get; set; }

        public AnnotateOptions() : base(null)
        {
            // Both lists must exist before SetState_Default runs, because it clears and refills
            // them.
            fMatchParameters = new DXP.TStringList();
            fPhysicalAnnotateOptions = new List<PhysicalAnnotateOption>();
            SetState_Default();
        }

        protected override IAdapter DoCreateAdapter()
        {
            // The adapter receives this instance, so changes made through it land on these same
            // settings.
            return new AnnotateOptionsAdapter(this);
        }


        /// <summary>
        /// Each read passes the current property value as the fallback, so keys missing from the
        /// file keep whatever was set before, normally the defaults from the constructor.
        /// </summary>
        public void Import_FromFile(IOptionsReader iniFile)
        {
            SortOrder = (TSortOrder)iniFile.ReadInteger("Annotate", "SortOrder", (int)SortOrder);
            SortLocation = (TSortLocation)iniFile.ReadInteger("Annotate", "SortLocation", (int)SortLocation);
            ReplaceSubparts = (TReplaceSubparts)iniFile.ReadInteger("Annotate", "ReplaceSubparts", (int)ReplaceSubparts);

            // Cleared first, so the file's list replaces the current one rather than adding to it.
            fMatchParameters.Clear();


            string _lParamName;
            // Match keys are numbered from 1, and reading stops at the first empty or missing
            // name; with MatchParameter1 and MatchParameter2 present and MatchParameter3 absent,
            // two parameters are added and the loop ends at counter 3.
            int _lCounter = 1;
            do
            {
                // Read the string and ensure it's not null
                _lParamName = StringUtils.Unnull(iniFile.ReadString("Annotate", "MatchParameter" + _lCounter.ToString(), string.Empty));
                // The flag is also read for the index that ends the loop, but it is discarded
                // there.
                bool _lMatchStrictly = iniFile.ReadBoolean("Annotate", "MatchStrictly" + _lCounter.ToString(), true);

                if (!string.IsNullOrEmpty(_lParamName))
                {
                    AddParamToMatch(_lParamName, _lMatchStrictly);
                }
                _lCounter += 1;
            } while (!string.IsNullOrEmpty(_lParamName));

            // If there is no param added to match, then use default single parameter matching
            if (GetMatchParamsCount() == 0)
            {
                AddParamToMatch("Comment", true);
                AddParamToMatch("Library Reference", true);
            }

            // The current format is the fallback, so a file without this key keeps the existing
            // naming format.
            PhysicalNamingFormat = StringUtils.Unnull(iniFile.ReadString("Annotate", "PhysicalNamingFormat", PhysicalNamingFormat));
            GlobalIndexSortOrder = (TSortOrder)iniFile.ReadInteger("Annotate", "GlobalIndexSortOrder", (int)GlobalIndexSortOrder);
            GlobalIndexSortLocation = (TSortLocation)iniFile.ReadInteger("Annotate", "GlobalIndexSortLocation", (int)GlobalIndexSortLocation);

            // Stored physical options are replaced wholesale by the ones in the file.
            ClearAllPhysicalAnnotateOptions();

            // Physical option keys start at 0, unlike match parameter keys, which start at 1;
            // Export_ToFile uses the same numbering for each list.
            _lCounter = 0;
            string _lUniqueIDPath;
            string _lDocumentName;
            do
            {
                _lUniqueIDPath = StringUtils.Unnull(iniFile.ReadString("Annotate", "UniqueIDPath" + _lCounter.ToString(), string.Empty));
                _lDocumentName = StringUtils.Unnull(iniFile.ReadString("Annotate", "DocumentName" + _lCounter.ToString(), string.Empty));
                bool _lIsEnabled = iniFile.ReadBoolean("Annotate", "IsEnabled" + _lCounter.ToString(), true);
                // Scope text that is missing or matches no known scope string falls back to the
                // All scope.
                TDocAnnotationScope _lSelectionScope = GetDocAnnotationScopeFromString(StringUtils.Unnull(iniFile.ReadString("Annotate", "SelectionScope" + _lCounter.ToString(), string.Empty)), TDocAnnotationScope.eDocAnnotationScope_All);
                int _lOrder = iniFile.ReadInteger("Annotate", "Order" + _lCounter.ToString(), -1);
                bool _lIndexEnabled = iniFile.ReadBoolean("Annotate", "IndexEnabled" + _lCounter.ToString(), false);
                int _lIndexStartValue = iniFile.ReadInteger("Annotate", "IndexStartValue" + _lCounter.ToString(), 1);
                string _lSuffix = StringUtils.Unnull(iniFile.ReadString("Annotate", "Suffix" + _lCounter.ToString(), string.Empty));
                // An entry is kept when either its path or its document name is set, so a
                // name-only entry still loads; reading stops only when both are empty.
                if (!string.IsNullOrEmpty(_lUniqueIDPath) || !string.IsNullOrEmpty(_lDocumentName))
                {
                    // A later entry with the same path and name as an earlier one is dropped,
                    // because the earlier option is returned instead.
                    AddPhysicalAnnotateOption(_lUniqueIDPath, _lDocumentName, _lIsEnabled, _lSelectionScope, _lOrder, _lIndexEnabled, _lIndexStartValue, _lSuffix);
                }
                _lCounter += 1;
            } while (!string.IsNullOrEmpty(_lUniqueIDPath) || !string.IsNullOrEmpty(_lDocumentName));
        }

        public void Export_ToFile(IOptionsWriter iniFile)
        {
            iniFile.WriteInteger("Annotate", "SortOrder", (int)SortOrder);
            iniFile.WriteInteger("Annotate", "SortLocation", (int)SortLocation);
            iniFile.WriteInteger("Annotate", "ReplaceSubparts", (int)ReplaceSubparts);

            for (int i = 0, _lFor1 = GetMatchParamsCount(); i < _lFor1; i++)
            {
                string _lParamName;
                bool _lMatchStrictly;
                GetMatchParam(i, out _lParamName, out _lMatchStrictly);
                // Writing index i+1 makes the keys start at 1, matching the counter that
                // Import_FromFile starts with.
                iniFile.WriteString("Annotate", "MatchParameter" + (i + 1).ToString(), _lParamName);
                iniFile.WriteBoolean("Annotate", "MatchStrictly" + (i + 1).ToString(), _lMatchStrictly);
            }

            iniFile.WriteString("Annotate", "PhysicalNamingFormat", PhysicalNamingFormat);
            iniFile.WriteInteger("Annotate", "GlobalIndexSortOrder", (int)GlobalIndexSortOrder);
            iniFile.WriteInteger("Annotate", "GlobalIndexSortLocation", (int)GlobalIndexSortLocation);

            for (int i = 0, _lFor2 = PhysicalAnnotateOptionCount; i < _lFor2; i++)
            {
                PhysicalAnnotateOption _lPhysicalAnnotateOption = PhysicalAnnotateOptions(i);
                iniFile.WriteString("Annotate", "UniqueIDPath" + i.ToString(), _lPhysicalAnnotateOption.UniqueIDPath);
                iniFile.WriteString("Annotate", "DocumentName" + i.ToString(), _lPhysicalAnnotateOption.DocumentName);
                iniFile.WriteBoolean("Annotate", "IsEnabled" + i.ToString(), _lPhysicalAnnotateOption.IsEnabled);
                // The scope is saved as its text from DocAnnotationScopeStrings, indexed by the
                // enum value, and GetDocAnnotationScopeFromString turns it back into the enum.
                iniFile.WriteString("Annotate", "SelectionScope" + i.ToString(), BasicDeclarations.DocAnnotationScopeStrings[(int)_lPhysicalAnnotateOption.SelectionScope]);
                iniFile.WriteInteger("Annotate", "Order" + i.ToString(), _lPhysicalAnnotateOption.Order);
                iniFile.WriteBoolean("Annotate", "IndexEnabled" + i.ToString(), _lPhysicalAnnotateOption.IndexEnabled);
                iniFile.WriteInteger("Annotate", "IndexStartValue" + i.ToString(), _lPhysicalAnnotateOption.IndexStartValue);
                iniFile.WriteString("Annotate", "Suffix" + i.ToString(), _lPhysicalAnnotateOption.Suffix);
            }
        }

        public void AddParamToMatch(string aParamName, bool aMatchStrictly)
        {
            // The flag is boxed into the object slot beside the name; GetMatchParam unboxes it.
            fMatchParameters.AddObject(aParamName, aMatchStrictly);
        }

        public int GetMatchParamsCount()
        {
            return fMatchParameters.Count;
        }

        public bool GetMatchParam(int aIndex, out string aParamName, out bool aMatchStrictly)
        {
            // For an index outside 0..Count-1, the method returns false with an empty name and
            // strict set to true, so callers must check the return value.
            bool _lResult = (aIndex >= 0) && (aIndex < fMatchParameters.Count);

            aParamName = string.Empty;
            aMatchStrictly = true;
            if (!_lResult)
            {
                return _lResult;
            }

            aParamName = fMatchParameters.Strings[aIndex];
            // The cast holds because every entry is added through AddParamToMatch, which always
            // stores a bool.
            aMatchStrictly = (bool)fMatchParameters.Objects[aIndex];
            return _lResult;
        }

        public void ClearAllPhysicalAnnotateOptions()
        {
            fPhysicalAnnotateOptions.Clear();
        }

        /// <summary>
        /// When the path and name pair already exists, that option is returned unchanged and the
        /// other arguments are ignored; calling it twice for ("", "Doc1") with different suffixes
        /// keeps the first suffix.
        /// </summary>
        public PhysicalAnnotateOption AddPhysicalAnnotateOption(string aUniqueIDPath, string aDocumentName, bool aIsEnabled,
                                                              TDocAnnotationScope aSelectionScope, int aOrder,
                                                              bool aIndexEnabled, int aIndexStartValue, string aSuffix)
        {
            PhysicalAnnotateOption _lPhysicalAnnotateOption = FindPhysicalAnnotateOption(aUniqueIDPath, aDocumentName);
            // If current document has not be customized yet, create one for it
            if (_lPhysicalAnnotateOption == null)
            {
                _lPhysicalAnnotateOption = new PhysicalAnnotateOption(
                            aUniqueIDPath, aDocumentName, aIsEnabled, aSelectionScope, aOrder,
                            aIndexEnabled, aIndexStartValue, aSuffix);
                fPhysicalAnnotateOptions.Add(_lPhysicalAnnotateOption);
            }
            return _lPhysicalAnnotateOption;
        }

        public static TDocAnnotationScope GetDocAnnotationScopeFromString(string aString, TDocAnnotationScope aDefault)
        {
            TDocAnnotationScope _lResult = aDefault;
            // Loops from the All scope up to NewOnly, comparing each value's entry in
            // DocAnnotationScopeStrings with SameText; the first match wins, and no match returns
            // aDefault.
            for (TDocAnnotationScope _lScope = TDocAnnotationScope.eDocAnnotationScope_All; _lScope <= TDocAnnotationScope.NewOnly; _lScope++)
            {
                if (StringUtils.SameText(aString, BasicDeclarations.DocAnnotationScopeStrings[(int)_lScope]))
                {
                    _lResult = _lScope;
                    break;
                }
            }
            return _lResult;
        }

        private int PhysicalAnnotateOptionCount
        {
            get
            {
                return fPhysicalAnnotateOptions.Count;
            }
        }

        private PhysicalAnnotateOption PhysicalAnnotateOptions(int aIndex)
        {
            // No check of its own; an index outside the list raises the List indexer's exception.
            return fPhysicalAnnotateOptions[aIndex];
        }

        /// <summary>
        /// Sets the current state to some default (if no data loaded)
        /// </summary>
        public void SetState_Default()
        {
            // Clearing first means the two default parameters replace any existing ones rather
            // than being added after them.
            ClearParams();
            SortOrder = TSortOrder.eAcrossThenDown;
            SortLocation = TSortLocation.aslDesignator;
            PackageCompletion = TPackageCompletion.ePackageCompletion_None;
            ReplaceSubparts = TReplaceSubparts.eReplaceSubparts_On;
            AddParamToMatch("Comment", true);
            AddParamToMatch("Library Reference", true);
            // Kept as literal text, including the $-prefixed tokens, and written to the file
            // unchanged.
            PhysicalNamingFormat = "$Component_$RoomName";
            GlobalIndexSortOrder = TSortOrder.eAcrossThenDown;
            GlobalIndexSortLocation = TSortLocation.aslDesignator;
            ClearAllPhysicalAnnotateOptions();
        }

        public PhysicalAnnotateOption FindPhysicalAnnotateOption(string aUniqueIDPath, string aDocumentName)
        {
            // A linear search returns the first option whose path and document name both match,
            // using StringUtils.SameText.
            for (int i = 0, _lFor3 = PhysicalAnnotateOptionCount; i < _lFor3; i++)
            {
                if (StringUtils.SameText(aUniqueIDPath, PhysicalAnnotateOptions(i).UniqueIDPath) && StringUtils.SameText(aDocumentName, PhysicalAnnotateOptions(i).DocumentName))
                {
                    return PhysicalAnnotateOptions(i);
                }
            }
            return null;
        }

        public void ClearParams()
        {
            fMatchParameters.Clear();
        }

        /// <summary>
        /// Copies every setting onto aAnnotateOptions; physical options are rebuilt through
        /// AddPhysicalAnnotateOption, so the target gets new PhysicalAnnotateOption objects rather
        /// than the source's.
        /// </summary>
        public void CopyTo(AnnotateOptions aAnnotateOptions)
        {
            aAnnotateOptions.SortOrder = SortOrder;
            aAnnotateOptions.SortLocation = SortLocation;
            aAnnotateOptions.PackageCompletion = PackageCompletion;
            aAnnotateOptions.ReplaceSubparts = ReplaceSubparts;

            // Cleared first, so the target ends up with exactly this object's parameter list, in
            // the same order.
            aAnnotateOptions.ClearParams();
            for (int i = 0, _lFor6 = GetMatchParamsCount(); i < _lFor6; i++)
            {
                string _lParamName;
                bool _lMatchStrictly;
                GetMatchParam(i, out _lParamName, out _lMatchStrictly);
                aAnnotateOptions.AddParamToMatch(_lParamName, _lMatchStrictly);
            }

            aAnnotateOptions.PhysicalNamingFormat = PhysicalNamingFormat;
            aAnnotateOptions.GlobalIndexSortOrder = GlobalIndexSortOrder;
            aAnnotateOptions.GlobalIndexSortLocation = GlobalIndexSortLocation;
            // Without this clear, the duplicate check in AddPhysicalAnnotateOption would keep the
            // target's old option for any matching pair instead of the copied values.
            aAnnotateOptions.ClearAllPhysicalAnnotateOptions();
            for (int i = 0, _lFor7 = PhysicalAnnotateOptionCount; i < _lFor7; i++)
            {
                PhysicalAnnotateOption _lPhysicalAnnotateOption = PhysicalAnnotateOptions(i);
                aAnnotateOptions.AddPhysicalAnnotateOption(_lPhysicalAnnotateOption.UniqueIDPath, _lPhysicalAnnotateOption.DocumentName, _lPhysicalAnnotateOption.IsEnabled, _lPhysicalAnnotateOption.SelectionScope, _lPhysicalAnnotateOption.Order, _lPhysicalAnnotateOption.IndexEnabled, _lPhysicalAnnotateOption.IndexStartValue, _lPhysicalAnnotateOption.Suffix);
            }
        }
    }
}
