/*
 * Represents an object taken from a schematic or PCB source as a comparable record: kind, layer,
 * bounding rectangle, identifier and descriptions, folded into an integer Hash.
 * UpdateWithSchObject fills these from a schematic graphical object, builds the extended
 * description (adding vertex locations for polygons) and computes the hash; for a component it
 * also creates one child ExternalObject per contained graphical object and adds the children's
 * hashes to the parent's. MoveBy shifts the object, its schematic entity and all children by one
 * offset and rebuilds the hash the same way. GroupedSchObjects collects other external objects
 * under this one and feeds the image index and the tree text.
 */
using System;
using Rt_Schematic;
using System.Runtime.InteropServices;
using RT_PCB;
using Melnotro.Dxp.Classes;
using Melnotro.WorkspaceManager.Core;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    [ComVisible(true)]
    [Guid("C6B6C069-AD0C-42E2-BCC6-06BA71CEC63B")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class ExternalObject : Connective
    {
        public AdvancedList GroupedSchObjects
        {
            get; private set;
        }

        public ConnectiveList ChildObjects
        {
            get; private set;
        }

        public rt_basic.TRect BoundingRectangle
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string ExtendedDescription
        {
            get;
            set;
        }

        public int Hash
        {
            get;
            set;
        }

        public string Identifier
        {
            get;
            set;
        }

        public int Kind
        {
            get;
            set;
        }

        public int Layer
        {
            get;
            set;
        }


        /// <summary>
        /// Starts the hashed values at zero or empty so CalculateHash can read Identifier and
        /// ExtendedDescription without null checks; Description is left unset. ChildObjects gets
        /// aDocument, which is null for children built by UpdateHashIfSchComponent.
        /// </summary>
        public ExternalObject(Connective aDocument) : base(aDocument)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdExternalObject;
            Hash = 0;
            Identifier = string.Empty;
            ExtendedDescription = string.Empty;
            this.BoundingRectangle = new rt_basic.TRect { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            Kind = 0;
            Layer = 0;
            this.GroupedSchObjects = new AdvancedList(BasicUtils.ComparePointers, DXP.Types.TDuplicates.dupIgnore, 16, 16);
            this.ChildObjects = new ConnectiveList(aDocument);
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ExternalObjectAdapter(this);
        }

        /// <summary>
        /// Ignores null and self-assignment. After the base copy, the extra values are taken only
        /// from another ExternalObject; children are cloned through CopyContentsFromAnotherList,
        /// and neither list is cleared before the source's contents are added.
        /// </summary>
        public override void Assign(AbstractObject aObject)
        {
            if (aObject == null || aObject == this)
            {
                return;
            }

            base.Assign(aObject);
            var anExternalObject = aObject as ExternalObject;
            if (anExternalObject == null)
            {
                return;
            }
            this.Hash = anExternalObject.Hash;
            this.Identifier = anExternalObject.Identifier;
            this.Description = anExternalObject.Description;
            this.ExtendedDescription = anExternalObject.ExtendedDescription;
            this.BoundingRectangle = anExternalObject.BoundingRectangle;
            this.Kind = anExternalObject.Kind;
            this.Layer = anExternalObject.Layer;
            this.GroupedSchObjects.ImportContentsFromAnotherList(anExternalObject.GroupedSchObjects);
            this.ChildObjects.CopyContentsFromAnotherList(anExternalObject.ChildObjects);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ExternalObject(aDocument);
        }

        /// <summary>
        /// A graphical schematic entity decides the image; otherwise a non-empty group uses the
        /// fixed index 32, and anything else keeps the base index.
        /// </summary>
        public override int ImageIndex()
        {
            var imageIndex = base.ImageIndex();
            if (this.SCHEntity != null && this.SCHEntity.IsGraphicalObject())
            {
                imageIndex = WMBasicUtils.GetImageIndexFromSchematicObject(this.SCHEntity.GetObjectId());
            }
            else if (GroupedSchObjects.Count > 0)
            {
                imageIndex = 32;
            }
            return imageIndex;
        }

        /// <summary>
        /// Picks the first available text: the schematic description, then a count of grouped
        /// objects (three give "3 Objects"), then the PCB description, else "External Object".
        /// </summary>
        public override string GetState_TreeDescriptorString()
        {
            var result = "External Object";
            if (this.SCHEntity != null)
            {
                result = this.SCHEntity.Description();
            }
            else if (GroupedSchObjects.Count != 0)
            {
                result = GroupedSchObjects.Count + " Objects";
            }
            else if (this.PCBEntity != null)
            {
                result = this.PCBEntity.Description();
            }
            return result;
        }

        public void AddGroupedSchObject(ExternalObject aSchObject)
        {
            this.GroupedSchObjects.Add(aSchObject);
        }

        /// <summary>
        /// Shifts Location, BoundingRectangle, the schematic entity's bounds and, for a polyline,
        /// each vertex by (deltaX, deltaY), then moves the children. The extended description is
        /// rebuilt before the hash so the new vertex positions count, and children are moved before
        /// their hashes are summed, giving the same total UpdateHashIfSchComponent produces. Every
        /// child must be an ExternalObject or the cast throws.
        /// </summary>
        public void MoveBy(int deltaX, int deltaY)
        {
            Basic.TCoordRect OffsetCoordRect(Basic.TCoordRect rect, int deltaX1, int deltaY1)
            {
                return new Basic.TCoordRect {
                    Left = rect.Left + deltaX1, 
                    Right = rect.Right + deltaX1,
                    Top = rect.Top + deltaY1, 
                    Bottom = rect.Bottom + deltaY1
                };
            }
            UniqueSharedData();
            this.SharedData.Location.X += deltaX;
            this.SharedData.Location.Y += deltaY;
            // The rectangle is read, shifted and assigned back so the property ends up with the
            // moved edges; for example Left 10 with deltaX 5 becomes 15.
            var bounds = this.BoundingRectangle;
            bounds.Left += deltaX;
            bounds.Right += deltaX;
            bounds.Top += deltaY;
            bounds.Bottom += deltaY;
            this.BoundingRectangle = bounds;
            if (this.SCHEntity != null)
            {
                this.SCHEntity.UniqueSharedData();
                this.SCHEntity.SetBoundingRectangle
                    (OffsetCoordRect(this.SCHEntity.GetBoundingRectangle(), deltaX, deltaY));
                // Each vertex is read, offset and stored back by index into the polyline's shared
                // data after UniqueSharedData.
                if (this.SCHEntity is PolyLineSCHEntity polyLine && polyLine.VerticesCount > 0)
                {
                    polyLine.UniqueSharedData();
                    for (int i = 0, iEnd = polyLine.VerticesCount; i < iEnd; i++)
                    {
                        var point = polyLine.Vertices(i);
                        point.X += deltaX;
                        point.Y += deltaY;
                        polyLine.SharedData.Vertices[i] = point;
                    }
                }
                this.ExtendedDescription = GetPolygonExtendedDesciption(this.Description, this.SCHEntity);
            }
            for (int i = 0, iEnd = this.ChildObjects.Count; i < iEnd; i++)
            {
                ((ExternalObject)this.ChildObjects[i]).MoveBy(deltaX, deltaY);
            }
            // Recomputes this object's own hash without the layer, then adds each child's already
            // updated hash.
            CalculateHashForSchObject();
            for (int i = 0, iEnd = this.ChildObjects.Count; i < iEnd; i++)
            {
                this.Hash += ((ExternalObject)this.ChildObjects[i]).Hash;
            }
        }

        /// <summary>
        /// Appends each polyline vertex's location string to the description, separated from it by
        /// "|" when the description is not empty; with no vertices, or a non-polyline entity, the
        /// description comes back unchanged. Vertices are indexed from 0 here.
        /// </summary>
        private static string GetPolygonExtendedDesciption(string description, WS_Interfaces.IWSM_SchEntity schEntity)
        {
            var result = description;
            if (schEntity is PolyLineSCHEntity polyLine)
            {
                if (polyLine.VerticesCount == 0)
                {
                    return result;
                }
                if (!string.IsNullOrEmpty(result))
                {
                    result += "|";
                }
                for (int i = 0, iEnd = polyLine.VerticesCount; i < iEnd; i++)
                {
                    result += EDP.RtSchUtils.GetStateString_Location(polyLine.Vertices(i));
                }
            }
            return result;
        }

        /// <summary>
        /// Same output for a live ISch_Polygon, whose vertices are read from index 1 up to and
        /// including the vertex count.
        /// </summary>
        private static string GetPolygonExtendedDesciption(string description, ISch_Polygon aPolygon)
        {
            var result = description;
            if (aPolygon.GetState_VerticesCount() == 0)
            {
                return result;
            }
            if (!string.IsNullOrEmpty(result))
            {
                result += "|";
            }
            for (int i = 1, iEnd = aPolygon.GetState_VerticesCount(); i <= iEnd; i++)
            {
                result += EDP.RtSchUtils.GetStateString_Location(aPolygon.GetState_Vertex(i));
            }
            return result;
        }

        /// <summary>
        /// Sums kind, the four rectangle edges, optionally the layer, and each character of
        /// Identifier and ExtendedDescription, each times a fixed factor, in a double, then rounds
        /// to int. Characters are also weighted by position, so "AB" and "BA" give different sums.
        /// Both strings must be non-null. Example: Kind 0, a zero rectangle, Identifier "A" and an
        /// empty ExtendedDescription give 65 × 63445 = 4123925.
        /// </summary>
        protected void CalculateHash(bool includeLayer)
        {
            Hash = 0;
            double temp = Kind * 33453646;
            temp += 1203674 * this.BoundingRectangle.Left;
            temp += 1203674 * this.BoundingRectangle.Right;
            temp += 1203674 * this.BoundingRectangle.Top;
            temp += 1203674 * this.BoundingRectangle.Bottom;
            if (includeLayer)
            {
                temp += 854656 * Layer;
            }
            for (int i = 0, iEnd = Identifier.Length; i < iEnd; i++)
            {
                temp += (short)Identifier[i] * 63445 * (i + 1);
            }
            for (int i = 0, iEnd = ExtendedDescription.Length; i < iEnd; i++)
            {
                temp += (short)ExtendedDescription[i] * 4955 * (i + 1);
            }
            Hash = (int)(long)Math.Round(temp);
        }

        /// <summary>
        /// Schematic variant: Layer is left out of the hash.
        /// </summary>
        public void CalculateHashForSchObject()
        {
            CalculateHash(false);
        }

        /// <summary>
        /// PCB variant: Layer adds 854656 per unit to the sum.
        /// </summary>
        public void CalculateHashForPCBObject()
        {
            CalculateHash(true);
        }

        /// <summary>
        /// Order matters: ExtendedDescription is built from Description, the hash from both strings
        /// and the rectangle, and the component step then adds child hashes on top. A parameter's
        /// description is prefixed with its name and a space.
        /// </summary>
        public void UpdateWithSchObject(ISch_GraphicalObject aSchObject)
        {
            CreateSCHEntity(aSchObject, true);
            this.WasSelected = aSchObject.GetState_Selection();
            this.Location = aSchObject.GetState_Location();
            // The rectangle is rebuilt edge by edge from the schematic object's
            // BoundingRectangle().
            this.BoundingRectangle = new rt_basic.TRect
            {
                Left = aSchObject.BoundingRectangle().Left,
                Top = aSchObject.BoundingRectangle().Top,
                Right = aSchObject.BoundingRectangle().Right,
                Bottom = aSchObject.BoundingRectangle().Bottom
            };
            Kind = (int)aSchObject.GetState_ObjectId();
            Identifier = aSchObject.GetState_IdentifierString().Unnull();
            
            if (aSchObject is ISch_Parameter param)
            {
                Description = param.GetState_Name().Unnull() +
                    " " + aSchObject.GetState_DescriptionString().Unnull();
            }
            else
            {
                Description = aSchObject.GetState_DescriptionString().Unnull();
            }

            if (aSchObject is ISch_Polygon aPolygon)
            {
                this.ExtendedDescription = GetPolygonExtendedDesciption(this.Description, aPolygon);
            }
            else
            {
                this.ExtendedDescription = this.Description;
            }

            CalculateHashForSchObject();
            UpdateHashIfSchComponent(aSchObject);
        }

        /// <summary>
        /// Does nothing for non-components. For a component, existing children are discarded and
        /// each graphical object the iterator yields becomes a new child without a document, filled
        /// recursively through UpdateWithSchObject, with its hash added to this object's Hash. The
        /// finally block destroys the iterator even when filling a child throws.
        /// </summary>
        public void UpdateHashIfSchComponent(ISch_GraphicalObject aSchObject)
        {
            if (!(aSchObject is ISch_Component anSCHComponent))
            {
                return;
            }

            this.ChildObjects.DeleteAll();
            var iterator = anSCHComponent.SchIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                ISch_BasicContainer obj = iterator.FirstSchObject();
                while (obj != null)
                {
                    if (obj is ISch_GraphicalObject anSchObject)
                    {
                        var childObject = new ExternalObject(null);
                        childObject.UpdateWithSchObject(anSchObject);
                        this.ChildObjects.Add(childObject);
                        this.Hash += childObject.Hash;
                    }
                    obj = iterator.NextSchObject();
                }
            }
            finally
            {
                anSCHComponent.SchIterator_Destroy(ref iterator);
            }
        }
    }
}
