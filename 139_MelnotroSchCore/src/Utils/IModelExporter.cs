/*
 * Declares a visitor over schematic objects that also yields a read-only snapshot of strings.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Utils;
public interface IModelExporter : ISchObjectVisitor, IObjectVisitor
{
    IReadOnlyList<string> GetModelSnapshot();
}
