/*
 * Wraps a system design module and reads its identifiers, source, board file, designator and title
 * once, in the constructor. Every value is passed through StringUtils.Unnull before being stored,
 * and the setters are private, so the properties keep the values taken at construction even if the
 * host module changes later.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_SystemDesign.ECO;

namespace Melnotro.WorkspaceManager.Comparators;

internal class SystemDesignModule : DMObject
{
    public string UniqueId { get; private set; }

    public string UniqueIdName { get; private set; }

    public IDM_SystemDesignModule SystemDesignModuleIntf { get; private set; }

    public string SourceProjectFileName { get; private set; }

    public string Source { get; private set; }

    public string BoardFileName { get; private set; }

    public string Designator { get; private set; }

    public string Title { get; private set; }

    public SystemDesignModule(IDM_SystemDesignModule systemDesignModule) : base(systemDesignModule)
    {
        SystemDesignModuleIntf = systemDesignModule;

        UniqueId = StringUtils.Unnull(systemDesignModule.DM_UniqueId());

        // The unique-id name is taken through DMObjectHelper, which is given the module as a
        // system design object.
        UniqueIdName = StringUtils.Unnull(DMObjectHelper.UniqueIdName((IDM_SystemDesignObject)systemDesignModule));

        SourceProjectFileName = StringUtils.Unnull(systemDesignModule.DM_SourceProjectFileName());
        
        Source = StringUtils.Unnull(systemDesignModule.DM_Source());

        BoardFileName = StringUtils.Unnull(systemDesignModule.DM_BoardFileName());

        Designator = StringUtils.Unnull(systemDesignModule.DM_Designator());

        Title = StringUtils.Unnull(systemDesignModule.DM_Title());
    }
}
