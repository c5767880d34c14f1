/*
 * Gathers the string keys and literal values shared by the SVN provider: option and setting
 * identifiers, URL scheme names, the working-copy folder name and the supported client versions.
 */
using System;

namespace Melnotro.Vcs.SVN.Unicode;

public static class SVNConsts
{
    public const String AdvancedOptionVCSUseDefinedSVNProvider = "VCS.UseDefinedSVNProvider";  
    public const String SVNMethodFile = "file";
    public const String SVNMethodHttp = "http";
    public const String SVNMethodSVN = "svn";
    public const String SVNDir = ".svn";             
    public const String IdentDebugToOutput = "DebugToOutput";
    public const String IdentDontShowSvnVersionWarning = "DontShowSvnVersionWarning";
    public const String SvnVersion = "SVNVersion";
    public const string ServerNameVersionControl = "VersionControl";
    public const string SVNUnicodeProviderTypeID = "SVN";
    public const string SvnVersion17 = "1.7";
    public const string SvnVersion18 = "1.8";
    public const string SvnVersion19 = "1.9";
    /// <summary>
    /// The default points at the 1.9 constant, so changing it here also changes what the options
    /// page restores on reset.
    /// </summary>
    public const string SvnDefaultVersion = SvnVersion19;
}
