/*
 * Registers a long list of named feature switches with an option manager in one straight pass. A
 * caller passes an IInternalOptions to InitializeX2Features, which builds a short-lived
 * AdvancedOptionsX2 around it and runs Execute. Execute sets the inherited ServerName, defines a
 * run of features, then sets ServerName again, so which value is current at each call depends only
 * on statement order. Each definition gives a dotted name, a TStateOfFeature, a bool, int or
 * string default and a description; every int definition also passes a string and a lower and
 * upper bound.
 */
using Melnotro.Dxp.Classes;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Overrides only Execute and declares no fields of its own, so any state its calls touch, such as
/// ServerName and whatever DefineFeature works on, belongs to AdvancedOptionsBase. It is internal,
/// so code outside this assembly reaches it only through whatever calls InitializeX2Features.
/// </summary>
internal class AdvancedOptionsX2 : AdvancedOptionsBase
{
    /// <summary>
    /// The manager goes straight to the base constructor and is not kept in this class. Anything
    /// Execute needs from it has to come through inherited members, which is why the constructor
    /// body is empty.
    /// </summary>
    public AdvancedOptionsX2(IInternalOptions aManager) : base(aManager)
    {
    }

    /// <summary>
    /// Static entry point that builds an instance only to run Execute once. Each call of this
    /// method runs every DefineFeature call in Execute again against the manager it is given, in
    /// the same order.
    /// </summary>
    public static void InitializeX2Features(IInternalOptions aOptionManager)
    {
        // The new instance is never stored, so nothing of it outlives this statement except the
        // effects of Execute. Leaving the instance unstored is harmless only as long as Execute
        // keeps doing all its work in one synchronous run, as it does here.
        new AdvancedOptionsX2(aOptionManager).Execute();
    }

