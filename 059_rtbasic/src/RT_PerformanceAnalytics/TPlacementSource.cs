namespace RT_PerformanceAnalytics
{
    /// <summary>
    /// Where a placed component came from, as the placement analytics name it; the values index
    /// the feature-name texts (undefined, schlib, intlib, dblib, afs).
    /// </summary>
    public enum TPlacementSource
    {
        undefined,
        schlib,
        intlib,
        dblib,
        afs,
        // Another version's names (part 137's editors and drop targets), read as the source of the same
        // meaning (the values index the feature names, so none is added): an unknown or unset source
        // and a component with no library undefined, a schematic library schlib, an integrated one
        // intlib, a database one dblib, a managed (vault) component, a browser's or a simulation
        // model's drop afs.
        Unspecified = undefined,
        eUnknown = undefined,
        PlacementSourceUnknown = undefined,
        File = undefined,
        eSchematicLibrary = schlib,
        LocalComponentLibrary = schlib,
        eIntegratedLibrary = intlib,
        IntegratedComponentLibrary = intlib,
        eDatabaseLibrary = dblib,
        DatabaseLibrary = dblib,
        Vault = afs,
        PlacementSourceManaged = afs,
        PlacementSource_VaultComponent = afs,
        psBrowserDrag = afs,
        SimModelDragDrop = afs,
        EPlacementSource_Vault = afs
    }
}
