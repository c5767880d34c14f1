using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic container given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_BasicContainerHelper
    {
        public static ISch_Iterator SchIterator_Create(ISch_BasicContainer container) => container.SchIterator_Create();

        public static void SchIterator_Destroy(ISch_BasicContainer container, ref ISch_Iterator argIterator) => container.SchIterator_Destroy(ref argIterator);

        public static ISch_BasicContainer GetState_SchBasicContainer(ISch_BasicContainer container) => container.GetState_SchBasicContainer();

        public static TObjectId GetState_ObjectId(ISch_BasicContainer container) => container.GetState_ObjectId();

        public static void SetState_Default(ISch_BasicContainer container, TUnitSystem argUnit) => container.SetState_Default(argUnit);
    }
}
