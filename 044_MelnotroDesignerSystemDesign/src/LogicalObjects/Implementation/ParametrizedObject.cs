/*
 * Container that accepts Parameter items and gives typed add, remove and index access over the
 * Parameter-kind list. It also provides a hook that subclasses use to attach a dynamic value
 * callback to each added parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation
{
    public abstract class ParametrizedObject : LogicalObjectContainer, IContainer<Parameter>
    {
        public ParametrizedObject(int id) : base(id)
        {
        }

        protected override bool IsItemKindSupported(LogicalObjectKind kind)
        {
            return kind.InSet(LogicalObjectKind.Parameter);
        }


        /// <summary>
        /// Empty by default, and it runs after the parameter is owned by this object.
        /// </summary>
        protected virtual void UpdateDynamicParameterRetriever(Parameter parameter)
        {
        }

        public void AddItem(Parameter item)
        {
            base.AddItem(item);
            // Runs even when base.AddItem returned early because the parameter was already here,
            // so the hook can see the same parameter again.
            UpdateDynamicParameterRetriever(item);
        }


        public void RemoveItem(Parameter item)
        {
            base.RemoveItem(item);
        }

        public void AddRange(IEnumerable<Parameter> items)
        {
            items.Foreach(AddItem);
        }

        public IEnumerable<Parameter> Parameters
        {
            get
            {
                // Cast is lazy over the live list, so the result tracks later adds.
                return GetItems(LogicalObjectKind.Parameter).Cast<Parameter>();
            }
        }

        IEnumerable<Parameter> IContainer<Parameter>.Items { get => Parameters; }

        public int ParameterCount
        {
            get
            {
                return ItemCount(LogicalObjectKind.Parameter);
            }
        }

        public Parameter GetParameter(int index)
        {
            return (Parameter)GetItem(LogicalObjectKind.Parameter, index);
        }

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
        }
    }
}
