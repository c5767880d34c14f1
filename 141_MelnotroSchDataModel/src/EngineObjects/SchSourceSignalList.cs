/*
 * Presents one template object inside a container as a named list of source signals, each stored
 * as an implementation object whose model name is its key. The list is found by scanning the
 * container's first-level templates for one whose file name is "SourceSignals"; creating a new
 * list stamps that file name in Init and adds the template to the container. Implicit conversions
 * turn a template into a wrapper and back, so callers can pass either form to container methods.
 */
using System;
using System.Linq;
using Melnotro.Sch.DataModel.Objects;
using SCHInterfaces;
using Rt_Schematic;
using RT_SchDataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using rt_basic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchSourceSignalList
    {
        private SchSourceSignalList(SchTemplate schTemplate)
        {
            wrappedObject = schTemplate;
        }

        /// <summary>
        /// Init writes the key file name, which is what lets GetSourceSignalList find this template
        /// again later.
        /// </summary>
        private static SchSourceSignalList Create(SchDataTemplate dataObject)
        {
            var schSourceSignalList = new SchSourceSignalList(SchTemplate.Create(dataObject));
            schSourceSignalList.Init();
            return schSourceSignalList;
        }

        public static SchSourceSignalList GetSourceSignalList(IBasicContainer container)
        {
            var iterator = new SchIterator((container as IDataObjectOwner)?.GetDataObject(), TLookupDepth.eLookupFirstLevel, TObjectId.eTemplate);

            // Takes the first matching template; if none matches, the null template converts to a
            // null list.
            return (SchTemplate)iterator.GetObjects<ITemplate>().FirstOrDefault(IsSourceSignalList);
        }

        public static SchSourceSignalList CreateSourceSignalList(IBasicContainer container)
        {
            var schSourceSignalList = Create(null);

            container.AddContainedObject((SchTemplate)schSourceSignalList);

            return schSourceSignalList;
        }

        public static void RemoveSourceSignalList(IBasicContainer container, SchSourceSignalList signalList)
        {
            container.RemoveContainedObject((SchTemplate)signalList);
        }

        /// <summary>
        /// Null maps to null in both directions, and each conversion from a template makes a new
        /// wrapper around the same template.
        /// </summary>
        public static implicit operator SchTemplate(SchSourceSignalList schSourceSignalList) => schSourceSignalList?.wrappedObject;
        public static implicit operator SchSourceSignalList(SchTemplate schTemplate) => schTemplate != null ? new SchSourceSignalList(schTemplate) : null;

        private static bool IsSourceSignalList(ITemplate template)
        {
            return KeySourceSignals.Equals(template.GetState_FileName(), StringComparison.OrdinalIgnoreCase);
        }

        #region Public Accessors

        /// <summary>
        /// Counts every object in the wrapped template, so an index below Count can still return
        /// null from GetSourceSignal(int) when that child is not an implementation.
        /// </summary>
        public int Count
        {
            get { return wrappedObject.ObjectsCount(); }
        }

        public IImplementation GetSourceSignal(int index)
        {
            return GetObject(index) as IImplementation;
        }

        /// <summary>
        /// Linear scan with a case-insensitive match on model name; a null name is searched as an
        /// empty string.
        /// </summary>
        public IImplementation GetSourceSignal(string name)
        {
            name = name ?? string.Empty;

            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                var sourceSignal = GetObject(i) as IImplementation;
                if (sourceSignal != null && String.Equals(name, sourceSignal.GetState_ModelName(), StringComparison.OrdinalIgnoreCase))
                {
                    return sourceSignal;
                }
            }

            return null;
        }

        /// <summary>
        /// Adding is idempotent by name: AddSourceSignal("CLK","A") then AddSourceSignal("clk","B")
        /// returns the first object and leaves its type as "A".
        /// </summary>
        public IImplementation AddSourceSignal(string name, string type)
        {
            name = name ?? String.Empty;
            type = type ?? String.Empty;

            var sourceSignal = GetSourceSignal(name);
            if (sourceSignal == null)
            {
                sourceSignal = SchImplementation.Create(null);
                sourceSignal.SetState_ModelType(type);
                sourceSignal.SetState_ModelName(name);

                wrappedObject.AddContainedObject(sourceSignal);
            }

            return sourceSignal;
        }

        /// <summary>
        /// Does nothing when no signal with that name exists.
        /// </summary>
        public void RemoveSourceSignal(string name)
        {
            var sourceSignal = GetSourceSignal(name ?? string.Empty);
            if (sourceSignal != null)
            {
                wrappedObject.RemoveContainedObject(sourceSignal);
            }
        }

        #endregion Public Accessors

        #region Private Implementation

        private void Init()
        {
            wrappedObject.SetState_FileName(KeySourceSignals);
        }

        /// <summary>
        /// Returns null when the data container has no entry at that index or its owner is not an
        /// engine container.
        /// </summary>
        private SchContainedObject GetObject(int index)
        {
            return wrappedObject.GetSchDataContainer().GetAt(index)?.GetOwner() as SchBasicContainer;
        }

        #endregion Private Implementation

        #region  Data

        const string KeySourceSignals = "SourceSignals";

        private readonly SchTemplate wrappedObject;

        #endregion Data
    }
}
