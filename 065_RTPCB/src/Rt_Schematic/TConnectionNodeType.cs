namespace Rt_Schematic;

/// <summary>
/// What ends a connection line at each of its ends: nothing, a kept-open end (drawn as a diamond
/// handle), a tee or a node (circle handles). The highlighter's end markers (nothing, a dot at sheet
/// symbols and partitions, a circle at hidden pins) follow at the end; eNothing is the state of None.
/// </summary>
public enum TConnectionNodeType : int
{
    TConnectionNodeType__eNone = 0,

    KeepOpen = 1,

    Tee = 2,

    Node = 3,

    eNothing = TConnectionNodeType__eNone,

    eDot = 4,

    eCircle = 5
}
