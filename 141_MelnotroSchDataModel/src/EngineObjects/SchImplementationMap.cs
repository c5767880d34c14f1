/*
 * Keeps the pin map of an implementation as contained map definers, one per interface designator,
 * and converts it to and from text such as "(1:A),(2:B)". Parsing splits the text into definer
 * strings, builds a temporary definer from each and merges it: a non-trivial one is copied into
 * the existing definer with the same interface designator or added as new, while a trivial one
 * removes the existing definer or is discarded. Writing walks the owning component's pins in index
 * order and falls back to the pin's own designator where no definer exists.
 */
using System;
using System.Linq;
using System.Text;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Engine object for the pin map of an implementation: for each interface (symbol) pin designator it holds
    /// the map definer that names the implementation designators.
    /// </summary>
    public class SchImplementationMap : SchBasicContainer
    {
        /// <summary>
        /// Null when the underlying data object is not a SchDataImplementationMap.
        /// </summary>
        public SchDataImplementationMap? DataObject => this.GetDataObject() as SchDataImplementationMap;
        /// <summary>
        /// MapAsString reads this property's Container to find the component whose pins are
        /// written.
        /// </summary>
        public SchImplementation Implementation { get; internal set; } = null!;

        protected SchImplementationMap(SchDataImplementationMap dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Init runs right after construction, so every instance made through this factory,
        /// including those from CreateInstance, is initialised.
        /// </summary>
        public static SchImplementationMap Create(SchDataImplementationMap dataObject)
        {
            var instance = new SchImplementationMap(dataObject);
            instance.Init();
            return instance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataImplementationMap);
        }

        /// <summary>
        /// Freeing the contained objects first makes the string replace the whole map rather than
        /// merge into it; a null string leaves the map empty.
        /// </summary>
        public void SetState_MapFromString(string mapString)
        {
            FreeAllContainedObjects();
            Update_MapFromString(mapString ?? String.Empty);
        }

        /// <summary>
        /// Example: a component with pins "1" and "2" and a definer for "2" naming "B" gives
        /// "(1:1),(2:B)". The result is empty when the implementation's container is not a
        /// SchComponent.
        /// </summary>
        public string MapAsString()
        {
            var sb = new StringBuilder();
            var component = Implementation.Container as SchComponent;
            if (component != null)
            {
                var pinCount = component.GetState_PinsForAllParts_ForCurrentMode_Count();
                for (int i = 0; i < pinCount; i++)
                {
                    string interfaceDesignator = component.GetState_Pins_Pin(i).GetState_Designator();
                    sb.Append('(');
                    sb.Append(interfaceDesignator);
                    sb.Append(':');
                    var mapDefiner = GetState_DefinerByInterfaceDesignator(interfaceDesignator);
                    if (mapDefiner != null)
                    {
                        sb.Append(mapDefiner.GetState_Designators_Implementation_AsString());
                    }
                    else
                    {
                        sb.Append(interfaceDesignator);
                    }

                    sb.Append(')');
                    if (i != pinCount - 1)
                    {
                        sb.Append(',');
                    }
                }
            }

            return sb.ToString();
        }

        public SchMapDefiner? GetState_DefinerByInterfaceDesignator(string interfaceDesignator)
        {
            // A null designator is looked up as empty; the result is the owner of the found data
            // object, or null when none is found or the owner is not a SchMapDefiner.
            return ((ISchDataObject)DataObject.FindMapDefiner(interfaceDesignator ?? String.Empty))?.GetOwner() as SchMapDefiner;
        }

        public void Update_MapFromString(string mapString)
        {
            if (!String.IsNullOrEmpty(mapString))
            {
                // Unlike SetState_MapFromString, existing definers not named in the string are
                // kept. Splitting "(1:A),(2:B)" on ")," gives "(1:A" and "(2:B)"; TrimStart then
                // yields "1:A" and "2:B)", so only the last piece still carries its closing
                // parenthesis.
                string[] mapDefinerStringsWithLRParenthesis = mapString.Split(new [] {"),"}, 
                    StringSplitOptions.RemoveEmptyEntries);
                foreach (var s in mapDefinerStringsWithLRParenthesis)
                {
                    string mapDefinerStringNoParenthesis = s.TrimStart(new[] {' ', ',', '('});
                    UpdateOrAddMapDefinerFromString(mapDefinerStringNoParenthesis);
                }
            }
        }

        private void UpdateOrAddMapDefinerFromString(string mapDefinerString)
        {
            //Control whether there is a MapDefiner with the same interface designator.
            var definerTemp = SchMapDefiner.Create(null);
            // The temporary definer has no data object of its own at creation and exists only to
            // parse the string and read its interface designator.
            definerTemp.SetState_AllFromString(mapDefinerString);
            var definerInFile = GetState_DefinerByInterfaceDesignator(definerTemp.DataObject.GetDesignatorInterface());
            //If yes:
            if (definerInFile != null)
            {
                //If new definer is not trivial, copy it to the one which is already in file.
                if (!definerTemp.GetState_IsTrivial())
                {
                    // A non-trivial definer for an existing designator overwrites the stored one,
                    // then the temporary is discarded.
                    definerTemp.I_CopyTo_ForgetOriginal(definerInFile);
                    definerTemp.DestroyObject();
                }
                //If the new definer is trivial, and the old one can be removed, remove the old one.
                else
                {
                    // The stored definer is destroyed only after it was removed; the temporary is
                    // destroyed in either case.
                    if (RemoveMapDefinerIfPossible(definerInFile))
                    {
                        definerInFile.DestroyObject();
                    }
                    definerTemp.DestroyObject();
                }
            }
            //If no:
            else
            {
                // For a new designator the temporary is kept only if it is non-trivial and was
                // added; a trivial one is never offered for adding.
                if (definerTemp.GetState_IsTrivial() || !AddMapDefinerIfPossible(definerTemp))
                {
                    definerTemp.DestroyObject();
                }
            }

        }

        public void RemoveTrivialDefiners()
        {
            foreach (var definer in DataObject.GetObjects<SchMapDefiner>(TLookupDepth.eLookupFirstLevel, TObjectId.eMapDefiner).Where(mapDefiner => mapDefiner.GetState_IsTrivial()))
            {
                if (RemoveMapDefinerIfPossible(definer))
                {
                    definer.DestroyObject();
                }
            }
        }

        /// <summary>
        /// Returns false without adding when a definer with the same interface designator already
        /// exists.
        /// </summary>
        public bool AddMapDefinerIfPossible(SchMapDefiner mapDefiner)
        {
            var definerInFile = GetState_DefinerByInterfaceDesignator(mapDefiner.DataObject.GetDesignatorInterface());
            //If yes (there is already one):
            if (definerInFile != null)
            {
                return false;
            }
            
            //If no: add MapDefiner.
            AddContainedObject(mapDefiner);
            return true;
            
        }

        /// <summary>
        /// The given definer is removed only when a definer with its interface designator is found;
        /// callers destroy it after a true result.
        /// </summary>
        public bool RemoveMapDefinerIfPossible(SchMapDefiner mapDefiner)
        {
            var definerInFile =
                GetState_DefinerByInterfaceDesignator(mapDefiner.DataObject.GetDesignatorInterface());
            //If yes (there is already one):
            if (definerInFile != null)
            {
                //We can remove it.
                RemoveContainedObject(mapDefiner);

                return true;
            }

            //If no: we don't remove it.

            return false;
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eImplementationMap;
        }

        public override string GetState_IdentifierString()
        {
            // For example, an implementation whose text is "X" gives "Map for X".
            return Implementation == null ? String.Empty : "Map for " + Implementation.GetState_Text();
        }

        public override bool Import_FromUser()
        {
            // Always false, so user import never changes this map.
            return false;
        }

        public override void ExportToDebug()
        {
            // Debug export is delegated to each first-level map definer in turn.
            foreach (var mapDefiner in DataObject.GetObjects<SchMapDefiner>(TLookupDepth.eLookupFirstLevel, TObjectId.eMapDefiner))
            {
                mapDefiner.ExportToDebug();
            }
        }
    }
}
