using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
namespace Melnotro.Sch.Layer2Base.Utils
{
    /// <summary>
    /// Class that gathers utility methods for Layer1 objects and manipulations.
    /// This is a Layer2 solution.
    /// We should not propagate to Common layer utilities that depend on Layer1.
    /// </summary>
    public static class Layer1Utils
    {
        /// <summary>
        /// Gets objects of a given type from a given list of objects.
        /// </summary>
        private static IEnumerable<T> GetObjectsInternal<T>(IReadOnlyList<ISchDataObject> objectsList, Predicate<T> predicate) where T : ISchDataObject
        {
            // The count is read once, so items appended to the list during iteration are not
            // visited; removing items mid-iteration can make the indexer go out of range.
            int count = objectsList.Count;
            for (int i = 0; i < count; i++)
            {
                ISchDataObject item = objectsList[i];
                // The type test comes first, so the predicate only ever sees objects of type T and
                // never has to check or cast.
                if (item is T candidate && predicate(candidate))
                {
                    yield return candidate;
                }
            }
        }

        /// <summary>
        /// Gets all objects of a given type from a given ISchDataObjectsListOwner.
        /// </summary>
        public static IEnumerable<T> GetObjects<T>(ISchDataObjectsListOwner schDataObjectsListOwner, Predicate<T> predicate)
            where T : ISchDataObject
        {
            // A null list is treated like an empty one, so callers always get a sequence, never
            // null.
            IReadOnlyList<ISchDataObject> schDataObjects = schDataObjectsListOwner.GetSchDataObjects();
            if (schDataObjects == null)
            {
                return Array.Empty<T>();
            }
            // This is lazy: nothing is read until the result is enumerated, and it reads the live
            // list at that time.
            return GetObjectsInternal(schDataObjects, predicate);
        }

        /// <summary>
        /// Gets all objects of a given type from a given ISchDataContainer.
        /// Be aware that ISchDataContainer can be a non const container, that is, its data can be modified after a call to this method.
        /// For that scenario, please use <see cref="GetObjectsSafe{T}(ISchDataContainer,System.Predicate{T})"/>
        /// </summary>
        public static IEnumerable<T> GetObjects<T>(this ISchDataContainer schDataContainer, Predicate<T> predicate)
            where T : ISchDataObject
        {
            // Containers that do not own an object list yield an empty sequence rather than
            // failing.
            if (schDataContainer is ISchDataObjectsListOwner schDataObjectsListOwner)
            {
                return GetObjects(schDataObjectsListOwner, predicate);
            }
            return Array.Empty<T>();
        }

        /// <summary>
        /// Gets all objects of a given type from a given ISchDataContainer.
        /// Be aware that ISchDataContainer can be a non const container, that is, its data can be modified after a call to this method.
        /// For that scenario, please use <see cref="GetObjectsSafe{T}(ISchDataContainer)"/>
        /// </summary>
        public static IEnumerable<T> GetObjects<T>(this ISchDataContainer schDataContainer)
            where T : ISchDataObject
        {
            return GetObjects<T>(schDataContainer, _ => true);
        }

        /// <summary>
        /// Gets all objects of a given type from a given ISchDataContainer. Safe scenario.
        /// </summary>
        public static IEnumerable<T> GetObjectsSafe<T>(this ISchDataContainer schDataContainer, Predicate<T> predicate)
            where T : ISchDataObject
        {
            if (schDataContainer is ISchDataObjectsListOwner schDataObjectsListOwner)
            {
                // The list is copied into an array at call time, so later changes to the container
                // do not affect the result or break the enumeration.
                ISchDataObject[] schDataObjects = schDataObjectsListOwner.GetSchDataObjects()?.ToArray();
                // A null or empty list returns the shared empty array instead of a lazy iterator.
                if ((schDataObjects == null) || (schDataObjects.Length == 0))
                {
                    return Array.Empty<T>();
                }
                return GetObjectsInternal(schDataObjects, predicate);
            }
            return Array.Empty<T>();
        }

        /// <summary>
        /// Gets all objects of a given type from a given ISchDataContainer. Safe scenario.
        /// </summary>
        public static IEnumerable<T> GetObjectsSafe<T>(this ISchDataContainer schDataContainer) where T : ISchDataObject
        {
            return GetObjectsSafe<T>(schDataContainer, _ => true);
        }

