using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic library given as an argument.
    /// </summary>
    public static class ISch_LibHelper
    {
        public static ISch_Iterator SchLibIterator_Create(ISch_Lib library) => library.SchLibIterator_Create();

        public static ISch_Component GetState_Current_SchComponent(ISch_Lib library) => library.GetState_Current_SchComponent();

        public static ISch_Component GetState_SchComponentByLibRef(ISch_Lib library, string argLibRef) => library.GetState_SchComponentByLibRef(argLibRef);
    }
}
