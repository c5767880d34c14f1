/*
 * Represents a harness definition: its id, a source file given relative to BasePath, and three
 * lists of owned entries, components and connections. GetState_SourceFullPath turns the stored
 * source into an absolute path with the help of ExpandFileName.
 */
using EDP.DM;
using RT_System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignHarnessDefinition : DMSystemDesignObject
{
    public int SdId { get; set; }

    public string Source { get; set; }

    public string BasePath { get; set; }

    public ConnectiveList Entries { get;  }

    public ConnectiveList Components { get;  }

    public ConnectiveList Connections { get;  }

    public DMSystemDesignHarnessDefinition(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdSDHarnessDefinition;
        Entries = new ConnectiveList();
        Components = new ConnectiveList();
        Connections = new ConnectiveList();
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new SystemDesignHarnessDefinitionAdapter(this);
    }

    public string GetState_SourceFullPath()
    {
        return ExpandFileName(Source);
    }

    /// <summary>
    /// Null, empty and rooted names come back unchanged. Any other name is combined with BasePath,
    /// with null treated as empty, and then normalised by GetFullPath, which also resolves ".."
    /// segments. For example, BasePath "C:\Proj" and "h\x.HarDoc" give "C:\Proj\h\x.HarDoc". A
    /// relative name with no BasePath resolves against the process current directory.
    /// </summary>
    private string ExpandFileName(string aFileName)
    {
        if (string.IsNullOrEmpty(aFileName) || System.IO.Path.IsPathRooted(aFileName))
        {
            return aFileName;
        }
        return System.IO.Path.GetFullPath(System.IO.Path.Combine(BasePath ?? string.Empty, aFileName));
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignHarnessDefinition(aOwnerDocument);
    }
}
