/*
 * Plain settings holder for component property names to skip and a project type string.
 */
using System.Collections.Generic;

namespace TeldeZa.Contracts
{
    public class ComparisonConfig
    {
        public List<string> ComponentPropertiesToIgnore { get; set; }

        public string ProjectType { get; set; }
    }
}
