/*
 * Wraps the harness file location. The path is taken from the provider once at construction and
 * again on each RefreshStoragePath, and every read, write and delete uses that cached path. Locked
 * definitions are read through HarnessDefinitionsUtils, writes go through HarnessFileWriter and
 * deletion through FileHelper.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public class SchematicHarnessDefinitionsStorageManager
{
    private readonly Func<string> storagePathProvider;
    
    /// <summary>
    /// Changes only in RefreshStoragePath, so a new path from the provider is not used until that
    /// method is called.
    /// </summary>
    private string storagePath;

    public SchematicHarnessDefinitionsStorageManager(Func<string> storagePathProvider)
    {
        this.storagePathProvider = storagePathProvider;
        storagePath = storagePathProvider.Invoke();
    }

    public string GetStoragePath()
    {
        return storagePath;
    }
    
    public void RefreshStoragePath()
    {
        storagePath = storagePathProvider.Invoke();
    }
    
    public IReadOnlyDictionary<string, HarnessConnectorDef> CollectLockedHarnessDefinitions()
    {
        return HarnessDefinitionsUtils.CollectHarnessDefinitions(storagePath, true);
    }
    
    public void StoreHarnessDefinitions(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefinitions)
    {
        HarnessFileWriter.Write(storagePath, harnessDefinitions.Values);
    }
    
    public void RemoveStorage()
    {
        FileHelper.DeleteFileSafe(storagePath);
    }
}
