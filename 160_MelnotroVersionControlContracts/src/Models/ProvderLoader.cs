/*
 * Delegate signature for a loader that takes a file name, returns a bool, and passes back an
 * IVcsProvider and an nint handle through out parameters.
 */
using System;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    public delegate bool ProvderLoader(string filename, out IVcsProvider provider, out nint handle);
}
