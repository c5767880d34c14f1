/*
 * Declares loading one sheet's content from a device file and id; reuse-block data is optional.
 */
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile;
public interface ISheetContentLoader
{
    DocumentContent LoadSheet(string deviceFilePath, string deviceUniqueId, IIdGenerator idGenerator, IReuseBlockData reuseBlockData = null);
}
