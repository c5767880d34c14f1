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
        // The vault explorer's names of the object classes its searches tell apart.
        ecmClassUnknown,
        Type_Component,
        EDM_OC_ITEM,
        EDM_OC_ITEM_REVISION,
        EDMOBJ_FILE,
        // The template manager's name: a folder revision (the object an ACL entry shares).
        ocFolderRevision,
    }
}
