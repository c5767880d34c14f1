using System.ComponentModel;

namespace Melnotro.Comments.UI.Interfaces
{
    /// <summary>
    /// This interface is implemented for classes, which can be closed.
    /// </summary>
    public interface IClosable
    {
        /// <summary>
        /// Occures when the object is about to close.
        /// </summary>
        event CancelEventHandler Closing;

        /// <summary>
        /// Closes the window.
        /// </summary>
        void Close();
    }
}
