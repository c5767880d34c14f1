namespace Melnotro.Alnevio.Dto
{
    public class PartNumberSuggestion
    {
    }
}
