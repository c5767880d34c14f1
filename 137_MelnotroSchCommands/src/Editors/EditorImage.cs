/*
 * Places a schematic image in two interactive steps: it first picks the image's anchor location,
 * then asks for a picture and lets the user drag the top-right corner to size it. The shared
 * PlacementResult field carries the outcome from one step to the next. In non-modal mode the
 * second step is not run at once but is put into a right-button callback on the view's object
 * editor.
 */
using System.Threading.Tasks;
using Melnotro.Dxp.Commands;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorImage : EditorRectangle
    {
        protected override async Task<Rt_Schematic.TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var image = graphicalObject as ISchImage;
            if (image == null)
                return Rt_Schematic.TPlacementResult.PlacementAborted;

            SetPlacementStatusBarMessage();

            // The size is first collapsed by passing the current location as both arguments. The
            // image is then moved onto the gridded cursor; for example, cursor (100,50) and
            // location (30,20) give MoveByXY(70,30).
            view.UpdateLogicalCursorPosition();
            image.SetState_SizeChanged(image.GetState_Location(),
                                       image.GetState_Location(),
                                       TSizeChangeDirection.scdRightAndTop);
            image.MoveByXY(view.GetState_GriddedCursorX() - image.GetState_Location().X,
                           view.GetState_GriddedCursorY() - image.GetState_Location().Y);

            // A chosen location means the second step runs at once. A failed pick still defers the
            // second step when not modal, while in modal mode it aborts.
            if (await ChooseObjectLocationForPlacementAsync(graphicalObject, view))
                PlacementResult = Rt_Schematic.TPlacementResult.PlaceAnyway;
            else if (!ModalMode)
                PlacementResult = Rt_Schematic.TPlacementResult.PlaceThisInstead;
            else
                PlacementResult = Rt_Schematic.TPlacementResult.PlacementAborted;

            var graphicalEditor = view.ObjectEditor();

            // Reads and writes PlacementResult when it runs, which may be later, from a callback.
            // If no picture is inserted, the result becomes PlacementOK without resizing. A failed
            // corner edit during deferred placement registers another right-button callback.
            async Task InsertPictureAsync()
            {
                if (!image.InsertPicture())
                {
                    PlacementResult = Rt_Schematic.TPlacementResult.PlacementOK;
                    return;
                }

                if (await EditTopRightCornerAsync(image, view))
                    PlacementResult = Rt_Schematic.TPlacementResult.PlaceAnyway;
                else if (PlacementResult == Rt_Schematic.TPlacementResult.PlaceThisInstead)
                    graphicalEditor.RegisterCallback(TInteractiveEvent.ieButtonRight,
                                                     new InteractiveEventActions(
                                                         () => PlacementResult = Rt_Schematic.TPlacementResult.PlaceAnyway,
                                                         () => PlacementResult = Rt_Schematic.TPlacementResult.PlacementOK));
            }

            switch (PlacementResult)
            {
                case Rt_Schematic.TPlacementResult.PlaceAnyway:
                    // Set to PlacementOK first, so a failed corner edit here, which only acts on
                    // PlaceThisInstead, leaves the placement counted as done.
                    PlacementResult = Rt_Schematic.TPlacementResult.PlacementOK;
                    await InsertPictureAsync();
                    break;
                case Rt_Schematic.TPlacementResult.PlaceThisInstead:
                    graphicalEditor.RegisterCallback(TInteractiveEvent.ieButtonRight,
                                                     new InteractiveEventAsyncActions(
                                                         InsertPictureAsync,
                                                         () =>
                                                             PlacementResult =
                                                                 Rt_Schematic.TPlacementResult
                                                                             .PlacementAborted,
                                                         view));
                    break;
                default:
                    PlacementResult = Rt_Schematic.TPlacementResult.PlacementAborted;
                    break;
            }

            return PlacementResult;
        }
    }
}