        /// <summary>
        /// Gets all the handled children of a ISchDataContainer. Parameters can be ignored.
        /// </summary>
        /// <param name="dataContainer">The ISchDataContainer.</param>
        /// <param name="ignoreParameters">(Optional) Wehter to ignore the parameters.</param>
        /// <returns>IEnumerable ISchDataObject that the container contains.</returns>
        public static IEnumerable<ISchDataObject> GetAllHandledChildrenOfSchData(this ISchDataContainer dataContainer, bool ignoreParameters = false)
        {
            // Count is taken once per container level, so children added while the caller
            // enumerates are not picked up at that level.
            int count = dataContainer.Count();
            for (int i = 0; i < count; i++)
            {
                // Recursively go through children.
                foreach (var nestedDataObject in ProcessDataObjectChild(dataContainer.GetAt(i)))
                {
                    yield return nestedDataObject;
                }
            }

            // Field objects come after the indexed children, so the order is: indexed children
            // with their subtrees first, then field objects with theirs.
            foreach (var fieldObject in dataContainer.GetFieldObjects())
            {
                foreach (var nestedDataObject in ProcessDataObjectChild(fieldObject))
                {
                    yield return nestedDataObject;
                }
            }

            IEnumerable<ISchDataObject> ProcessDataObjectChild(ISchDataObject childDataObject)
            {
                // An object that does not need a handle is skipped along with its whole subtree,
                // even if its descendants would need one.
                if (childDataObject.HandleNeeded())
                {
                    // When parameters are ignored, only the parameter itself is dropped; if it is
                    // also a container, its handled children are still walked below.
                    if (!ignoreParameters || childDataObject is not ISchDataParameter)
                    {
                        // A parent is yielded before its descendants, so the output is depth-first
                        // pre-order.
                        yield return childDataObject;
                    }

                    if (childDataObject is ISchDataContainer schDataContainer)
                    {
                        // Recursively go through children.
                        foreach (var nestedDataObject in GetAllHandledChildrenOfSchData(schDataContainer, ignoreParameters))
                        {
                            yield return nestedDataObject;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Creates a <see cref="IHasSchData"/> given a param lambda.
        /// </summary>
        /// <typeparam name="T"> The <see cref="IHasSchData"/> of interest.</typeparam>
        /// <param name="schParameter"> The <see cref="ISchDataParameter"/> of interest.</param>
        /// <param name="addParam"> Lambda that adds the <see cref="IHasSchData"/> of interest to dependent places. </param>
        /// <param name="name"> Name of the parameter. If not null, overrides the one already on schParameter.GetName().</param>
        /// <param name="value"> Value of the parameter. If not null, overrides the one already on schParameter.</param>
        /// <param name="description"> Description of the parameter. If not null, overrides the one already on schParameter</param>
        /// <returns></returns>
        public static T CreateParameter<T>(ISchDataParameter schParameter, Func<Layer2Id, string, string, string, T> addParam, string name = null, string value = null, string description = null)
            where T : IHasSchData
        {
            // Null arguments fall back to the parameter's own values; an empty string is not null,
            // so it overrides the stored value.
            name ??= schParameter.GetName();
            value ??= schParameter.GetText();
            description ??= schParameter.GetDescription();

            // When the parameter has no unique id, a fresh id is generated here, so two calls on
            // the same parameter can produce different ids.
            Layer2Id layer2Id = schParameter.GetLayer2Id();
            T t = addParam.Invoke(layer2Id, name, value, description);
            // The data object is attached after addParam returns, so addParam cannot rely on
            // SchData already being set on what it creates.
            t.SetSchData(schParameter);
            return t;
        }
        
        /// <summary>
        /// Creates a <see cref="IHasSchData"/> given a param lambda.
        /// </summary>
        /// <typeparam name="T"> The <see cref="IHasSchData"/> of interest.</typeparam>
        /// <param name="schParameter"> The <see cref="ISchDataParameter"/> of interest.</param>
        /// <param name="addParam"> Lambda that adds the <see cref="IHasSchData"/> of interest to different places.</param>
        /// <returns></returns>
        public static T CreateParameter<T>(this ISchDataParameter schParameter, Func<Layer2Id, ISchDataParameter, T> addParam)
            where T : IHasSchData
        {
            Layer2Id layer2Id = schParameter.GetLayer2Id();
            T t = addParam.Invoke(layer2Id, schParameter);
            t.SetSchData(schParameter);
            return t;
        }

        /// <summary>
        /// Generates a enumerable of T with all the parameters contained on the schematicDataContainer.
        /// </summary>
        /// <typeparam name="T">The <see cref="IHasSchData"/> of interest.</typeparam> 
        /// <param name="container"> Contaier where the parameters have to be searched.</param>
        /// <param name="addParam"> The lambda that creates the <see cref="IHasSchData"/>.</param>
        /// <returns></returns>
        public static IEnumerable<T> CollectParameters<T>(ISchDataContainer container, Func<Layer2Id, string, string, string, T> addParam)
            where T : IHasSchData
        {
            // The returned sequence is lazy: each enumeration calls addParam again and creates new
            // objects, and for parameters without a unique id it also creates new ids.
            return GetObjectsSafe<ISchDataParameter>(container).Select(schParameter => CreateParameter(schParameter, addParam));
        }
        
        /// <summary>
        /// Generates a enumerable of T with all the parameters contained on the schematicDataContainer.
        /// </summary>
        /// <typeparam name="T">The <see cref="IHasSchData"/> of interest.</typeparam> 
        /// <param name="container"> Contaier where the parameters have to be searched.</param>
        /// <param name="addParam"> The lambda that creates the <see cref="IHasSchData"/>.</param>
        /// <returns></returns>
        public static IEnumerable<T> CollectParameters<T>(this ISchDataContainer container, Func<Layer2Id, ISchDataParameter, T> addParam)
            where T : IHasSchData
        {
            // This is lazy as well, so each enumeration invokes addParam again.
            return GetObjectsSafe<ISchDataParameter>(container).Select(schParameter => CreateParameter(schParameter, addParam));
        }

        /// <summary>
        /// Gets the current implementation of a component.
        /// </summary>
        /// <param name="componentData">The current componentData.</param>
        /// <param name="modelTypeToLookFor">The modelType to look for.</param>
        /// <returns>The current <see cref="ISchDataImplementation"/> for that component, if there is one.</returns>
        public static ISchDataImplementation GetCurrentImplementation(this ISchDataComponent componentData, string modelTypeToLookFor)
        {
            // The model type match ignores case, and only an implementation flagged as current
            // qualifies; the first match wins and null means none was found. modelTypeToLookFor
            // must not be null.
            return GetObjects<ISchDataImplementation>(componentData, t => modelTypeToLookFor.Equals(t.GetModelType(), StringComparison.OrdinalIgnoreCase) && t.GetIsCurrent()).FirstOrDefault();
        }

        /// <summary>
        /// Gets the parameter id from an <see cref="ISchDataParameter"/> to one suitable for Layer2 (<see cref="Layer2Id"/>).
        /// </summary>
        /// <param name="schParameter">The <see cref="ISchDataParameter"/> of interest.</param>
        /// <returns>The <see cref="Layer2Id"/> that was generated.</returns>
        public static Layer2Id GetLayer2Id(this ISchDataParameter schParameter)
        {
            // A null or empty unique id both count as missing.
            string uniqueId = schParameter.GetUniqueId();
            if (string.IsNullOrEmpty(uniqueId))
            {
                // handle unique Id
                return Layer2Id.Create();
            }

            // A non-empty unique id always maps to the same Layer2Id, so this path is stable
            // across calls.
            return new Layer2Id(uniqueId);
        }
        
        /// <summary>
        /// Wraps the received layer 1 object into its layer 1 engine equivalent.
        /// </summary>
        /// <remarks>
        /// The wrapped objects reference <see cref="ISchDataObject"/> data objects, meaning that operations executed through the engine
        /// objects (e.g. querying label position) will operate on the underlying data object (same with setting properties
        /// of wrapped objects).
        /// </remarks>
        /// <param name="dataObject">The object for which the engine object will be created.</param>
        /// <param name="unitSystem"><see cref="TUnitSystem"/>Unit system in which magnitudes such as location, width or offsets will be expressed.</param>
        /// <param name="fileFormatVersion">The file format version for the <see cref="SchBasicContainer"/> applied data.</param>
        /// <returns>The engine object wrapping up the data object.</returns>
        public static IBasicContainer WrapLayer1ObjectInLayer1Engine(ISchDataObject dataObject, TUnitSystem unitSystem, TFileFormatVersion fileFormatVersion = TFileFormatVersion.eFileFormatVersion_2020)
        {
            // If the owner is already a SchBasicContainer, that existing owner is returned and no
            // new object is created for this data object.
            var container = dataObject.GetOwner() as SchBasicContainer;
            // If the object's owner is not a container, we create a container object for the root data object.
            if (container == null)
            {
                // The factory may return something that is not a SchBasicContainer; in that case
                // the as-cast gives null.
                container = ObjectsFactory.Instance.CreateObjectByDataObject(dataObject, unitSystem) as SchBasicContainer;

                if (container == null)
                {
                    // This returns null, and the children of this object are not wrapped.
                    return container;
                }

                // The data is applied once, only to newly created containers, using the requested
                // file format version.
                container.ApplyDataObject(fileFormatVersion);
            }

            // If the object is a container, we process its children.
            if (dataObject is ISchDataContainer source)
            {
                // Children are wrapped recursively for their side effects; their return values are
                // ignored, and only this object's container is returned.
                foreach (ISchDataObject childDataObject in GetObjects<ISchDataObject>(source))
                {
                    WrapLayer1ObjectInLayer1Engine(childDataObject, unitSystem, fileFormatVersion);
                }

                // Field objects are wrapped too, using the same unit system and format version as
                // the indexed children.
                foreach (ISchDataObject childDataObject in source.GetFieldObjects())
                {
                    WrapLayer1ObjectInLayer1Engine(childDataObject, unitSystem, fileFormatVersion);
                }
            }

            return container;
        }
    }
}
