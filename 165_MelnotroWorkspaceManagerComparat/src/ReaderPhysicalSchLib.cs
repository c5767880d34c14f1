/*
 * Reads a schematic library document into hashed data-model objects appended to a caller-supplied
 * list. Run checks for the schematic server and the document's data model, holds a read on the
 * model for the whole pass, smart-loads the document and continues only when the model exposes an
 * ISch_Lib. ReadSchLib records the library entity and sheet sizes, then walks the library's
 * components, builds a hashed object for each one, adds its contained objects recursively, updates
 * hash codes and appends the result. Progress and status-bar state are pushed before the walk and
 * popped in a finally block.
 */
using RT_Workspace;
using GlobalVars = SCH.GlobalVars;
using TObjectSet = Rt_Schematic.TObjectSet;
using Consts = RT_Workspace.Consts;
using DXP;
using SCH;
using Rt_UnifiedDataModel;
using Rt_Schematic;
using RT_InterfaceListAdapter;
using WS_Interfaces;
using static Basic.DotNetHelpers;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators;

public class ReaderPhysicalSchLib : IReaderPhysical
{
    private IDocument document;

    public ReaderPhysicalSchLib(IDocument aDocument)
    {
        document = aDocument;
    }

    public void Run(IInterfaceListAdapter aHashedObjects)
    {
        // Without a schematic server nothing is read and the list is left untouched.
        if (GlobalVars.SchServer == null)
        {
            return;
        }

        IUnifiedDataModel documentDataModel = UDMUtils.GetDocumentDataModel(document);
        if (documentDataModel == null)
        {
            return;
        }

        // BeginRead is paired with EndRead in the finally block, so a failed load that returns
        // early still releases the read.
        documentDataModel.BeginRead();
        try
        {
            if (!document.DM_SmartLoad())
            {
                return;
            }

            if (documentDataModel.SupportsDocumentInterface(document.DM_DocumentID(), out var aDocumentIntf))
            {
                if (aDocumentIntf is ISch_Lib aSchLib)
                {
                    ReadSchLib(aSchLib, aHashedObjects);
                }
            }
        }
        finally
        {
            documentDataModel.EndRead();
        }
    }

    private void ReadSchLib(ISch_Lib aSchLib, IInterfaceListAdapter aHashedObjects)
    {
        IDataModelObjectFactory dataModelObjectFactory = IoCProvider.Resolve<IDataModelObjectFactory>();
        DMObjectHelper.CreateSCHEntity(document, aSchLib, true);
        ReadSchDocumentSizes(aSchLib);
        Utils.StatusBarPushStatus();
        // The progress total comes from a separate counting pass with the same component filter,
        // so the PercentUpdate calls per object line up with it.
        Utils.PercentInit("Fetching Schematic Library Data (" + document.DM_FileName() + ")", GetComponentCount(aSchLib));
        // Primitives are pulled back from the editor before iterating and handed back in the outer
        // finally, even if hashing throws.
        aSchLib.TransferComponentsPrimitivesBackFromEditor();
        try
        {
            ISch_Iterator iterator = aSchLib.SchLibIterator_Create();
            try
            {
                TObjectSet filterOn = new TObjectSet(TObjectId.eSchComponent);
                iterator.AddFilter_ObjectSet(ref filterOn);
                for (ISch_BasicContainer schObject = iterator.FirstSchObject(); schObject != null; schObject = iterator.NextSchObject())
                {
                    if (schObject is ISch_Component iSch_Component)
                    {
                        // The current part id is saved, set to 1 and accessibility refreshed, so
                        // the hash is built from part 1 whichever part was current, and then the
                        // saved id is restored.
                        int state_CurrentPartID = iSch_Component.GetState_CurrentPartID();
                        iSch_Component.SetState_CurrentPartID(1);
                        iSch_Component.UpdatePrimitivesAccessibility();
                        IHashedSchObject iHashedSchObject = dataModelObjectFactory.CreateHashedObjectFromSchObject(document, schObject);
                        ProcessSchObject(schObject, iHashedSchObject);
                        iHashedSchObject.UpdateAllHashCodes(schObject);
                        // Only hashed objects that also implement IDMObject reach the caller's
                        // list.
                        if (iHashedSchObject is IDMObject o)
                        {
                            aHashedObjects.Add(o);
                        }
                        iSch_Component.SetState_CurrentPartID(state_CurrentPartID);
                    }
                    Utils.PercentUpdate();
                }
            }
            finally
            {
                // Each iterator is released by ref in a finally block.
                aSchLib.SchIterator_Destroy(ref iterator);
            }
        }
        finally
        {
            aSchLib.TransferComponentsPrimitivesToEditor();
            Utils.PercentFinish();
            Utils.StatusBarPopStatus();
        }
    }

