namespace Melnotro.Melmedex.Collaboration.Panel.PushActions
{
    /// <summary>
    /// What a push handler is given to push (in no file; no caller reads a member of it yet).
    /// </summary>
    internal class PushData
    {
    }
}
