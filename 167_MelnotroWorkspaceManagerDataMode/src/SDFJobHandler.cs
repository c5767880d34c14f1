/*
 * Declares a job handler that only passes its constructor arguments to JobHandler. It overrides
 * nothing, so its table of contents and preprocessing come from the base class.
 */
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.Exceptions;
using Melnotro.WorkspaceManager.Core.Interfaces;
using Melnotro.WorkspaceManager.Core.ReferenceIdentifier;
using Melnotro.WorkspaceManager.Core.Util;

using Commands;
using EDP;
using DXP;
using EnvironmentInterface;
using RT_Workspace;
using SCH;
using RT_Editors;
using rt_basic;
using TRecord = System.Collections.Generic.Dictionary<string, object>;
using DraftsmanDocumentSupport;
using PCB;
using DraftAndMechDoc;
using Melnotro.WorkspaceManager.DataModel;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SDFJobHandler : JobHandler
    {
        public SDFJobHandler(IProject aProject, string aOutJobFilePath,
           OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }
    }
}
