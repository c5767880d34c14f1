using System.Windows.Input;

namespace CollaborativeEditing.Models.Processes
{
    /// <summary>
    /// A long-running step the panel shows: title, description, its cancel command, whether its
    /// progress is shown and whether it can be cancelled, and the size of its progress window.
    /// </summary>
    public class ProcessModel
    {
        public ProcessModel(string title, string description, ICommand cancelCommand, bool isIndeterminate, bool canCancel, double width, double height)
        {
            Title = title;
            Description = description;
            CancelCommand = cancelCommand;
            IsIndeterminate = isIndeterminate;
            CanCancel = canCancel;
            Width = width;
            Height = height;
        }

        public string Title { get; }

        public string Description { get; }

        public ICommand CancelCommand { get; }

        public bool IsIndeterminate { get; }

        public bool CanCancel { get; }

        public double Width { get; }

        public double Height { get; }
    }
}
