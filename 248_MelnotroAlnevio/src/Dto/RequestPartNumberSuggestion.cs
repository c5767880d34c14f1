using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestPartNumberSuggestion")]
    public class RequestPartNumberSuggestion
    {
    }
}
