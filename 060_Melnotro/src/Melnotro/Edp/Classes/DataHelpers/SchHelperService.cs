/*
 * Returns the harness IDs of the project that contains the document at the given path. It resolves
 * the workspace, then the document, then its project, then the harness definition list. An empty
 * list comes back when any step yields null or the project is not a signal harness project.
 */
using Melnotro.Edp.Interfaces.DataHelpers;
using DXP;
using RT_Workspace;

namespace Melnotro.Edp.Classes.DataHelpers;

public class SchHelperService : ISchHelperService
{
    public IEnumerable<String> GetHarnessListFromProject(string fileName)
    {
        var harnessIds = new List<string>();
        
        var harnessDefinitionList = 
	        (GlobalVars.Client.GetDXPWorkspace()?.DM_GetDocumentFromPath(fileName)?.DM_Project() as ISignalHarnessProject)?.
	        DM_GetHarnessDefinitionList();
        
        if (harnessDefinitionList != null)
        {
	        // Definitions are loaded before they are counted and read by index.
	        harnessDefinitionList.DM_LoadHarnessDefinitions();
	        for (int i = 0; i < harnessDefinitionList.DM_GetState_HarnessDefinitionCount(); ++i)
	        {
		        IHarnessDefinition definition = harnessDefinitionList.DM_GetState_HarnessDefinition_ByIndex(i);
		        // Null entries at an index are skipped, so the result can be shorter than the
		        // definition count.
		        if (definition != null)
		        {
			        harnessIds.Add(definition.DM_GetState_HarnessID());
		        }
	        }
        }

        return harnessIds;
    }
}
