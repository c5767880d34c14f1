/*
 * Represents a board layer by its platform layer id. Static predicates classify any id by fixed
 * ranges and lists, and instance wrappers apply them to PlatformLayerID. In the id scheme, copper
 * spans 1 (top) to 32 (bottom), overlay, paste and solder take 33 to 38, internal planes take 39
 * to 54, and the bikini coverlays are 137 and 138. The constructor turns the layer name into one
 * usable as a file name and keeps its own cloned copies of the models it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardCopperLayer : ICloneable
    {
        public const string TopSolderLayerDefaultName = "Top Solder";

        public const string BottomSolderLayerDefaultName = "Bottom Solder";

        public const string TopCopperLayerDefaultName = "Top Layer";

        public const string BottomCopperLayerDefaultName = "Bottom Layer";

        /// <summary>
        /// Zero marks a layer with no platform id, and none of the predicates below accept it.
        /// </summary>
        public static int UnsetLayerId => 0;
        public static int TopLayerId => 1;
        public static int BottomLayerId => 32;
        public static int TopOverlayLayerId => 33;
        public static int BottomOverlayLayerId => 34;
        public static int TopPasteLayerId => 35;
        public static int BottomPasteLayerId => 36;
        public static int TopSolderLayerId => 37;
        public static int BottomSolderLayerId => 38;
        public static int TopBikiniCoverlayId => 137;
        public static int BottomBikiniCoverlayId => 138;
        public static int InternalPlane1Id => 39;
        public static int InternalPlane2Id => 40;
        public static int InternalPlane3Id => 41;
        public static int InternalPlane4Id => 42;
        public static int InternalPlane5Id => 43;
        public static int InternalPlane6Id => 44;
        public static int InternalPlane7Id => 45;
        public static int InternalPlane8Id => 46;
        public static int InternalPlane9Id => 47;
        public static int InternalPlane10Id => 48;
        public static int InternalPlane11Id => 49;
        public static int InternalPlane12Id => 50;
        public static int InternalPlane13Id => 51;
        public static int InternalPlane14Id => 52;
        public static int InternalPlane15Id => 53;
        public static int InternalPlane16Id => 54;

        /// <summary>
        /// Builds a new read-only list on every access, so callers cannot change the set, and each
        /// lookup allocates.
        /// </summary>
        public static IReadOnlyList<int> TopLayers => new ReadOnlyCollection<int>(new List<int>
        {
            TopLayerId,
            TopSolderLayerId,
            TopOverlayLayerId,
            TopPasteLayerId,
            TopBikiniCoverlayId,
        });

        public static IReadOnlyList<int> BottomLayers => new ReadOnlyCollection<int>(new List<int>
        {
            BottomLayerId,
            BottomSolderLayerId,
            BottomOverlayLayerId,
            BottomPasteLayerId,
            BottomBikiniCoverlayId
        });


        public static bool IsSolder(int id) => new HashSet<int>() { TopSolderLayerId, BottomSolderLayerId }.Contains(id);

        public static bool IsBikiniCoverlay(int id) => new HashSet<int>() { TopBikiniCoverlayId, BottomBikiniCoverlayId }.Contains(id);

        public static bool IsSilkscreen(int id) => new HashSet<int>() { TopOverlayLayerId, BottomOverlayLayerId }.Contains(id);

        public static bool IsPaste(int id) => new HashSet<int>() { TopPasteLayerId, BottomPasteLayerId }.Contains(id);

        public static bool IsTopLayer(int id) => TopLayers.Contains(id);

        public static bool IsBottomLayer(int id) => BottomLayers.Contains(id);

        /// <summary>
        /// Outer here means anything on the top or bottom side, so solder, paste, overlay and
        /// coverlay ids count along with copper 1 and 32.
        /// </summary>
        public static bool IsOutherLayer(int id) => IsTopLayer(id) || IsBottomLayer(id);

        public static bool IsInternalPlaneLayer(int id) => id >= InternalPlane1Id && id <= InternalPlane16Id;

        /// <summary>
        /// For example, 15 lies in 1 to 32 and is true copper, and 45 is an internal plane and also
        /// true copper, while 35 (top paste) is not.
        /// </summary>
        public static bool IsTrueCopper(int id) => (id >= TopLayerId && id <= BottomLayerId) || IsInternalPlaneLayer(id);

        /// <summary>
        /// Besides true copper, only the two solder ids 37 and 38 count here.
        /// </summary>
        public static bool IsCopperCollaborationLayer(int id) => IsSolder(id) || IsTrueCopper(id);

        /// <summary>
        /// Each character that is invalid in a file name is replaced by its hexadecimal code, so
        /// "Top/Inner" becomes "Top2FInner". A null name throws. Null models leave an empty list.
        /// </summary>
        public BoardCopperLayer(string name, int platformID, int thickness, string regions, IEnumerable<Board3dBodyModelData> models = null)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                if (name.IndexOf(c) != -1)
                {
                    name = name.Replace(c.ToString(), string.Format("{0:X}", Convert.ToInt32(c)));
                }
            }
            Name = name;
            PlatformLayerID = platformID;
            Thickness = thickness;
            CopperRegions = regions;
            this.Models = new List<Board3dBodyModelData>();
            if (models != null)
            {
                // Models are cloned so that later changes to the caller's models do not reach this
                // layer.
                this.Models.AddRange(models.Select(x => x.Clone() as Board3dBodyModelData));
            }
        }

        public string Name { get; set; }
        public int PlatformLayerID { get; set; }
        public int Thickness { get; set; }
        public bool IsPadAndViaBarrelsSpecialLayer { get; set; }
        public List<Board3dBodyModelData> Models { get; private set; }
        public string CopperRegions { get; set; }
        public string CopperRegionsHash { get; set; }

        public bool IsSolder() => IsSolder(PlatformLayerID);

        public bool IsBikiniCoverlay() => IsBikiniCoverlay(PlatformLayerID);

        public bool IsSilkscreen() => IsSilkscreen(PlatformLayerID);

        public bool IsPaste() => IsPaste(PlatformLayerID);

        public bool IsTopLayer() => IsTopLayer(PlatformLayerID);

        public bool IsBottomLayer() => IsBottomLayer(PlatformLayerID);

        public bool IsOutherLayer() => IsOutherLayer(PlatformLayerID);

        public bool IsInternalPlaneLayer() => IsInternalPlaneLayer(PlatformLayerID);

        public bool IsTrueCopper() => IsTrueCopper(PlatformLayerID);

        public bool IsCopperCollaborationLayer() => IsCopperCollaborationLayer(PlatformLayerID);

        // keep in sync with the server, e.g. eagle converter
        public bool DetectChanges() => IsTopLayer() || IsBottomLayer() || IsTrueCopper();

        /// <summary>
        /// Passing Models to the constructor clones them again, so the copy owns separate model
        /// objects. The name is already hex-encoded and holds only valid characters, so it passes
        /// through unchanged.
        /// </summary>
        public object Clone()
        {
            return new BoardCopperLayer(Name, PlatformLayerID, Thickness, CopperRegions, Models)
            {
                IsPadAndViaBarrelsSpecialLayer = IsPadAndViaBarrelsSpecialLayer
            };
        }
    }
}
