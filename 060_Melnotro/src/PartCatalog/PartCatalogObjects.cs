/*
 * Defines the COM-visible value objects for catalog part choices: a part identifier, a base part
 * choice, and two extensions. One extension adds lifecycle status, documents, aliases, a photo URL
 * and a parameter list; the other adds a rank. The setters overwrite a field without validation.
 * The only logic is in PartChoice3: it converts a nullable integer status through
 * SupplierLifecycleStatusHelper, drops blank entries from its string collections and creates its
 * parameter list on first request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Catalog2;
using RT_CommonInterfaces;
using RT_Cost;
using RT_Supplier;
using RT_Manufacturer;
using System.Collections.Concurrent;

namespace PartCatalog
{
    /// <summary>
    /// Four strings identify a part: source GUID, part ID, MPN and manufacturer name, all stored as
    /// given, nulls included.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartIdentifier : IPartIdentifier
    {
        private string partSourceGUID;
        private string partId;
        private string mpn;
        private string manufacturerName;
        public PartIdentifier(string argPartSourceGUID, string argPartId, string argMpn, string argManufacturerName) 
        { 
            partSourceGUID = argPartSourceGUID;
            partId = argPartId;
            mpn = argMpn;
            manufacturerName = argManufacturerName;
        }
        public string GetPartSourceGUID()
        {
            return partSourceGUID;
        }

        public string GetPartID()
        {
            return partId;
        }

        public string GetManufacturerName()
        {
            return manufacturerName;
        }
        public void SetPartSourceGUID(string argValue)
        {
            partSourceGUID = argValue;
        }

        public void SetPartID(string argValue)
        {
            partId = argValue;
        }

        public void SetManufacturerName(string argValue)
        {
            manufacturerName = argValue;
        }

        public string GetMPN()
        {
            return mpn;
        }

        public void SetMPN(string argValue)
        {
            mpn = argValue;
        }
    }

    /// <summary>
    /// Holds the fields shared by every part choice; PartChoice3 and PartChoice4 fill them through
    /// this class's constructor.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice2 : IPartChoice2
    {
        private string guid;
        private string itemGuid;
        private string partSourceName;
        private string partSourceGuid;
        private string partId;
        private string mpn;
        private string manufacturerName;
        private string description;
        /// <summary>
        /// The action is a TActionPartChoice enum, while the choice type below is a plain int with
        /// no range check.
        /// </summary>
        private TActionPartChoice action;
        /// <summary>
        /// Has no access modifier, so it is private like the other fields.
        /// </summary>
        int partChoiceType;

        /// <summary>
        /// Parameter order differs from field order: argPartChoiceType comes before argAction, and
        /// derived constructors pass them in that order.
        /// </summary>
        public PartChoice2(string argGuid, string argItemGuid, string argPartSourceName, string argPartSourceGUID, string argPartId, string argMpn, string argManufacturerName, string argDescription, int argPartChoiceType, TActionPartChoice argAction)
        {
            guid = argGuid;
            itemGuid = argItemGuid;
            partSourceName = argPartSourceName;
            partSourceGuid = argPartSourceGUID;
            partId = argPartId;
            mpn = argMpn;
            manufacturerName = argManufacturerName;
            description = argDescription;
            action = argAction;
            partChoiceType = argPartChoiceType;
        }

        public string GetGUID()
        {
            return guid;
        }

        public string GetItemGUID()
        {
            return itemGuid;
        }

        public string GetPartSourceName()
        {
            return partSourceName;
        }

        public string GetPartSourceGUID()
        {
            return partSourceGuid;
        }

        public string GetPartID()
        {
            return partId;
        }

        public string GetMPN()
        {
            return mpn;
        }

        public string GetManufacturerName()
        {
            return manufacturerName;
        }

        public string GetDescription()
        {
            return description;
        }

        public TActionPartChoice GetAction()
        {
            return action;
        }

        public int GetPartChoiceType()
        {
            return partChoiceType;
        }

        public void SetGUID(string argValue)
        {
            guid = argValue;
        }

        public void SetItemGUID(string argValue)
        {
            itemGuid = argValue;
        }

        public void SetPartSourceName(string argValue)
        {
            partSourceName = argValue;
        }

        public void SetPartSourceGUID(string argValue)
        {
            partSourceGuid = argValue;
        }

        public void SetPartID(string argValue)
        {
            partId = argValue;
        }

        public void SetMPN(string argValue)
        {
            mpn = argValue;
        }

        public void SetManufacturerName(string argValue)
        {
            manufacturerName = argValue;
        }

        public void SetDescription(string argValue)
        {
            description = argValue;
        }

        public void SetAction(TActionPartChoice argValue)
        {
            action = argValue;
        }

        public void SetPartChoiceType(int argValue)
        {
            partChoiceType = argValue;
        }
    }

    /// <summary>
    /// Extends PartChoice2 with lifecycle status, supporting documents, manufacturer aliases, a
    /// photo URL and a lazily created parameter list.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice3 : PartChoice2, IPartChoice3
    {
        private TSupplierLifecycleStatusID lifeCycleStatusID;
        private string lifeCycleStatusName;
        /// <summary>
        /// Created at declaration, so both collections exist and are empty before the constructor
        /// body runs, even when the caller passes null sequences.
        /// </summary>
        private IStrings supportingDocuments = new DXP.ADStrings();
        private IStrings manufacturerAliases = new DXP.ADStrings();
        private string productPhotoURL;
        private PartParameterList parameters;
        /// <summary>
        /// Takes the lifecycle status already as the enum; the overload below accepts a nullable
        /// int instead and funnels into this one.
        /// </summary>
        public PartChoice3(
            string argGuid,
            string argItemGuid,
            string argPartSourceName,
            string argPartSourceGUID,
            string argPartId,
            string argMpn,
            string argManufacturerName,
            string argDescription,
            TSupplierLifecycleStatusID argLifeCycleStatusID,
            string argLifeCycleStatusName,
            string argProductPhotoURL,
            IEnumerable<string> argSupportingDocuments,
            IEnumerable<string> argManufacturerAliases,
            int argPartChoiceType,
            RT_Catalog2.TActionPartChoice argAction) : base(argGuid, argItemGuid, argPartSourceName, argPartSourceGUID, argPartId, argMpn, argManufacturerName, argDescription, argPartChoiceType, argAction)
        {
            lifeCycleStatusID = argLifeCycleStatusID;
            lifeCycleStatusName = argLifeCycleStatusName;
            productPhotoURL = argProductPhotoURL;
            SetSupportingDocuments(argSupportingDocuments);
            SetManufacturerAliases(argManufacturerAliases);
        }

        /// <summary>
        /// A null status becomes 0 through GetValueOrDefault, and an out-of-range integer is also
        /// reset to 0, so a missing or bad status ends up as enum value 0.
        /// </summary>
        public PartChoice3(
            string argGuid,
            string argItemGuid,
            string argPartSourceName,
            string argPartSourceGUID,
            string argPartId,
            string argMpn,
            string argManufacturerName,
            string argDescription,
            int? argLifeCycleStatusID,
            string argLifeCycleStatusName,
            string argProductPhotoURL,
            IEnumerable<string> argSupportingDocuments,
            IEnumerable<string> argManufacturerAliases,
            int argPartChoiceType,
            TActionPartChoice argAction)
            : this(argGuid, argItemGuid, argPartSourceName, argPartSourceGUID, argPartId, argMpn, argManufacturerName, argDescription, SupplierLifecycleStatusHelper.GetIDFromInt(argLifeCycleStatusID),
                  argLifeCycleStatusName, argProductPhotoURL, argSupportingDocuments, argManufacturerAliases, argPartChoiceType, argAction)
        {
        }

        public TSupplierLifecycleStatusID GetLifeCycleStatusID()
        {
            return lifeCycleStatusID;
        }

        public string GetLifeCycleStatusName()
        {
            return lifeCycleStatusName;
        }

        /// <summary>
        /// Derives the text from the stored ID through the helper's table, whereas
        /// GetLifeCycleStatusName returns whatever name the caller supplied, so the two can differ.
        /// </summary>
        public string GetLifeCycleStatus()
        {
            return SupplierLifecycleStatusHelper.GetDisplayName(lifeCycleStatusID);
        }

        public string GetProductPhotoURL()
        {
            return productPhotoURL;
        }

        /// <summary>
        /// Returns the live collection itself, so changes a caller makes through it show up in this
        /// object; the same holds for the aliases.
        /// </summary>
        public IStrings GetSupportingDocuments()
        {
            return supportingDocuments;
        }

        public IStrings GetManufacturerAliases()
        {
            return manufacturerAliases;
        }

        public IPartParameterList GetParameters()
        {
            // Created on first call and reused afterwards; nothing in this class adds entries, so
            // the list starts empty.
            return parameters ?? (parameters = new PartParameterList());
        }

        /// <summary>
        /// Appends non-blank entries in input order; for {"a", " ", null, "b"} the list gets "a"
        /// and "b". A null sequence leaves the list as it was, and duplicates are kept.
        /// </summary>
        void SetSupportingDocuments(IEnumerable<string> argSupportingDocuments)
        {
            if (argSupportingDocuments == null)
                return;

            foreach (var document in argSupportingDocuments)
            {
                if (!string.IsNullOrWhiteSpace(document))
                {
                    supportingDocuments.Add(document);
                }
            }
        }

        /// <summary>
        /// Applies the same filtering as the supporting documents: null, empty and whitespace-only
        /// aliases are dropped, and the rest are appended in order.
        /// </summary>
        void SetManufacturerAliases(IEnumerable<string> argManufacturerAliases)
        {
            if (argManufacturerAliases == null)
                return;

            foreach (var alias in argManufacturerAliases)
            {
                if (!string.IsNullOrWhiteSpace(alias))
                {
                    manufacturerAliases.Add(alias);
                }
            }
        }
    }

    /// <summary>
    /// Adds only an integer rank to PartChoice2, with no ordering or range rule enforced on it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice4 : PartChoice2, IPartChoice4
    {
        int rank;
        public PartChoice4(string argGuid, string argItemGuid, string argPartSourceName, string argPartSourceGUID, string argPartId, string argMpn, string argManufacturerName, string argDescription, int argRank, int argPartChoiceType, RT_Catalog2.TActionPartChoice argAction) :
            base(argGuid, argItemGuid, argPartSourceName, argPartSourceGUID, argPartId, argMpn, argManufacturerName, argDescription, argPartChoiceType, argAction)
        {
            rank = argRank;
        }

        public int GetRank()
        {
            return rank;
        }

        public void SetRank(int argValue)
        {
            rank = argValue;
        }
    }
}
