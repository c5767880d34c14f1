/*
 * Declares a COM interface, extending two notification interfaces, that holds graphical objects
 * read back by index, each optionally added with an undo action code, alongside an overall state
 * code and count.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [Guid("EA789E77-BEC5-4CFF-B0E2-E8BFB3F7A660")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUndoObjectNotification: IEditObjectListNotification, IAssistantNotification
    {
       int GetState_Code();
       int GetState_ObjectsCount();
       [return: MarshalAs(UnmanagedType.Interface)]
       IGraphicalObject GetState_Object(int argIndex);
       void AddObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
       void Clear();
       /// <summary>
       /// Takes an index as GetState_Object does, so the code is read per object position.
       /// </summary>
       TUndoActionCode GetState_ActionCode(int argIndex);
       void AddObjectWithCode([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject, TUndoActionCode argActionCode);
    }
}
