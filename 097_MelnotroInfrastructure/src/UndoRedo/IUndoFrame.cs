namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>One step of undo: the changes recorded under one action name.</summary>
    public interface IUndoFrame
    {
        string Name { get; }
    }
}
