/*
 * Extends ProcessAction to record the components whose objects were added, and to carry
 * transaction details that can be taken once.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.DesignUtils;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.Core.ProjectUtils
{
    public class SchProcessAction : ProcessAction
    {
        /// <summary>
        /// A single shared instance; its ComponentsAdded set and transaction details are shared by
        /// every user of it.
        /// </summary>
        public static readonly SchProcessAction SchEmpty = new SchProcessAction();

        public HashSet<ISchComponent> ComponentsAdded { get; } = new HashSet<ISchComponent>();

        private TransactionDetails transactionDetails;

        public SchProcessAction(string projectPath = null, string documentFullPath = null) : base(projectPath, documentFullPath)
        {
        }

        public SchProcessAction(ISchDataContainer dataSheet) : base(dataSheet)
        {
        }

        /// <summary>
        /// Makes actions created through the base class come out as SchProcessAction.
        /// </summary>
        protected override ProcessAction CreateProcessAction(string projectPath, string documentFullPath)
        {
            return new SchProcessAction(projectPath, documentFullPath);
        }

        public void SetTransactionDetails(TransactionDetails transactionDetails)
        {
            this.transactionDetails = transactionDetails;
        }

        public TransactionDetails TakeTransactionDetails()
        {
            // Taking clears the stored details, so a second call returns TransactionDetails.Empty
            // until new details are set.
            if (transactionDetails == null)
            {
                return TransactionDetails.Empty;
            }

            var details = transactionDetails;
            transactionDetails = null;
            return details;
        }

        public override bool AddObject(ISchDataObject schDataObject)
        {
            var objectAdded = base.AddObject(schDataObject);
            if (objectAdded)
            {
                // Only objects the base actually added count, and only when their owner is a
                // component; the set keeps each component once, however many of its objects are
                // added.
                var schDataObjectOwner = schDataObject.GetOwner() as ISchComponent;
                if (schDataObjectOwner != null)
                {
                    ComponentsAdded.Add(schDataObjectOwner);
                }
            }
            return objectAdded;
        }
    }
}
