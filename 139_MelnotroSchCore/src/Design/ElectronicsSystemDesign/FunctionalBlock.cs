/*
 * Models a functional block as a closed four-sided outline and tracks which connections attach to
 * it. The constructor turns four vertices into four edge sections, each with a fresh id, and hit
 * testing walks those sections. ConnectConnection and DisconnectConnection keep the connection ids
 * in a list without duplicates. The block exposes no field objects of its own.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Sch.Core.Design.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Functional Block {Name}")]
    public class FunctionalBlock : SchematicObject, IParameterContainer, IFieldObjectsContainer
    {
        private readonly List<Layer2Id> connectionsIds = new List<Layer2Id>();
        private readonly List<Section> sections = new List<Section>();
        /// <summary>
        /// Casts with as, so this yields null when the base data is of another type.
        /// </summary>
        public new ISchDataFunctionalBlock SchData => base.SchData as ISchDataFunctionalBlock;

        public string Name { get; }
        public string SchematicFileName { get; }
        public IReadOnlyList<Parameter> Parameters { get; }
        public IReadOnlyList<ElectronicsSystemDesignKeyComponent> KeyComponents { get; }
        public IReadOnlyList<Layer2Id> ConnectionsIds => connectionsIds;

        public FunctionalBlock(Layer2Id id, string name, string schematicFileName, List<Point> vertices, 
            IReadOnlyList<Parameter> parameters, IReadOnlyList<ElectronicsSystemDesignKeyComponent> keyComponents) : base(id)
        {
            Name = name;
            SchematicFileName = schematicFileName;
            Parameters = parameters;
            KeyComponents = keyComponents;

            // This check runs after the name and lists are assigned; any vertex count other than
            // four throws before a section is built.
            if (vertices.Count != 4)
            {
                throw new ArgumentException("FunctionalBlock can't be created without four Sections.");
            }

            // Links each vertex to the next one: for vertices A, B, C, D this gives A-B, B-C and
            // C-D, and the line after the loop closes the outline with D-A.
            for (var index = 0; index < vertices.Count - 1; index++)
            {
                sections.Add(new Section(Layer2Id.Create(), vertices[index], vertices[index + 1]));
            }

            sections.Add(new Section(Layer2Id.Create(), vertices[vertices.Count - 1], vertices[0]));
        }

        /// <summary>
        /// Parameters go into a new list, but the copy keeps the same key component list and the
        /// same section entries, so its sections keep their ids.
        /// </summary>
        public FunctionalBlock(FunctionalBlock functionalBlock) : base(functionalBlock)
        {
            Name = functionalBlock.Name;
            SchematicFileName = functionalBlock.SchematicFileName;
            Parameters = functionalBlock.Parameters.ToList();
            KeyComponents = functionalBlock.KeyComponents;
            connectionsIds.AddRange(functionalBlock.ConnectionsIds);
            sections.AddRange(functionalBlock.sections);
        }

        /// <summary>
        /// Returns true as soon as any edge section contains the point within proximityDelta; with
        /// the default of zero, the point must lie on an edge as Section.Contains judges it.
        /// </summary>
        public bool DoesPointLieOnFunctionalBlockSection(Point point, int proximityDelta = 0)
        {
            foreach (var section in sections)
            {
                if (section.Contains(point, proximityDelta))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adding an id that is already present does nothing, so the list holds each connection
        /// once.
        /// </summary>
        public void ConnectConnection(Layer2Id connectionId)
        {
            if (!connectionsIds.Contains(connectionId))
                connectionsIds.Add(connectionId);
        }

        /// <summary>
        /// Returns false when the id was not connected.
        /// </summary>
        public bool DisconnectConnection(Layer2Id connectionId)
        {
            return connectionsIds.Remove(connectionId);
        }

        public override void Accept(IObjectVisitor visitor)
        {
            if (visitor is ISchObjectVisitor schVisitor)
                schVisitor.Visit(this);
        }

        /// <summary>
        /// Always empty; GetFieldObject likewise returns null for any id.
        /// </summary>
        public IEnumerable<ICanvasObject> GetFieldObjects()
        {
            return Array.Empty<ICanvasObject>();
        }

        public ICanvasObject GetFieldObject(Layer2Id id)
        {
            return null;
        }
    }
}
