/*
 * Reads a schematic document's objects into connective objects, as a base for concrete readers
 * that implement Run. Setup must come first: it binds the document and project and derives the
 * compile-mode flags that the loader helpers and AddSchObject consult. The LoadFromSchematic_
 * helpers wrap compile masks and text frames in new connectives and register each pair in
 * schObjects through AddSchObject. They also collect them in the spatial lists.
 * CompilationMaskEliminates_SchObject then tests objects against the collected masks, and
 * SupportsSchObject maps a connective back to its schematic object.
 */
using Autofac;
using DXP;
using EDP;
using Rt_Schematic;
using rt_basic;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.WorkspaceManager.DataModel;

internal abstract class ReaderBaseSCH : AbstractObject
{
    protected DocumentBaseSCH fDocument { get; private set; }
    protected Connective project { get; private set; }
    protected ConnectiveList spatialCompileMasks { get; private set; }
    protected ConnectiveList spatialTextFrames { get; private set; }
    protected Dictionary<Connective, ISch_BasicContainer> schObjects { get; private set; }

    public bool RunningNormalCompile { get; private set; }
    protected bool runningSpatialAnalysis { get; private set; }

    public ReaderBaseSCH() : base(null)
    {
        // InitializeInstance has to run before Reset, because Reset calls into the three
        // collections it creates.
        InitializeInstance();
        Reset();
    }

    protected virtual void InitializeInstance()
    {
        fDocument = null;
        project = null;
        // fDocument is still null at this point, so both lists are built with a null document.
        spatialCompileMasks = new ConnectiveList(fDocument);
        spatialTextFrames = new ConnectiveList(fDocument);
        schObjects = new Dictionary<Connective, ISch_BasicContainer>();
    }

    protected virtual void FinalizeInstance()
    {
        spatialCompileMasks = null;
        spatialTextFrames = null;
        schObjects = null;
    }

    /// <summary>
    /// Clears fDocument and the collected objects but leaves project and the compile flags alone;
    /// Setup recomputes those after calling this.
    /// </summary>
    public virtual void Reset()
    {
        fDocument = null;
        spatialCompileMasks.FreeAll();
        spatialTextFrames.DeleteAll();
        schObjects.Clear();
    }

    public abstract void Run(bool aComponentsOnly, bool aShowStatusInfo = true);

    public virtual void Setup(DocumentBaseSCH aDocument)
    {
        Reset();
        OwnerDocument = aDocument;
        fDocument = aDocument;
        project = aDocument.Project;
        // A normal compile means neither a scrap compile nor spatial analysis is running; for
        // example, scrap false and spatial true gives false, so parameters are skipped unless
        // forced.
        RunningNormalCompile = !fDocument.RunningScrapCompile && !fDocument.RunningSpatialAnalysis;
        runningSpatialAnalysis = fDocument.RunningSpatialAnalysis;
    }

    /// <summary>
    /// Returns true if any collected mask eliminates the object; ForEach visits every item without
    /// stopping early, and items that are not SpatialCompileMask are skipped.
    /// </summary>
    public bool CompilationMaskEliminates_SchObject(ISch_BasicContainer aSchObject)
    {
        bool result = false;
        spatialCompileMasks.ForEach(item =>
        {
            var mask = item as SpatialCompileMask;
            if (mask == null)
                return;
            if (mask.EliminatesObject(aSchObject))
            {
                result = true;
                // Only in a normal compile, an eliminated sheet symbol also flags each logical
                // document whose file name matches the symbol's resolved sheet file as
                // compilation-masked.
                if (RunningNormalCompile && Rt_Schematic.Consts.SheetSymbolObjectsArray.Contains(aSchObject.GetState_ObjectId()))
                {
                    ISch_SheetSymbol sheetSymbol = aSchObject as ISch_SheetSymbol;
                    if (sheetSymbol != null && fDocument != null && fDocument.Project != null)
                    {
                        string resolvedSheetFileName = RtSchUtils.GetResolvedSheetFileName(sheetSymbol.GetState_SchSheetFileName().GetState_Text(), ((Project)fDocument.Project).ProjectAdapter());
                        for (int i = 0, count = ((Project)fDocument.Project).LogicalDocuments.Count; i < count; i++)
                        {
                            SourceDocument doc = ((Project)fDocument.Project).LogicalDocuments[i];
                            if (StringUtils.SameText(doc.FileName, resolvedSheetFileName))
                            {
                                doc.CompilationMasked = true;
                            }
                        }
                    }
                }
            }
        });
        return result;
    }

    public void AddSchObject(Connective aObject, ISch_BasicContainer aSchObject)
    {
        // A null connective or schematic object registers nothing.
        if (aObject == null || aSchObject == null)
        {
            aObject = null;
            return;
        }
        aObject.CreateSCHEntity(aSchObject, RunningNormalCompile);
        // The indexer replaces any earlier schematic object stored for the same connective.
        schObjects[aObject] = aSchObject;
    }

    protected void LoadFromSchematic_SpatialCompileMask(ISch_BasicContainer aSchObject)
    {
        var compileMask = aSchObject as ISch_CompileMask;
        if (compileMask == null)
            return;
        // Collapsed masks are never added, so they can never eliminate objects.
        if (compileMask.GetState_Collapsed())
            return;

        SpatialCompileMask newMask = new SpatialCompileMask(fDocument);
        AddSchObject(newMask, compileMask);
        newMask.WasSelected = compileMask.GetState_Selection();
        newMask.SetBoundingRectangle(compileMask.BoundingRectangle());
        spatialCompileMasks.Add(newMask);
    }

    protected void LoadFromSchematic_Parameter(ISch_BasicContainer aSchObject)
    {
        // Parameters are added only during a normal compile, unless the document sets
        // ForceAddParameters.
        if (!RunningNormalCompile && !fDocument.ForceAddParameters)
            return;
        var param = aSchObject as ISch_Parameter;
        if (param == null)
            return;
        fDocument.AddParameter(param);
    }

    protected void LoadFromSchematic_TextFrame(ISch_BasicContainer aSchObject)
    {
        var textFrame = aSchObject as ISch_TextFrame;
        if (textFrame == null)
            return;

        TextFrame newTextFrame = new TextFrame(fDocument);
        AddSchObject(newTextFrame, textFrame);
        newTextFrame.WasSelected = textFrame.GetState_Selection();
        newTextFrame.Text = textFrame.GetState_Text();
        spatialTextFrames.Add(newTextFrame);
    }

    /// <summary>
    /// Hands back the registered schematic object as an object; unknown connectives yield false
    /// with null, and a null key makes the dictionary throw.
    /// </summary>
    public bool SupportsSchObject(Connective connective, out object intf)
    {
        if (schObjects.TryGetValue(connective, out ISch_BasicContainer value))
        {
            intf = value;
            return true;
        }
        intf = null;
        return false;
    }
}
