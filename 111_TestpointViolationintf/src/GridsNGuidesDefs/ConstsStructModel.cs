/*
 * Declares a separate empty class named Consts in each of many namespaces, so every namespace gets
 * its own Consts type and none of them clash. Code elsewhere must qualify Consts by namespace or
 * import only one of these namespaces. BucketListContainerDefs.Consts is the only one with a
 * member.
 */
namespace GridsNGuidesDefs
{
    public class Consts
    {
    }
}

namespace DrillTableObjectDefs
{
    public class Consts
    {
    }
}


namespace DimenObjDefs
{
    public class Consts
    {
    }
}



namespace ConnectivityGraphDefs
{
    public class Consts
    {
    }

}
namespace ClearanceRuleWrapperDefs
{
    public class Consts
    {
    }
}


namespace BucketListContainerDefs
{
    public class Consts
    {
        /// <summary>
        /// The default bucket count is eight. Being a const, this value is compiled into any code
        /// that uses it, so changing it requires rebuilding that code.
        /// BucketListContainer_intf.Consts is a different, empty class and does not carry this
        /// value.
        /// </summary>
        public const int cDefaultBucketCount = 8;
    }
}
namespace BoardObjDefs
{
    public class Consts
    {
    }
}



namespace BoardFabInfoDefs
{
    public class Consts
    {
    }
}





namespace DatamodelCompatibility_intf
{
    public class Consts
    {
    }

}

namespace StringListContainer_intf
{
    public class Consts
    {
    }
}

namespace STreeContainer_intf
{
    public class Consts
    {
    }
}
namespace SafeListWrapper_intf
{
    public class Consts
    {
    }



}


namespace QuadTreeContainer_intf
{
    public class Consts
    {
    }

}
namespace PCBDMSupport.DataModelWrapper_intf
{
    public class Consts
    {
    }
}


namespace PCBDMSupport.SafeContainerWrapper_intf
{
    public class Consts
    {
    }
}
namespace ObjectClassHash_intf
{
    public class Consts
    {
    }
}

namespace NativeImplementationFactory_intf
{
    public class Consts
    {
    }
}



namespace ManagedWrapperFactory_intf
{
    public class Consts
    {
    }
}

namespace ListContainer_intf
{
    public class Consts
    {
    }
}
namespace LayerHashWrapper_intf
{
    public class Consts
    {
    }
}
namespace FTreeContainer_intf
{
    public class Consts
    {
    }
}
namespace ContainedObject_intf
{
    public class Consts
    {
    }
}
namespace ClearanceMatrixInfrastructureDefs
{
    public class Consts
    {
    }

}
namespace BucketListContainer_intf
{
    public class Consts
    {
    }
}
namespace BaseImplementation_intf
{
    public class Consts
    {
    }
}

namespace AbstractContainer_intf
{
    public class Consts
    {
    }
}
