/*
 * Delegate type for a factory that builds an IOutputRunner from an output job file name, an output
 * medium, a collation flag, a configuration name, parameters and a file name prefix.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace;

/// <summary>
/// Strings marshal as BSTRs, the flag as a one-byte bool, and the medium and result as COM
/// interface pointers.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public delegate IOutputRunner TCreateOutpuRunnerFunction([MarshalAs(UnmanagedType.BStr)] string AOutJobFileName,
                                                         [MarshalAs(UnmanagedType.Interface)] IOutputMedium AOutputMedium,
                                                         [MarshalAs(UnmanagedType.I1)] bool AIsCollated,
                                                         [MarshalAs(UnmanagedType.BStr)] string AConfigurationName,
                                                         [MarshalAs(UnmanagedType.BStr)] string AParameters,
                                                         [MarshalAs(UnmanagedType.BStr)] string AFileNamePrefix);
