/*
 * Creates Expedition importers for a COM caller. A library importer is built from a single path,
 * and a PCB design importer from a path plus three CES-related strings. Importers handed back to
 * DisposeImporter are disposed there.
 */
using System;

using DXP;
using RT_Importer;
using RT_Importer_Expedition;
using RT_Workspace;
using RT_CommonInterfaces;
using System.Runtime.InteropServices;

namespace Melnotro.Importers.Expedition;

public class ExpeditionFactory : IExpeditionNetFactory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    public IExpeditionFileImporter CreateLibImporter(
        [In, MarshalAs(UnmanagedType.BStr)] string argPath)
    {
        return new ExpeditionLibImporter(argPath);
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IExpeditionFileImporter CreatePcbImporter(
        [In, MarshalAs(UnmanagedType.BStr)] string argPath,
        [In, MarshalAs(UnmanagedType.BStr)] string argCesDB,
        [In, MarshalAs(UnmanagedType.BStr)] string argCes,
        [In, MarshalAs(UnmanagedType.BStr)] string argTopBlock)
    {
        // Only the three CES arguments pass through StringUtils.Unnull before reaching the design
        // importer; the path is passed as given.
        return new ExpeditionPCBImporter(argPath, StringUtils.Unnull(argCesDB), StringUtils.Unnull(argCes), StringUtils.Unnull(argTopBlock));
    }

    /// <summary>
    /// Importers that do not implement IDisposable are left untouched.
    /// </summary>
    public void DisposeImporter(
        [MarshalAs(UnmanagedType.Interface)] IExpeditionFileImporter argImporter)
    {
        (argImporter as IDisposable)?.Dispose();
    }
}
