/*
 * Lists, adds and removes parameters on a host drawing item, keeping two things in step: a logical
 * Parameter in the ParametrizedObject's Parameters collection, and a LinkedPropertyDocumentItem
 * child of the host that displays it. GetParameters reads the host's children and wraps each one
 * in an adapter. AddParameter and RemoveParameter each build a list of commands and pass it to
 * ExecuteCommands. ExecuteCommands runs the list as one MultiCommand through the document's
 * command context, between BeginUpdate and EndUpdate. RemoveParameter finds the drawing item
 * through GetParameters, matching by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.Factories;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services;
using Melnotro.Designer.SystemDesign.Specifications;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public abstract class ParametrizedObjectAdapter<T> : DrawingObjectAdapter<T> where T : ItemsHostDrawingDocumentItem
    {
        private readonly T host;
        private readonly ParametrizedObject parametrizedObject;

        protected ParametrizedObjectAdapter(T host, ParametrizedObject parametrizedObject, DrawingDocumentAdapter document) : base(host, document)
        {
            this.host = host;
            this.parametrizedObject = parametrizedObject;
        }

        public IDrawingObjectParameter[] GetParameters()
        {
            // Only LinkedPropertyDocumentItem children in the Parameters group count, so items in
            // other groups such as Other are skipped. A host with none gives an empty array.
            var linkedParameters = host.Children.OfType<LinkedPropertyDocumentItem>().Where(item => item.Group == LinkedPropertyGroupType.Parameters)
                .Select(item => new DrawingObjectParameterAdapter<Parameter>(item)).OfType<IDrawingObjectParameter>().ToArray();

            foreach (var parameterAdapter in linkedParameters)
            {
                // New adapters are built on every call, so their imports are satisfied each time
                // before they are returned.
                ComponentCompositionService.SatisfyImportsOnce(parameterAdapter);
            }

            return linkedParameters;
        }

        public void AddParameter(string name, string value)
        {
            // With no logical object, the call does nothing.
            if (this.parametrizedObject != null)
            {
                // The logical identity comes from the logical document's generator, while the
                // drawing item gets a separate id from host.Document.GenItemId.
                var parameter = new Parameter(GenLogicalObjectIdentity(), name, value);

                var drawingParameter = new LinkedPropertyDocumentItem(host.Document.GenItemId(), host, parameter, "Name", "Value", false)
                {
                    Group = LinkedPropertyGroupType.Parameters,
                    IsVisible = false,
                    Autoposition = true,
                    ShowPropertyName = true,
                    Document = host.Document
                };

                // The defaults are applied before Size and the bounds are read below.
                PrimitiveService.SetUserDefaultsToPrimitive(drawingParameter);

                // The host itself is used if it implements the provider interface; otherwise its
                // RelativePositionBehavior is used; if it has neither, the result is null.
                var relativePosition = host as IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition> ??
                                       (host as DrawingDocumentItem)?.GetBehaviour<RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>>();

                const int ySeparatorSize = 7;
                // This is the step for each upward move; for example, a parameter 20 high gives
                // 27.
                var parameterHeight = ySeparatorSize + drawingParameter.Size.Height;

                // Without a provider, the item is placed by hand: it starts above the host, then
                // is pushed up until it overlaps none of the existing linked properties.
                if (relativePosition == null)
                {
                    // Example: a parameter 20 high on a host 50 high gives an offset Y of -(20 +
                    // 50 + 7) = -77.
                    drawingParameter.Offset = new Vector(0, -(drawingParameter.GetBounds().Height + host.GetBounds().Height + ySeparatorSize));

                    var parameterSpecification = new ExpressionSpecification<LinkedPropertyDocumentItem>(item =>
                        item.Group == LinkedPropertyGroupType.Parameters || item.Group == LinkedPropertyGroupType.Other);

                    // Children in both the Parameters and Other groups count as obstacles.
                    var parameterRects = host.GetChildren(parameterSpecification).ToArray().Select(item => item.GetBounds()).ToArray();

                    // GetBounds is read again on each pass. The loop stops once Location.Y is at
                    // or below parameterHeight, even if an overlap remains.
                    while (parameterRects.Any(r => drawingParameter.GetBounds().IntersectsWith(r)))
                    {
                        drawingParameter.Offset = new Vector(drawingParameter.Offset.X, drawingParameter.Offset.Y - parameterHeight);

                        if (drawingParameter.Location.Y <= parameterHeight)
                        {
                            break;
                        }
                    }
                }

                var commands = new List<Melnotro.Infrastructure.Commands.Interfaces.ICommand>();

                // When a provider exists, resetting the relative position comes first, before the
                // item is added to the page.
                if (relativePosition != null)
                {
                    commands.Add(new ResetRelativePositionCommand(drawingParameter, relativePosition));
                }

                // The order is: add the item to the page, attach it as the host's child, add the
                // logical parameter, then redraw it.
                commands.Add(new AddOrRemoveDocumentItemCommand(host.Page, drawingParameter, AddOrRemoveOperation.Add));
                commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, host, drawingParameter, Placement.Default));
                commands.Add(new AddOrRemoveLogicalObjectCommand<Parameter>(parametrizedObject, parameter, AddOrRemoveOperation.Add,
                    nameof(ParametrizedObject.Parameters)));
                commands.Add(new InvalidateVisualCommand(this, drawingParameter));

                ExecuteCommands(commands.ToArray());
            }
        }

        public void RemoveParameter(string parameterName)
        {
            // A null or empty name does nothing.
            if (!string.IsNullOrEmpty(parameterName))
            {
                // The match is exact and case-sensitive, and takes only the first logical
                // parameter and the first drawing item with that name. If either one is missing,
                // nothing is removed.
                var parameter = parametrizedObject.Parameters.FirstOrDefault(x => x.Name == parameterName);
                var parameterAdapter = GetParameters().FirstOrDefault(x => x.GetName() == parameterName) as DrawingObjectParameterAdapter<Parameter>;

                if (parameter == null || parameterAdapter == null)
                {
                    return;
                }

                var commands = new List<Melnotro.Infrastructure.Commands.Interfaces.ICommand>();

                var relativePositionProvider = host as IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition> ??
                                       (host as DrawingDocumentItem)?.GetBehaviour<RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>>();

                // Removal runs in reverse of AddParameter: the logical parameter goes first, then
                // the child link, then the page item, and the position reset comes last.
                commands.Add(new AddOrRemoveLogicalObjectCommand<Parameter>(parametrizedObject, parameter, AddOrRemoveOperation.Remove,
                    nameof(ParametrizedObject.Parameters)));

                commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, host, parameterAdapter.Property, Placement.Default));
                commands.Add(new AddOrRemoveDocumentItemCommand(host.Page, parameterAdapter.Property, AddOrRemoveOperation.Remove));

                if (relativePositionProvider != null)
                {
                    commands.Add(new ResetRelativePositionCommand(parameterAdapter.Property, relativePositionProvider));
                }

                ExecuteCommands(commands.ToArray());
            }
        }

        protected LogicalDocument LogicalDocument => parametrizedObject.Document;

        private int GenLogicalObjectIdentity() => LogicalDocument.GenObjectId();

        /// <summary>
        /// BeginUpdate and EndUpdate are called even when host.Document is null, in which case the
        /// commands are not run.
        /// </summary>
        protected void ExecuteCommands(params Melnotro.Infrastructure.Commands.Interfaces.ICommand[] commands)
        {
            DrawingDocumentAdapter.BeginUpdate();

            var multiCommand = new MultiCommand();

            multiCommand.AddCommands(commands);
            // This redraw of the host's linked properties is appended after the caller's commands,
            // so it runs last.
            multiCommand.AddCommand(new InvalidateVisualCommand(this, host, DrawingDocumentItemType.LinkedProperty));
            host.Document?.CommandContext.Execute(multiCommand);

            DrawingDocumentAdapter.EndUpdate();
        }
    }
}
