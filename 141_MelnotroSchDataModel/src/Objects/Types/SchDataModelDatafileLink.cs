/*
 * Holds a model datafile link as three strings: entity name, file kind and location. Each starts
 * empty and the setters store values as given. The location doubles as the library identifier, and
 * the identifier kind is not stored but worked out from the location on each call.
 */
using RT_Library;
using Rt_Schematic;
using Melnotro.Sch.Base.EdpUtils;

namespace Melnotro.Sch.DataModel.Objects.Types
{
    class SchDataModelDatafileLink : ISch_ModelDatafileLink
    {
        string entityName;
        string fileKind;
        string location;

        public SchDataModelDatafileLink()
        {
            entityName = string.Empty;
            fileKind = string.Empty;
            location = string.Empty;
        }

        public string GetState_EntityName()
        {
            return entityName;
        }
        public string GetState_FileKind()
        {
            return fileKind;
        }
        public TLibIdentifierKind GetState_LibIdentifierKind()
        {
            // Recomputed on every call from the current location, with null passed as the second
            // argument.
            return RtLibraryExt.GetLibIdentifierKindFromIdentifier(location, null);
        }
        public string GetState_LibraryIdentifier()
        {
            return location;
        }
        public string GetState_Location()
        {
            return location;
        }
        public void SetState_EntityName(string argValue)
        {
            entityName = argValue;
        }
        public void SetState_FileKind(string argValue)
        {
            fileKind = argValue;
        }
        public void SetState_Location(string argValue)
        {
            location = argValue;
        }
    }
}
