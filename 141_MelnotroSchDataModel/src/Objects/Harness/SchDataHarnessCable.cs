/*
 * Data model of a harness cable: orientation, designator lock, component kind,
 * designator/comment/description child objects and the unique ids of wires connected to it. The
 * three child objects are created in the constructor without an owner, and GetFieldObjects reports
 * them after the base field objects. CollectAssociatedWiresUniqueIds gathers wire ids from this
 * cable and also from every other cable on the same sheet whose designator text matches.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public sealed class SchDataHarnessCable : SchDataHarnessLibraryConnectivity, ISchDataHarnessCable
    {
        private ISchDataDesignator designator;
        private ISchDataParameter comment;
        private ISchDataParameter description;
        private TComponentKind componentKind;

        public TRotationBy90 Orientation { get; set; }
        public bool DesignatorLocked { get; set; }
        
        /// <summary>
        /// The setter turns null into a shared empty list, so Count and ForEach callers never see
        /// null.
        /// </summary>
        public IReadOnlyList<string> ConnectedWiresUniqueIds
        {
            get { return connectedWiresUniqueIds; }
            set { connectedWiresUniqueIds = value ?? Melnotro.Sch.Base.Utils.ListUtils.EmptyStringList; }
        }

        private IReadOnlyList<string> connectedWiresUniqueIds = Melnotro.Sch.Base.Utils.ListUtils.EmptyStringList;

        public SchDataHarnessCable(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            comment = new SchDataParameter(null, TObjectId.eParameter);
            comment.SetName("Comment");

            description = new SchDataParameter(null, TObjectId.eParameter);
            description.SetName("Description");
            // Description is hidden from creation; comment and designator are not made hidden
            // here.
            description.SetIsHidden(true);

            designator = new SchDataDesignator(null, TObjectId.eDesignator);
            designator.SetName("Designator");
        }

        public bool IsConnectedToAnyWire()
        {
            return ConnectedWiresUniqueIds.Count != 0;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            var dataHarnessCable = dataObject as ISchDataHarnessCable;
            if (dataHarnessCable != null)
            {
                dataHarnessCable.Orientation = Orientation;
                // Gives the target the same list reference rather than a copy of the ids.
                dataHarnessCable.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
                dataHarnessCable.DesignatorLocked = DesignatorLocked;
                // This override does not touch the designator, comment or description objects. It
                // copies orientation, wire ids, designator lock and component kind.
                dataHarnessCable.SetComponentKind(GetComponentKind());
            }
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            Orientation = TRotationBy90.eRotate0;
            ConnectedWiresUniqueIds = Melnotro.Sch.Base.Utils.ListUtils.EmptyStringList;
            componentKind = TComponentKind.eComponentKind_Standard;
            SetLineWidth(TSize.eSmall);
            SetColor(1265191);
        }
        
        public ISchDataDesignator GetDesignator()
        {
            return designator;
        }

        public void SetDesignator(ISchDataDesignator value)
        {
            designator = value;
        }

        public ISchDataParameter GetComment()
        {
            return comment;
        }

        public void SetComment(ISchDataParameter value)
        {
            comment = value;
        }

        public ISchDataParameter GetDescription()
        {
            return description;
        }
        
        public void SetDescription(ISchDataParameter value)
        {
            description = value;
        }

        public TComponentKind GetComponentKind()
        {
            return componentKind;
        }

        public void SetComponentKind(TComponentKind value)
        {
            componentKind = value;
        }

        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (var baseObject in base.GetFieldObjects())
                yield return baseObject;
            yield return designator;
            yield return comment;
            yield return description;
        }

        /// <summary>
        /// Runs action on this cable's wire ids, then on the wire ids of each other harness cable
        /// on the sheet whose designator text matches, ignoring case. For example, this cable "W1"
        /// with wires a and b, plus another cable "w1" with wire c, gives a, b, c. Ids are not
        /// filtered, so a wire listed on both cables is reported twice.
        /// </summary>
        protected override void CollectAssociatedWiresUniqueIds(SchDataDocument document, Action<string> action)
        {
            ConnectedWiresUniqueIds.ForEach(action);

            var designatorText = designator.GetText();
            var iterator = new SchDataIterator(document);
            iterator.SetDepth(TLookupDepth.eLookupSheet);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessCable));
            foreach (SchDataHarnessCable dataCable in iterator.GetObjects<SchDataHarnessCable>())
            {
                // The reference check stops this cable's own ids from being reported a second time
                // by the sheet search.
                if ((dataCable != this) && (String.Equals(dataCable.designator.GetText(), designatorText, StringComparison.OrdinalIgnoreCase)))
                    dataCable.ConnectedWiresUniqueIds.ForEach(action);
            }
        }

        /// <summary>
        /// Exposes the same list as ConnectedWiresUniqueIds.
        /// </summary>
        public IEnumerable<string> ConnectedObjectsUniqueIds { get { return ConnectedWiresUniqueIds; } }
    }
}
