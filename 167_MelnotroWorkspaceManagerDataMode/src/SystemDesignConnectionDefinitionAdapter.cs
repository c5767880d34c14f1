/*
 * Wraps a DMSystemDesignConnectionDefinition, a link between two entry ids, as
 * IDM_SystemDesignConnectionDefinition. Entry1 and Entry2 are read and written on the wrapped
 * definition. Each entry also has a mapped id that is kept only in a field of this adapter.
 * Connections are name pairs that can be read by index.
 */
using System;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignConnectionDefinitionAdapter : SystemDesignObjectAdapter,RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition
    {
        private DMSystemDesignConnectionDefinition AdaptedObject => GetAdaptedObject<DMSystemDesignConnectionDefinition>();

        public SystemDesignConnectionDefinitionAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        protected override string AdaptedObjectClassName() => "DMSystemDesignConnectionDefinition";

        public int DM_GetSdId()
        {
            return AdaptedObject.SdId;
        }

        public int DM_GetEntry1()
        {
            return AdaptedObject.Entry1;
        }

        /// <summary>
        /// Kept on this adapter instance, not on the wrapped definition, and starts at -1. A
        /// definition whose mapped entry was never set therefore reports -1.
        /// </summary>
        private int mappedEntry1 = -1;

        public int DM_GetMappedEntry1()
        {
            return mappedEntry1;
        }

        public void DM_SetMappedEntry1(int argEntryId)
        {
            mappedEntry1 = argEntryId;
        }

        /// <summary>
        /// Changes the wrapped definition's Entry1. The mapped value in mappedEntry1 is left alone,
        /// so the two can differ.
        /// </summary>
        public void DM_SetEntry1(int argEntryId)
        {
            AdaptedObject.Entry1 = argEntryId;
        }

        public string DM_GetEntry1Name()
        {
            return AdaptedObject.Entry1Name;
        }

        public int DM_GetEntry2()
        {
            return AdaptedObject.Entry2;
        }

        /// <summary>
        /// Same scheme as mappedEntry1: local to this adapter and -1 until DM_SetMappedEntry2 is
        /// called.
        /// </summary>
        private int mappedEntry2 = -1;

        public int DM_GetMappedEntry2()
        {
            return mappedEntry2;
        }

        public void DM_SetMappedEntry2(int argEntryId)
        {
            mappedEntry2 = argEntryId;
        }

        public void DM_SetEntry2(int argEntryId)
        {
            AdaptedObject.Entry2 = argEntryId;
        }

        public string DM_GetEntry2Name()
        {
            return AdaptedObject.Entry2Name;
        }

        public void DM_SetHarnessNames(string argHarnessNames)
        {
        }

        public void MergeWith(RT_SystemDesign.ECO.IDM_SystemDesignConnectionDefinition argOther)
        {
        }

        public int DM_GetConnectionCount()
        {
            return AdaptedObject.Connections.Count;
        }

        /// <summary>
        /// Out-of-range indexes return false before any list access, and both ref arguments keep
        /// their incoming values. On success the tuple's Item1 and Item2 are copied out. Example:
        /// with 2 connections, index 1 fills both strings and returns true, while index 2 or -1
        /// returns false.
        /// </summary>
        public bool DM_GetConnection(int argIndex, ref string argEntry1, ref string argEntry2)
        {
            if(argIndex < 0 || argIndex >= AdaptedObject.Connections.Count) return false;
            var result = AdaptedObject.Connections[argIndex];
            argEntry1 = result.Item1;
            argEntry2 = result.Item2;
            return true;
        }

        public void DM_SetConnection(int argIndex, string argEntry1, string argEntry2)
        {
        }
    }
}
