using System.Text;
using System.Threading.Tasks;
using Rt_Schematic;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    /// <summary>
    /// Supports interactive (editor) placement and editing in an asynchronous way,
    /// especially for 'modal'/interactive dialogs; see also <seealso cref="IAsyncCmdRunner"/>
    /// for asynchronous run of commands, which also includes the possibility to wait for tasks
    /// and pause or abort running commands especially in case of user interaction.
    /// 
    /// Note: this interface is a 'final' interface that will not be prone to any further enhancements.
    /// </summary>
    public interface IAsyncObjectGraphicalEditor
    {
        /// <summary>
        /// Launches the object placement process in an asynchronous way.
        /// Awaiting it will wait until the the object placement dialog will get closed and the process finishes.
        /// </summary>
        Task<PlaceObjectResult> PlaceObjectAsync(TObjectId objectId, StringBuilder parameters,
            bool parametricPlacement, TPlacementMode placementMode, ISchDocument document,
            ISCH_GraphicalViewInterface view, IGraphicalObject globalObject, double startTime);

        /// <summary>
        /// Launches the object editing process in an asynchronous way.
        /// Awaiting it will wait until the the object placement dialog will get closed and the process finishes.
        /// </summary>
        Task<bool> EditLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface	view, bool forceModalMode);

        /// <summary>
        /// Call CanEditTextInPlace prior to this api to avoid unnecessary call to this API.
        /// Launches the object InPlace text editing process in an asynchronous way.
        /// Awaiting it will wait until the the object placement dialog will get closed and the process finishes.
        /// </summary>
        Task<bool> EditTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view);

        /// <summary>
        /// Launches the object properties dialog from within placement.
        /// </summary>
        Task<bool> EditPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location);

        /// <summary>
        /// Launches the dialog for rolled over editing part (Sheet Entry) in an asynchronous way.
        /// Awaiting it will wait until the the dialog will get closed and the process finishes.
        /// The exit status for rollover dlg has to be send back from wsm side(Ex : SCH_Set_Power_Port.cs, SCH_Set_Part.cs)
        /// </summary>
        Task<TRollOverExitState> EditLocationRollOverAsync(IGraphicalObject graphicalObject, ISchDocument document, ISCH_GraphicalViewInterface view, bool useOwnerContainer);
        
        /// <summary>
        /// Call this method before calling EditTextInPlaceAsync and pass the
        /// IGraphicalObject that will be passed to EditTextInPlaceAsync.
        /// </summary>
        bool CanEditTextInPlace(IGraphicalObject graphicalObject);

        /// <summary>
        /// Whether placement of this object type runs in modal mode, as used by EditLocationAsync's
        /// forceModalMode.
        /// </summary>
        bool GetModalMode(TObjectId objectId);

        /// <summary>
        /// Launches the replace object process.
        /// Note: for proper usage replaceObjectId should contain a string representation of a number key
        /// of an ISchObject (usually ISchDocument) pointer.
        /// </summary>
        void ReplaceObject(TObjectId objectId, StringBuilder parameters, StringBuilder replaceObjectId,
            ISchDocument document, ISCH_GraphicalViewInterface view, ref IGraphicalObject placedObject);

        /// <summary>
        /// Abort all ongoing interactive object placement/editing processes.
        /// </summary>
        void AbortAllInteractiveProcesses();

        /// <summary>
        /// Returns the object editor stored in IAsyncObjectGraphicalEditor.
        /// The object editor it is allowed to be used e.g. from keyboard or mouse event handler or from some editor events callback code.
        /// </summary>
        IEditor_GraphicalObject CurrentObjectEditor();

        /// <summary>
        /// Registers extension code callback for carrying out some tasks when an object editor processes
        /// a specific event, like editor's key, mouse, drag drop events.
        /// Registration of each type of callback can happen only once and any register call after the first
        /// one will have no effect. Moreover, any register call after an interactive process (e.g. placement)
        /// has started will also always have no effect, therefore it is recommended to carry out callbacks
        /// registration e.g. as the first task after a command has started.
        /// 
        /// Note: this should be registered e.g. at the process run start in command run.
        /// </summary>
        void RegisterCallback(TInteractiveEvent callbackEvent, IInteractiveEventActions callbackEventActions);

        /// <summary>
        /// This method should be called when the interactive process has finished.
        /// It stores the object lastly edited/placed.
        /// </summary>
        void OnInteractiveProcessFinishing(bool success);

        /// <summary>
        /// This method should be called when process is completely done and all the modeless data got destroyed.
        /// It resets the interaction.
        /// </summary>
        void OnInteractiveProcessFinished(bool success);
    }
}
