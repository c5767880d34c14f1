/*
 * Represents a module in a system design diagram. It carries a board file and a source path, both
 * relative to BasePath, plus three sorted lists it owns: functional blocks, parts and entries. The
 * expand methods turn the stored file names into absolute paths. Assign copies the module's scalar
 * fields on top of the base fields, and Replicate uses CreateInstance to run that copy on a new
 * module. Tree descriptors combine the designator or title with the source file name.
 */
using System.IO;
using DXP;
using EDP;
using EDP.DM;
using RT_Component;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignModule : DMSystemDesignObject
{
    public string BoardFileName { get; set; }
    public string BasePath { get; set; }
    public string Source { get; set; }
    public ConnectiveList Parts { get; private set; }
    public string SourceGUID { get; set; }
    public string Title { get; set; }
    public ConnectiveList FunctionalBlocks { get; private set; }
    public ConnectiveList Entries { get; private set; }

    public DMSystemDesignModule(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSLDiagramModule;
        // Each list gets its own comparer and accepts duplicates, so two blocks or entries that
        // compare equal can both be kept.
        FunctionalBlocks = new ConnectiveList(aDocument, SystemDesignUtils.CompareSdBlocks, DXP.Types.TDuplicates.dupAccept, 10, 10);
        Parts = new ConnectiveList(aDocument, InstanceUtils.ComparePartNamesAndPartNumbers, DXP.Types.TDuplicates.dupAccept, 10, 50);
        Entries = new ConnectiveList(aDocument, SystemDesignUtils.CompareSdModuleEntries, DXP.Types.TDuplicates.dupAccept, 10, 10);
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignModuleAdapter(this);
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignModule(aOwnerDocument);
    }

    public string GetState_ExpandedBoardFileName()
    {
        return ExpandFileName(BoardFileName);
    }

    /// <summary>
    /// An empty or null name gives string.Empty. A rooted name is returned unchanged. A relative
    /// name is combined with BasePath and normalised, for example "C:\M" and "b.PcbDoc" give
    /// "C:\M\b.PcbDoc".
    /// </summary>
    private string ExpandFileName(string aFileName)
    {
        if (string.IsNullOrEmpty(aFileName))
        {
            return string.Empty;
        }
        if (!Path.IsPathRooted(aFileName))
        {
            return Path.GetFullPath(Path.Combine(BasePath, aFileName));
        }
        return aFileName;
    }

    public string GetState_ExpandedSource()
    {
        return ExpandFileName(Source);
    }

    /// <summary>
    /// The base fields are copied first. After that, only the five scalar properties are taken from
    /// another module; the Parts, FunctionalBlocks and Entries lists are not touched here.
    /// </summary>
    public override void Assign(AbstractObject aObject)
    {
        base.Assign(aObject);
        if (aObject is DMSystemDesignModule)
        {
            DMSystemDesignModule tmp = (DMSystemDesignModule)aObject;
            Title = tmp.Title;
            Source = tmp.Source;
            SourceGUID = tmp.SourceGUID;
            BoardFileName = tmp.BoardFileName;
            BasePath = tmp.BasePath;
        }
    }

    /// <summary>
    /// Designator takes priority over Title, and the source file name is appended without its
    /// folder. For example, "M1" with Source "sub\a.SchDoc" gives "Module M1 (a.SchDoc)"; with no
    /// names at all the result is just "Module".
    /// </summary>
    public override string GetState_TreeDescriptorString()
    {
        string descriptor = "Module";
        if (!string.IsNullOrEmpty(Designator))
        {
            descriptor = descriptor + " " + Designator;
        }
        else if (!string.IsNullOrEmpty(Title))
        {
            descriptor = descriptor + " " + Title;
        }
        if (!string.IsNullOrEmpty(Source))
        {
            descriptor = descriptor + " (" + System.IO.Path.GetFileName(Source) + ")";
        }
        return descriptor;
    }

    /// <summary>
    /// Delegates straight to the base descriptor, not to the tree descriptor above.
    /// </summary>
    public override string GetState_ShortDescriptorString()
    {
        return base.GetState_ShortDescriptorString();
    }
}
