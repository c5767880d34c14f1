/*
 * One technical parameter with its unit and a list of values, possibly several.
 */
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class NormalizedTechnicalDetail
    {
        public string ParameterName { get; set; }
        public string ParameterUnit { get; set; }
        public List<string> ParameterValue { get; set; }
    }
}
