/*
 * A suggestion request with a query text, a result limit and an ExactQueryCount, both of them
 * plain integers.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestPartNumberSuggestion")]
    public class RequestPartNumberSuggestion
    {
        public string Query { get; set; }
        public int Limit { get; set; }
        public int ExactQueryCount { get; set; }
    }
}
