/*
 * Exposes two COM-visible typed lists built on InterfaceList, one of part parameters and one of
 * part choices. Each adds a getter that fetches an element by index and casts it to the expected
 * interface. Each also implements its interface's DoNotUse_ slots explicitly by throwing
 * NotImplementedException, so calling a slot through the interface fails at run time.
 * ClassInterfaceType.None means COM clients reach these objects only through the interfaces they
 * implement.
 */
using System;
using System.Runtime.InteropServices;
using EDP;
using RT_Catalog2;
using rt_basic;

namespace PartCatalog
{
    /// <summary>
    /// COM-visible with no generated class interface; PartChoice3.GetParameters creates one of
    /// these lazily.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartParameterList : InterfaceList, IPartParameterList, IInterfaceList
    {
        /// <summary>
        /// Reads by index through the inherited Get and casts with as, so an element of another
        /// type comes back as null rather than throwing; out-of-range behaviour is whatever Get
        /// does.
        /// </summary>
        public IPartParameter GetPartParameter(int argI)
        {
            return Get(argI) as IPartParameter;
        }
        /// <summary>
        /// Explicit implementations are reachable only through an IPartParameterList reference, not
        /// on the class itself; this slot and the other sixteen all throw.
        /// </summary>
        void global::RT_Catalog2.IPartParameterList.DoNotUse_Get_0()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_GetCapacity_1()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_GetCount_2()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Put_3()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_SetCapacity_4()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_SetCount_5()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Clear_6()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Delete_7()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Exchange_8()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_First_9()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_IndexOf_10()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Add_11()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Insert_12()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Last_13()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Remove_14()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Lock_15()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartParameterList.DoNotUse_Unlock_16()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same shape as PartParameterList but for IPartChoice2 elements; PartChoice3 and PartChoice4
    /// derive from PartChoice2, so the as-cast accepts them too.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice2List : InterfaceList, IPartChoice2List, IInterfaceList
    {
        /// <summary>
        /// Returns null for an element that does not implement IPartChoice2.
        /// </summary>
        public IPartChoice2 GetPartChoice(int argI)
        {
            return Get(argI) as IPartChoice2;
        }

        /// <summary>
        /// As in the parameter list, all seventeen DoNotUse_ slots here, indexed 0 to 16, throw
        /// NotImplementedException when called through IPartChoice2List.
        /// </summary>
        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Get_0()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_GetCapacity_1()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_GetCount_2()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Put_3()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_SetCapacity_4()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_SetCount_5()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Clear_6()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Delete_7()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Exchange_8()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_First_9()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_IndexOf_10()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Add_11()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Insert_12()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Last_13()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Remove_14()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Lock_15()
        {
            throw new NotImplementedException();
        }

        void global::RT_Catalog2.IPartChoice2List.DoNotUse_Unlock_16()
        {
            throw new NotImplementedException();
        }
    }
}
