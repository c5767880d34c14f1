/*
 * Keeps a repository's data object for editing: Reload reads it fresh and clears the modified
 * flag, the Set helpers change one property through accessors from an imported service, and Apply
 * writes the object back. DataObject is null until Reload first runs, so Reload comes before Set
 * or Apply.
 */
using Melnotro.Controls.Wpf;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Services;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace MultiBoardAssembly.DocumentPanel.ViewModels
{
    public abstract class MultiboardAssemblyRepositoryViewModel<TDataObject, TRepository> :
        MultiboardViewModelBase, IEditableViewModel
        where TDataObject : class
        where TRepository : class, IMultiboardAssemblyRepository<TDataObject>
    {
        [Import]
        IPropertyAccessorService propertyAccessorService;

        bool isModified;
        protected TDataObject DataObject { get; private set; }

        protected bool AutoCommitToRepository { get; }

        public bool IsModified
        {
            get { return isModified; }
            set
            {
                isModified = value;
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public void Apply()
        {
            Repository.Write(DataObject);
        }


        protected TRepository Repository { get; set; }

        protected MultiboardAssemblyRepositoryViewModel(TRepository repository, bool autoCommitToRepository)
        {
            Repository = repository;
            AutoCommitToRepository = autoCommitToRepository;
        }

        public override void Reload()
        {
            DataObject = Repository.Read();

            IsModified = false;

            // An empty name tells WPF bindings that every property may have changed, so all bound
            // values refresh after the new read.
            OnPropertyChanged(string.Empty);
        }

        protected void Set<T>(string propertyName, T value) where T : System.IComparable
        {
            var getter = propertyAccessorService.GetPropertyGetter<TDataObject, T>(propertyName);
            var existingValue = getter(DataObject);

            // An equal value returns early, so nothing is flagged modified, written or notified.
            if (existingValue.CompareTo(value) == 0)
            {
                return;
            }


            IsModified = true;

            var setter = propertyAccessorService.GetPropertySetter<TDataObject, T>(propertyName);
            setter?.Invoke(DataObject, value);

            // Without auto-commit, changes stay in DataObject until Apply writes them.
            if (AutoCommitToRepository)
            {
                Repository.Write(DataObject);
            }

            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Called from a property setter, the compiler fills propertyName, so Set(value) inside a
        /// Name setter becomes Set("Name", value).
        /// </summary>
        protected void Set<T>(T value, [CallerMemberName] string propertyName = "") where T : System.IComparable
        {
            this.Set(propertyName, value);
        }
    }
}
