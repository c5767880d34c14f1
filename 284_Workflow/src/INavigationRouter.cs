/*
 * Declares routing of a URI with a dictionary of string parameters.
 */
using System.Collections.Generic;

namespace Workflow
{
    public interface INavigationRouter
    {
        void Route(string uri, Dictionary<string, string> parameters);
    }
}
