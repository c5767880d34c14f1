/*
 * Places pins in a schematic library component. Before placement it scans the current component's
 * first-level pins for the highest designator. It gives the new pin the next designator and a
 * matching name, and may keep a replica of the default pin to copy back afterwards. During
 * repeated placement, each placed pin records a location one snap-grid step along, and the next
 * placement starts there instead of at the cursor.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Commands;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Pins;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using PlaceObjectResult = global::Melnotro.Edp.Interfaces.SchematicInterfaces.PlaceObjectResult;

namespace Melnotro.Sch.Commands.Editors
{
   public class EditorPin : EditorGraphicalObject
   {
      /// <summary>
      /// Aborts when there is no object, when the document is not a schematic library, or when the
      /// library has no current component.
      /// </summary>
      protected override async Task<PlaceObjectResult> PlaceObjectAsync(IGraphicalObject globalObject, ISchDocument document, ISCH_GraphicalViewInterface view, string parameters, TPlacementMode mode)
      {
         //
         // first we place a copy of the default prim using the base PlaceObject call (full modal)
         // and only update the default prim if we successfully placed
         //
         if (globalObject == null)
         {
            return PlaceObjectResult.SingleObjectPlacementProcessAborted;
         }

         var schLib = document as ISchLib;
         if (schLib == null)
         {
            return PlaceObjectResult.SingleObjectPlacementProcessAborted;
         }

         var currentComponent = schLib.GetState_CurrentSchComponent();
         if (currentComponent == null)
         {
            return PlaceObjectResult.SingleObjectPlacementProcessAborted;
         }

         //see FCHdpAPI on IN_WMPlacePin; 
         schLib.TransferComponentsPrimitivesBackFromEditor();

         //calc the next designator here.
         //look through all the pins in this SchComponent, and return the one with the highest designator
         string designator = string.Empty;

         // Iterates only the pins directly in the current component.
         var iterator = new SchIterator(currentComponent, TLookupDepth.ldComponent);
         TObjectSet pins = new TObjectSet(TObjectId.ePin);
         iterator.AddFilter_ObjectSet(ref pins);
         iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

         // Because of the pin filter, any first object means at least one pin exists. With no
         // pins, the new pin keeps its designator and name.
         bool pinExist = iterator.FirstOrDefault() is ISchPin;

         // Starts from an empty string and keeps any designator that AlphaNumericComparatorFast
         // ranks higher, leaving the highest one.
         foreach (var p in iterator.GetObjects<ISchPin>())
         {
            if (AlphaNumericComparatorFast.CompareStr(p.GetState_Designator(), designator) > 0)
            {
               designator = p.GetState_Designator();
            }
         }

         //see FCHdpAPI on IN_WMPlacePin; 
         schLib.TransferComponentsPrimitivesToEditor();

         var schPin = globalObject as ISchPin;
         if (schPin == null)
         {
            return PlaceObjectResult.SingleObjectPlacementProcessAborted;
         }

         ISchPin savePin = null;
         var preferences = IoCProvider.Resolve<IPreferences>();

         // The replica is taken before the designator and name change below.
         if (preferences.Get_DefaultPrimsPermanent())
         {
            var forgetObject = schPin.I_Replicate_ForgetOriginal();
            savePin = (ISchPin) forgetObject;
         }

         if (pinExist)
         {
            // The highest designator is copied in and incremented with the preference settings,
            // and the name is set to the new designator.
            schPin.SetState_Designator(designator);
            schPin.IncrementString(preferences.Get_StringIncA(), preferences.Get_StringIncB(), preferences.Get_StringIncRemoveLeadingZero());
            schPin.SetState_Name(schPin.GetState_Designator());
         }

         var result = await base.PlaceObjectAsync(schPin, document, view, parameters, mode);

         // Once a placement process has started, the replica is copied to schPin only when the
         // editor's finish event fires; otherwise it is copied right away.
         if (result.IsPlacementProcessStarted)
         {
            //transfer the forget object properties back to preferences default prims when placement is finished
            view.ObjectEditor().RegisterCallback(TInteractiveEvent.ieFinish, new InteractiveEventActions(
                                                     () =>
                                                     {
                                                        if (preferences.Get_DefaultPrimsPermanent() && savePin!=null)
                                                        {
                                                           savePin.I_CopyTo_ForgetOriginal(schPin);
                                                        }
                                                     }
                                                  ));
         }
         else
         {
            if (preferences.Get_DefaultPrimsPermanent() && savePin != null)
            {
               savePin.I_CopyTo_ForgetOriginal(schPin);
            }
         }

         return result;
      }

      /// <summary>
      /// Moves the pin to its start point, lets the user pick a location and sets PlacementResult
      /// from the pick and the mode.
      /// </summary>
      protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
      {
         var pin = graphicalObject as ISchPin;
         if (pin == null)
         {
            return TPlacementResult.PlacementAborted;
         }

         DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage); // 'Press Tab key to modify the next objects properties before placing it'
         view.UpdateLogicalCursorPosition();

         // Set after a previous pin was placed. The pin and the cursor go to the stored next
         // location, and the flag is cleared so only the following placement uses it.
         if (fUpdateInitialLocation)
         {
            pin.MoveByXY(fNextPlacementLocation.X - pin.GetState_Location().X, fNextPlacementLocation.Y - pin.GetState_Location().Y);
            view.SetState_CursorX(fNextPlacementLocation.X); 
            view.SetState_CursorY(fNextPlacementLocation.Y);
            fUpdateInitialLocation = false;
         }
         else
         {
            pin.MoveByXY(view.GetState_GriddedCursorX() - pin.GetState_Location().X, view.GetState_GriddedCursorY() - pin.GetState_Location().Y);
         }

         bool reallyPlaceOne = await ChooseObjectLocationForPlacementAsync(pin, view);

         // In modal mode the pick decides the result at once. Otherwise the pick's result is not
         // used, and the right-button callback later sets PlaceAnyway with the next location, or
         // PlacementAborted.
         if (ModalMode)
         {
            // Modal Mode
            if (reallyPlaceOne)
            {
               PlacementResult = TPlacementResult.PlaceAnyway;
               UpdateLocationAfterPlace(pin, view);
            }
            else
            {
               PlacementResult = TPlacementResult.PlacementAborted;
            }
         }
         else
         {
            // Not Modal Mode
            view.ObjectEditor().RegisterCallback(TInteractiveEvent.ieButtonRight, new InteractiveEventActions(() =>
            {
               PlacementResult = TPlacementResult.PlaceAnyway;
               UpdateLocationAfterPlace(pin, view);
            },
            () => { PlacementResult = TPlacementResult.PlacementAborted; }
            ));
            PlacementResult = TPlacementResult.PlaceThisInstead;
         }

         return PlacementResult;
      }

      /// <summary>
      /// Steps one snap-grid size down for pins at 0 or 180 degrees and one to the right otherwise;
      /// for example, a pin at (100,200) with grid 10 gives (100,190) or (110,200).
      /// </summary>
      private void UpdateLocationAfterPlace(ISchPin pin, ISCH_GraphicalViewInterface view)
      {
         fNextPlacementLocation = pin.GetState_Location();
         if (pin.GetState_Orientation() == TRotationBy90.eRotate0 || pin.GetState_Orientation() == TRotationBy90.eRotate180)
         {
            fNextPlacementLocation.Y -= view.GetState_SnapGridSize();
         }
         else
         {
            fNextPlacementLocation.X += view.GetState_SnapGridSize();
         }
         fUpdateInitialLocation = true;
      }
      private TLocation fNextPlacementLocation;
      private bool fUpdateInitialLocation;
   }
}
