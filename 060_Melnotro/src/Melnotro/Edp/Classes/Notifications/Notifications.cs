/*
 * Carries cross-selection and document notifications to the client, along with the string
 * key/value lists they use as parameters. EDMS_DictionaryWideString keeps EDMS_PairWideString
 * items in a SafeInterfaceList and finds them by a linear, case-insensitive scan.
 * FastCrossSelectNotification.SendSelected first checks the workspace cross-select preferences.
 * Then, for each target server, it dispatches a notification with code 310, one code 300
 * notification per part, pin and net, and a closing code 320 notification.
 * Notifications.BroadcastDocumentNotification packs optional parameters into a dictionary and
 * broadcasts a DocumentNotification carrying it. When a permit is required, it then looks up
 * "IsAllowed" in that same dictionary.
 */
using RT_Workspace;

namespace Melnotro.Edp.Classes.Notifications
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using Melnotro.Edp.Classes.Utils;
    using Melnotro.Edp.Interfaces.Utils;

    using DXP;

    using EDP.Common.GlobalConstants;
    using EDP.Common.Notifications;
    using EDP.Common.Preferences;

    using RT_Basic;

    using RT_ClientServerInterface;

    /// <summary>
    /// A key/value string list built on SafeInterfaceList. Pairs are stored as list items, and
    /// every lookup goes through the list's count and indexed get.
    /// </summary>
    public class EDMS_DictionaryWideString : SafeInterfaceList, Rt_EDMS.IEDMS_DictionaryWideString, rt_basic.IInterfaceList
    {
        public EDMS_DictionaryWideString() : base(null) { }
        public EDMS_DictionaryWideString(List<object> objectList) : base(objectList)
        {
        }

        /// <summary>
        /// This and the following DoNotUse_ members fill interface slots and throw
        /// NotSupportedException when called. The class's own lookups and additions use the
        /// _ISafeInterfaceList members instead.
        /// </summary>
        public void DoNotUse_Get_0()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_GetCapacity_1()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_GetCount_2()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Put_3()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_SetCapacity_4()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_SetCount_5()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Clear_6()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Delete_7()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Exchange_8()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_First_9()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_IndexOf_10()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Add_11()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Insert_12()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Last_13()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Remove_14()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Lock_15()
        {
            throw new NotSupportedException();
        }

        public void DoNotUse_Unlock_16()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses an as-cast, so an item that is not an IEDMS_PairWideString comes back as null
        /// rather than throwing.
        /// </summary>
        public Rt_EDMS.IEDMS_PairWideString GetPair(int index)
        {
            return this.Get_ISafeInterfaceList(index) as Rt_EDMS.IEDMS_PairWideString;
        }

        /// <param name="key">Name of parameter to retrieve</param>
        /// <param name="value">Output of the parameter value.</param>
        /// <returns>Returns <see langword="true"/> if value is retrieved and output <see langword="false"/> if key is missing.</returns>
        public bool TryGetValue(string key, out string value)
        {
            // Scans from index 0 and stops at the first pair whose key matches ignoring case, so
            // with duplicate keys the earliest one wins, and non-pair items are skipped. For pairs
            // (Mode, A) and (mode, B), the key "MODE" yields "A".
            var count = this.GetCount_ISafeInterfaceList();
            for (int i = 0; i < count; i++)
            {
                var pair = GetPair(i);
                if (pair != null && string.Equals(key, pair.GetKey(), StringComparison.OrdinalIgnoreCase))
                {
                    value = pair.GetValue();
                    return true;

                }
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Reverse lookup: the same first-match, case-insensitive scan, but it compares values and
        /// returns the key of the earliest match.
        /// </summary>
        public bool TryGetKey(string value, out string key)
        {
            var count = this.GetCount_ISafeInterfaceList();
            for (int i = 0; i < count; i++)
            {
                var pair = GetPair(i);
                if (pair != null && string.Equals(value, pair.GetValue(), StringComparison.OrdinalIgnoreCase))
                {
                    key = pair.GetKey();
                    return true;

                }
            }

            key = null;
            return false;
        }

        /// <summary>
        /// Appends a new pair without checking for an existing key, so duplicates can be added and
        /// TryGetValue keeps finding the older one. index receives the position reported by the
        /// list's add.
        /// </summary>
        public Rt_EDMS.IEDMS_PairWideString NewPair(string key, string value, out int index)
        {
            EDMS_PairWideString p = new EDMS_PairWideString(key, value);
            index = this.Add_ISafeInterfaceList(p);
            return p;
        }
    }

    /// <summary>
    /// Mutable key/value holder created by NewPair. The setters change the stored pair in place, so
    /// a later lookup sees the new text.
    /// </summary>
    internal class EDMS_PairWideString : Rt_EDMS.IEDMS_PairWideString
    {
        private string key, value;

        public EDMS_PairWideString(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string GetKey()
        {
            return key;
        }

        public string GetValue()
        {
            return value;
        }

        public void SetKey(string newValue)
        {
            key = newValue;
        }

        public void SetValue(string newValue)
        {
            value = newValue;
        }
    }

    /// <summary>
    /// One cross-select event. Every field is read-only and exposed through the GetState_ getters.
    /// Both constructors set clearExisting to true and leave the library, design item and parameter
    /// fields empty.
    /// </summary>
    public class FastCrossSelectNotification : BaseNotification, IFastCrossSelectNotification, INotification
    {
        private readonly bool clearExisting;
        private readonly string designItemId;
        private readonly string libIdentifier;
        private readonly RT_Library.TLibIdentifierKind libIdentifierKind;
        private readonly string objectDesignator;
        private readonly string objectType;
        private readonly string parameterString;
        private readonly bool selectionState;
        private readonly string sourceKind;

        /// <summary>
        /// Used for the code 310 and 320 notifications around a batch: no object designator or
        /// type, and selection state true.
        /// </summary>
        public FastCrossSelectNotification(int code, string sourceKind)
            : base(typeof(IFastCrossSelectNotification).GUID.ToString(), code, null)
        {
            this.objectDesignator = string.Empty;
            this.objectType = string.Empty;
            this.selectionState = true;
            this.sourceKind = sourceKind;
            this.clearExisting = true;

            this.designItemId = string.Empty;
            this.libIdentifier = string.Empty;
            this.parameterString = string.Empty;
            this.libIdentifierKind = RT_Library.TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        /// <summary>
        /// Used for each per-object code 300 notification. When sent by
        /// SendCrossSelectNotification, objectType is "Part", "Pin" or "Net".
        /// </summary>
        public FastCrossSelectNotification(int code, string sourceKind, string objectDesignator, string objectType, bool selectionState)
            : base(typeof(IFastCrossSelectNotification).GUID.ToString(), code, null)
        {
            this.objectDesignator = objectDesignator;
            this.objectType = objectType;
            this.selectionState = selectionState;
            this.sourceKind = sourceKind;
            this.clearExisting = true;

            this.designItemId = string.Empty;
            this.libIdentifier = string.Empty;
            this.parameterString = string.Empty;
            this.libIdentifierKind = RT_Library.TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        /// <summary>
        /// Marks every name as selected (true) and forwards. A null list stays null through the ?.
        /// chain, and the other overload treats that as nothing to send for that kind.
        /// </summary>
        public static void SendSelected(IEnumerable<string> serversNames, string sourceKind, IList<string> parts, IList<string> pins, IList<string> nets)
        {
            SendSelected(
                serversNames,
                sourceKind,
                parts?.Select(part => new Tuple<string, bool>(part, true))?.ToList(),
                pins?.Select(pin => new Tuple<string, bool>(pin, true))?.ToList(),
                nets?.Select(net => new Tuple<string, bool>(net, true))?.ToList());
        }

        public static void SendSelected(IEnumerable<string> serversNames, string sourceKind, IList<Tuple<string, bool>> parts, IList<Tuple<string, bool>> pins, IList<Tuple<string, bool>> nets)
        {
            // Nothing is sent unless the workspace preferences are available and cross-select mode
            // is on.
            var prefs = GlobalVars.DXPWorkspacePreferences as IWorkspacePreferences;

            if (prefs == null || !prefs.GetCrossSelectMode())
            {
                return;
            }

            // && binds tighter than ||, so sendParts is true whenever the reposition preference is
            // on, even if parts is null or the components preference is off. A null parts list
            // still produces no part notifications, but the 310/320 pair is then dispatched.
            var sendParts = parts != null && prefs.GetCrossSelectComponents() || prefs.GetCrossSelectReposition();
            var sendPins = pins != null && prefs.GetCrossSelectPins();
            var sendNets = nets != null && prefs.GetCrossSelectNets();

            if (!(sendParts || sendPins || sendNets))
            {
                return;
            }

            // Kinds switched off by preference are nulled here, so SendCrossSelectNotification
            // skips them.
            parts = sendParts ? parts : null;
            pins = sendPins ? pins : null;
            nets = sendNets ? nets : null;

            // With no server names, one batch goes out with a null server passed to
            // DispatchNotification.
            if (serversNames == null)
            {
                SendSelectedInternal(null, sourceKind, parts, pins, nets);
                return;
            }

            var client = GlobalVars.Client;
            foreach (var serverName in serversNames)
            {
                // Each named server gets its own full 310, items, 320 sequence, in the order the
                // names are enumerated.
                SendSelectedInternal(client.GetServerModuleByName(serverName), sourceKind, parts, pins, nets);
            }
        }

        private static void SendSelectedInternal(IServerModule server, string sourceKind, IEnumerable<Tuple<string, bool>> parts, IEnumerable<Tuple<string, bool>> pins, IEnumerable<Tuple<string, bool>> nets)
        {
            var client = GlobalVars.Client;
            client.DispatchNotification(server, new FastCrossSelectNotification(
                                    310,
                                    sourceKind));

            // The finally ensures the 320 notification follows the 310 one even when dispatching
            // an item throws.
            try
            {
                SendCrossSelectNotification(server, sourceKind, parts, "Part");
                SendCrossSelectNotification(server, sourceKind, pins, "Pin");
                SendCrossSelectNotification(server, sourceKind, nets, "Net");
            }
            finally
            {
                client.DispatchNotification(server, new FastCrossSelectNotification(
                                        320,
                                        sourceKind));
            }
        }

        /// <summary>
        /// Sends one code 300 notification per item, with Item1 as the designator and Item2 as its
        /// selection state. A null sequence sends nothing.
        /// </summary>
        private static void SendCrossSelectNotification(IServerModule server, string sourceKind, IEnumerable<Tuple<string, bool>> items, string objectsType)
        {
            if (items == null)
            {
                return;
            }

            var client = GlobalVars.Client;
            foreach (var item in items)
            {
                client.DispatchNotification(server, new FastCrossSelectNotification(
                                        300,
                                        sourceKind,
                                        item.Item1,
                                        objectsType,
                                        item.Item2));
            }
        }

        #region IFastCrossSelectNotification Members

        /// <returns>"Net" / "Part" / "Pin".</returns>
        public string GetState_ObjectType()
        {
            return this.objectType;
        }

        public string GetState_ObjectDesignator()
        {
            return this.objectDesignator;
        }

        public string GetState_SourceKind()
        {
            return this.sourceKind;
        }

        public bool GetState_SelectionState()
        {
            return this.selectionState;
        }

        public string GetState_ParameterString()
        {
            return this.parameterString;
        }

        public RT_Library.TLibIdentifierKind GetState_LibIdentifierKind()
        {
            return this.libIdentifierKind;
        }

        public string GetState_LibIdentifier()
        {
            return this.libIdentifier;
        }

        public string GetState_DesignItemId()
        {
            return this.designItemId;
        }

        public bool GetState_ClearExisting()
        {
            return this.clearExisting;
        }

        #endregion
    }

    public static class Notifications
    {
        /// <summary>
        /// Returns false without broadcasting when serverDocument is null and eventType is not 33.
        /// Otherwise it builds a parameter dictionary only when there is something to put in it
        /// (additional params, a permit request, or an eventType other than -1), so p stays null
        /// for a plain broadcast.
        /// </summary>
        public static bool BroadcastDocumentNotification(
            IServerDocument serverDocument,
            int code,
            int eventType = -1,
            bool permitIsRequired = false,
            Rt_EDMS.IEDMS_PairWideString additionalParams = null)
        {
            EDMS_DictionaryWideString p = null;
            bool wasPermitted = false;

            if (serverDocument != null || eventType == 33)
            {
                if (additionalParams != null || permitIsRequired || eventType != -1)
                {
                    p = new EDMS_DictionaryWideString();
                    if (additionalParams != null)
                    {
                        // additionalParams is stored as one list item, so TryGetValue finds its
                        // key like any other pair.
                        p.Add_ISafeInterfaceList(additionalParams);
                    }

                    if (permitIsRequired)
                    {
                        p.NewPair("PermitIsRequired", "True", out var _);
                    }

                    if (eventType != -1)
                    {
                        // eventType is written as decimal text, e.g. 12 becomes the pair
                        // "EventType"="12".
                        p.NewPair("EventType", $"{eventType}", out int _);
                    }
                }

                // The dictionary travels inside the notification, so the permit check below reads
                // it only after BroadcastNotification has returned.
                var n = new DocumentNotification(code, serverDocument, p);
                GlobalVars.Client.BroadcastNotification(n);

                // Without a permit requirement the broadcast counts as permitted; otherwise
                // an "IsAllowed" flag must be in the additional params with the value "True".
                wasPermitted = !permitIsRequired ||
                    p.TryGetValue("IsAllowed", out var isAllowed) &&
                    string.Equals("True", isAllowed, StringComparison.OrdinalIgnoreCase);
            }

            // permitIsRequired forces p to be created above, so TryGetValue never runs on a null
            // dictionary. With no document and an eventType other than 33, the result is false.
            return wasPermitted;
        }
    }

}
