/*
 * Describes a library component type together with the board components that use it. Its
 * identifiers resolve in a chain: InternalId falls back to Id, and Id falls back to
 * CompanyComponentId. A type with only a company id set therefore reports that id through all
 * three. Clone deep-copies the component list and points each copied component back at the new
 * type, which keeps the two-way link consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardComponentType: ICloneable
    {
        private string internalId;
        private string id;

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

        /// <summary>
        /// Components starts empty and has a private setter, so callers add to this list rather
        /// than replace it.
        /// </summary>
        public BoardComponentType()
        {
            Components = new List<BoardComponent>();
        }
        public string ItemGuid { get; set; }
        public string RevisionGuid { get; set; }
        public List<BoardComponent> Components { get; private set; }
        public ComponentBodyShape BodyShape { get; set; }
        public Tuple<string, string>[] Properties { get; set; }

        public string Id
        {
            get
            {
                if (!string.IsNullOrEmpty(id))
                {
                    return id;
                }
                return CompanyComponentId;
            }
            set
            {
                id = value;
            }
        }
        public string CompanyComponentId { get; set; }
        public string DMSComponentName { get; set; }
        public bool HasCCID => !string.IsNullOrEmpty(CompanyComponentId);
        public string LibraryReference { get; set; }
        public bool IsFromLocalPcbLibrary { get; set; }

        /// <summary>
        /// The ids this type goes by: its id and, where one is set, its internal id.
        /// </summary>
        public IEnumerable<string> ComponentIds => new[] { Id, InternalId }.Distinct();


        /// <summary>
        /// Id is copied through its getter, so a fallback to CompanyComponentId becomes a fixed id
        /// on the copy, while InternalId is copied from its field and keeps falling back. BodyShape
        /// ends up null if its Clone returns anything other than a ComponentBodyShape.
        /// </summary>
        public object Clone()
        {
            var ct = new BoardComponentType
            {
                Id = Id,
                InternalId = internalId,
                ItemGuid = ItemGuid,
                RevisionGuid = RevisionGuid,
                CompanyComponentId = CompanyComponentId,
                LibraryReference = LibraryReference,
                IsFromLocalPcbLibrary = IsFromLocalPcbLibrary,
                DMSComponentName = DMSComponentName,
                BodyShape = BodyShape?.Clone() as ComponentBodyShape,
            };
            ct.Components = Components.Select(x =>
            {
                var c = (BoardComponent)x.Clone();
                c.ComponentType = ct;
                return c;
            }).ToList();
            if (Properties != null)
            {
                // Array.Clone copies the array only and shares the tuples inside, which is
                // harmless because Tuple is immutable.
                ct.Properties = (Tuple<string, string>[])Properties.Clone();
            }
            return ct;
        }
    }
}
