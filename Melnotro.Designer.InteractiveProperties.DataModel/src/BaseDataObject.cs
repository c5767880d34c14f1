using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Contracts.DataObjects;
using RT_InteractiveProcess;

namespace Melnotro.Designer.InteractiveProperties.DataModel
{
    /// <summary>
    /// Base of the panel's data objects: the host object (or process) it stands for, the helper it
    /// was created with, and change notification for the panel's bindings. The parameterless
    /// constructor is the one the providers' containers use to list the data object types.
    /// </summary>
    public abstract class BaseDataObject : IDataObject, INotifyPropertyChanged
    {
        protected BaseDataObject()
        {
        }

        protected BaseDataObject(object parentObject, IDataObjectHelper dataObjectHelper)
        {
            ParentObject = parentObject;
            DataObjectHelper = dataObjectHelper;
        }

        protected object ParentObject { get; }

        protected IDataObjectHelper DataObjectHelper { get; }

        /// <summary>
        /// The id of the host object kind (or process) the type stands for.
        /// </summary>
        public virtual int ObjectId => 0;

        public virtual DataObjectDomain GetDomain() => DataObjectDomain.Undefined;

        /// <summary>What the panel shows the object for (set to Defaults by the defaults page).</summary>
        public PropertiesPanelDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// A type built from a host interactive process (its constructor takes one) wraps a
        /// process; any other wraps an object.
        /// </summary>
        public virtual ExternalObjectType GetExternalObjectType()
        {
            var wrapsProcess = GetType().GetConstructors()
                .Select(c => c.GetParameters())
                .Any(p => p.Length > 0 && typeof(IInteractiveProcess).IsAssignableFrom(p[0].ParameterType));
            return wrapsProcess ? ExternalObjectType.Process : ExternalObjectType.Object;
        }

        /// <summary>
        /// The panel brackets an edit of several objects with these; a data object that can defer
        /// its host updates over the batch overrides them.
        /// </summary>
        public virtual void BeginGroupUpdate()
        {
        }

        public virtual void EndGroupUpdate()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Writes a value to the host object through the given setter.
        /// </summary>
        protected void CallDomainSetter<T>(Action<T> setter, T value)
        {
            setter(value);
        }
    }
}
