/*
 * Wraps a native board layer stack for managed callers: each public constructor has the native
 * object made by CreateImplementation, which registers this instance as its managed wrapper, and
 * then runs the board-specific init, optionally with a master stack's native implementation.
 * DMBoardLayerStack is read from the native side on each access. All other layer-stack members are
 * inherited from LayerStack.
 */
using System;

using LayerObj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
   public class BoardLayerStack: Melnotro.Pcb.DataModel.Wrappers.LayerStack
   {
      #region Constructors & destructors
      /// <summary>
      /// Chaining to base(false, false) runs LayerStack's empty protected constructor, so
      /// LayerStack's own create-and-init path is skipped and only the board implementation below
      /// is made. A null master stack in the other constructor passes null to the init call.
      /// </summary>
      public BoardLayerStack()
         : base(false, false) // disable consumer constructor
      {
         InvokeCreateImplementation();
         this.Implementation.InitAfterCreation_IBoardLayerStackImplementation();
      }

      public BoardLayerStack(MasterLayerStack aMasterLayerStack)
         : base(false, false) // disable consumer constructor
      {
         InvokeCreateImplementation();
         this.Implementation.InitAfterCreation_IBoardLayerStackImplementation
            ((aMasterLayerStack as MasterLayerStack)?.Implementation);
      }

      protected BoardLayerStack(bool dummy1, bool dummy2)
         : base(false, false) // disable consumer constructor
      {
      }

      internal static BoardLayerStack CreateDefault()
      {
         return new BoardLayerStack(false, false);
      }


      #endregion

      #region Public (non-virtual) properties

      public PCBDataModel.Interfaces.LayerObj.IPCBDM_BoardLayerStack DMBoardLayerStack
      {
         get
         {
            return GetDMBoardLayerStack();
         }
      }


      #endregion

      #region Internal properties
      /// <summary>
      /// Narrower cast over the same inherited field that LayerStack.Implementation reads; a field
      /// of another implementation type throws InvalidCastException here.
      /// </summary>
      internal IBoardLayerStackImplementation Implementation
      {
         get
         {
            return (IBoardLayerStackImplementation)this.implementation;
         }
      }
      #endregion

      #region Private (non-virtual) property getters and setters convenience methods

      PCBDataModel.Interfaces.LayerObj.IPCBDM_BoardLayerStack GetDMBoardLayerStack()
      {
         return Implementation.GetDMBoardLayerStack();
      }

      #endregion

      #region Interface implementation
      protected override IBaseImplementation CreateImplementation()
      {
         this.implementation = NativeImplementationFactory.Instance.CreateBoardLayerStackImplementation(IntPtr.Zero);
         this.implementation.SetManagedWrapper(this);
         return this.implementation;
      }
      #endregion
   }
}
