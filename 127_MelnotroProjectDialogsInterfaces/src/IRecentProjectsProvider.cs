/*
 * Returns recently used projects as a list of path strings.
 */
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IRecentProjectsProvider
{
    List<string> GetProjectPathes();
}
