/*
 * Describes one elementary change to a schematic object and knows how to apply it and how to turn
 * it into its opposite. The stack and cluster first call InvertAction, which flips the action code
 * or swaps or negates the stored data. They then call PerformAction, which dispatches on
 * ActionCode to the matching PerformAction_ method. Place and delete insert the object into, or
 * remove it from, the container or library recorded in UndoData.LastContainer, and modify restores
 * state from the stored After snapshot. Inverting twice gives back the first form, which lets a
 * cluster move between undo and redo stacks repeatedly.
 */
using System;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Undo
{
    /// <summary>
    ///     <para>
    ///         An internal state for <see cref="UndoRedoStack" />. Used to describe an elementary change.
    ///     </para>
    /// </summary>
    public class UndoRedoObject :
        IUndoRedoObject
    {
        /// <summary>
        ///     Referenced graphical object
        /// </summary>
        public IBasicContainer BasicContainer { get; set; }

        /// <summary>
        ///     The data that is used as argument for undo reversal. Like what image to color, or what attributes to modify.
        /// </summary>
        public UndoData UndoData { get; set; } = new UndoData();

        /// <summary>
        ///     Describes how the <see cref="BasicContainer" /> should be altered upon undo/redo. The <see cref="UndoData" />
        ///     could be used as an additional argument.
        /// </summary>
        public TUndoActionCode ActionCode { get; set; } = TUndoActionCode.eUndoRedo_Modify;

        /// <summary>
        ///     Replicate should copy entire object structure, instead of copying object as a lose pointer.
        /// </summary>
        public bool UseFullReplicate { get; set; }

        /// <summary>
        ///     Executed when <see cref="UndoRedoStack" /> cluster (list of items) is reversed
        /// </summary>
        public void InvertAction()
        {
            // Each case yields the opposite action. Placing becomes deleting and back, while moves
            // and colour changes negate their delta, so (Dx, Dy) = (3, -2) becomes (-3, 2). Any
            // code not listed throws.
            switch (this.ActionCode)
            {
                case TUndoActionCode.eUndoRedo_Place:
                    this.ActionCode = TUndoActionCode.eUndoRedo_Delete;
                    break;

                case TUndoActionCode.eUndoRedo_Delete:
                    this.ActionCode = TUndoActionCode.eUndoRedo_Place;
                    break;

                // Swapping Before and After makes PerformAction_Modify, which always restores from
                // After, restore the state that was saved before the change.
                case TUndoActionCode.eUndoRedo_Modify:
                    (this.UndoData.ModifyData.After, this.UndoData.ModifyData.Before) =
                        (this.UndoData.ModifyData.Before, this.UndoData.ModifyData.After);
                    break;

                // Toggling selection is its own inverse, so the code stays as it is.
                case TUndoActionCode.eUndoRedo_ToggleSelection:
                    // no need to do anything
                    break;
                case TUndoActionCode.eUndoRedo_PositionInWarehouse:
                    // no need to do anything
                    break;
                case TUndoActionCode.eUndoRedo_MoveByXY:
                    this.UndoData.MoveData.Dx *= -1;
                    this.UndoData.MoveData.Dy *= -1;
                    break;
                case TUndoActionCode.eUndoRedo_Color:
                    this.UndoData.ColorData.DeltaColor *= -1;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        ///     Gets a copy of this object. For a modify action the before and after states are replicated as well.
        /// </summary>
        public UndoRedoObject Replicate()
        {
            // The copy shares the same BasicContainer reference but gets its own UndoData through
            // the UndoData copy constructor.
            var newObj = new UndoRedoObject
            {
                BasicContainer = this.BasicContainer,
                ActionCode = this.ActionCode,
                UndoData = new UndoData(this.UndoData),
                UseFullReplicate = this.UseFullReplicate
            };

            // For a modify action each non-null snapshot is replaced by what
            // I_Replicate_TransferOriginal returns for it. A null snapshot keeps whatever the
            // UndoData copy constructor gave it.
            if (this.ActionCode == TUndoActionCode.eUndoRedo_Modify)
            {
                if (this.UndoData.ModifyData.Before is { } old)
                {
                    newObj.UndoData.ModifyData.Before = old.I_Replicate_TransferOriginal();
                }

                if (this.UndoData.ModifyData.After is { } replacement)
                {
                    newObj.UndoData.ModifyData.After = replacement.I_Replicate_TransferOriginal();
                }
            }

            return newObj;
        }

        /// <summary>
        ///     Implement undo or redo action.
        /// </summary>
        public void PerformAction()
        {
            // WasUndo is set before dispatch, so it is already set while the action runs;
            // container types other than SchBasicContainer are not flagged.
            if (this.BasicContainer is SchBasicContainer c)
            {
                c.WasUndo = true;
            }

            switch (this.ActionCode)
            {
                case TUndoActionCode.eUndoRedo_Place:
                    PerformAction_Place();
                    break;
                case TUndoActionCode.eUndoRedo_Delete:
                    PerformAction_Delete();
                    break;
                case TUndoActionCode.eUndoRedo_Modify:
                    PerformAction_Modify();
                    break;
                case TUndoActionCode.eUndoRedo_ToggleSelection:
                    PerformAction_ToggleSelection();
                    break;
                case TUndoActionCode.eUndoRedo_PositionInWarehouse:
                    PerformAction_PositionInWareHouse();
                    break;
                case TUndoActionCode.eUndoRedo_MoveByXY:
                    PerformAction_MoveByXY();
                    break;
                case TUndoActionCode.eUndoRedo_Color:
                    PerformAction_Color();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        ///     Place <see cref="BasicContainer" />
        /// </summary>
        public void PerformAction_Place()
        {
            var lr = this.UndoData.LastContainer;
            // A component whose last container was a library is re-registered with that library.
            // Any other non-null container gets the object inserted at its saved position. A null
            // container skips registration but still re-enables drawing below.
            if (lr is ISchLib lib && this.BasicContainer is ISchComponent comp)
            {
                lib.RegisterComponentWithComponentLibrary(comp);
            }
            else if (lr != null)
            {
                // The saved position is clamped to the container's current size before inserting.
                this.RegisterWithLastOwnerContainerAtPosition(this.BasicContainer, lr,
                    this.UndoData.ContainerPosition);

                // Message code 1 with the container and the object follows the insertion;
                // PerformAction_Delete sends the same code after removal.
                UndoRedoServices.RobotManager.SendMessage(lr, IntPtr.Zero, 1, this.BasicContainer);
            }

            // Drawing is switched back on first, then AfterUndoRedoPlace runs, then the object is
            // invalidated for repaint.
            if (this.BasicContainer is IGraphicalObject graphicalObject)
            {
                graphicalObject.SetEnableDraw(true);
                graphicalObject.AfterUndoRedoPlace();
                graphicalObject.GraphicallyInvalidate();
            }
        }


        /// <summary>
        ///     Delete <see cref="BasicContainer" />
        /// </summary>
        public void PerformAction_Delete()
        {
            (this.BasicContainer as IGraphicalObject)?.GraphicallyInvalidate();
            // The object was invalidated above while still in its container; removal follows.
            // Library components are unregistered, other objects are removed from the recorded
            // container, and a null LastContainer removes nothing.
            var lr = this.UndoData.LastContainer;
            if (lr is ISchLib lib && this.BasicContainer is ISchComponent comp)
            {
                lib.CancelComponentLibraryRegistration(comp);
            }
            else if (lr != null)
            {
                this
                    .CancelWarehouseRegistrationFromLastOwnerWarehouse(this
                        .BasicContainer, lr); // процесс извлечения компонента объекта из КОНТЕЙНЕРА
                UndoRedoServices.RobotManager.SendMessage(lr, IntPtr.Zero, 1, this.BasicContainer);
            }
        }

        /// <summary>
        ///     Modify <see cref="BasicContainer" />. 1. Restore from archive, 2. Invalidate.
        /// </summary>
        public void PerformAction_Modify()
        {
            // Message code 2 goes out before the state is restored and code 3 after all
            // invalidation, bracketing the modification.
            UndoRedoServices.RobotManager.SendMessage(this.BasicContainer, IntPtr.Zero, 2, null);

            // After holds the target state; for an undo, InvertAction has already swapped it with
            // Before.
            this.BasicContainer.I_RestoreFromCopy(this.UndoData.ModifyData.After);
            (this.BasicContainer as IGraphicalObject)?.AfterUndoRedoModify();

            // invalidate graphics
            (this.UndoData.ModifyData.Before as IGraphicalObject)?.GraphicallyInvalidate();
            (this.UndoData.ModifyData.After as IGraphicalObject)?.GraphicallyInvalidate();

            // A graphical object repaints itself and recomputes its size. For anything else, the
            // nearest graphical owner is found, either the direct container or else the
            // container's container. That owner's document view is then told the selection
            // changed.
            switch (this.BasicContainer)
            {
                case IGraphicalObject graphicalObject:
                    graphicalObject.GraphicallyInvalidate();
                    graphicalObject.SetState_xSizeySize();
                    break;

                default:
                    var owner = this.BasicContainer.GetState_Container() as IGraphicalObject;
                    var ownerOwner = this.BasicContainer.GetState_Container().GetState_Container() as IGraphicalObject;
                    if ((owner ?? ownerOwner) is { } ownerOrOwner)
                    {
                        ownerOrOwner.GetDocument()?.GetState_ViewNotifier().Notify_SelectionChanged(ownerOrOwner);
                    }

                    break;
            }

            UndoRedoServices.RobotManager.SendMessage(this.BasicContainer, IntPtr.Zero, 3, null);
        }

        /// <summary>
        ///     ToggleSelection <see cref="BasicContainer" />
        /// </summary>
        public void PerformAction_ToggleSelection()
        {
            // Objects that are not graphical cannot be toggled, so the action is skipped without
            // error.
            if (this.BasicContainer is not IGraphicalObject c)
            {
                return;
            }

            // Invalidating both before and after the flip repaints the object in its old and its
            // new selection appearance.
            c.GraphicallyInvalidate();
            c.SetState_Selection(!c.GetState_Selection());
            c.GraphicallyInvalidate();
        }

        /// <summary>
        ///     Not implemented.
        /// </summary>
        public void PerformAction_PositionInWareHouse()
        {
        }

        /// <summary>
        ///     Not implemented.
        /// </summary>
        public void PerformAction_MoveByXY()
        {
        }

        /// <summary>
        ///     Not implemented.
        /// </summary>
        public void PerformAction_Color()
        {
        }

        internal void RegisterWithLastOwnerContainerAtPosition(IBasicContainer aObject, IBasicContainer aContainer,
            int aContainerPosition)
        {
            // The saved index is clamped to 0..ObjectsCount. With four objects, a position of 7
            // becomes 4, the end, and -1 becomes 0.
            if (aContainerPosition > aContainer.ObjectsCount())
            {
                aContainerPosition = aContainer.ObjectsCount();
            }

            if (aContainerPosition < 0)
            {
                aContainerPosition = 0;
            }

            aContainer.InsertObjectAt(aObject, aContainerPosition);
        }

        internal void CancelWarehouseRegistrationFromLastOwnerWarehouse(IBasicContainer aObject,
            IBasicContainer aContainer)
        {
            // The object is told it is leaving before the container removes it.
            aObject.BeforeRemoveAsContainedObject();
            aContainer.RemoveContainedObject(aObject);
        }

        /// <inheritdoc />
        public IBasicContainer GetState_BasicContainer()
        {
            return this.BasicContainer;
        }
    }
}
