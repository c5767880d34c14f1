/*
 * Adds nothing to EditorGraphicalObject; every behaviour is inherited unchanged.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using rt_basic;
    using SCHInterfaces;
    using RunControl.SchDefine;

    public class EditorSimpleGraphicalObject : EditorGraphicalObject
    {
    }
}
