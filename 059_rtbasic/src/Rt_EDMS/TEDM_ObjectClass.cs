using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The class of vault object a request is about.
    /// </summary>
    public enum TEDM_ObjectClass
    {
        EDM_OBJECT_CLASS_ITEM,
        EDM_OBJECT_CLASS_FOLDER,
    }
}
