/*
 * Read-only bundle of inputs for a duplicate search: the components to check, a switch for
 * matching by a named parameter with that parameter's name, and a switch for matching by part
 * choices.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Engine.ComponentDuplicates
{
    public class ComponentDuplicateSearchParams
    {
        public List<ServerComponent> ComponentList { get; }
        public bool IsUseParameter { get; }
        public bool IsUsePartChoices { get; }
        public string ParameterName { get; }

        public ComponentDuplicateSearchParams(List<ServerComponent> componentList, bool isUseParameter, 
            string parameterName, bool isUsePartChoices)
        {
            // The list reference is kept as passed, so later changes to the caller's list show up
            // here.
            ComponentList = componentList;
            IsUseParameter = isUseParameter;
            ParameterName = parameterName;
            IsUsePartChoices = isUsePartChoices;   
        }
    }
}
