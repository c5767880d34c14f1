namespace CollaborativeEditing.Models.Parameters
{
    /// <summary>
    /// What a move to another panel state hands the state it enters (OnMove); each state reads the
    /// kind it expects and ignores the others.
    /// </summary>
    public abstract class BaseStateParameters
    {
    }
}
