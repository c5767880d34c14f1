using System.Collections.Generic;
using System.Linq;
using CSharpPlugin.PCBLoad;
using Newtonsoft.Json;

namespace CSharpPlugin.Parts.Matings
{
    /// <summary>
    /// The mates of a document (its data model's, or those a loaded file brings), saved as JSON by
    /// MatesSerializer. Written from its callers.
    /// </summary>
    public class MatesCollection
    {
        public List<MatingPair> MatingPairs { get; set; } = new List<MatingPair>();

        [JsonIgnore]
        public DocumentViewInstance DocumentViewInstance { get; private set; }

        public void SetDocumentViewInstance(DocumentViewInstance documentViewInstance)
        {
            DocumentViewInstance = documentViewInstance;
        }

        public List<MatingPair> GetMatesList() => MatingPairs;

        public MatingPair GetMate(int mateID) => MatingPairs.FirstOrDefault(m => m.MateID == mateID);

        public MatingPair FindMate(int mateID) => GetMate(mateID);

        /// <summary>
        /// The mates with a side on the given component of the given part (a copy: callers remove
        /// them while going through).
        /// </summary>
        public List<MatingPair> FindMates(int superassemblyUID, int componentUID) =>
            MatingPairs.Where(m => IsOn(m.ItemA, superassemblyUID, componentUID) || IsOn(m.ItemB, superassemblyUID, componentUID)).ToList();

        /// <summary>
        /// The mates with a side on the given part (a copy).
        /// </summary>
        public List<MatingPair> GetMatesListForAssembly(PartDesignData part) =>
            MatingPairs.Where(m => m.ItemA.SuperassemblyUID == part.InternalUID || m.ItemB.SuperassemblyUID == part.InternalUID).ToList();

        /// <summary>
        /// The temporary mates between components (a copy).
        /// </summary>
        public List<MatingPair> GetComponentMates() =>
            MatingPairs.Where(m => m.Environment == MatingPair.MateEnvironment.Components).ToList();

        /// <summary>
        /// The mates between parts of the assembly, the ones a document saves.
        /// </summary>
        public MatesCollection GetAssembliesMatesCollection() => new MatesCollection
        {
            MatingPairs = MatingPairs.Where(m => m.Environment == MatingPair.MateEnvironment.Assembly).ToList(),
            DocumentViewInstance = DocumentViewInstance
        };

        /// <summary>
        /// Adds the mate, or, when one of its id is there, takes its values into that one. Returns
        /// the mate the collection holds.
        /// </summary>
        public MatingPair AddMateOrReplace(MatingPair mate, out bool isNewPair)
        {
            var stored = GetMate(mate.MateID);
            isNewPair = stored == null;
            if (stored == null)
            {
                MatingPairs.Add(mate);
                return mate;
            }

            if (!ReferenceEquals(stored, mate))
            {
                MatingPairs[MatingPairs.IndexOf(stored)] = mate;
            }
            return mate;
        }

        public void RemoveMate(MatingPair mate)
        {
            MatingPairs.Remove(mate);
        }

        /// <summary>
        /// Adds the mates a loaded file brings: each side's part read under the id it got here
        /// (old id to new), and a mate whose id is taken here given the next free one. Mates saved
        /// without their glyph positions (an older document) are legacy ones, which are not added.
        /// </summary>
        public void AddMatesWithCorrection(Dictionary<int, int> superassembliesIDs, MatesCollection loadedMates, Document document, out bool legacyMatesExist)
        {
            legacyMatesExist = loadedMates.MatingPairs.Any(m => m.GlyphPositionA == null || m.GlyphPositionB == null);
            if (!legacyMatesExist)
            {
                AddMatesWithCorrectionC3D(superassembliesIDs, loadedMates);
            }
        }

        /// <summary>
        /// Adds the mates a loaded file brings, their parts and ids corrected as
        /// AddMatesWithCorrection does.
        /// </summary>
        public void AddMatesWithCorrectionC3D(Dictionary<int, int> superassembliesIDs, MatesCollection loadedMates)
        {
            foreach (var mate in loadedMates.MatingPairs)
            {
                if (superassembliesIDs.TryGetValue(mate.ItemA.SuperassemblyUID, out var newA))
                {
                    mate.ItemA.SuperassemblyUID = newA;
                }
                if (superassembliesIDs.TryGetValue(mate.ItemB.SuperassemblyUID, out var newB))
                {
                    mate.ItemB.SuperassemblyUID = newB;
                }
                if (GetMate(mate.MateID) != null)
                {
                    mate.MateID = MatingPairs.Max(m => m.MateID) + 1;
                }
                MatingPairs.Add(mate);
            }
        }

        /// <summary>
        /// The mates for the viewer's Command_AddMates: each MatingPair.ToStr, '|'-separated.
        /// </summary>
        public string ToStr() => string.Join("|", MatingPairs.Select(m => m.ToStr()));

        private static bool IsOn(MatingItem item, int superassemblyUID, int componentUID) =>
            item.SuperassemblyUID == superassemblyUID && item.ComponentUID == componentUID;
    }
}
