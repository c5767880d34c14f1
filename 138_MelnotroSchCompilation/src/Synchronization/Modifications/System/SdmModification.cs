/*
 * Common base for one synchronization change. It records the kind, wraps the target object and an
 * optional associated object in SdmModificationObject wrappers, and exposes status, acceptance and
 * execution result. Subclasses override Execute: they call the base first to clear the previous
 * result and message, then set Status and ExecutionResult themselves. Subclasses can override the
 * two factory methods to change how the objects are wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Modifications.System
{
    public abstract class SdmModification : Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModification
    {
        private static SCHInterfaces.IRobotManager? robotManager;
        private readonly Func<IEnumerable<IDMObject>>? baseObjectsAllowedForAssociationFunc;

        /// <summary>
        /// Resolved from the IoC container on first use and then shared by every modification,
        /// since the field is static.
        /// </summary>
        protected static SCHInterfaces.IRobotManager RobotManager => robotManager ??= Base.Utils.IoCProvider.Resolve<SCHInterfaces.IRobotManager>();

        public Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationStatus Status { get; protected set; }

        public Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind Kind { get; }

        public SdmModificationObject Object { get; }

        Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModificationObject Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModification.Object => Object;

        public Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModificationObject? AssociatedObject { get; set; }

        /// <summary>
        /// Calls the supplied function on each read and wraps its results anew. With no function
        /// the list is empty.
        /// </summary>
        public IEnumerable<Melnotro.Edp.Interfaces.SystemDataModelInterfaces.ISdmModificationObject> ObjectsAllowedForAssociation =>
            baseObjectsAllowedForAssociationFunc?.Invoke()
                .Select(baseObj => new SdmModificationObject(baseObj)) ??
            Array.Empty<SdmModificationObject>();

        public bool? ExecutionResult { get; protected set; }

        public string? ExecutionMessage { get; protected set; }

        public bool IsAccepted { get; set; } = true;

        protected SdmModification(Melnotro.Edp.Interfaces.SystemDataModelInterfaces.SdmModificationKind kind, IDMObject baseObject, IDMObject? associatedBaseObject = null, Func<IEnumerable<IDMObject>>? baseObjectsAllowedForAssociationFunc = null)
        {
            Kind = kind;

            // CreateObject is virtual and called here, so a subclass override runs before that
            // subclass's own constructor body.
            Object = CreateObject(baseObject);

            if (associatedBaseObject != null)
                AssociatedObject = CreateModificationObject(associatedBaseObject);

            this.baseObjectsAllowedForAssociationFunc = baseObjectsAllowedForAssociationFunc;
        }

        /// <summary>
        /// Resets only the result and message. Status is left for the override to set.
        /// </summary>
        public virtual void Execute(SdmCacheData cacheData)
        {
            ExecutionResult = null;
            ExecutionMessage = null;
        }

        protected virtual SdmModificationObject CreateObject(IDMObject baseObject) => new (baseObject);

        protected virtual SdmModificationObject CreateModificationObject(IDMObject associatedObject) => new (associatedObject);
    }
}
