/*
 * Builds the schematic comparer and the document changes outputer for a given environment,
 * returning each only through its interface type.
 */
using TeldeZa.Sch.Output;
using RT_Comparison.Interfaces;

namespace TeldeZa.Sch
{
    public static class Factory
    {
        public static ICMP_DocumentComparer CreateComparer(Contracts.Environment environment) => new SchComparer(environment);

        public static Contracts.Report.IDocumentChangesOutputer CreateSvgOutputer(Contracts.Environment environment) => new DocumentChangesOutputer(environment);
    }
}