    private void ReadSchDocumentSizes(ISch_Document aSchDocument)
    {
        // A custom sheet uses the document's own size and zones; otherwise both come from the
        // schematic preferences for the document's sheet style.
        if (aSchDocument.GetState_UseCustomSheet())
        {
            DMObjectHelper.SetSheetSize(document, aSchDocument.GetState_CustomX(), aSchDocument.GetState_CustomY());
            DMObjectHelper.SetSheetZones(document, aSchDocument.GetState_CustomXZones(), aSchDocument.GetState_CustomYZones());
        }
        else
        {
            ISch_Preferences sch_Preferences = GlobalVars.SchServer.GetState_SchPreferences();
            TSheetStyle state_SheetStyle = aSchDocument.GetState_SheetStyle();
            DMObjectHelper.SetSheetSize(document, sch_Preferences.Get_SheetStyle_XSize(state_SheetStyle), sch_Preferences.Get_SheetStyle_YSize(state_SheetStyle));
            DMObjectHelper.SetSheetZones(document, sch_Preferences.Get_SheetStyle_XZones(state_SheetStyle), sch_Preferences.Get_SheetStyle_YZones(state_SheetStyle));
        }

        DMObjectHelper.SetOldSheetValues(document, 1, 1);
        // Portrait swaps the size by reading back the values just stored: a sheet set to 1100 by
        // 850 becomes 850 by 1100.
        if (aSchDocument.GetState_WorkspaceOrientation() == TSheetOrientation.ePortrait)
        {
            DMObjectHelper.SetSheetSize(document, document.DM_SheetSizey(), document.DM_SheetSizeX());
        }
    }

    private int GetComponentCount(ISch_Lib aSchLib)
    {
        // Counts every object the filtered iterator yields, without a type check.
        int count = 0;
        ISch_Iterator iterator = aSchLib.SchLibIterator_Create();
        try
        {
            TObjectSet filterOn = new TObjectSet(TObjectId.eSchComponent);
            iterator.AddFilter_ObjectSet(ref filterOn);
            for (ISch_BasicContainer schObject = iterator.FirstSchObject(); schObject != null; schObject = iterator.NextSchObject())
            {
                count++;
            }

            return count;
        }
        finally
        {
            aSchLib.SchIterator_Destroy(ref iterator);
        }
    }

    /// <summary>
    /// Iterates only the first level with every object type allowed, and recurses into each
    /// accepted child, so deeper levels are reached by recursion and each child's hashed object
    /// hangs under its parent's; every level creates and destroys its own iterator.
    /// </summary>
    private void ProcessSchObject(ISch_BasicContainer aSchObject, IHashedSchObject aHashedSCHObject)
    {
        ISch_Iterator iterator = aSchObject.SchIterator_Create();
        try
        {
            iterator.SetState_FilterAll();
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            for (ISch_BasicContainer schObject = iterator.FirstSchObject(); schObject != null; schObject = iterator.NextSchObject())
            {
                if (ShouldProcessSchObject(schObject))
                {
                    IHashedSchObject hashedChild = aHashedSCHObject.AddContainedObject(document, schObject);
                    ProcessSchObject(schObject, hashedChild);
                }
            }
        }
        finally
        {
            aSchObject.SchIterator_Destroy(ref iterator);
        }
    }

    private bool ShouldProcessSchObject(ISch_BasicContainer aSchObject)
    {
        // Parameters named like the current part id, part count, display mode or display mode
        // count system parameters are left out of the hashed tree, compared with SameText; any
        // other object is processed.
        if (aSchObject is ISch_Parameter iSch_Parameter)
        {
            string parameterName = iSch_Parameter.GetState_Name();
            if (parameterName.SameText(Consts.cSystemParameterNames[TSystemParameterKind.spkCurrentPartID]) || parameterName.SameText(Consts.cSystemParameterNames[TSystemParameterKind.spkPartCount]) || parameterName.SameText(Consts.cSystemParameterNames[TSystemParameterKind.spkDisplayMode]) || parameterName.SameText(Consts.cSystemParameterNames[TSystemParameterKind.spkDisplayModeCount]))
            {
                return false;
            }
        }

        return true;
    }
}
