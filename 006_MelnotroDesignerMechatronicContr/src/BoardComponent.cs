/*
 * Describes a component instance placed on the board and links it to its library type, its
 * placement and its 3D body settings. InternalId falls back to Id while no internal id is set.
 * Clone copies the backing field rather than the resolved value, so the copy keeps falling back
 * too. Base designator, location and rotation are copied last through AssignFrom.
 */
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardComponent : BoardObject
    {
        /// <summary>
        /// Null or empty means not set, and InternalId then returns Id.
        /// </summary>
        private string internalId;

        /// <summary>
        /// For example, with Id "C1" and no internal id, this reads "C1"; after setting it to "X9"
        /// it reads "X9", and setting it back to null or "" restores "C1".
        /// </summary>
        public string InternalId
        {
            get
            {
                if (!string.IsNullOrEmpty(internalId))
                {
                    return internalId;
                }
                return Id;
            }
            set
            {
                internalId = value;
            }
        }

        public IComponentProxy Component { get; set; }

        public object StandaloneComponentBody { get; set; }

        public object ComponentShapeDummy { get; set; }
        public string Id { get; set; }
        public string VariantName { get; set; }
        public BoardComponentType ComponentType { get; set; }
        public BoardComponentPlacement Placement { get; set; }
        public int Deepening { get; set; }
        public override BoardObjectType ObjectType => BoardObjectType.Component;
        public string Pattern { get; set; }
        public BoardComponentInfo SuggestedInfo { get; set; }
        public BoardComponent SourceComponent { get; set; }
        public bool IsLocked { get; set; }
        public bool HasConstraints { get; set; }
        public bool IsFree3DBody { get; set; }
        public BodyTransformation ModelInComponentTransform { get; set; }
        public bool IsMcadUsesOwn3dBody { get; set; }
        public int LayerID { get; set; }
        public string BoardRegionName { get; set; }

        public double Free3DBody_RotationX { get; set; }
        public double Free3DBody_RotationY { get; set; }
        public double Free3DBody_RotationZ { get; set; }
        public int Free3DBody_StandoffHeight { get; set; }
        public BodyTransformation InnerBodyRelativeToBoardTransform { get; set; }

        public bool PartOfEnclosure { get; set; }

        /// <summary>
        /// Reference-typed members are shared with the copy, not duplicated; this covers Component,
        /// the two object-typed bodies, SuggestedInfo and ComponentType. BoardComponentType.Clone
        /// later repoints ComponentType on its cloned components to the new type.
        /// </summary>
        public override BoardObject Clone()
        {
            var boardPart = new BoardComponent
            {
                Id = Id,
                InternalId = internalId,
                VariantName = VariantName,
                Placement = Placement,
                IsLocked = IsLocked,
                HasConstraints = HasConstraints,
                IsFree3DBody = IsFree3DBody,
                Component = Component,
                StandaloneComponentBody = StandaloneComponentBody,
                ComponentShapeDummy = ComponentShapeDummy,
                ComponentType = ComponentType,
                LayerID = LayerID,
                BoardRegionName = BoardRegionName,
                Pattern = Pattern,
                SuggestedInfo = SuggestedInfo,
                ModelInComponentTransform = ModelInComponentTransform,
                Deepening = Deepening,
                IsMcadUsesOwn3dBody = IsMcadUsesOwn3dBody,
                Free3DBody_RotationX = Free3DBody_RotationX,
                Free3DBody_RotationY = Free3DBody_RotationY,
                Free3DBody_RotationZ = Free3DBody_RotationZ,
                Free3DBody_StandoffHeight = Free3DBody_StandoffHeight,
                InnerBodyRelativeToBoardTransform = InnerBodyRelativeToBoardTransform
            };
            boardPart.AssignFrom(this);
            return boardPart;
        }

        public override string ToString()
        {
            // The null-conditional on ComponentType lets a component without a type print an empty
            // TypeId instead of throwing.
            return $"{{Id = {this.Id}, D = {this.Designator}, TypeId = {this.ComponentType?.Id}}}";
        }
    }
}
