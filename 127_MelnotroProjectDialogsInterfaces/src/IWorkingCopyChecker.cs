/*
 * Checks a directory as a working copy and finds its newest file time.
 */
using System;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IWorkingCopyChecker
{
    WorkingCopyCheckResult Check(string dir);
    DateTime GetNewestFileDateTime(string dir);
}
