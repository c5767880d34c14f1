/*
 * Presents an ExternalObject as both RT_Workspace.IWrapper and IWSM_Wrapper on top of the
 * connective adapter. Most members are Get/Set pairs over its properties, and the two string
 * setters pass values through DXP.StringUtils.Unnull. It also exposes the grouped schematic
 * objects as a count, a bounds-checked indexed read, and an add that converts the incoming wrapper
 * back to ExternalObject.
 */
namespace Melnotro.WorkspaceManager.DataModel
{

    internal class ExternalObjectAdapter : ConnectiveAdapter, RT_Workspace.IWrapper, WS_Interfaces.IWSM_Wrapper
    {
        public ExternalObjectAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private ExternalObject AdaptedObject => GetAdaptedObject<ExternalObject>();


        public RT_Workspace.IWrapper DM_GroupedSchObject(System.Int32 argi)
        {
            // Accepts indices from 0 to Count-1 and returns null outside that range without
            // indexing the list. With three grouped objects, index 3 or -1 gives null; with none,
            // Count-1 is -1 and every index gives null.
            if (argi < 0 || argi > AdaptedObject.GroupedSchObjects.Count - 1)
            {
                return default;
            }
            // The item is converted to IWrapper; the success flag from ObjectSupports is
            // discarded.
            _ = BasicUtils.ObjectSupports<RT_Workspace.IWrapper>(AdaptedObject.GroupedSchObjects[argi], out RT_Workspace.IWrapper result);
            return result;
        }

        public System.Int32 DM_GroupedSchObjects_Count()
        {
            return AdaptedObject.GroupedSchObjects.Count;
        }

        public void AddGroupedSchObject(WS_Interfaces.IWSM_Wrapper argSchObject)
        {
            // A null argument is added as null; any other wrapper is converted to ExternalObject
            // first.
            AdaptedObject.AddGroupedSchObject(argSchObject != null ? Adapters.ToClass<ExternalObject>(argSchObject) : null);
        }

        public rt_basic.TRect GetBoundingRectangle()
        {
            return AdaptedObject.BoundingRectangle;
        }

        public System.String GetExtendedDescription()
        {
            return AdaptedObject.ExtendedDescription;
        }

        public System.Int32 GetHash()
        {
            return AdaptedObject.Hash;
        }

        public System.String GetIdentifier()
        {
            return AdaptedObject.Identifier;
        }

        public System.Int32 GetKind()
        {
            return AdaptedObject.Kind;
        }

        public System.Int32 GetLayer()
        {
            return AdaptedObject.Layer;
        }

        public void MoveBy(System.Int32 argDeltaX, System.Int32 argDeltaY)
        {
            // The move is delegated to the adapted object; the adapter keeps no position of its
            // own.
            AdaptedObject.MoveBy(argDeltaX, argDeltaY);
        }

        public void SetBoundingRectangle(rt_basic.TRect argValue)
        {
            AdaptedObject.BoundingRectangle = argValue;
        }

        public void SetExtendedDescription(System.String argValue)
        {
            AdaptedObject.ExtendedDescription = DXP.StringUtils.Unnull(argValue);
        }

        public void SetHash(System.Int32 argValue)
        {
            AdaptedObject.Hash = argValue;
        }

        public void SetIdentifier(System.String argValue)
        {
            AdaptedObject.Identifier = DXP.StringUtils.Unnull(argValue);
        }

        public void SetKind(System.Int32 argValue)
        {
            // Kind and Layer are plain Int32 values here, forwarded without checks in either
            // direction.
            AdaptedObject.Kind = argValue;
        }

        public void SetLayer(System.Int32 argValue)
        {
            AdaptedObject.Layer = argValue;
        }
    }
}
