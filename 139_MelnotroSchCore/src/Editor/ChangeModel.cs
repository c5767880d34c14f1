/*
 * Records one object's change as a pair of original and new states: a null original means the
 * object was added, a null new state means it was deleted, and both set means updated. Set and
 * SetDeleted rewrite only the new state, so one record can move between updated and deleted. Id
 * and GetObject prefer the new state and fall back to the original.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using JetBrains.Annotations;

namespace Melnotro.Sch.Core.Editor
{
    public class ChangeModel<T>: IChange where T: SchematicObject
    {       
        public T OrgObject { get; }

        [NotNull] ILayer2CoreObject IChange.OrgObject => OrgObject;

        public T NewObject { get; private set; }

        [NotNull] ILayer2CoreObject IChange.NewObject => NewObject;

        public ChangeModel(T orgObject, T newObject)
        {
            OrgObject = orgObject;
            NewObject = newObject;
        }

        public bool IsAdded => OrgObject == null;

        public bool IsDeleted => NewObject == null;

        public bool IsUpdated => OrgObject != null && NewObject != null;

        public static ChangeModel<T1> AddedModel<T1>(T1 newObject) where T1 : SchematicObject
        {
            return new ChangeModel<T1>(null, newObject);
        }

        public static ChangeModel<T1> DeletedModel<T1>(T1 orgObject) where T1 : SchematicObject
        {
            return new ChangeModel<T1>(orgObject, null);
        }

        /// <summary>
        /// When the new state is null or not an IdentifiableObject, the original supplies the Id,
        /// so at least one state must be set for this to return.
        /// </summary>
        public Layer2Id Id => (NewObject as IdentifiableObject)?.Id ?? OrgObject.Id;

        public void Set(T obj)
        {
            NewObject = obj;
        }

        public void SetDeleted()
        {
            NewObject = null;
        }

        internal bool Is<T1>() where T1:SchematicObject
        {
            // A deleted record is typed by its original object; every other record is typed by its
            // new object.
            return IsDeleted ? OrgObject is T1 : NewObject is T1;
        }

        public T GetObject()
        {
            return NewObject ?? OrgObject;
        }
    }
}
