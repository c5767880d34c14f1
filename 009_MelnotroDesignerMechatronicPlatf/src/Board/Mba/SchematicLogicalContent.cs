/*
 * Reads the logical.json entry from a schematic zip archive and deserializes it into this data
 * contract. The contract holds a unique id and a list of modules, each with an id and a source
 * project name. An archive that fails to open or read is logged, and the method returns null. It
 * also returns null when the archive has no such entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Ionic.Zip;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform.Board.Mba
{
  [DataContract]
  public class SchematicLogicalContent
  {
    private const string LogicalJsonFileName = "logical.json";

    [DataContract]
    public class SchematicLogicalModuleSource
    {
      [DataMember]
      public string ProjectName { get; set; }
    }

    [DataContract]
    public class SchematicLogicalModule
    {
      [DataMember]
      public string Id {get; set; }
      [DataMember]
      public SchematicLogicalModuleSource Source { get; set; }
    }

    public static SchematicLogicalContent GetSchematicLogicalContent(string schematicFilePath, IErrorHandlingService errorHandlingService)
    {
      // Stays null unless a matching entry is found and deserialized.
      SchematicLogicalContent schematicLogicalContent = null;

      try
      {
        using (ZipFile zip = ZipFile.Read(schematicFilePath))
        {
          foreach (ZipEntry entry in zip.Entries)
          {
            // Exact, case-sensitive match on the full entry name, so a logical.json inside a
            // folder is skipped. If several entries match, the last one read wins.
            if (entry.FileName != LogicalJsonFileName )
              continue;

            using (var logicalStream = entry.OpenReader())
            using (var sr = new StreamReader(logicalStream))
              schematicLogicalContent = sr.ReadToEnd().DeserializeJson<SchematicLogicalContent>();
          }
        }
      }
      catch (Exception e)
      {
        errorHandlingService.Logger.Error($"Failed to read archive {schematicFilePath}. Exception {e.GetType().Name} was thrown with message {e.Message}");
      }

      return schematicLogicalContent;
    }

    [DataMember]
    public string UniqueId { get; set; }

    [DataMember]
    public List<SchematicLogicalModule> Modules { get; set; }
  }
}