    /// <summary>
    /// Runs top to bottom with no branch, loop or early return, so every definition below is made
    /// on every run, in source order. Nothing restores ServerName at the end, so after Execute it
    /// still holds "Comments", the last value assigned. To add a feature, put the call after the
    /// ServerName assignment it should run under and before the next one.
    /// </summary>
    public override void Execute()
    {
        // From here until the next assignment, each DefineFeature call runs while ServerName is
        // "VersionControl". Moving a call across any ServerName assignment in this method changes
        // which value is current for it, even if its name prefix stays the same.
        ServerName = "VersionControl";
        // This call passes two bools before the description, and the next passes one. Both shapes
        // recur through the method, so a new bool feature has to follow one of these argument
        // patterns for the call to compile. The meaning of the second bool is set by the base
        // class.
        DefineFeature("VCS.HideProjectExternalRepositoriesLinks", TStateOfFeature.sof_Enable, false, false, "Hides project external repositories links (Preferences -> Data Management -> Design Repositories)");
        DefineFeature("VCS.UseDefinedSVNProvider", TStateOfFeature.sof_Disable, true, "Allows to use defined SVN provider (Preferences -> Data Management -> Version Control) for all SVN-related operations");
        DefineFeature("VCS.AllowGitCommit", TStateOfFeature.sof_Disable, false, "Enables 'Commit' and 'Commit Project' commands for the Git VCS plugin");
        DefineFeature("VCS.GitShallowClone", TStateOfFeature.sof_Enable, false, "Disables project history downloading on the project repository cloning for the Git VCS plugin");
        DefineFeature("VCS.AllowRemoveCommand", TStateOfFeature.sof_Disable, true, "Enables 'Remove from Version Control' command for the Git VCS plugin");
        // sof_Default appears here for the first time. The method uses five TStateOfFeature
        // values: sof_Enable, sof_Disable, sof_Default, sof_DefaultOnly and sof_ShowInGUI. How
        // each one is handled is up to code outside this class.
        DefineFeature("VCS.GitFastClone", TStateOfFeature.sof_Default, false, true, "Enables the use of a special server endpoint for fast Git project repository cloning (the functionality should be supported by server)");
        DefineFeature("VCS.AllowLFSRepos", TStateOfFeature.sof_Disable, false, "Allows LFS repository usage, which is not supported by the Git VCS extension. CAUTION: Using LFS from Melnotro Designer may cause data loss.");

        // EDMSInterface
        ServerName = "EDMSInterface";
        // ServerName is now "EDMSInterface", and it stays in effect up to the "PCB" assignment,
        // whether or not a name carries the EDMS prefix.
        DefineFeature("EDMS.ConnectivityMonitor", TStateOfFeature.sof_Disable, true, "Enables monitoring of network connectivity to the server.");
        // An int definition: default 10, string.Empty in the slot that the 3D Layout entries fill
        // with a feature name, then int.MinValue and int.MaxValue as bounds. The range passed is
        // therefore the whole int type, and no narrower limit on the interval is given here.
        DefineFeature("EDMS.ConnectivityMonitor.PollingInterval", TStateOfFeature.sof_Disable, 10, "How often network connectivity is being tested (interval in seconds).", string.Empty, int.MinValue, int.MaxValue);
        DefineFeature("EDMS.Cache", TStateOfFeature.sof_DefaultOnly, false, "Enables server requests caching.");
        // The "System." prefix does not change the current ServerName. This entry runs under
        // "EDMSInterface" like its neighbours, so name prefixes and ServerName groups are
        // independent throughout this method.
        DefineFeature("System.SoftLocks", TStateOfFeature.sof_Disable, true, "Enable soft-locking of the A365 entities on editing.");
        // This name has no dotted prefix, unlike most names here. Anything that refers to it has
        // to use the exact spelling written here.
        DefineFeature("UseServerItemHRIDGenerator", TStateOfFeature.sof_Enable, true, "Server-side HRID generation (the functionality should be supported by server).");
        DefineFeature("EDMS.GlobalLibraries", TStateOfFeature.sof_Enable, false, "Allows to use global libraries (the functionality should be supported by server).");
        // Two bools again, here true and true. Changing either one changes only the value passed
        // for this single feature.
        DefineFeature("EDMS.Requirements", TStateOfFeature.sof_Disable, true, true, "Allows to use requirements (the functionality should be supported by server).");
        DefineFeature("EDMS.QualifiedModels", TStateOfFeature.sof_Disable, true, "Enables information about qualified models.");
        DefineFeature("EDMS.UnifiedLogin", TStateOfFeature.sof_Enable, false, false, "Enables unified login to OnPrem Workspace via external browser (the functionality should be supported by server).");
        DefineFeature("EDMS.CloudLoginByJWT", TStateOfFeature.sof_Enable, true, "Enables login to Cloud Workspace by JSON Web Token.");
        DefineFeature("EDMS.CustomOffersMerge", TStateOfFeature.sof_Enable, false, true, "Enables custom offers merge with Melnotro ones.");

        // PCB
        ServerName = "PCB";
        // ServerName becomes "PCB". No assignment follows until "Sch", so the 3D Layout, barcode,
        // routing topology, wire bonding, single-layer and performance sections below all run
        // under "PCB" despite their own heading comments.
        DefineFeature("PCB.EnableTraceCentering", TStateOfFeature.sof_Enable, false, true, "Enable trace centering");
        // The int default is 1, with full int bounds. The only place the three named modes appear
        // is the description text, since the bounds passed are int.MinValue and int.MaxValue
        // rather than 0 and 2.
        DefineFeature("PCB.Drag.EnhancedExpansionBehavior", TStateOfFeature.sof_DefaultOnly, 1, "Drag Track behavior: 0 - previous; 1 - proposed; 2 - experimental", string.Empty, int.MinValue, int.MaxValue);
        DefineFeature("PCB.Routing.ShowPreview", TStateOfFeature.sof_ShowInGUI, false, "Show intended trace before it is pushed and glossed.");
        DefineFeature("PCB.Routing.EnableAutoShrinking", TStateOfFeature.sof_Disable, true, "Enable Auto Shrinking in Interactive Router");
        DefineFeature("PCB.Routing.AdvancedDPRetrace", TStateOfFeature.sof_ShowInGUI, false, "Use advanced diff pair retrace algorithm");
        DefineFeature("PCB.Routing.RoundedDPTransitions", TStateOfFeature.sof_Default, false, true, "Apply rounding to Any Angle diff pair Gap/Width transitions");
        DefineFeature("PCB.Routing.EnhancedPadEntry", TStateOfFeature.sof_DefaultOnly, true, "Enhancements in Interactive Router for SMT rules.");
        DefineFeature("PCB.Routing.GlossRetracePanel", TStateOfFeature.sof_DefaultOnly, true, "Show -Gloss & Retrace Parameters- panel to control behavior of -Gloss Selected- and -Retrace-.");
        DefineFeature("PCB.Routing.AnyAngleDiffPairRouter", TStateOfFeature.sof_DefaultOnly, true, "Turn on Any Angle corner style in Interactive Diff Pair Router");
        DefineFeature("PCB.Routing.AnyAngleRetrace", TStateOfFeature.sof_DefaultOnly, true, "Turn on width change for Retrace in Rounded mode");
        DefineFeature("PCB.Routing.DragLimitedExpansion", TStateOfFeature.sof_DefaultOnly, true, "Use limited gloss inside drag for improved perfomance.");
        DefineFeature("PCB.RebuildNetsAfterLoad", TStateOfFeature.sof_Disable, false, "Rebuild connection lines during PCB file load.");
        DefineFeature("PCB.IncrementalNetbuild", TStateOfFeature.sof_Disable, true, "Whether to perform partial (fast) rebuild of net topology if only small part of net was changed.");
        // The odd prefix "Prinotiareading" is part of the key and is used by the next four
        // definitions as well. Renaming it here would give this feature a different name from the
        // one anything else refers to.
        DefineFeature("PCB.Prinotiareading.Iterator", TStateOfFeature.sof_ShowInGUI, false, "Multi-threaded optimization (not safe).");
        DefineFeature("PCB.Prinotiareading.PolygonPourByLayer", TStateOfFeature.sof_Disable, true, "Multi-threaded polygon pour.");
        DefineFeature("PCB.Prinotiareading.DRC", TStateOfFeature.sof_Disable, true, "Perform full DRC check using all CPU resources.");
        // The lower bound is 1, not 0 or int.MinValue. With default 4, the range passed is 1
        // through int.MaxValue, so 0 falls outside the bounds given while the default sits inside
        // them.
        DefineFeature("PCB.Prinotiareading.MeshingConcurrency", TStateOfFeature.sof_Disable, 4, "Loading 3D models in parallel.", string.Empty, 1, int.MaxValue);
        DefineFeature("PCB.Prinotiareading.Gloss", TStateOfFeature.sof_ShowInGUI, true, "Use multithreaded algorithm when glossing.");
        // Bounds are 0 to int.MaxValue with default 50. Unlike the lower bound of 1 on the
        // concurrency entry above, 0 is inside the range passed here.
        DefineFeature("PCB.UndoStackSize", TStateOfFeature.sof_Disable, 50, "Number of operations stored in Undo/Redo.", string.Empty, 0, int.MaxValue);
        DefineFeature("PCB.ComponentDrag.ShowAverageHelper", TStateOfFeature.sof_Disable, false, "Whether to show average unrouted connection line while moving components.");
        DefineFeature("PCB.ComponentDrag.ConnectionLimit", TStateOfFeature.sof_Disable, 50, "Maximum supported number of unrouted connections shown during component movement.", string.Empty, 0, int.MaxValue);
        DefineFeature("PCB.ComponentDrag.EnableDynamicReroute", TStateOfFeature.sof_Default, false, false, "Enables dynamic re-route options in Preferences->PCB Editor->Interactive Routing.");
        // The bounds 0 and 1 match the two values named in the description, and the default 0 is
        // the lower end. Adding a third pattern value would need the upper bound raised to 2 as
        // well as a new description.
        DefineFeature("PCB.TraceTuning.FillingStrength", TStateOfFeature.sof_ShowInGUI, 0, "Controls pattern shape: 0 - strict, 1 - with bumps.", string.Empty, 0, 1);
        DefineFeature("PCB.TraceTuning.UseAdvancedAccordions", TStateOfFeature.sof_ShowInGUI, false, "Enables non-standard accordion filling, similar to trombones (experimental).");
        DefineFeature("PCB.TraceTuning.AutoTuning", TStateOfFeature.sof_Disable, true, true, "Enable Automatic Length Tuning command in Route menu.");
        DefineFeature("PCB.TraceTuning.AdvancedSolver", TStateOfFeature.sof_Default, false, true, "Use Advanced solver in Automatic Length Tuning");
        DefineFeature("PCB.TraceTuning.PhaseTuning", TStateOfFeature.sof_Enable, false, true, "Enable Phase Tuning command in Automatic Length Tuning.");
        // Full int bounds with default 0. The description treats any value above 0 differently
        // from 0 or less, and the arguments do not narrow that range.
        DefineFeature("PCB.TraceTuning.AutoTuning.FreeForm", TStateOfFeature.sof_ShowInGUI, 0, "Value > 0 will use free-form patterns for auto tuning.", string.Empty, int.MinValue, int.MaxValue);
        DefineFeature("PCB.TraceTuning.Sawtooth.Rounding", TStateOfFeature.sof_Default, false, true, "Enable rounding for sawtooth trace tuning");
        DefineFeature("PCB.TraceTuning.InteractivePhaseTuning", TStateOfFeature.sof_Default, false, true, "Enable Interactive Phase Tuning");
        DefineFeature("Legacy.PCB.LiveDrillTable", TStateOfFeature.sof_Disable, false, "Enables automatic Drill Table update (performance degradation).");
        DefineFeature("PCB.LiveDrillSymbols", TStateOfFeature.sof_Disable, false, "Enable live, automatic update of drill symbols.");
        // The bounds 0 and 3 cover the four modes listed in the description exactly, and the
        // default 0 is the first of them. A fifth mode would need the upper bound raised to 4.
        DefineFeature("Legacy.PCB.3DModelsShowMode", TStateOfFeature.sof_Disable, 0, "3D models show mode: 0 - show generic and extruded; 1 - show only generic; 2 - show only extruded; 3 - prefer generic (Legacy).", string.Empty, 0, 3);
        DefineFeature("Legacy.PCB.InternalGloss", TStateOfFeature.sof_Disable, false, "Use pre-AD19.0 gloss behavior in single and differential pair interactive routers.");
        DefineFeature("Legacy.PCB.Dragging", TStateOfFeature.sof_Disable, false, "Use pre-AD20.0 track/arc dragging behavior.");
        DefineFeature("Legacy.PCB.DragVia", TStateOfFeature.sof_Disable, false, "Use pre-AD21.0 via dragging behavior.");
        DefineFeature("Legacy.PCB.DragIsolatedVia", TStateOfFeature.sof_ShowInGUI, true, "Do not extend new AD21.0 via dragging behavior to isolated vias.");
        DefineFeature("Legacy.PCB.Router.PushAndShove", TStateOfFeature.sof_Disable, false, "Use pre-AD20.0 Push and Shove During Interactive Routing.");
        DefineFeature("Legacy.PCB.TraceTuning", TStateOfFeature.sof_Disable, false, "Use pre-AD20.0 trace tuning processor.");
        // These two Legacy loop-removal entries are linked only in the description of the second
        // one. Neither call passes the other's name as an argument, so nothing in these arguments
        // ties their states together.
        DefineFeature("Legacy.PCB.Routing.LoopRemoval", TStateOfFeature.sof_Enable, false, false, "Use pre-AD24 loop removal algorithm.");
        DefineFeature("Legacy.PCB.Routing.LoopRemoval.Simplified", TStateOfFeature.sof_Default, false, false, "If pre-AD24 Loop Removal is active, use simplified algorithms.");
        // Entries 87 to 90 mention AdvancedPour in their descriptions, but they pass no feature
        // name after the description. Unlike the 3D Layout entries, the link to this feature
        // exists only in text.
        DefineFeature("PCB.Polygon.AdvancedPour", TStateOfFeature.sof_Default, false, true, "Enable advanced polygon pour engine");
        DefineFeature("PCB.Polygon.AdvancedPour.Hatched", TStateOfFeature.sof_ShowInGUI, true, true, "Apply advanced polygon pour to Hatched and None polygons (AdvancedPour must be on)");
        DefineFeature("PCB.Polygon.AdvancedDynamicPour", TStateOfFeature.sof_Default, false, false, "Make Repour Polygons After Modification dynamic (AdvancedPour must be on)");
        DefineFeature("PCB.Polygon.AdvancedPour.ExternalQueue", TStateOfFeature.sof_ShowInGUI, true, true, "Use Router Entry Queue for Repour All (AdvancedPour must be on)");
        DefineFeature("PCB.Polygon.AdvancedPour.NoDiffusion", TStateOfFeature.sof_Default, false, false, "Prevent polygon pouring in the voids of higher priority polygons (AdvancedPour must be on)");
        DefineFeature("PCB.ComponentSelection", TStateOfFeature.sof_Disable, 2, "Provides various modes for component selection bounding box: 0 - legacy; 1 - by layer; 2 - by graphic", string.Empty, 1, 2);
        DefineFeature("PCB.ComponentAutoplacer", TStateOfFeature.sof_ShowInGUI, false, "Enable Component Fast Place and Component Autoplace commands in Place menu.");
        // This is the only string-valued definition in the method. It passes two identical
        // single-space strings where other calls pass a bool or int default, then the description,
        // then string.Empty. It passes no bounds.
        DefineFeature("PCB.ComponentAutoplacer.GroupingCenters", TStateOfFeature.sof_ShowInGUI, " ", " ", "Component name first letter(s), determining the grouping centers for placement.", string.Empty);
        DefineFeature("PCB.ComponentAutoplacer.RunAfterECO", TStateOfFeature.sof_ShowInGUI, false, "Autoplace components added during ECO.");
        // Default 10 with bounds 0 to int.MaxValue. The description gives the unit as square mils,
        // so the default stands for 10 sq. mils.
        DefineFeature("PCB.Rules.ReturnPathIgnoreArea", TStateOfFeature.sof_Disable, 10, "Return Path Ignore Area(sq.mils).", string.Empty, 0, int.MaxValue);
        DefineFeature("PCB.Rules.UpdateQueryOnPolygonNameChange", TStateOfFeature.sof_Disable, true, "Update rules query when polygon name is changed.");
        DefineFeature("PCB.Rules.UpdateQueryOnComponentDesignatorChange", TStateOfFeature.sof_Disable, false, "Update rules query when PCB components designator names are changed.");
        // Bounds 0 to 2, and the default 2 is the upper end. That is the last of the three
        // detection modes the description lists.
        DefineFeature("PCB.Rules.DeadCopperNoNet", TStateOfFeature.sof_Disable, 2, "Detect copper primitives with No Net assigned as dead copper: 0 - do not check, 1 - check all, 2 - check all except free Pad, Text objects and objects in Component.", string.Empty, 0, 2);
        DefineFeature("PCB.Rules.DeadCopperInNet", TStateOfFeature.sof_Enable, false, true, "Detect copper primitives in Net as dead copper.");
        DefineFeature("PCB.Rules.RelativeTarget", TStateOfFeature.sof_DefaultOnly, true, "Control xSignals Length Matching relatively a Target Net length.");
        DefineFeature("PCB.Drag.UndoOnBackspace", TStateOfFeature.sof_ShowInGUI, false, "Accumulating changes while dragging (experimental).");
        DefineFeature("PCB.Meshing.ValidateModel", TStateOfFeature.sof_Disable, false, "Enable validate the 3D model feature.");
        DefineFeature("PCB.Delay.Via", TStateOfFeature.sof_Disable, true, "Enabled - delay value depends on the length, Disabled - use custom delay value.");
        DefineFeature("PCB.NetAnalysis.CalculateImpedance", TStateOfFeature.sof_ShowInGUI, false, "Enable impedance calculation during routing.");
        DefineFeature("PCB.UseMesh2dTriangulation", TStateOfFeature.sof_ShowInGUI, false, "Enable Mesh2d Triangulation.");
        DefineFeature("PCB.Performance.UseRegionTriangulationCache", TStateOfFeature.sof_Disable, true, "Improve performance of PCB loading by using regions triangulation cache.");
        DefineFeature("PCB.UseOpenCascade790", TStateOfFeature.sof_Default, false, true, "Enable Open CASCADE Technology version 7.9.0 for 3D geometry processing.");
        DefineFeature("PCB.TeighaNet", TStateOfFeature.sof_Disable, true, "Use the latest Teigha library version.");
        // The name uses the "Draftsman." prefix but runs while ServerName is "PCB", unlike the
        // Draftsman entries defined under "PcbDrawing" further down. Moving it into that group
        // would change its ServerName.
        DefineFeature("Draftsman.TeighaNet", TStateOfFeature.sof_Enable, false, true, "Use newer Teigha NET 22.8 library for Draftsman.");
        DefineFeature("PCB.SplitPlanes.Pouring", TStateOfFeature.sof_Default, false, "Enable split planes pouring behavior, introduced in AD21.0.");
        DefineFeature("PCB.SplitPlanes.ViaShapes", TStateOfFeature.sof_Default, false, true, "Enable annular ring for vias if the StartLayer or StopLayer is a Plane layer.");
        DefineFeature("PCB.RigidFlex2.0", TStateOfFeature.sof_Disable, true, "Enable rigid-flex board planning mode behavior, introduced in AD21.0.");
        DefineFeature("PCB.DirectX11", TStateOfFeature.sof_DefaultOnly, true, "PCB.DirectX11.Enable.");
        DefineFeature("PCB.GraphiteView", TStateOfFeature.sof_ShowInGUI, false, false, "Enables new PCB renderer with codename \"Graphite\".");
        DefineFeature("PCB.RigidFlex.SubstackPlanning", TStateOfFeature.sof_Disable, true, "Enable Board tab in Layer Stack Manager, introduced in AD 21.");
        DefineFeature("PCB.EngineX", TStateOfFeature.sof_DefaultOnly, true, "New PCB engine introduced in AD21.0.");
        DefineFeature("PCB.EngineX.RuleSystem", TStateOfFeature.sof_DefaultOnly, true, "Enable enhanced DRC implementation for improved performance.");
        DefineFeature("PCB.EngineX.Instancing", TStateOfFeature.sof_ShowInGUI, true, "Enable instancing of Pads and Vias (reduces memory consumption).");
        DefineFeature("PCB.EngineX.ExpressionEngine", TStateOfFeature.sof_Disable, true, "Enable enhanced Expression Engine implementation for improved performance.");
        DefineFeature("PCB.EngineX.ClearanceRule", TStateOfFeature.sof_DefaultOnly, true, "Enable enhanced Clearance Rule implementation for improved performance.");
        DefineFeature("PCB.EngineX.LayerSets", TStateOfFeature.sof_Default, false, true, "Enable enhanced Layer Sets implementation for improved performance.");
        DefineFeature("PCB.RigidFlex.AdditionalLayers", TStateOfFeature.sof_ShowInGUI, false, "Use mechanical cover layers.");
        DefineFeature("PCB.LayerDrawingOrder.ProperMultilayer", TStateOfFeature.sof_Disable, true, "Enable improved multi-layer drawing order and hiding behavior.");
        DefineFeature("PCB.DRC.PerformanceMetrics", TStateOfFeature.sof_Disable, true, "Enables performance metrics for DRC.");
        DefineFeature("PCB.DRC.OnlineOptimization", TStateOfFeature.sof_Disable, true, "Enables Online DRC processing optimization.");
        DefineFeature("PCB.PolygonSameNetClearance", TStateOfFeature.sof_Default, false, true, "Activate Same Net Clearance rule for polygon DRC.");
        // A "UI.Unification." entry that still runs under ServerName "PCB". The same goes for the
        // Gerber dialog pair below.
        DefineFeature("UI.Unification.PrintPreviewDialog", TStateOfFeature.sof_Disable, true, "Enable Modern Print Preview Dialog for PCB, Schematic and Draftsman.");
        // Default 500 with bounds 0 to int.MaxValue. The lower bound lets 0 through as a value.
        DefineFeature("PCB.Rendering.MultiselectionDrag", TStateOfFeature.sof_Disable, 500, "Number of primitives displayed during multiselection dragging.", string.Empty, 0, int.MaxValue);
        DefineFeature("PCB.CleanUp.OptimizeComponentRotation", TStateOfFeature.sof_DefaultOnly, true, "Optimize component rotation.");
        DefineFeature("PCB.Selection.OptimizeDelayOnClick", TStateOfFeature.sof_DefaultOnly, true, "Use optimized PCB overlapped primitives selection by the mouse click, reducing delay.");
        DefineFeature("PCB.Component.AnyLayerPlacement", TStateOfFeature.sof_Disable, false, "Enable the ability to place PCB components on any layer");
        DefineFeature("PCB.PasteMask.NoPaste", TStateOfFeature.sof_DefaultOnly, true, "Hide paste mask for pads through the No Paste option.");
        DefineFeature("PCB.PasteMask.Displaying3D", TStateOfFeature.sof_DefaultOnly, true, "Display solder paste in 3D view mode.");
        DefineFeature("UI.Unification.GerberDialog", TStateOfFeature.sof_Disable, true, "Enable Modern Gerber Dialog.");
        DefineFeature("UI.Unification.GerberDialog.ShowMirrorColumn", TStateOfFeature.sof_Disable, false, "Display Mirror Column in Modern Gerber Dialog.");
        DefineFeature("PCB.PasteMask.Percentage", TStateOfFeature.sof_DefaultOnly, true, "Enable specifying of solder paste expansion in % from a pad area.");
        DefineFeature("PCB.CounterHoles", TStateOfFeature.sof_DefaultOnly, true, "Enable pads with counter holes support.");
        DefineFeature("PCB.IPC4761Support", TStateOfFeature.sof_DefaultOnly, true, "Enable support for IPC-4761 Protection of Printed Board Via Structures standard.");
        DefineFeature("PCB.PasteMask.OutputForVariants", TStateOfFeature.sof_DefaultOnly, true, "Enable the presence of solder paste in outputs depending on variants.");
        DefineFeature("PCB.Optimization.CommitChanges", TStateOfFeature.sof_DefaultOnly, true, "Use AD21.1 optimized post-processing behavior (Net Analyzing, Polygon Pouring, DRC) when editing PCB primitives.");
        DefineFeature("PCB.PreventSelfIntersections", TStateOfFeature.sof_Disable, false, true, "Check self-intersections in poly/region during both placement and editing.");
        DefineFeature("PCB.PrintNotFittedComponents", TStateOfFeature.sof_Disable, true, "Enable displaying of Not Fitted components in Variants in PCB Print outputs.");
        DefineFeature("PCB.CopyPaste.NetsPriority", TStateOfFeature.sof_DefaultOnly, true, "Enable assigning nets for pasted primitives by their priority (Pad, Fill, Region, Track, Arc, Via, Polygon).");
        // Full int bounds with default 1. The description names modes 0 to 2, but the arguments do
        // not narrow the range to them.
        DefineFeature("PCB.HealthCheckMonitor", TStateOfFeature.sof_Disable, 1, "Enable PCB checks that prevent designs from being invalid or broken. 0 - switched off, 1 - user mode, 2 - debug mode.", string.Empty, int.MinValue, int.MaxValue);
        DefineFeature("PCB.ModernBoardStackGenerator", TStateOfFeature.sof_Disable, true, "Use new board stack generator.");
        DefineFeature("PCB.Rules.MinimumAnnularRingConnected", TStateOfFeature.sof_Disable, true, "Detect DRC Minimum Annular Ring violations for vias and pads with connections on layers where annular rings are absent.");
        DefineFeature("PCB.Rendering.DrawArcBaseGeometry", TStateOfFeature.sof_Default, false, true, "Enable improved rendering of arc-based regions.");
        DefineFeature("PCB.Rendering.SelfIntersectedRegions", TStateOfFeature.sof_Disable, true, "Enable Rendering of self-intersected regions in a way they are displayed in outputs.");
        DefineFeature("PCB.Pad.CustomShape", TStateOfFeature.sof_DefaultOnly, true, "Enable custom shape for Pad on layers.");
        DefineFeature("PCB.Pad.CustomShape.SnapPoints", TStateOfFeature.sof_ShowInGUI, false, "Enable custom snap point for Region/Pads.");
        DefineFeature("PCB.Pad.CustomShape.RectanglesCorners", TStateOfFeature.sof_DefaultOnly, true, "Enable Pads with custom Rounded/Chamfered Corners.");
        DefineFeature("PCB.Pad.CustomShape.CornerRadiusAbsolute", TStateOfFeature.sof_DefaultOnly, true, "Enable the ability to define pad corner radius/chamfer as an absolute value.");
        DefineFeature("PCB.Pad.CustomShape.Donut", TStateOfFeature.sof_Disable, true, "Enable Donut shape for Pad on layers.");
        DefineFeature("PCB.Component.ModifiedToOutputs", TStateOfFeature.sof_DefaultOnly, true, "Generate modified PCB Components with the same footprint in outputs as separate entries.");
        DefineFeature("PCB.Pad.CustomMasks", TStateOfFeature.sof_DefaultOnly, true, "Enable custom shape for solder paste and solder mask for Pad.");
        DefineFeature("PCB.FootprintParameters", TStateOfFeature.sof_Disable, true, "Use parameters in the PCB Library.");
        DefineFeature("PCB.SilkscreenPreparation", TStateOfFeature.sof_DefaultOnly, true, "Enable silkscreen preparation feature.");
        DefineFeature("PCB.LayoutReplication", TStateOfFeature.sof_Disable, true, "Enable replication of PCB Layout for repetitive circuits.");
        DefineFeature("PCB.CustomThermalRelief", TStateOfFeature.sof_DefaultOnly, true, "Enable Custom Thermal Relief for Pad/Via.");
        DefineFeature("PCB.MergePanelAvailable", TStateOfFeature.sof_ShowInGUI, false, false, "Enable Collaborate, Compare & Merge panel.");
        DefineFeature("PCB.ImprovedMergePanel", TStateOfFeature.sof_ShowInGUI, true, "Use improved Collaborate, Compare & Merge panel.");
        // The four ConstraintManager entries below pass no feature name after their descriptions,
        // so none of them is tied to this System.ConstraintManager definition by an argument.
        DefineFeature("System.ConstraintManager", TStateOfFeature.sof_Disable, false, "Enable Constraint Manager.");
        DefineFeature("ConstraintManager.TopologyGraphAvailable", TStateOfFeature.sof_Disable, true, "Enable Topology Graph View in Constraint Manager.");
        DefineFeature("ConstraintManager.ImportFromDirectives", TStateOfFeature.sof_Disable, true, "Enable the possibility to import data from Directives to Constraint Manager.");
        DefineFeature("ConstraintManager.ProjectMigrationWizard", TStateOfFeature.sof_Disable, true, "Enable the possibility to migrate project to the Constraint Manager flow.");
        DefineFeature("ConstraintManager.ScopeGroups", TStateOfFeature.sof_ShowInGUI, false, "Enable support for scope groups in the Constraint Manager.");
        DefineFeature("PCB.Rules.ClearanceByLayer", TStateOfFeature.sof_Default, false, true, "Enables the ability to define clearances for specific layers in the Clearance rule.");
        DefineFeature("PCB.Rules.HoleClearance", TStateOfFeature.sof_Disable, true, "Enable to check clearance to the pad hole in case the pad has no annular ring (pad hole is greater than or equal to pad diameter).");
        DefineFeature("PCB.Rules.CheckReturnPathVia", TStateOfFeature.sof_Disable, true, "Enables the ability to specify in a Return Path rule if a Return Path Via should be present within a given distance.");
        DefineFeature("PCB.Rules.ReturnPathViaDetection", TStateOfFeature.sof_Default, false, true, "Improves detection of Return Path Vias in DRC.");
        DefineFeature("PCB.Rules.RoutingNeckDown", TStateOfFeature.sof_Disable, true, "Enable Routing Neck-Down design rule.");
        DefineFeature("PCB.Rules.DiffpairPhaseMatching", TStateOfFeature.sof_Disable, true, "Includes an ability to check dynamic phase matching in a differential pair for Matched Length rule.");
        DefineFeature("PCB.SectionView", TStateOfFeature.sof_Disable, true, "Enables Section View functionality.");
        DefineFeature("PCB.Text.TTFontSaving", TStateOfFeature.sof_Disable, true, "Enable saving of True Type Font geometry in a PCB document, regardless of system font settings.");
        DefineFeature("PCB.Text.TTFontSetting.Hide", TStateOfFeature.sof_Disable, true, "Hide True Type Font settings in PCB Editor Preferences.");
        DefineFeature("PCB.CollaborativeEditing", TStateOfFeature.sof_Disable, true, "Enable PCB CoDesign.");
        // Like the 3D Layout entries, this bool definition passes a feature name after its
        // description. The name is the PCB.CollaborativeEditing feature defined on the line above,
        // and the strings have to stay identical so that it keeps naming that feature.
        DefineFeature("PCB.CollaborativeEditing.Connections", TStateOfFeature.sof_Disable, true, "Enable Connections comparison in the PCB CoDesign.", "PCB.CollaborativeEditing");
        DefineFeature("PCB.ZeroMitersRemoving", TStateOfFeature.sof_Enable, false, true, "Remove miters when miter ratio is set to zero.");
        DefineFeature("PCB.Rules.Width.CopperLoopsCalculation", TStateOfFeature.sof_DefaultOnly, true, "Enable to improve calculation of width of copper loop segments.");
        DefineFeature("ODB.Improvement", TStateOfFeature.sof_DefaultOnly, true, "Enable improved support for ODB++ output generation, with the ability to switch between v8.1 (with support for variants) and legacy v7.0.");
        DefineFeature("ODB.IntentionalShorts", TStateOfFeature.sof_Disable, true, "Generate List of Intentional Shorts for ODB++ v.8.1");
        DefineFeature("PCB.Performance.PadViaTemplate.LoadingOptimization", TStateOfFeature.sof_Disable, true, "Improve performance of PCB loading by optimizing pad and via templates loading.");
        DefineFeature("PCB.ExternalLoader", TStateOfFeature.sof_ShowInGUI, false, true, "Enable external loader for PCB documents.");

        // 3D Layout
        DefineFeature("System.3DMID", TStateOfFeature.sof_Enable, true, "Enables 3D Layout functionality.");
        // In the int overload the feature name fills the slot where other int calls pass
        // string.Empty, followed by the bounds. Here the default is 2 with bounds 0 to
        // int.MaxValue.
        DefineFeature("3DLayout.NetLineWidth", TStateOfFeature.sof_Enable, 2, "Width of Net Line in pixels.", "System.3DMID", 0, int.MaxValue);
        // Default 4 with bounds 0 to int.MaxValue. The range from 0 to 4 appears in the
        // description, not in the bounds passed.
        DefineFeature("3DLayout.NetLineTransparency", TStateOfFeature.sof_Enable, 4, "Transparency of Net Line: from 0 (max transparency) to 4 (no transparency).", "System.3DMID", 0, int.MaxValue);
        DefineFeature("3DLayout.RenderElementsCountMultiplier", TStateOfFeature.sof_Enable, 4, "The bigger this number is the more copper can be drawn on each face of the 3d model.", "System.3DMID", 0, int.MaxValue);
        // The verbatim @ prefix changes nothing here, because the string contains no backslashes
        // or quotes. The bounds 0 to 2 cover the three listed modes, and the default is 0 (off).
        DefineFeature("3DLayout.RecordReplayRouter", TStateOfFeature.sof_Enable, 0, @"Enable 3D Layout RecordReplay for interactive router: 0 - off, 1 - record, 2 - replay.", "System.3DMID", 0, 2);
        // The bool overload takes the feature name right after the description, with no bounds, in
        // the same way as the collaborative-editing entry.
        DefineFeature("3DLayout.AutoRoute", TStateOfFeature.sof_Enable, false, "Automatically route all nets on the start of interactive router in 3D.", "System.3DMID");
        // The bounds 0 to 1 match the two merge modes. The next line allows 0 to 2 for three
        // modes, and both default to 0.
        DefineFeature("3DLayout.Export.TrackToTrackMergeMode", TStateOfFeature.sof_Enable, 0, "Merge mode for overlapping shapes in 3D export: 0 - combine; 1 - overlaps.", "System.3DMID", 0, 1);
        DefineFeature("3DLayout.Export.PadToTrackMergeMode", TStateOfFeature.sof_Enable, 0, "Merge mode for overlapping shapes in 3D export: 0 - combine; 1 - overlaps, 2 - touching shapes.", "System.3DMID", 0, 2);
        // Of the mesh restrictions, only this one passes int.MinValue as its lower bound. The
        // other four pass 0.
        DefineFeature("3DLayout.Mesh.AngleDev", TStateOfFeature.sof_Enable, 0, "Restriction on angle deviation in .001 rad; 0 = no restriction.", "System.3DMID", int.MinValue, int.MaxValue);
        // The description gives the unit as .001 mil, so the default 50 stands for 0.05 mil.
        DefineFeature("3DLayout.Mesh.Sag", TStateOfFeature.sof_Enable, 50, "Restriction on sag in .001 mil; 0 = no restriction.", "System.3DMID", 0, int.MaxValue);
        DefineFeature("3DLayout.Mesh.SagRatio", TStateOfFeature.sof_Enable, 0, "Restriction on sag relative to body dimensions in .001 percent; 0 = no restriction.", "System.3DMID", 0, int.MaxValue);
        DefineFeature("3DLayout.Mesh.Length", TStateOfFeature.sof_Enable, 0, "Restriction on mesh step in .001 mil; 0 = no restriction.", "System.3DMID", 0, int.MaxValue);
        DefineFeature("3DLayout.RoutingMesh.Sag", TStateOfFeature.sof_Enable, 0, "Restriction in routing mesh on sag in .001 mil; 0 = no restriction.", "System.3DMID", 0, int.MaxValue);
        // The default 50000 in .001 mil units stands for 50 mil. It is the largest default in this
        // section, next to 20000 and 2000 further down.
        DefineFeature("3DLayout.RoutingMesh.Length", TStateOfFeature.sof_Enable, 50000, "Restriction in routing mesh on step in .001 mil; 0 = no restriction.", "System.3DMID", 0, int.MaxValue);
        DefineFeature("3DLayout.RoutingMesh.RefineNTimes", TStateOfFeature.sof_Enable, 0, "Refine the routing triangulation N times.", "System.3DMID", 0, int.MaxValue);
        // These two extrusion entries pass int.MinValue as the lower bound, so negative micron
        // values are inside the range passed. Both default to 0.
        DefineFeature("3DLayout.Export.Extrude", TStateOfFeature.sof_Enable, 0, "Exported copper extrusion out of substrate (micron)", "System.3DMID", int.MinValue, int.MaxValue);
        DefineFeature("3DLayout.Export.ExtrudeIntoSubstrate", TStateOfFeature.sof_Enable, 0, "Exported copper extrusion into substrate (micron)", "System.3DMID", int.MinValue, int.MaxValue);
        DefineFeature("3DLayout.Export.WithSubstrate", TStateOfFeature.sof_Enable, true, "Include substrate model in Export; False - copper only", "System.3DMID");
        DefineFeature("3DLayout.Export.AsSinglePart", TStateOfFeature.sof_Enable, false, "Cut out conductive areas from the original model and export the result as a single part; False - export the result as an assembly of the original model and the copper parts", "System.3DMID");
        DefineFeature("3DLayout.ComponentDrag.KeepOrientation", TStateOfFeature.sof_Enable, true, "Try to keep orientation when moving component from surface to surface", "System.3DMID");
        // Full int bounds with default 15. The description compares the pin count against this
        // limit.
        DefineFeature("3DLayout.ComponentDrag.DrawShapesPinsLimit", TStateOfFeature.sof_Enable, 15, "Draw shapes while dragging a component if pins count less than limit", "System.3DMID", int.MinValue, int.MaxValue);
        // The default 2000 in .001 mil units stands for 2 mil. The entry below, 20000 in the same
        // unit, stands for 20 mil.
        DefineFeature("3DLayout.ChangingSubstrate.MaxDistance", TStateOfFeature.sof_Enable, 2000, "Restriction on max distance for Changing Substrate in .001 mil", "System.3DMID", int.MinValue, int.MaxValue);
        DefineFeature("3DLayout.FootprintMaxDeviation", TStateOfFeature.sof_Enable, 20000, "Max deviation between the flat footprint of a component and the projected footprint on a body, in .001 mil", "System.3DMID", int.MinValue, int.MaxValue);
        DefineFeature("3DLayout.ShapesCache", TStateOfFeature.sof_Enable, true, "Enable caching primitives shapes in the design file", "System.3DMID");
        // These entries combine both variations: two bools, then the description, then the
        // System.3DMID name.
        DefineFeature("3DLayout.DRC", TStateOfFeature.sof_Enable, false, true, "Enable 3D Layout DRC", "System.3DMID");
        DefineFeature("3DLayout.Layers", TStateOfFeature.sof_ShowInGUI, false, true, "Enable layers", "System.3DMID");
        DefineFeature("3DLayout.FaceFilling", TStateOfFeature.sof_Default, false, false, "Enable Face Filling", "System.3DMID");
        DefineFeature("3DLayout.FaceFilling.AllowAllSurfaces", TStateOfFeature.sof_Default, false, false, "Disable check that surface is flat for Face Filling", "System.3DMID");
        DefineFeature("3DLayout.Export.TracksAsLines", TStateOfFeature.sof_Default, false, false, "Export tracks as their center lines (without shapes)", "System.3DMID");
        DefineFeature("3DLayout.OpenCascade", TStateOfFeature.sof_ShowInGUI, false, "Enable OpenCASCADE as an external geometry library", "System.3DMID");
        // This sits next to the 3D Layout entries but passes no System.3DMID argument. Its call
        // has the plain bool shape with a single default.
        DefineFeature("PCB.Component.MirroredFootprint", TStateOfFeature.sof_DefaultOnly, true, "Enable preventive measures for footprint mirroring issues along X,Y axes on the same side of the board.");

        // PCB Barcode
        DefineFeature("PCB.QRCodes", TStateOfFeature.sof_Disable, true, "Enable QR codes for Text.");

        // Routing Topology rule
        DefineFeature("PCB.Rules.CheckRoutingTopology", TStateOfFeature.sof_Enable, false, true, "Enable Routing Topology rule.");

        // Wire Bonding
        DefineFeature("PCB.Wirebonding", TStateOfFeature.sof_Disable, true, "Enable Wire Bonding support.");
        // This entry does not pass "PCB.Wirebonding" after its description. The only link to the
        // Wire Bonding entry above is the shared name prefix.
        DefineFeature("PCB.Wirebonding.3DImprovements", TStateOfFeature.sof_Enable, false, true, "Enable improved 3D bond wire profiles support.");

        // Single-layer PCB
        DefineFeature("PCB.SingleLayerStack.Support", TStateOfFeature.sof_Disable, true, "Enable single-layer PCB support.");

        // PCB Performance Optimization
        DefineFeature("PCB.Performance.InteractivePropertyPanel.Optimization", TStateOfFeature.sof_Disable, true, true, "Enable IPP performance improvements.");
        // Two bools, false then true, under sof_ShowInGUI. The optimization entry on the previous
        // line passes true and true under sof_Disable.
        DefineFeature("PCB.Performance.InteractivePropertyPanel.IncrementalDeferredLoading", TStateOfFeature.sof_ShowInGUI, false, true, "Enable incremental deferred loading.");
        DefineFeature("PCB.ViaInstancing", TStateOfFeature.sof_Disable, true, "Enable Via Instancing (improves performance and reduces memory consumption)");

        DefineFeature("PCB.SolderMaskZeroExpansion", TStateOfFeature.sof_Disable, true, "Enable default value 0 mil (instead of 4 mil) for the solder mask expansion defined by the design rule.");

        DefineFeature("PCB.EngineX.SupportAllExpressions", TStateOfFeature.sof_Default, false, true, "Enable all expressions support for enhanced Expression Engine.");

        // Full int bounds with default 1. The description maps 0 and 1 to two versions, and
        // nothing in the arguments stops other values.
        DefineFeature("PCB.SimbeorVersion", TStateOfFeature.sof_Disable, 1, "Simbeor version: 0 - 2020.3, 1 - 2023.1", string.Empty, int.MinValue, int.MaxValue);

        DefineFeature("PCB.Rules.ZAxisClearanceRule", TStateOfFeature.sof_Enable, false, true, "Includes an ability to check Z-axis clearance.");
        DefineFeature("PCB.Performance.UseNetDelayCalculationCache", TStateOfFeature.sof_Default, false, true, "Improve performance of net primitives selection in PCB using net delay calculation cache.");
        DefineFeature("ODB.IntellectualPropertyProtection", TStateOfFeature.sof_Disable, true, "Enable Intellectual Property protection for ODB++ Outputs.");
        DefineFeature("System.MBAEngine.UseOpenCascade", TStateOfFeature.sof_Enable, false, true, "Enable Multiboard engine based on Open Cascade.");
        DefineFeature("PCB.Rules.RuleSets", TStateOfFeature.sof_Default, false, true, "Enables ability to create Rule Sets in Design Rules");
        DefineFeature("PCB.AdvancedViaFencing", TStateOfFeature.sof_ShowInGUI, false, false, "Via stitching&shielding with new capabilities");

        // SCHEMATIC

        ServerName = "Sch";
        
        // ServerName was set to "Sch" just above. Here the default is 50 with bounds 0 to
        // int.MaxValue, the same figures as PCB.UndoStackSize.
        DefineFeature("Schematic.UndoStackSize", TStateOfFeature.sof_Disable, 50, "Depth of the Undo operations stack in Schematic documents.", string.Empty, 0, int.MaxValue);
        DefineFeature("Schematic.GroupUndo", TStateOfFeature.sof_Disable, false, "Enables ability to group Undo for similar operations.");
        // The X and Y sheet sizes share the default 18000 and full int bounds. Changing one does
        // not change the other.
        DefineFeature("Schematic.SchLib.SheetSizeX", TStateOfFeature.sof_Disable, 18000, "Horizontal schematic library sheet size.", string.Empty, int.MinValue, int.MaxValue);
        DefineFeature("Schematic.SchLib.SheetSizeY", TStateOfFeature.sof_Disable, 18000, "Vertical schematic library sheet size.", string.Empty, int.MinValue, int.MaxValue);
        DefineFeature("Schematic.DynamicCompiler.Navigator.Autorefresh", TStateOfFeature.sof_Disable, false, "Automatically refresh project view and navigator after dynamic compile.");
        DefineFeature("Schematic.Drawing.UseAntiAliasing", TStateOfFeature.sof_Disable, false, "Enables anti aliasing during rendering.");
        DefineFeature("Schematic.ShowPropertiesDuringMove", TStateOfFeature.sof_Disable, false, "Enables show properties during move process.");
        DefineFeature("Schematic.UseAutomaticCrossReferences", TStateOfFeature.sof_DefaultOnly, true, "Enables Automatic Cross References.");
        DefineFeature("Schematic.ExtraPerformanceOptimizations", TStateOfFeature.sof_Disable, true, "Enables additional schematic performance optimizations.");
        DefineFeature("Schematic.UseAutomaticSheetNumbering", TStateOfFeature.sof_DefaultOnly, true, "Enables Automatic Sheet Numbering.");
        DefineFeature("Schematic.UI.ShowMoreOrLessParameters", TStateOfFeature.sof_Disable, true, "Mark favorite parameters and load dynamic parameters on \"Show more\" button click.");
        DefineFeature("Schematic.ShowRecursiveParametersInIPP", TStateOfFeature.sof_DefaultOnly, true, "Show recursive parameters in Properties Panel.");
        DefineFeature("Schematic.FindTextAsModelessDialog", TStateOfFeature.sof_Disable, true, "It makes the Find Text dialog modeless.");
        DefineFeature("Schematic.ExportPDF.UseBitmapTransparency", TStateOfFeature.sof_Disable, true, "Use transparent bitmaps during export to PDF.");
        DefineFeature("Schematic.SmartComponentPlacement", TStateOfFeature.sof_ShowInGUI, false, false, "Enables subcircuit proposals for schematic components.");
        DefineFeature("Schematic.CompactAutopositionForDiscreteParts", TStateOfFeature.sof_Default, false, true, "Use the compact autopositioning of main parameters for Discrete Parts.");
        // A "HarnessDesign." name that runs under ServerName "Sch". The 3D model entry below does
        // the same.
        DefineFeature("HarnessDesign.ProjectReleaser", TStateOfFeature.sof_Disable, true, "Enable Project Releaser for Harness Design.");
        DefineFeature("Schematic.AutoGenerateSupplyNetsRule", TStateOfFeature.sof_Disable, true, "Enable the auto-generation of the \"Supply Nets\" rule for power nets.");
        DefineFeature("Schematic.ForceLoadDynamicParametersInIPP", TStateOfFeature.sof_Disable, false, "Force load dynamic parameters on component selection.");
        DefineFeature("HarnessDesign.Embed3DModel", TStateOfFeature.sof_Enable, false, "Enable 3D model embedding in Harness Layout Drawings for MCAD integration.");
        DefineFeature("Schematic.AdvancedNetStaggering", TStateOfFeature.sof_ShowInGUI, false, "Enable Advanced Net positioning operations for selected objects Drag-Drop.");
        
        // BomManager

        ServerName = "BomManagerFactory";

        // ServerName is "BomManagerFactory" for the four BOM entries. The BOM.Comments entry
        // further down runs under "Comments" instead.
        DefineFeature("BOM.Compare", TStateOfFeature.sof_DefaultOnly, true, "Enable BOM Compare feature.");
        DefineFeature("BOM.ActiveBOMDesignPreview", TStateOfFeature.sof_Disable, true, "Enable ActiveBOM design preview.");
        DefineFeature("BOM.CoDesign", TStateOfFeature.sof_Disable, true, "Enables A365 BOM Manager capabilities and CoDesign with procurement expert.");
        // This entry passes two bools, both false, before the description. The other three BOM
        // entries pass one.
        DefineFeature("BOM.CoDesign.Comparison.IncludeSupplierData", TStateOfFeature.sof_Disable, false, false, "Include Supplier-related fields to comparison result.");
      
        // Components Panel

        ServerName = "Melnotro.Edp.ComponentSearch.Plugin";

        // ServerName is the plugin string assigned just above, and it stays current through
        // LibraryHealth.
        DefineFeature("ComponentSearch.LegacyAFS.Filters", TStateOfFeature.sof_Disable, false, "Enables Filters section in Components panel for servers below AFS 4.2 version.");
        DefineFeature("ComponentSearch.BackgroundCaching", TStateOfFeature.sof_DefaultOnly, true, "Enables online data background caching in Components panel.");
        // Lower bound 1 with default 4. As with the meshing concurrency entry, 0 is outside the
        // range passed.
        DefineFeature("ComponentSearch.BackgroundCaching.Threads", TStateOfFeature.sof_DefaultOnly, 4, "Maximum working threads used by online data background caching in Components panel.", string.Empty, 1, int.MaxValue);
        DefineFeature("ComponentPartSearch.PerformanceMetrics", TStateOfFeature.sof_Disable, false, "Enables performance metrics for Components and Part Search panels.");
        DefineFeature("ComponentSearch.InGridFiltering", TStateOfFeature.sof_Disable, false, "Enables in-grid filtering on the search keyword typing.");
        DefineFeature("ComponentSearch.AutoSearch", TStateOfFeature.sof_DefaultOnly, true, "Enables auto search on the search keyword typing.");
        DefineFeature("ComponentSearch.GenericComponents", TStateOfFeature.sof_Enable, true, "Enables generic components logic.");
        DefineFeature("ComponentSearch.UseAdvancedCache", TStateOfFeature.sof_DefaultOnly, true, "Enables advanced cache implementation.");
        DefineFeature("ComponentSearch.ComponentsAdoptionEnabled", TStateOfFeature.sof_Disable, true, "Enables components adoption.");
        // This name has no dotted prefix. It runs under the Components panel plugin's ServerName.
        DefineFeature("LibraryHealth", TStateOfFeature.sof_Disable, true, "Enables library health info display.");

        // Parts Search panel

        ServerName = "Melnotro.Edp.PartSearch.Plugin";

        // This is the only definition made while ServerName is the Part Search plugin string. The
        // next statement replaces it with "LibraryMigrator".
        DefineFeature("MPS.ShowSimulationModelPreview", TStateOfFeature.sof_DefaultOnly, false, "Show Simulation Model Text Preview in Manufacturer Part Search Panel.");

        ServerName = "LibraryMigrator";

        // The four LibraryMigrator entries all use sof_Disable and share the group's name prefix.
        DefineFeature("LibraryMigrator.ModelsOnlyMode", TStateOfFeature.sof_Disable, false, "Enable models only mode.");
        DefineFeature("LibraryMigrator.OptimizedMode", TStateOfFeature.sof_Disable, true, "Enables optimization of DBLib migration.");
        DefineFeature("LibraryMigrator.DuplicatedModelCheck", TStateOfFeature.sof_Disable, true, "Enable search for copies of the model by geometry.");
        DefineFeature("LibraryMigrator.ReleaseComponentsWithoutModels", TStateOfFeature.sof_Disable, false, "Enable releasing components without models.");

        // SIM
        ServerName = "SIM";
        // ServerName is now "SIM". Only the S-Parameters entry in this group passes a second bool.
        DefineFeature("Simulation.Measurements", TStateOfFeature.sof_DefaultOnly, true, "Enable measurements in SPICE simulation.");
        DefineFeature("Simulation.NewSimModelDialogForServerComponent", TStateOfFeature.sof_Disable, true, "Enable the New Dialog for Simulation Model Attaching for Server Component.");
        DefineFeature("Simulation.InteractiveProbes", TStateOfFeature.sof_Enable, true, "Unlock interactive mode for probes in Simulation Dashdoard panel.");
        DefineFeature("Simulation.NewViewer", TStateOfFeature.sof_Enable, true, "Enable updated Simulation Data Viewer.");
        DefineFeature("Simulation.StressAnalysis", TStateOfFeature.sof_Enable, true, "Enable Stress Analysis.");
        DefineFeature("Simulation.Threads", TStateOfFeature.sof_Disable, true, "Enable running simulation in separate threads.");
        DefineFeature("Simulation.SParametersAnalysis", TStateOfFeature.sof_Enable, false, true, "Enable S-Parameters Analysis.");

        // System Designer

        ServerName = "SystemDesigner";

        // Lower bound 1 with default 3. A count of 0 segments is outside the bounds passed.
        DefineFeature("MBS.Connection.PathFind.RebuildSegmentsCount", TStateOfFeature.sof_Disable, 3, "The number of segments of the line that will be rebuilt when the connection points are moved in multi-board schematic documents.", string.Empty, 1, int.MaxValue);
        DefineFeature("MBS.UseGeometryMaker", TStateOfFeature.sof_Disable, true, "Use GeometryMaker for MBS rendering.");
        // The requirement on MBS.UseGeometryMaker, defined on the line above, appears only in the
        // description. No feature name is passed as an argument.
        DefineFeature("MBS.PlacePart", TStateOfFeature.sof_Disable, true, "Enable place parts in MBS. This option requires [MBS.UseGeometryMaker] to be enabled.");
        DefineFeature("MBA.Draftsman", TStateOfFeature.sof_Disable, true, "Enable Draftsman in Multiboard project.");
        DefineFeature("MBS.PlaceWire", TStateOfFeature.sof_Enable, false, "Enable the possibility to place wires in multi-board schematic documents.");

        // Workspace Manager

        ServerName = "WorkspaceManager";

        // ServerName "WorkspaceManager" also covers the Electronics Systems and Design Reuse
        // sections below, because neither one sets its own.
        DefineFeature("UI.AutoComplete", TStateOfFeature.sof_Disable, true, "Use text auto-completion in panels and dialogs.");
        DefineFeature("UI.DisableFractalMode", TStateOfFeature.sof_Disable, true, "Disable fractal mode for panels.");
        DefineFeature("UI.PanelClipboard", TStateOfFeature.sof_Disable, false, "Enable Clipboard panel.");
        DefineFeature("UI.PanelToDoList", TStateOfFeature.sof_Disable, false, "Enable To-Do List panel.");
        DefineFeature("UI.UseActiveBar", TStateOfFeature.sof_Disable, true, "Can be used to disable the ActiveBar.");
        DefineFeature("UI.UseCollaborationBar", TStateOfFeature.sof_Disable, true, "Can be used to disable the Collaboration Bar.");
        DefineFeature("UI.UseScrollbarsInEditors", TStateOfFeature.sof_Disable, false, "Use scrollbars in editors (PCB, Schematic, etc).");
        DefineFeature("Legacy.Scripts.SupportOldLanguages", TStateOfFeature.sof_Disable, false, "When set, product will support Microsoft VBScript and JScript languages in Scripting System.");
        DefineFeature("Legacy.MainWindowCaption", TStateOfFeature.sof_Disable, false, "Show full document path in title bar.");
        DefineFeature("UI.ProjectOptions.DefaultPrints", TStateOfFeature.sof_Disable, false, "Show Default Prints in Project Options dialog.");
        DefineFeature("UI.ProjectOptions.SearchPaths", TStateOfFeature.sof_Disable, false, "Show Search Paths in Project Options dialog.");
        DefineFeature("System.PrinterSystem.CreatePrinterDC", TStateOfFeature.sof_Disable, false, "Create printer device context for every installed printer to test its availability. Could be slow.");
        DefineFeature("UI.SaveToServerPromotion", TStateOfFeature.sof_Disable, true, "Enables Save to Server operation by default when file or project closed and data not sent to server.");
        // This name has no dotted prefix. It pairs sof_DefaultOnly with the default false.
        DefineFeature("HideNonAvailableServerActions", TStateOfFeature.sof_DefaultOnly, false, "Hide non available server actions.");

        DefineFeature("UI.CreateLibraryDialog", TStateOfFeature.sof_Disable, true, "Enables new library dialog.");

        DefineFeature("System.HarnessDesignAvailable", TStateOfFeature.sof_Disable, true, "Enables the possibility to create and to develop Harness Projects.");

        DefineFeature("WSM.ManageMissingFiles", TStateOfFeature.sof_Disable, true, "Enables the possibility to manage missing files in a Projects panel.");
        DefineFeature("WSM.WarnIfVcsProjectOpenInAnotherInstance", TStateOfFeature.sof_ShowInGUI, false, "Warns if the same VCS project is open in another Melnotro Designer instance.");

        // ElectronicsSystems

        DefineFeature("System.ElectronicsSystemDesignAvailable", TStateOfFeature.sof_ShowInGUI, false, false, "Enables the possibility to create and manage Electronics System Design file.");

        // DesignReuse

        DefineFeature("System.DesignReuse2.0", TStateOfFeature.sof_ShowInGUI, false, false, "Enables the possibility to work with Design Reuse 2.0 functionality.");
        // Two bools, false then true. The Design Reuse 2.0 entry just above passes false and
        // false.
        DefineFeature("UI.ModernDesignReusePanel", TStateOfFeature.sof_Enable, false, true, "Enables modern DesignReuse panel.");

        // Draftsman

        ServerName = "PcbDrawing";
        
        // ServerName is "PcbDrawing" for these two Draftsman entries. Draftsman.TeighaNet was
        // defined earlier under "PCB".
        DefineFeature("Draftsman.OCC.UseModelCache", TStateOfFeature.sof_DefaultOnly,true, "Use OCC model cache in Draftsman.");
        DefineFeature("Draftsman.UI.SoftwareRender", TStateOfFeature.sof_Disable, false, "Use software rendering for Draftsman.");

        ServerName = "SingleComponentEditor";

        // The name carries the "ComponentSearch." prefix, but the call runs under
        // "SingleComponentEditor" rather than the Components panel plugin's ServerName.
        DefineFeature("ComponentSearch.UseForModelsBrowsing", TStateOfFeature.sof_Disable, false, "Use Components panel for models search and selection.");

        ServerName = "VaultExplorer";

        // ServerName "VaultExplorer" covers only these two Explorer entries before "Comments"
        // replaces it.
        DefineFeature("Explorer.ShowContentVault", TStateOfFeature.sof_Disable, false, "Enables Melnotro Content Vault in Explorer.");
        DefineFeature("Explorer.ShowSystemFolders", TStateOfFeature.sof_Disable, false, "Enables system folders in Explorer.");

        // Comments

        ServerName = "Comments";

        // ServerName stays "Comments" from here to the end of Execute. The Variant Manager,
        // Exporters, PCB, template, importer and MBS entries below all run under it despite their
        // own prefixes and headings.
        DefineFeature("BOM.Comments", TStateOfFeature.sof_Disable, true, "Enable Comments & Tasks feature for ActiveBOM documents.");
        DefineFeature("MBS.Comments", TStateOfFeature.sof_Disable, true, "Enable Comments & Tasks feature for Multiboard Schematic (.MbsDoc) documents.");
        DefineFeature("MBA.Comments", TStateOfFeature.sof_Disable, true, "Enable Comments & Tasks feature for Multiboard Assembly (.MbaDoc) documents.");
        DefineFeature("Harness.Comments", TStateOfFeature.sof_Disable, true, "Enable Comments & Tasks feature for Harness Wiring (.WirDoc) and Layout (.LdrDoc) documents.");

        //A365 Variant Manager

        DefineFeature("UI.ModernVariantsManager", TStateOfFeature.sof_Enable, false, "Enable new Variants Manager.");

        // Exporters

        DefineFeature("Exporters.AutoCAD.LayerNames", TStateOfFeature.sof_Disable, true, "Name exported AutoCAD layers with the user-defined names from the Layer Stack Manager.");

        // A "PCB." name that runs under ServerName "Comments", not "PCB". Moving it up into the
        // PCB block would change its ServerName.
        DefineFeature("PCB.IncreaseSignalLayers", TStateOfFeature.sof_Enable, false, true, "Increases the number of signal layers in a PCB design from 32 to 128.");

        DefineFeature("UI.ComponentTemplateInheritance", TStateOfFeature.sof_Disable, true, "Allows to use component template from root component type if subtype does not have component template linked.");

        // Default 40 with bounds 0 to int.MaxValue. It runs under "Comments" like its neighbours.
        DefineFeature("PCB.MaximumAmountOfObjectToComputeClasses", TStateOfFeature.sof_Disable, 40, "Maximum Number of Object-to-Compute Classes.", string.Empty, 0, int.MaxValue);

        // Most of these importer entries pass two bools. Importer.Allegro.ReadPadLayers passes
        // one.
        DefineFeature("Importer.UseCustomConnectors", TStateOfFeature.sof_Enable, false, true, "Create custom connectors by default during importing process. Otherwise built-in connectors will be created.");
        DefineFeature("Importer.Allegro.ReadPadLayers", TStateOfFeature.sof_Disable, true, "Read additional layer information during importing process.");
        DefineFeature("Importer.Allegro.AdvancedEngine", TStateOfFeature.sof_Enable, false, true, "Use advanced Allegro importer engine.");
        DefineFeature("Importer.Dratatia.AdvancedEngine", TStateOfFeature.sof_Enable, false, true, "Use advanced Dratatia importer engine.");
        DefineFeature("Importer.Expedition.AdvancedEngine", TStateOfFeature.sof_Default, false, true, "Use advanced Expedition importer engine.");
        // This direct-reading entry passes false and false, while the Allegro advanced engine
        // entry passes false and true.
        DefineFeature("Importer.Allegro.Direct", TStateOfFeature.sof_ShowInGUI, false, false, "Enable direct reading of Allegro designs.");

        // The last definition in Execute. After it, ServerName is left as "Comments".
        DefineFeature("MBS.HarnessSource", TStateOfFeature.sof_Default, false, true, "Enables the association of a harness project at the Multiboard level, allowing seamless bidirectional synchronization of information.");
    }
}
