/*
 * One violations table row, all text, including the violation type.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface IListOfViolations
{
    string Violation { get; }

    string ViolationType { get; }

    string RefDes { get; }
}
