using System.Collections.Generic;
using System.Linq;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Represents a clipboard container for schematic sheet.
    /// </summary>
    public class SchClipBoardContainer : SchGraphicalObject, SCHInterfaces.IClipBoardContainer
    {
        private string sourceDocumentUniqueId;

        /// <summary>
        /// Mark clipboard container as being a snapshot.
        /// </summary>
        private bool snapShot;

        private string subcircuitName;
        private int subcircuitIndex;
        private int subcircuitsCount;

        protected SchClipBoardContainer(SchDataClipBoardContainer dataObject) : base(dataObject)
        {
            // The source document id is left null until set.
            subcircuitName = string.Empty;
            subcircuitIndex = 0;
            subcircuitsCount = 0;
        }

        public static SchClipBoardContainer Create(SchDataClipBoardContainer dataObject)
        {
            var schClipBoardContainer = new SchClipBoardContainer(dataObject);

            schClipBoardContainer.Init();

            return schClipBoardContainer;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataClipBoardContainer);
        }

        /// <summary>
        /// The source document id, subcircuit info and snapshot fields are not in the data object,
        /// so a copy needs them carried over by hand; snapShot is not copied.
        /// </summary>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            if (container is SchClipBoardContainer target)
            {
                target.sourceDocumentUniqueId = sourceDocumentUniqueId;
                target.subcircuitName = subcircuitName;
                target.subcircuitIndex = subcircuitIndex;
                target.subcircuitsCount = subcircuitsCount;
            }
        }

        /// <summary>
        /// Returns the type of clipBoardContainer, 1 means clipBoardContainer.
        /// </summary>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eClipBoardContainer;
        }

        /// <summary>
        /// Determines whether the clipboard container only contains harness entry objects.
        /// </summary>
        /// <returns>true if the container only contains harness entries; otherwise false.</returns>
        public bool ContainsOnlyHarnessEntries()
        {
            return ContainsOnlyObjectKind(TObjectId.eHarnessEntry);
        }

        /// <summary>
        /// Determines whether the clipboard container only contains high level code entry objects.
        /// </summary>
        /// <returns>true if the container only contains high level code entries; otherwise false.</returns>
        public bool ContainsOnlyHighLevelCodeEntries()
        {
            return ContainsOnlyObjectKind(TObjectId.eHighLevelCodeEntry);
        }

        /// <summary>
        /// Retrieves the source document unique identifier for the clipboard container.
        /// </summary>
        /// <returns>The source document identifier if it is set; otherwise null.</returns>
        public string GetState_SourceDocumentUniqueId()
        {
            return sourceDocumentUniqueId;
        }

        /// <summary>
        /// Sets the source document unique identifier.
        /// </summary>
        /// <param name="uniqueId"></param>
        public void SetState_SourceDocumentUniqueId(string uniqueId)
        {
            sourceDocumentUniqueId = uniqueId;
        }

        /// <summary>
        /// Determines whether the clipboard container only contains sheet entry objects.
        /// </summary>
        /// <returns>true if the container only contains sheet entries; otherwise false.</returns>
        public bool ContainsOnlySheetEntries()
        {
            return ContainsOnlyObjectKind(TObjectId.eSheetEntry);
        }

        /// <summary>
        /// Gets whether the clipboard container is marked as a snapshot.
        /// </summary>
        public bool IsSnapShot()
        {
            return snapShot;
        }

        /// <summary>
        /// Marks or unmarks the clipboard container as a snapshot.
        /// </summary>
        /// <param name="value"></param>
        public void SetSnapShot(bool value)
        {
            snapShot = value;
        }

        /// <summary>
        /// Walks spatial objects of the data object; an empty container returns true.
        /// </summary>
        private bool ContainsOnlyObjectKind(TObjectId objectId)
        {
            foreach (var item in Iterator.SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>((ISchDataObject)DataObject, 0, SchDataConsts.SpatialObjectSet))
            {
                if (item.GetState_ObjectId() != objectId)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the current subcircuit name property value.
        /// </summary>
        public string GetState_SubcircuitName()
        {
            return subcircuitName;
        }

        /// <summary>
        /// Gets the subcircuit index for the current clipboard container.
        /// </summary>
        public int GetState_SubcircuitIndex()
        {
            return subcircuitIndex;
        }

        /// <summary>
        /// Gets the subcircuits count for the current clipboard container.
        /// </summary>
        public int GetState_SubcircuitsCount()
        {
            return subcircuitsCount;
        }

        /// <summary>
        /// Sets subcircuit name, the index order into the subcircuits ports list
        /// and the count of subcircuit ports.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public void SetState_SubcircuitInfo(string name, int index, int count)
        {
            subcircuitName = name;
            subcircuitIndex = index;
            subcircuitsCount = count;
        }

        /// <summary>
        /// Retrieves all reuse block objects in the clipboard container
        /// and calls CalculateAndSetNewReuseBlockName on each of them.
        /// </summary>
        public void SetNamesOnReuseBlocks()
        {
            // Only direct children are checked; reuse blocks nested deeper are not renamed here.
            var childrenCount = DataObject.Count();

            // One shared set across the loop so each block can see names already given to earlier
            // blocks in this container.
            var newSchReuseBlockNames = new HashSet<string>();

            for (var i = 0; i < childrenCount; i++)
            {
                // Children whose owner is not a reuse block are skipped.
                if (GetOwnerByDataObject(DataObject.GetAt(i)) is Melnotro.Edp.Interfaces.SchematicInterfaces.ISchematicReuseBlock reuseBlock)
                {
                    reuseBlock.CalculateAndSetNewReuseBlockName(newSchReuseBlockNames);
                }
            }
        }
    }
}
