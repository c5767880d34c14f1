/*
 * Classes that derive from EDIFObject and mirror parsed records as plain holders: single child
 * objects in nullable properties, repeated children in lists, and simple values in ints, strings
 * and enum kinds. Each constructor hands the parser to the base class and creates any lists. Each
 * class overrides Export_ToTreeView, which adds one node under the given parent node and passes it
 * down as the parent for every set child and each list, so the tree repeats the object nesting.
 * The node is returned so a caller can attach it or keep building below it. No state is shared
 * between instances beyond what the base class keeps from the parser.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;
namespace Melnotro.WorkspaceManager.DataModel {
    /// <summary>
    /// Holds the end of a time interval as up to three optional parts. Any mix of them may be set,
    /// since nothing here checks that only one is present.
    /// </summary>
    internal class AutoEdifTimeInterval_End : EDIFObject {
        public AutoEdifEvent? FEvent { get; set; }
        public AutoEdifOffsetEvent? FOffsetEvent { get; set; }
        public AutoEdifDuration? FDuration { get; set; }

        public AutoEdifTimeInterval_End(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // The caption rule is the same in every class here. With a null or empty caption the
            // node falls back to the class's own label, for example "TimeInterval_End". With a
            // caption from a parent, such as a field label, that label is used instead.
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "TimeInterval_End";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // A child gets a node only when its property is set. The order of these calls sets the
            // order of the siblings: Event, then OffsetEvent, then Duration.
            FEvent?.Export_ToTreeView(treeView, node, "Event");
            FOffsetEvent?.Export_ToTreeView(treeView, node, "OffsetEvent");
            FDuration?.Export_ToTreeView(treeView, node, "Duration");
            return node;
        }
    }

    /// <summary>
    /// Same as the interval end, but without a duration part. It exports Event before OffsetEvent
    /// under its own node.
    /// </summary>
    internal class AutoEdifTimeInterval_Start : EDIFObject {
        public AutoEdifEvent? FEvent { get; set; }
        public AutoEdifOffsetEvent? FOffsetEvent { get; set; }

        public AutoEdifTimeInterval_Start(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "TimeInterval_Start";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FEvent?.Export_ToTreeView(treeView, node, "Event");
            FOffsetEvent?.Export_ToTreeView(treeView, node, "OffsetEvent");
            return node;
        }
    }

    /// <summary>
    /// Stores a timestamp as six separate integer fields. A field that was never assigned stays at
    /// the int default of 0 and is still shown.
    /// </summary>
    internal class AutoEdifTimeStamp : EDIFObject {
        public int FYear { get; set; }
        public int FMonth { get; set; }
        public int FDay { get; set; }
        public int FHour { get; set; }
        public int FMinute { get; set; }
        public int FSecond { get; set; }

        public AutoEdifTimeStamp(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "TimeStamp";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Each part becomes a leaf under the timestamp node with image index 0, linked back to
            // this same object rather than to a child. Numbers are printed with ToString and no
            // padding, so FMinute = 5 shows as "Minute-5", not "Minute-05".
            AddTreeNode(treeView, node, "Year-" + FYear.ToString(), 0, this);
            AddTreeNode(treeView, node, "Month-" + FMonth.ToString(), 0, this);
            AddTreeNode(treeView, node, "Day-" + FDay.ToString(), 0, this);
            AddTreeNode(treeView, node, "Hour-" + FHour.ToString(), 0, this);
            AddTreeNode(treeView, node, "Minute-" + FMinute.ToString(), 0, this);
            AddTreeNode(treeView, node, "Second-" + FSecond.ToString(), 0, this);
            return node;
        }
    }

    /// <summary>
    /// Groups one optional derivation with four lists of repeated timing entries.
    /// </summary>
    internal class AutoEdifTiming : EDIFObject {
        public AutoEdifDerivation? FDerivation { get; set; }
        public List<AutoEdifPathDelay> List_PathDelays { get; set; }
        public List<AutoEdifForbiddenEvent> List_ForbiddenEvents { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifTiming(EDIFAutoParser parser) : base(parser) 
        {
            // Every list is created here, so a new object never hands a null list to the parser or
            // to Export_ListToTreeView. This holds unless a setter later replaces a list with
            // null.
            List_PathDelays = new List<AutoEdifPathDelay>();
            List_ForbiddenEvents = new List<AutoEdifForbiddenEvent>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Timing";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The derivation, if present, comes before the list groups. Each group below is
            // captioned with its own label and uses this Timing object's ImageIndex(), not an
            // image index taken from the items.
            FDerivation?.Export_ToTreeView(treeView, node, "Derivation");
            Export_ListToTreeView<AutoEdifPathDelay>(List_PathDelays, treeView, node, ImageIndex(), "PathDelays");
            Export_ListToTreeView<AutoEdifForbiddenEvent>(List_ForbiddenEvents, treeView, node, ImageIndex(), "ForbiddenEvents");
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");
            return node;
        }
    }

    /// <summary>
    /// Holds the optional parts of a geometric transform: two scale factors, a delta, an
    /// orientation and an origin.
    /// </summary>
    internal class AutoEdifTransform : EDIFObject {
        public AutoEdifScaleX? FScaleX { get; set; }
        public AutoEdifScaleY? FScaleY { get; set; }
        public AutoEdifDelta? FDelta { get; set; }
        public AutoEdifOrientation? FOrientation { get; set; }
        public AutoEdifOrigin? FOrigin { get; set; }

        public AutoEdifTransform(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Transform";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Only the parts that are set appear. They always appear in the order ScaleX, ScaleY,
            // Delta, Orientation, Origin, whatever order they were parsed in.
            FScaleX?.Export_ToTreeView(treeView, node, "ScaleX");
            FScaleY?.Export_ToTreeView(treeView, node, "ScaleY");
            FDelta?.Export_ToTreeView(treeView, node, "Delta");
            FOrientation?.Export_ToTreeView(treeView, node, "Orientation");
            FOrigin?.Export_ToTreeView(treeView, node, "Origin");
            return node;
        }
    }

    /// <summary>
    /// Pairs two elements of the same type, one for the previous value and one for the present
    /// value.
    /// </summary>
    internal class AutoEdifTransition : EDIFObject {
        public AutoEdifTransition_Element? FPreviousValue { get; set; }
        public AutoEdifTransition_Element? FPresentValue { get; set; }

        public AutoEdifTransition(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Transition";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Both children are AutoEdifTransition_Element, so the caption passed here is what
            // tells them apart in the tree. This call gives a node labelled "PreviousValue"
            // instead of the element's default "Transition_Element".
            FPreviousValue?.Export_ToTreeView(treeView, node, "PreviousValue");
            FPresentValue?.Export_ToTreeView(treeView, node, "PresentValue");
            return node;
        }
    }

    /// <summary>
    /// One side of a transition, held in one of three forms: a name reference, a list or a one-of.
    /// Nothing stops more than one being set, and in that case all of them are exported in
    /// declaration order.
    /// </summary>
    internal class AutoEdifTransition_Element : EDIFObject {
        public AutoEdifNameRef? FLogicName { get; set; }
        public AutoEdifLogicList? FLogicList { get; set; }
        public AutoEdifLogicOneOf? FLogicOneOf { get; set; }

        public AutoEdifTransition_Element(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Transition_Element";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FLogicName?.Export_ToTreeView(treeView, node, "LogicName");
            FLogicList?.Export_ToTreeView(treeView, node, "LogicList");
            FLogicOneOf?.Export_ToTreeView(treeView, node, "LogicOneOf");
            return node;
        }
    }

    /// <summary>
    /// Collects three kinds of repeated trigger entries, each in its own list. The lists are
    /// created in the constructor and exported as three captioned groups.
    /// </summary>
    internal class AutoEdifTrigger : EDIFObject {
        public List<AutoEdifChange> List_Changes { get; set; }
        public List<AutoEdifSteady> List_Steadys { get; set; }
        public List<AutoEdifInitial> List_Initials { get; set; }

        public AutoEdifTrigger(EDIFAutoParser parser) : base(parser) 
        {
            List_Changes = new List<AutoEdifChange>();
            List_Steadys = new List<AutoEdifSteady>();
            List_Initials = new List<AutoEdifInitial>();
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Trigger";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The groups appear as Changes, Steadys, Initials, following the order of these calls.
            Export_ListToTreeView<AutoEdifChange>(List_Changes, treeView, node, ImageIndex(), "Changes");
            Export_ListToTreeView<AutoEdifSteady>(List_Steadys, treeView, node, ImageIndex(), "Steadys");
            Export_ListToTreeView<AutoEdifInitial>(List_Initials, treeView, node, ImageIndex(), "Initials");
            return node;
        }
    }

    /// <summary>
    /// Marker record with no data of its own. Its export adds a single node and returns it, with no
    /// children.
    /// </summary>
    internal class AutoEdifTrue : EDIFObject {
        public AutoEdifTrue(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "True";
            return AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        }
    }

    /// <summary>
    /// Holds a typed value in one of six optional slots. The export shows every slot that is set,
    /// in the order Boolean, Integer, MiNoMax, Number, Point, String.
    /// </summary>
    internal class AutoEdifTypedValue : EDIFObject {
        public AutoEdifBoolean? FBoolean { get; set; }
        public AutoEdifInteger? FInteger { get; set; }
        public AutoEdifMiNoMax? FMiNoMax { get; set; }
        public AutoEdifNumber? FNumber { get; set; }
        public AutoEdifPoint? FPoint { get; set; }
        public AutoEdifString? FString { get; set; }

        public AutoEdifTypedValue(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "TypedValue";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FBoolean?.Export_ToTreeView(treeView, node, "Boolean");
            FInteger?.Export_ToTreeView(treeView, node, "Integer");
            FMiNoMax?.Export_ToTreeView(treeView, node, "MiNoMax");
            FNumber?.Export_ToTreeView(treeView, node, "Number");
            FPoint?.Export_ToTreeView(treeView, node, "Point");
            FString?.Export_ToTreeView(treeView, node, "String");
            return node;
        }
    }

    /// <summary>
    /// Marker record with no data. It shows up as one node labelled "Unconstrained" unless a
    /// caption is given.
    /// </summary>
    internal class AutoEdifUnconstrained : EDIFObject {
        public AutoEdifUnconstrained(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Unconstrained";
            return AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        }
    }

    /// <summary>
    /// Marker record with no data. It shows up as a single node that has no children.
    /// </summary>
    internal class AutoEdifUndefined : EDIFObject {
        public AutoEdifUndefined(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Undefined";
            return AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        }
    }

    /// <summary>
    /// Has both single and list slots for figure group references and figure operations. Each
    /// single slot is exported apart from its matching list.
    /// </summary>
    internal class AutoEdifUnion : EDIFObject {
        public AutoEdifFigureGroupRef? FFigureGroupRef { get; set; }
        public AutoEdifFigureOp? FFigureOp { get; set; }
        public List<AutoEdifFigureGroupRef> List_FigureGroupRefs { get; set; }
        public List<AutoEdifFigureOp> List_FigureOps { get; set; }

        public AutoEdifUnion(EDIFAutoParser parser) : base(parser) 
        {
            List_FigureGroupRefs = new List<AutoEdifFigureGroupRef>();
            List_FigureOps = new List<AutoEdifFigureOp>();
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Union";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The single slots come first, before the list groups. So a figure group reference
            // held in FFigureGroupRef appears as its own child, not inside the "FigureGroupRefs"
            // group.
            FFigureGroupRef?.Export_ToTreeView(treeView, node, "FigureGroupRef");
            FFigureOp?.Export_ToTreeView(treeView, node, "FigureOp");
            Export_ListToTreeView<AutoEdifFigureGroupRef>(List_FigureGroupRefs, treeView, node, ImageIndex(), "FigureGroupRefs");
            Export_ListToTreeView<AutoEdifFigureOp>(List_FigureOps, treeView, node, ImageIndex(), "FigureOps");
            return node;
        }
    }

    /// <summary>
    /// Stores only a unit kind from EdifTypes. Its label is looked up at export time, not when the
    /// object is built.
    /// </summary>
    internal class AutoEdifUnit : EDIFObject {
        public EdifTypes.TAutoEdifUnitKind FKind { get; set; }

        public AutoEdifUnit(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Unit";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The enum value is cast to int and used as an index into CUnitKindStrings. The array
            // needs an entry at every index a kind can take, and a value outside its bounds throws
            // IndexOutOfRangeException.
            AddTreeNode(treeView, node, "Kind-" + EdifTypes.CUnitKindStrings[(int)FKind], 0, this);
            return node;
        }
    }

    /// <summary>
    /// Marker record with no data. Its export adds one node and returns it.
    /// </summary>
    internal class AutoEdifUnused : EDIFObject {
        public AutoEdifUnused(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Unused";
            return AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        }
    }

    /// <summary>
    /// Holds an identifier and four lists typed as the base EDIFObject. Any EDIFObject subclass can
    /// be stored in them, and each item is exported through its own override.
    /// </summary>
    internal class AutoEdifUserData : EDIFObject {
        public string FIdentifier { get; set; }
        public List<EDIFObject> List_IntValue { get; set; }
        public List<EDIFObject> List_StrVal { get; set; }
        public List<EDIFObject> List_Ident { get; set; }
        public List<EDIFObject> List_Forms { get; set; }

        public AutoEdifUserData(EDIFAutoParser parser) : base(parser) 
        {
            List_IntValue = new List<EDIFObject>();
            List_StrVal = new List<EDIFObject>();
            List_Ident = new List<EDIFObject>();
            List_Forms = new List<EDIFObject>();
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "UserData";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // FIdentifier is not set in the constructor. If it stays null, C# string concatenation
            // treats null as empty and the leaf reads just "Identifier-".
            AddTreeNode(treeView, node, "Identifier-" + FIdentifier, 0, this);
            Export_ListToTreeView<EDIFObject>(List_IntValue, treeView, node, ImageIndex(), "IntValue");
            Export_ListToTreeView<EDIFObject>(List_StrVal, treeView, node, ImageIndex(), "StrVal");
            Export_ListToTreeView<EDIFObject>(List_Ident, treeView, node, ImageIndex(), "Ident");
            // The four groups use this object's ImageIndex() and appear in the order IntValue,
            // StrVal, Ident, Forms.
            Export_ListToTreeView<EDIFObject>(List_Forms, treeView, node, ImageIndex(), "Forms");
            return node;
        }
    }

    /// <summary>
    /// Holds a single version string. It is shown as a leaf under its own node.
    /// </summary>
    internal class AutoEdifVersion : EDIFObject {
        public string FVersion { get; set; }

        public AutoEdifVersion(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Version";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // As with UserData, a null FVersion gives the leaf caption "Version-" with nothing
            // after the dash.
            AddTreeNode(treeView, node, "Version-" + FVersion, 0, this);
            return node;
        }
    }

    /// <summary>
    /// Holds a view's name, type and interface, optional status and contents, and three lists of
    /// comments, properties and user data.
    /// </summary>
    internal class AutoEdifView : EDIFObject {
        public AutoEdifNameDef? FViewName { get; set; }
        public AutoEdifViewType? FViewType { get; set; }
        public AutoEdifInterface? FInterface { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifProperty> List_Properties { get; set; }
        public List<AutoEdifUserData> List_UserDatas { get; set; }
        public AutoEdifStatus? FStatus { get; set; }
        public AutoEdifContents? FContents { get; set; }


        /// <summary>
        /// The lists are created so that export can pass them on without checks. Status and
        /// contents start as null and get nodes only once they are assigned.
        /// </summary>
        public AutoEdifView(EDIFAutoParser parser) : base(parser) 
        {
            List_Comments = new List<AutoEdifComment>();
            List_Properties = new List<AutoEdifProperty>();
            List_UserDatas = new List<AutoEdifUserData>();
            FStatus = null;
            FContents = null;
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "View";
            // The order in the tree follows these calls, not the order of the declarations. All
            // single children, Status and Contents included, come before the three list groups,
            // even though the lists are declared earlier.
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FViewName?.Export_ToTreeView(treeView, node, "ViewName");
            FViewType?.Export_ToTreeView(treeView, node, "ViewType");
            FInterface?.Export_ToTreeView(treeView, node, "Interface");
            FStatus?.Export_ToTreeView(treeView, node, "Status");
            FContents?.Export_ToTreeView(treeView, node, "Contents");
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifProperty>(List_Properties, treeView, node, ImageIndex(), "Properties");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDatas, treeView, node, ImageIndex(), "UserDatas");
            return node;
        }
    }

    /// <summary>
    /// A list of view references that can also hold further view lists of the same type. The data
    /// can therefore nest to any depth.
    /// </summary>
    internal class AutoEdifViewList : EDIFObject {
        public List<AutoEdifViewRef> List_ViewRefs { get; set; }
        /// <summary>
        /// Holds nested view lists of this same class. Exporting them passes AutoEdifViewList items
        /// back to Export_ListToTreeView.
        /// </summary>
        public List<AutoEdifViewList> List_ViewLists { get; set; }

        public AutoEdifViewList(EDIFAutoParser parser) : base(parser) 
        {
            List_ViewRefs = new List<AutoEdifViewRef>();
            List_ViewLists = new List<AutoEdifViewList>();
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "ViewList";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            Export_ListToTreeView<AutoEdifViewRef>(List_ViewRefs, treeView, node, ImageIndex(), "ViewRefs");
            Export_ListToTreeView<AutoEdifViewList>(List_ViewLists, treeView, node, ImageIndex(), "ViewLists");
            return node;
        }
    }

    /// <summary>
    /// Collects eight kinds of repeated mapping and back-annotation entries for ports, instances
    /// and nets, plus comments and user data, each in its own list.
    /// </summary>
    internal class AutoEdifViewMap : EDIFObject {
        public List<AutoEdifPortMap> List_PortMaps { get; set; }
        public List<AutoEdifPortBackAnnotate> List_PortBackAnnotates { get; set; }
        public List<AutoEdifInstanceMap> List_InstanceMaps { get; set; }
        public List<AutoEdifInstanceBackAnnotate> List_InstanceBackAnnotates { get; set; }
        public List<AutoEdifNetMap> List_NetMaps { get; set; }
        public List<AutoEdifNetBackAnnotate> List_NetBackAnnotates { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifViewMap(EDIFAutoParser parser) : base(parser) 
        {
            List_PortMaps = new List<AutoEdifPortMap>();
            List_PortBackAnnotates = new List<AutoEdifPortBackAnnotate>();
            List_InstanceMaps = new List<AutoEdifInstanceMap>();
            List_InstanceBackAnnotates = new List<AutoEdifInstanceBackAnnotate>();
            List_NetMaps = new List<AutoEdifNetMap>();
            List_NetBackAnnotates = new List<AutoEdifNetBackAnnotate>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "ViewMap";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The groups come in fixed pairs, each map list followed by its back-annotate list
            // (ports, instances, nets), then Comments and UserDataItems. Every group uses this
            // ViewMap's ImageIndex().
            Export_ListToTreeView<AutoEdifPortMap>(List_PortMaps, treeView, node, ImageIndex(), "PortMaps");
            Export_ListToTreeView<AutoEdifPortBackAnnotate>(List_PortBackAnnotates, treeView, node, ImageIndex(), "PortBackAnnotates");
            Export_ListToTreeView<AutoEdifInstanceMap>(List_InstanceMaps, treeView, node, ImageIndex(), "InstanceMaps");
            Export_ListToTreeView<AutoEdifInstanceBackAnnotate>(List_InstanceBackAnnotates, treeView, node, ImageIndex(), "InstanceBackAnnotates");
            Export_ListToTreeView<AutoEdifNetMap>(List_NetMaps, treeView, node, ImageIndex(), "NetMaps");
            Export_ListToTreeView<AutoEdifNetBackAnnotate>(List_NetBackAnnotates, treeView, node, ImageIndex(), "NetBackAnnotates");
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");
            return node;
        }
    }

    /// <summary>
    /// Refers to a view by name reference and an optional cell reference. Both are exported as
    /// children, name first.
    /// </summary>
    internal class AutoEdifViewRef : EDIFObject {
        public AutoEdifNameRef? FViewName { get; set; }
        public AutoEdifCellRef? FCellRef { get; set; }

        public AutoEdifViewRef(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "ViewRef";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FViewName?.Export_ToTreeView(treeView, node, "ViewName");
            FCellRef?.Export_ToTreeView(treeView, node, "CellRef");
            return node;
        }
    }

    /// <summary>
    /// Stores only a view kind. It is shown through a label array the same way AutoEdifUnit shows
    /// its unit kind.
    /// </summary>
    internal class AutoEdifViewType : EDIFObject {
        public EdifTypes.TAutoEdifViewKind FKind { get; set; }

        public AutoEdifViewType(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "ViewType";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // The kind's int value indexes into CViewKindStrings. Any value without a matching
            // entry throws IndexOutOfRangeException at export time.
            AddTreeNode(treeView, node, "Kind-" + EdifTypes.CViewKindStrings[(int)FKind], 0, this);
            return node;
        }
    }

    /// <summary>
    /// Wraps one optional boolean value. When that value is unset, the node is exported with no
    /// children.
    /// </summary>
    internal class AutoEdifVisible : EDIFObject {
        public AutoEdifBooleanValue? FBooleanValue { get; set; }

        public AutoEdifVisible(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Visible";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FBooleanValue?.Export_ToTreeView(treeView, node, "BooleanValue");
            return node;
        }
    }

    /// <summary>
    /// Wraps one optional MiNoMax value. Its child is captioned "MiNoMaxValue" under the
    /// "VoltageMap" node.
    /// </summary>
    internal class AutoEdifVoltageMap : EDIFObject {
        public AutoEdifMiNoMaxValue? FMiNoMaxValue { get; set; }

        public AutoEdifVoltageMap(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "VoltageMap";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FMiNoMaxValue?.Export_ToTreeView(treeView, node, "MiNoMaxValue");
            return node;
        }
    }

    /// <summary>
    /// Holds a wave value as a name, a scaled integer and a logic waveform, each optional. Unlike
    /// AutoEdifTransition_Element, the logic name here is an AutoEdifNameDef, not an
    /// AutoEdifNameRef.
    /// </summary>
    internal class AutoEdifWaveValue : EDIFObject {
        public AutoEdifNameDef? FLogicName { get; set; }
        public AutoEdifScaledInteger? FScaledInteger { get; set; }
        public AutoEdifLogicWaveform? FLogicWaveform { get; set; }

        public AutoEdifWaveValue(EDIFAutoParser parser) : base(parser) { }
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if(string.IsNullOrEmpty(forcedCaption)) forcedCaption = "WaveValue";
            var node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Set parts appear in the order LogicName, ScaledInteger, LogicWaveform. Any unset
            // part is skipped without leaving a placeholder node.
            FLogicName?.Export_ToTreeView(treeView, node, "LogicName");
            FScaledInteger?.Export_ToTreeView(treeView, node, "ScaledInteger");
            FLogicWaveform?.Export_ToTreeView(treeView, node, "LogicWaveform");
            return node;
        }
    }
}
