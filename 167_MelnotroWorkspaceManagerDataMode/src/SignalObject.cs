using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// A signal object is the lowest level object for this macro
    /// which sits in the hierarchy as shown below. The signal object
    /// allows us to maintain a uniform hierarchy and create objects 
    /// which are not derived from the RT_WorkSpace model. The signals
    /// object provides a hook for adding extra info such as reporting.
    /// 
    /// The Hierarchy is:
    /// 
    /// SignalManger
    ///     Signal
    ///         SubNet
    ///             SignalNode
    /// 
    /// </summary>
    internal class SignalObject : Connective
    {
        /// <summary>
        /// Processed is set by the propagation pass so that a subnet passes on its drivers only
        /// once.
        /// </summary>
        public SignalManager SignalManager { get; }
        public bool Processed { get; set; }

        /// <summary>
        /// Every signal object registers itself with the manager's object store as soon as it is
        /// created, so creating one has that side effect.
        /// </summary>
        public SignalObject(SignalManager aSignalManager) : base(aSignalManager.Document())
        {
            SignalManager = aSignalManager;
            Processed = false;
            SignalManager.ObjectStore.Add(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new SignalObject(SignalManager);
        }

        public virtual string GetName()
        {
            return string.Empty;
        }

        public virtual string GetDescription()
        {
            return GetName();
        }

        /// <summary>
        /// The base does nothing; subclasses that have something to report override this.
        /// </summary>
        public virtual void Export_ToDebug()
        {
        }

        protected Connective Document()
        {
            return SignalManager.Document();
        }

        protected void AddReportLine(string s)
        {
            SignalManager.AddReportLine(s);
        }

        public virtual void AddSubNetItemsToList(ConnectiveList list)
        {
        }
    }
}
