/*
 * An immutable pair of strings; both values are fixed in the constructor and only read afterwards.
 */
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects;

public class SchStringPair : ISchStringPair
{
    private readonly string first;

    private readonly string second;

    public SchStringPair(string first, string second)
    {
        this.first = first;
        this.second = second;
    }

    public string GetFirst() => first;

    public string GetSecond() => second;
}
