using System;
using RT_PCB;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// The PCB editor's object dialogs that the data model opens when the user edits an object
    /// (a via, a track, an object class's name). The dialogs' library registers its manager with
    /// SetUIManager; until one is registered no dialog can be opened.
    /// </summary>
    public abstract class UIManager
    {
        private static UIManager FInstance;

        public static void SetUIManager(UIManager aManager) => FInstance = aManager;

        public static UIManager GetUIManager() => FInstance ?? throw new InvalidOperationException("No PCB dialogs are registered.");

        public abstract TChangeScope RunChangeViaDialog(PCBInterfaces.IPCB_Board2 aBoard, IPCB_Via aVia);

        public abstract TChangeScope RunChangeTrackDialog(IPCB_Board aBoard, IPCB_Track aTrack);

        public abstract TChangeScope RunGetObjectClassNameDialog(IPCB_Board aBoard, IPCB_ObjectClass aObjectClass);
    }
}
