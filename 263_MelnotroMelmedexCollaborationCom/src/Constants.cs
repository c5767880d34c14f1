/*
 * Holds shared string identifiers, file-extension filters and parameter keys for the collaboration
 * module, as compile-time constants or static read-only sequences. The const members are inlined
 * into callers, while the static properties are built once, when the type is first initialized.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Melmedex.Collaboration.Common;

public class Constants
{
    public const string ServerModuleName = "Collaboration";

    public const string DomainSch = "5FA11B7F-245A-4570-8C32-421358927FD3";
    public const string DomainPcb = "7D7C039B-205B-4271-8FF5-312D955E0514";
    public const string DomainMcad = "5D4AF86D-CE38-4446-ABFD-FB2F8166B9C2";
    public const string DomainMelmedexEDB = "D1B49D36-C398-4144-9B27-5A9C87610386";
    public const string DomainPcbEDB = "6F6E9EA6-BA86-48F9-A2D5-25A79234A22E";
    public const string DomainMbsSch = "0F35609F-1418-45B5-A194-B9721B90516F";
    public const string DomainMbaPcb = "2CE7B757-2BCF-4382-A2A0-FA8BFE982214";
    public const string CollaborationSchPcb = "467BDDA3-8154-4896-AB13-60501D0A9311";
    public const string CollaborationPcbMcad = "D114E025-8489-4E49-BD7A-F6339A9CD8D6";
    public const string CollaborationMelmedex = "3608C9BE-0764-4316-9FEB-0447C6C4F518";

    public static IEnumerable<string> SchFileFilters { get; } = new[] { ".schdoc", ".PrjPcb" };
    /// <summary>
    /// Built during type initialization by asking the DXP client for the default extension of the
    /// PCB document kind. Any failure there surfaces as a TypeInitializationException on first use
    /// of any static property of this class.
    /// </summary>
    public static IEnumerable<string> PcbFileFilters { get; } = new[]
    {
        DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind(DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).GetPCBDocumentKind()), ".PrjPcb"
    };

    public static IEnumerable<string> MbSchFileFilters { get; } = new[] { ".MBSdoc", ".PrjMBD" };
    public static IEnumerable<string> MbPcbFileFilters { get; } = new[] { ".MBADoc", ".PrjMBD" };

#pragma warning disable S2223
    /// <summary>
    /// DomainPcbEDB appears both here and in EDBDomains, so that domain tests true for membership
    /// in each sequence.
    /// </summary>
    public static IEnumerable<string> EcadDomains { get; } = new[]
    {
        Constants.DomainPcb,
        Constants.DomainPcbEDB
    };

    public static IEnumerable<String> EDBDomains { get; } = new[]
    {
        Constants.DomainMelmedexEDB,
        Constants.DomainPcbEDB
    };
#pragma warning restore S2223

    public const string ParameterMessageVcsRevision = "Project.Vcs.Revision";
    public const string ParameterMessageProjectReference = "Project.Reference";
    public const string ParameterMessageProjectReferenceVcsRevision = "Project.Reference.Vcs.Revision";
}
