namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>One recorded change, able to take itself back and to do itself again.</summary>
    public interface IUndoUnit
    {
        void Undo();

        void Redo();
    }
}
