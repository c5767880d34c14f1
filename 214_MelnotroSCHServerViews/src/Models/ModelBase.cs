/*
 * Common base for the view models: it stores the parent, the schematic handle, the display text
 * and its own copy of the implementing document paths. IsInContext passes those paths to the
 * supplied callback each time it is read. The graphical object is looked up from SchHandle on
 * first use and cached.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Interfaces.Extenstions;
using SCHInterfaces;
using EDP;

namespace Melnotro.SCH.ServerViews.Models
{
    public class ModelBase : NotifyPropertyChangedBase
    {
        private readonly Func<IReadOnlyList<string>, bool> getIsInContext;
        private IGraphicalObject graphicalObject;

        public ModelBase(
            ModelBase parent,
            string schHandle,
            string text,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments)
        {
            Parent = parent;
            SchHandle = schHandle;
            Text = text;
            this.getIsInContext = getIsInContext;
            ImplementingDocuments = new List<string>(implementingDocuments);
        }

        protected IReadOnlyList<string> ImplementingDocuments { get; }

        public ModelBase Parent { get; }

        public string SchHandle { get; }

        /// <summary>
        /// A null callback gives false; the result is never cached, so it follows whatever the
        /// callback reports.
        /// </summary>
        public bool IsInContext => getIsInContext?.Invoke(ImplementingDocuments) ?? false;

        public string Text { get; }

        public virtual string Info => null;
        /// <summary>
        /// ??= caches only a non-null result, so a failed lookup is retried on the next read.
        /// </summary>
        public virtual IGraphicalObject GraphicalObject => graphicalObject ??= Utils.GetGraphicalObjectBySchHandle(SchHandle);

        public override string ToString() => Text;

        /// <summary>
        /// Falls back to the type name plus the text when there is no handle, e.g. an Interface
        /// named Bus gives "InterfaceBus".
        /// </summary>
        protected string Identifier => string.IsNullOrEmpty(SchHandle) ? GetType().Name + Text : SchHandle;
    }
}
