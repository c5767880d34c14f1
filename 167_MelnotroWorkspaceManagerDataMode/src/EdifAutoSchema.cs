/*
 * Models a set of parsed document elements as object graphs and renders each graph into a tree
 * view. Every class takes the parser in its constructor and hands it to the EDIFObject base. Each
 * one exposes optional child objects and lists as properties and overrides Export_ToTreeView.
 * Export adds one node for the object, then recurses into each non-null child with a fixed
 * caption, then passes each list to Export_ListToTreeView, so the tree is built depth first along
 * the object graph. Constructors create the lists up front, which lets export pass them without
 * null checks, and scalar or enum values become leaf nodes whose captions join a label and the
 * value with a hyphen.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    #region AutoEdifDifference

    /// <summary>
    /// Holds figure group references and figure operations both as single optional items and as
    /// lists. The export calls for the single items come before the list calls, so under the same
    /// parent the single items are added first.
    /// </summary>
    class AutoEdifDifference : EDIFObject
    {
        public AutoEdifFigureGroupRef FFigureGroupRef { get; set; }
        public AutoEdifFigureOp FFigureOp { get; set; }
        public List<AutoEdifFigureGroupRef> List_FigureGroupRefs { get; set; }
        public List<AutoEdifFigureOp> List_FigureOps { get; set; }

        /// <summary>
        /// Both lists start empty so Export_ToTreeView can pass them on without a null check; the
        /// single references stay null until the parser fills them.
        /// </summary>
        public AutoEdifDifference(EDIFAutoParser parser) : base(parser) {
            this.List_FigureGroupRefs = new List<AutoEdifFigureGroupRef>();
            this.List_FigureOps = new List<AutoEdifFigureOp>();
        }

        /// <summary>
        /// The caller passes the parent node in as treeNode, and every child export below uses
        /// rootNode as its parent, which nests the children one level deeper. The new node is
        /// returned so a caller can attach more children to it.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null or empty caption falls back to the element's own label. A top-level call with
            // no caption shows "Difference", while a parent that passes a caption such as
            // "FigureGroupRef" replaces it.
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Difference";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // An absent optional child produces no node at all rather than an empty placeholder,
            // so the shape of the tree shows which parts were present.
            if (FFigureGroupRef != null) FFigureGroupRef.Export_ToTreeView(treeView, rootNode, "FigureGroupRef");
            if (FFigureOp != null) FFigureOp.Export_ToTreeView(treeView, rootNode, "FigureOp");

            // Each list goes to the shared base helper along with this object's image index and a
            // group caption; that helper decides how an empty list is displayed.
            Export_ListToTreeView<AutoEdifFigureGroupRef>(this.List_FigureGroupRefs, treeView, rootNode, ImageIndex(), "FigureGroupRefs");
            Export_ListToTreeView<AutoEdifFigureOp>(this.List_FigureOps, treeView, rootNode, ImageIndex(), "FigureOps");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifDirection

    /// <summary>
    /// Stores one enum value and shows it as a single leaf under its own node.
    /// </summary>
    class AutoEdifDirection : EDIFObject
    {
        public EdifTypes.TAutoEdifDirectionKind FKind { get; set; }

        public AutoEdifDirection(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Direction";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The enum value is cast to int and used as an index into CDirectionKindStrings, so
            // each enum value needs an entry at that position. A value past the end of the array
            // throws an IndexOutOfRangeException during export. Leaf nodes use image index 0
            // instead of ImageIndex().
            AddTreeNode(treeView, rootNode, "Kind-" + EdifTypes.CDirectionKindStrings[(int)FKind], 0, this);

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifDisplay

    /// <summary>
    /// Groups five optional display settings and no lists, so the constructor has nothing to create
    /// and unset settings stay null.
    /// </summary>
    class AutoEdifDisplay : EDIFObject
    {
        public AutoEdifNameRef FGroupName { get; set; }
        public AutoEdifFigureGroupOverride FFigureGroupOverride { get; set; }
        public AutoEdifJustify FJustify { get; set; }
        public AutoEdifOrientation FOrientation { get; set; }
        public AutoEdifOrigin FOrigin { get; set; }

        public AutoEdifDisplay(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Children are exported in declaration order, from GroupName through Origin, and that is
        /// the order of the calls that add them under the Display node.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Display";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FGroupName != null) FGroupName.Export_ToTreeView(treeView, rootNode, "GroupName");
            if (FFigureGroupOverride != null) FFigureGroupOverride.Export_ToTreeView(treeView, rootNode, "FigureGroupOverride");
            if (FJustify != null) FJustify.Export_ToTreeView(treeView, rootNode, "Justify");
            if (FOrientation != null) FOrientation.Export_ToTreeView(treeView, rootNode, "Orientation");
            if (FOrigin != null) FOrigin.Export_ToTreeView(treeView, rootNode, "Origin");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifDominates

    /// <summary>
    /// Wraps only a list of name references, so the exported node's only content is what the list
    /// helper adds.
    /// </summary>
    class AutoEdifDominates : EDIFObject
    {
        public List<AutoEdifNameRef> List_LogicNames { get; set; }

        public AutoEdifDominates(EDIFAutoParser parser) : base(parser) {
            this.List_LogicNames = new List<AutoEdifNameRef>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Dominates";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // An empty list is still passed to the helper, because only the helper decides whether
            // a group node appears for it.
            Export_ListToTreeView<AutoEdifNameRef>(this.List_LogicNames, treeView, rootNode, ImageIndex(), "LogicNames");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifDot

    /// <summary>
    /// Holds an optional location plus any number of properties; the location is exported before
    /// the property list.
    /// </summary>
    class AutoEdifDot : EDIFObject
    {
        public AutoEdifPt FLocation { get; set; }
        public List<AutoEdifProperty> List_Propertys { get; set; }

        /// <summary>
        /// Only the property list needs creating; FLocation stays null until assigned, and export
        /// skips it in that case.
        /// </summary>
        public AutoEdifDot(EDIFAutoParser parser) : base(parser) {
            this.List_Propertys = new List<AutoEdifProperty>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Dot";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FLocation != null) FLocation.Export_ToTreeView(treeView, rootNode, "Location");

            Export_ListToTreeView<AutoEdifProperty>(this.List_Propertys, treeView, rootNode, ImageIndex(), "Propertys");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifDuration

    /// <summary>
    /// Wraps a single scaled integer. If the parser never set it, the Duration node is exported
    /// with no children.
    /// </summary>
    class AutoEdifDuration : EDIFObject
    {
        public AutoEdifScaledInteger FScaledInteger { get; set; }

        public AutoEdifDuration(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Takes the same steps as every other export here: default the caption, add the own node,
        /// then recurse into the one optional child.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Duration";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FScaledInteger != null) FScaledInteger.Export_ToTreeView(treeView, rootNode, "ScaledInteger");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifE

    /// <summary>
    /// Keeps two plain integers, so unlike the object-valued children there is no null case and
    /// both leaves are always added.
    /// </summary>
    class AutoEdifE : EDIFObject
    {
        public int FMantissa { get; set; }
        public int FExponent { get; set; }

        public AutoEdifE(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "E";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The caption joins the label and the value's text with a hyphen. With FMantissa 15
            // and FExponent -3 under a culture whose negative sign is '-', the leaves read
            // "Mantissa-15" and "Exponent--3", where the second hyphen is the minus sign.
            AddTreeNode(treeView, rootNode, "Mantissa-" + FMantissa.ToString(), 0, this);
            AddTreeNode(treeView, rootNode, "Exponent-" + FExponent.ToString(), 0, this);

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifEdif

    /// <summary>
    /// Top-level container of the graph. It holds a file name, version, level, keyword map and
    /// status, followed by lists of external libraries, internal libraries, designs, comments and
    /// user data.
    /// </summary>
    class AutoEdifEdif : EDIFObject
    {
        #region Public properties
        public AutoEdifNameDef FFileName { get; set; }
        public AutoEdifEdifVersion FVersion { get; set; }
        public AutoEdifEdifLevel FLevel { get; set; }
        public AutoEdifKeywordMap FKeywordMap { get; set; }
        public AutoEdifStatus FStatus { get; set; }
        /// <summary>
        /// These list properties have private setters, so outside code can add or remove items but
        /// cannot replace a list. The lists created in the constructor therefore stay non-null for
        /// the life of the object.
        /// </summary>
        public List<AutoEdifExternal> List_ExternalLibraries { get; private set; }
        public List<AutoEdifLibrary> List_InternalLibraries { get; private set; }
        public List<AutoEdifDesign> List_Designs { get; private set; }
        public List<AutoEdifComment> List_Comments { get; private set; }
        public List<AutoEdifUserData> List_UserDataList { get; private set; }
        #endregion

        #region Init, done, export
        public AutoEdifEdif(EDIFAutoParser parser) : base(parser)
        {
            this.List_ExternalLibraries = new List<AutoEdifExternal>();
            this.List_InternalLibraries = new List<AutoEdifLibrary>();
            this.List_Designs = new List<AutoEdifDesign>();
            this.List_Comments = new List<AutoEdifComment>();
            this.List_UserDataList = new List<AutoEdifUserData>();
            // Status starts out absent, and export skips it until the parser assigns one.
            this.FStatus = null;
        }

        /// <summary>
        /// Single children are exported first, in the order FileName, Version, Level, KeywordMap
        /// and Status. The five lists follow, in the order the calls below make them.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Edif";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FFileName != null) FFileName.Export_ToTreeView(treeView, rootNode, "FileName");
            if (FVersion != null) FVersion.Export_ToTreeView(treeView, rootNode, "Version");
            if (FLevel != null) FLevel.Export_ToTreeView(treeView, rootNode, "Level");
            if (FKeywordMap != null) FKeywordMap.Export_ToTreeView(treeView, rootNode, "KeywordMap");
            if (FStatus != null) FStatus.Export_ToTreeView(treeView, rootNode, "Status");

            Export_ListToTreeView<AutoEdifExternal>(this.List_ExternalLibraries, treeView, rootNode, ImageIndex(), "ExternalLibraries");
            Export_ListToTreeView<AutoEdifLibrary>(this.List_InternalLibraries, treeView, rootNode, ImageIndex(), "InternalLibraries");
            Export_ListToTreeView<AutoEdifDesign>(this.List_Designs, treeView, rootNode, ImageIndex(), "Designs");
            Export_ListToTreeView<AutoEdifComment>(this.List_Comments, treeView, rootNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(this.List_UserDataList, treeView, rootNode, ImageIndex(), "UserDataList");

            return rootNode;
        }
        #endregion
    }
    #endregion

    #region AutoEdifEdifLevel

    /// <summary>
    /// Holds one integer level shown as a single leaf; for example, FLevel 0 gives the caption
    /// "Level-0".
    /// </summary>
    class AutoEdifEdifLevel : EDIFObject
    {
        public int FLevel { get; set; }

        public AutoEdifEdifLevel(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "EdifLevel";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            AddTreeNode(treeView, rootNode, "Level-" + FLevel.ToString(), 0, this);

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifEdifVersion

    /// <summary>
    /// Three integers are exported as three separate leaves rather than one joined string.
    /// </summary>
    class AutoEdifEdifVersion : EDIFObject
    {
        public int FV1 { get; set; }
        public int FV2 { get; set; }
        public int FV3 { get; set; }

        public AutoEdifEdifVersion(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "EdifVersion";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // With FV1 2, FV2 0 and FV3 0 the leaves read "V1-2", "V2-0" and "V3-0". A value that
            // was never set shows as 0, because int properties default to zero.
            AddTreeNode(treeView, rootNode, "V1-" + FV1.ToString(), 0, this);
            AddTreeNode(treeView, rootNode, "V2-" + FV2.ToString(), 0, this);
            AddTreeNode(treeView, rootNode, "V3-" + FV3.ToString(), 0, this);

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifEnclosureDistance

    /// <summary>
    /// The inside and outside groups have the same type and differ only by property, so the
    /// "InsideGroup" and "OutsideGroup" captions are what tell them apart in the tree.
    /// </summary>
    class AutoEdifEnclosureDistance : EDIFObject
    {
        public AutoEdifNameDef FRuleName { get; set; }
        public AutoEdifFigureGroupObject FInsideGroup { get; set; }
        public AutoEdifFigureGroupObject FOutsideGroup { get; set; }
        public AutoEdifRange FRange { get; set; }
        public AutoEdifSingleValueSet FSingleValueSet { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        /// <summary>
        /// Only the comment and user data lists are created here; the rule name, both groups, the
        /// range and the value set stay null until set.
        /// </summary>
        public AutoEdifEnclosureDistance(EDIFAutoParser parser) : base(parser) {
            this.List_Comments = new List<AutoEdifComment>();
            this.List_UserDataItems = new List<AutoEdifUserData>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "EnclosureDistance";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FRuleName != null) FRuleName.Export_ToTreeView(treeView, rootNode, "RuleName");
            if (FInsideGroup != null) FInsideGroup.Export_ToTreeView(treeView, rootNode, "InsideGroup");
            if (FOutsideGroup != null) FOutsideGroup.Export_ToTreeView(treeView, rootNode, "OutsideGroup");
            if (FRange != null) FRange.Export_ToTreeView(treeView, rootNode, "Range");
            // Range and SingleValueSet are checked independently, so when both are set both nodes
            // appear, and when neither is set neither appears.
            if (FSingleValueSet != null) FSingleValueSet.Export_ToTreeView(treeView, rootNode, "SingleValueSet");

            Export_ListToTreeView<AutoEdifComment>(this.List_Comments, treeView, rootNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(this.List_UserDataItems, treeView, rootNode, ImageIndex(), "UserDataItems");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifEndType

    /// <summary>
    /// Follows the same pattern as the direction kind: one enum shown through a string table.
    /// </summary>
    class AutoEdifEndType : EDIFObject
    {
        public EdifTypes.TAutoEdifEndKind FKind { get; set; }

        public AutoEdifEndType(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "EndType";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The int cast indexes CEndKindStrings, so the enum and the array must keep the same
            // order and length. Reordering one without the other changes the caption shown, and a
            // value beyond the array's end throws.
            AddTreeNode(treeView, rootNode, "Kind-" + EdifTypes.CEndKindStrings[(int)FKind], 0, this);

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifEntry

    /// <summary>
    /// Holds nine optional children and no lists. The export adds a node for each child that is
    /// set, in the fixed order below, whatever combination the parser filled.
    /// </summary>
    class AutoEdifEntry : EDIFObject
    {
        public AutoEdifMatch FMatch { get; set; }
        public AutoEdifChange FChange { get; set; }
        public AutoEdifSteady FSteady { get; set; }
        public AutoEdifLogicRef FLogicRef { get; set; }
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifNoChange FNoChange { get; set; }
        public AutoEdifTable FTable { get; set; }
        public AutoEdifDelay FDelay { get; set; }
        public AutoEdifLoadDelay FLoadDelay { get; set; }

        public AutoEdifEntry(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// With no lists to pass, the returned node holds at most nine children, one per non-null
        /// property.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Entry";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FMatch != null) FMatch.Export_ToTreeView(treeView, rootNode, "Match");
            if (FChange != null) FChange.Export_ToTreeView(treeView, rootNode, "Change");
            if (FSteady != null) FSteady.Export_ToTreeView(treeView, rootNode, "Steady");
            if (FLogicRef != null) FLogicRef.Export_ToTreeView(treeView, rootNode, "LogicRef");
            if (FPortRef != null) FPortRef.Export_ToTreeView(treeView, rootNode, "PortRef");
            if (FNoChange != null) FNoChange.Export_ToTreeView(treeView, rootNode, "NoChange");
            if (FTable != null) FTable.Export_ToTreeView(treeView, rootNode, "Table");
            if (FDelay != null) FDelay.Export_ToTreeView(treeView, rootNode, "Delay");
            if (FLoadDelay != null) FLoadDelay.Export_ToTreeView(treeView, rootNode, "LoadDelay");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifEvent

    /// <summary>
    /// Stores port and net references as separate optional properties, plus lists of transitions
    /// and becomes items.
    /// </summary>
    class AutoEdifEvent : EDIFObject
    {
        public AutoEdifPortRef FPortRef { get; set; }
        public AutoEdifPortList FPortList { get; set; }
        public AutoEdifPortGroup FPortGroup { get; set; }
        public AutoEdifNetRef FNetRef { get; set; }
        public AutoEdifNetGroup FNetGroup { get; set; }
        public List<AutoEdifTransition> List_Transitions { get; set; }
        public List<AutoEdifBecomes> List_Becomes { get; set; }

        /// <summary>
        /// The two lists start empty; the five reference properties stay null until the parser sets
        /// them.
        /// </summary>
        public AutoEdifEvent(EDIFAutoParser parser) : base(parser) {
            this.List_Transitions = new List<AutoEdifTransition>();
            this.List_Becomes = new List<AutoEdifBecomes>();
        }

        /// <summary>
        /// The five optional references are exported first, followed by the Transitions list and
        /// then the Becomes list.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Event";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FPortRef != null) FPortRef.Export_ToTreeView(treeView, rootNode, "PortRef");
            if (FPortList != null) FPortList.Export_ToTreeView(treeView, rootNode, "PortList");
            if (FPortGroup != null) FPortGroup.Export_ToTreeView(treeView, rootNode, "PortGroup");
            if (FNetRef != null) FNetRef.Export_ToTreeView(treeView, rootNode, "NetRef");
            if (FNetGroup != null) FNetGroup.Export_ToTreeView(treeView, rootNode, "NetGroup");

            Export_ListToTreeView<AutoEdifTransition>(this.List_Transitions, treeView, rootNode, ImageIndex(), "Transitions");
            Export_ListToTreeView<AutoEdifBecomes>(this.List_Becomes, treeView, rootNode, ImageIndex(), "Becomes");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifExactly

    /// <summary>
    /// Holds one scaled integer and stores nothing else.
    /// </summary>
    class AutoEdifExactly : EDIFObject
    {
        public AutoEdifScaledInteger FScaledInteger { get; set; }

        public AutoEdifExactly(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Exactly";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FScaledInteger != null) FScaledInteger.Export_ToTreeView(treeView, rootNode, "ScaledInteger");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifExternal

    /// <summary>
    /// A library-like container with a name, a level and a status, plus lists of technologies,
    /// cells, comments and user data.
    /// </summary>
    class AutoEdifExternal : EDIFObject
    {
        public AutoEdifNameDef FLibraryName { get; set; }
        public AutoEdifEdifLevel FEdifLevel { get; set; }
        public List<AutoEdifTechnology> List_Technologies { get; set; }
        public List<AutoEdifCell> List_Cells { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }
        public AutoEdifStatus FStatus { get; set; }

        /// <summary>
        /// The four lists start empty. FStatus is assigned null, which is already its default, so
        /// Status stays absent until assigned.
        /// </summary>
        public AutoEdifExternal(EDIFAutoParser parser) : base(parser) {
            this.List_Technologies = new List<AutoEdifTechnology>();
            this.List_Cells = new List<AutoEdifCell>();
            this.List_Comments = new List<AutoEdifComment>();
            this.List_UserDataItems = new List<AutoEdifUserData>();
            this.FStatus = null;
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "External";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FLibraryName != null) FLibraryName.Export_ToTreeView(treeView, rootNode, "LibraryName");
            if (FEdifLevel != null) FEdifLevel.Export_ToTreeView(treeView, rootNode, "EdifLevel");
            // Status is exported right after the level and before any list, even though it is
            // declared after the lists, so its call comes before the Technologies group.
            if (FStatus != null) FStatus.Export_ToTreeView(treeView, rootNode, "Status");

            Export_ListToTreeView<AutoEdifTechnology>(this.List_Technologies, treeView, rootNode, ImageIndex(), "Technologies");
            Export_ListToTreeView<AutoEdifCell>(this.List_Cells, treeView, rootNode, ImageIndex(), "Cells");
            Export_ListToTreeView<AutoEdifComment>(this.List_Comments, treeView, rootNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(this.List_UserDataItems, treeView, rootNode, ImageIndex(), "UserDataItems");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifFabricate

    /// <summary>
    /// Pairs an optional name definition with an optional group name reference.
    /// </summary>
    class AutoEdifFabricate : EDIFObject
    {
        public AutoEdifNameDef FNameDef { get; set; }
        public AutoEdifNameRef FGroupName { get; set; }

        public AutoEdifFabricate(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Each of the two parts gets a node only when it is set, so the Fabricate node may end up
        /// with zero, one or two children.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Fabricate";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FNameDef != null) FNameDef.Export_ToTreeView(treeView, rootNode, "NameDef");
            if (FGroupName != null) FGroupName.Export_ToTreeView(treeView, rootNode, "GroupName");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifFalse

    /// <summary>
    /// Holds no data beyond its base, so the node it exports carries only its caption.
    /// </summary>
    class AutoEdifFalse : EDIFObject
    {
        public AutoEdifFalse(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Returns a childless node, so the node's presence in the tree is all the information it
        /// carries.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "False";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifFigure

    /// <summary>
    /// Holds an optional group name and override plus nine lists of shapes, comments and user data.
    /// </summary>
    class AutoEdifFigure : EDIFObject
    {
        public AutoEdifNameDef FGroupName { get; set; }
        public AutoEdifFigureGroupOverride FFigureGroupOverride { get; set; }
        public List<AutoEdifCircle> List_Circles { get; set; }
        public List<AutoEdifDot> List_Dots { get; set; }
        public List<AutoEdifOpenShape> List_OpenShapes { get; set; }
        public List<AutoEdifPath> List_Paths { get; set; }
        public List<AutoEdifPolygon> List_Polygons { get; set; }
        public List<AutoEdifRectangle> List_Rectangles { get; set; }
        public List<AutoEdifShape> List_Shapes { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        /// <summary>
        /// Each of the nine lists must be created here; a list left out would stay null and reach
        /// Export_ListToTreeView as null.
        /// </summary>
        public AutoEdifFigure(EDIFAutoParser parser) : base(parser)
        {
            this.List_Circles = new List<AutoEdifCircle>();
            this.List_Dots = new List<AutoEdifDot>();
            this.List_OpenShapes = new List<AutoEdifOpenShape>();
            this.List_Paths = new List<AutoEdifPath>();
            this.List_Polygons = new List<AutoEdifPolygon>();
            this.List_Rectangles = new List<AutoEdifRectangle>();
            this.List_Shapes = new List<AutoEdifShape>();
            this.List_Comments = new List<AutoEdifComment>();
            this.List_UserDataItems = new List<AutoEdifUserData>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "Figure";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FGroupName != null) FGroupName.Export_ToTreeView(treeView, rootNode, "GroupName");
            if (FFigureGroupOverride != null) FFigureGroupOverride.Export_ToTreeView(treeView, rootNode, "FigureGroupOverride");

            // The seven shape lists are passed before the comment and user data lists, in the
            // order circles, dots, open shapes, paths, polygons, rectangles and shapes.
            Export_ListToTreeView<AutoEdifCircle>(this.List_Circles, treeView, rootNode, ImageIndex(), "Circles");
            Export_ListToTreeView<AutoEdifDot>(this.List_Dots, treeView, rootNode, ImageIndex(), "Dots");
            Export_ListToTreeView<AutoEdifOpenShape>(this.List_OpenShapes, treeView, rootNode, ImageIndex(), "OpenShapes");
            Export_ListToTreeView<AutoEdifPath>(this.List_Paths, treeView, rootNode, ImageIndex(), "Paths");
            Export_ListToTreeView<AutoEdifPolygon>(this.List_Polygons, treeView, rootNode, ImageIndex(), "Polygons");
            Export_ListToTreeView<AutoEdifRectangle>(this.List_Rectangles, treeView, rootNode, ImageIndex(), "Rectangles");
            Export_ListToTreeView<AutoEdifShape>(this.List_Shapes, treeView, rootNode, ImageIndex(), "Shapes");
            Export_ListToTreeView<AutoEdifComment>(this.List_Comments, treeView, rootNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(this.List_UserDataItems, treeView, rootNode, ImageIndex(), "UserDataItems");

            return rootNode;
        }
    }
    #endregion

    #region AutoEdifFigureArea

    /// <summary>
    /// Same layout as EnclosureDistance, but with a single figure group object instead of an inside
    /// and outside pair.
    /// </summary>
    class AutoEdifFigureArea : EDIFObject
    {
        public AutoEdifNameDef FRuleName { get; set; }
        public AutoEdifFigureGroupObject FFigureGroupObject { get; set; }
        public AutoEdifRange FRange { get; set; }
        public AutoEdifSingleValueSet FSingleValueSet { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        /// <summary>
        /// Only the two annotation lists are created here; the rule name, figure group object,
        /// range and value set start as null.
        /// </summary>
        public AutoEdifFigureArea(EDIFAutoParser parser) : base(parser) {
            this.List_Comments = new List<AutoEdifComment>();
            this.List_UserDataItems = new List<AutoEdifUserData>();
        }

        /// <summary>
        /// Exports the rule name, figure group object, range and value set when present, then the
        /// comment and user data lists.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (String.IsNullOrEmpty(forcedCaption)) forcedCaption = "FigureArea";
            ITreeNode rootNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FRuleName != null) FRuleName.Export_ToTreeView(treeView, rootNode, "RuleName");
            if (FFigureGroupObject != null) FFigureGroupObject.Export_ToTreeView(treeView, rootNode, "FigureGroupObject");
            if (FRange != null) FRange.Export_ToTreeView(treeView, rootNode, "Range");
            if (FSingleValueSet != null) FSingleValueSet.Export_ToTreeView(treeView, rootNode, "SingleValueSet");

            Export_ListToTreeView<AutoEdifComment>(this.List_Comments, treeView, rootNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(this.List_UserDataItems, treeView, rootNode, ImageIndex(), "UserDataItems");

            return rootNode;
        }
    }
    #endregion
}
