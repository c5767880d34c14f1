/*
 * A sheet migration step tied to an expected model minor version.
 */
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.Migration
{
    public interface IMigration
    {
        int ExpectedModelMinorVersion { get; }

        void Process(SchDataSheet sheet);
    }
}
