/*
 * Declares one call that returns a list of process definition DTOs, given a refresh flag.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Workflow.Model;
using Workflow.Service;
using Logger = Workflow.Log.Logger;

namespace Workflow.Command
{
    internal interface IProcessDefinitionProvider
    {
        IList<ProcessDefinitionDto> GetProcessDefinitions(bool refresh);
    }
}
