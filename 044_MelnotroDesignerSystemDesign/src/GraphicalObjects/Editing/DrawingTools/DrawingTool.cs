using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// A tool that draws or moves an item of type T on a page: started, then ended or cancelled
    /// (which puts the items it saved back), then released with the behaviours it registered.
    /// </summary>
    public abstract class DrawingTool<T> : IDrawingTool
        where T : DrawingDocumentItem
    {
        private readonly List<DrawingToolBehaviour> behaviours = new List<DrawingToolBehaviour>();
        private DrawingToolsBuilder drawingToolsBuilder;

        protected DrawingTool(DrawingDocumentPage page, DrawingToolContext context)
        {
            Page = page;
            Context = context;
        }

        /// <summary>
        /// Set by MEF composition (the tool's imports are satisfied after it is made).
        /// </summary>
        [Import]
        protected IComponentCompositionService CompositionService { get; set; }

        [Import]
        protected IPropertyAccessorProvider PropertyAccessorProvider { get; set; }

        [Import]
        protected IGridSnappingSevice GridSnappingService { get; set; }

        public DrawingDocumentPage Page { get; }

        public DrawingToolContext Context { get; }

        public T Item { get; protected set; }

        public bool IsStarted { get; private set; }

        public bool IsChanged { get; protected set; }

        protected DrawingToolsBuilder DrawingToolsBuilder => drawingToolsBuilder ??= new DrawingToolsBuilder(PropertyAccessorProvider);

        public void StartTool()
        {
            IsStarted = StartToolInternal();
        }

        public void EndTool()
        {
            EndToolInternal();
            IsStarted = false;
        }

        public void CancelTool()
        {
            CancelToolInternal();
            IsStarted = false;
        }

        public void ReleaseTool()
        {
            ReleaseToolInternal();
            foreach (var behaviour in behaviours)
            {
                behaviour.Release();
            }

            behaviours.Clear();
        }

        public DrawingToolResult GetResult() => DrawingToolsBuilder.GetResult();

        public virtual bool IsValid() => true;

        /// <summary>
        /// Returns whether the tool started.
        /// </summary>
        protected virtual bool StartToolInternal() => true;

        protected virtual void EndToolInternal()
        {
        }

        /// <summary>
        /// Puts the items the tool saved back as they were.
        /// </summary>
        protected virtual void CancelToolInternal()
        {
            DrawingToolsBuilder.Restore();
        }

        protected virtual void ReleaseToolInternal()
        {
        }

        /// <summary>
        /// Makes a behaviour of the tool from the arguments its constructor takes, with its imports
        /// satisfied; it is released with the tool.
        /// </summary>
        protected TBehaviour RegisterBehaviour<TBehaviour>(params object[] arguments) where TBehaviour : DrawingToolBehaviour
        {
            var behaviour = (TBehaviour)Activator.CreateInstance(typeof(TBehaviour), arguments);
            CompositionService?.SatisfyImportsOnce(behaviour);
            behaviours.Add(behaviour);
            return behaviour;
        }

        /// <summary>
        /// The point on the page's grid when the document snaps to its grid; else the point itself.
        /// </summary>
        protected Point SnapToGrid(Point point)
        {
            var options = Page.Document.DocumentOptions;
            return GridSnappingService.SnappingToGridEnabled(options)
                ? GridSnappingService.GetPointOnGrid(point, options.GridSize, Page.SheetProperties)
                : point;
        }

        /// <summary>
        /// Redraws the item's children of the type.
        /// </summary>
        protected void InvalidateChildren<TChild>(DrawingDocumentItem item) where TChild : DrawingDocumentItem
        {
            if (item is ItemsHostDrawingDocumentItem host)
            {
                foreach (var child in host.Children.OfType<TChild>())
                {
                    child.InvalidateVisual();
                }
            }
        }
    }
}
