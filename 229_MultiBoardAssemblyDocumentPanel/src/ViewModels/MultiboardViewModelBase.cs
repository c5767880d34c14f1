using System;
using System.ComponentModel.Composition;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;

namespace MultiBoardAssembly.DocumentPanel.ViewModels
{
    public abstract class MultiboardViewModelBase : NotifyPropertyChangedBase
    {
        public abstract void Reload();

        /// <summary>
        /// Needed by CreateViewModel, so this instance must itself be composed before creating
        /// children.
        /// </summary>
        [Import]
        protected IComponentCompositionService ComponentCompositionService { get; set; }

        /// <summary>
        /// <para>To be used in a Tab's Header.</para>
        /// <para>Will be appended by a horizontal separator line when set to true.</para>
        /// </summary>
        public bool HasSeparator { get; set; }

        /// <summary>
        /// <para>To be used in a Tab's Header, if the UIControl is a TabItem.</para>
        /// <para>TabItem's height pops large, when the header control's total height is removed.</para>
        /// </summary>
        public double MinHeight { get; set; }

        /// <summary>
        /// Create a child viewmodel and allows dependency injection from it's parent.
        /// </summary>
        protected T CreateViewModel<T>(Func<T> create)
        {
            // Imports are satisfied only after construction, so the child's constructor cannot use
            // its [Import] members.
            var item = create();

            ComponentCompositionService.SatisfyImportsOnce(item);
            return item;
        }
    }
}
