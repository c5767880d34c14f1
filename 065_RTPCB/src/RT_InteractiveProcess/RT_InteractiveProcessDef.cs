namespace RT_InteractiveProcess
{
   /// <summary>
   /// The type of interactive process.
   /// </summary>
   public enum TInteractiveProcessType : byte
   {
      iptGeneralProcess,
      iptPlacement,
      // Another version's names (part 137): placing is the placement, a move a general process.
      INTERACTIVE_PLACING = iptPlacement,
      eInteractiveProcessType_Move = iptGeneralProcess,
      eInteractiveProcess_Edit = iptGeneralProcess
   }

/// <summary>
/// Last must follow any value added after iptPlacement, since the members take implicit values 0
/// and 1.
/// </summary>
public static class TInteractiveProcessTypeConsts
{
   public const TInteractiveProcessType First = TInteractiveProcessType.iptGeneralProcess;
   public const TInteractiveProcessType Last = TInteractiveProcessType.iptPlacement;
}

   /// <summary>
   /// Unique ID values for specific interactive processes.
   /// </summary>
   public enum TInteractiveProcessId : byte
   {
      /// <summary>
      /// Members have implicit values, so pidUndefined is 0 and each next one is one higher, ending
      /// at 8; inserting a member shifts every later value.
      /// </summary>
      pidUndefined, 
      pidPcbInteractiveRouting, 
      pidPcbInteractiveLengthTuning, 
      pidPcbInteractiveDiffPairRouting,
      pidPcbInteractiveMultiRouting, 
      pidPcbInteractiveDiffPairLengthTuning,
      pidPcbInteractiveLineRouting, 
      pidPcbInteractiveSliding,
      pidPcbInteractiveViaDragging
   }

/// <summary>
/// First is pidUndefined, so a loop over the range includes the undefined id.
/// </summary>
public static class TInteractiveProcessIdConsts
{
   public const TInteractiveProcessId First = TInteractiveProcessId.pidUndefined;
   public const TInteractiveProcessId Last = TInteractiveProcessId.pidPcbInteractiveViaDragging;
}

}
