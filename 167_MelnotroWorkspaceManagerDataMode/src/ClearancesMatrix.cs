/*
 * Clearances matrix owned by a document. It keeps two sorted lists, scopes and rules, plus a
 * same-net clearances flag, and supplies its own adapter. Scopes are ordered by name and then by
 * item type, rules are ordered by BasicUtils.CompareRules, and both lists accept duplicates.
 */
using System;
using DXP.Interfaces;
using static DXP.Types;
using Melnotro.Dxp.Classes;
using static DXP.Utils;
using DXP.Base;
using RT_Workspace;
using WS_Interfaces;
using RT_Utilities;

namespace Melnotro.WorkspaceManager.DataModel
{
    class ClearancesMatrix : Connective
    {
        public ClearancesMatrix(Connective aDocument, bool sameClearances) : base(aDocument)
        {
            ObjectKind = TWorkspaceObjectId.eIdClearancesMatrix;

            Scopes = new ConnectiveList( this, CompareClearancesMatrixScopes, TDuplicates.dupAccept, 10, 50);
            Rules = new ConnectiveList(this, BasicUtils.CompareRules, TDuplicates.dupAccept, 10, 50);
            SameNetClearances = sameClearances;
        }
        
        /// <summary>
        /// Scopes of the clearances matrix.
        /// </summary>
        public ConnectiveList Scopes { get; private set; }

        public ConnectiveList Rules { get; private set; }

        public bool SameNetClearances { get; private set; }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ClearancesMatrixAdapter(this);
        }

        /// <summary>
        /// SameNetClearances goes through the constructor here because the base Assign copies only
        /// ObjectKind. The clone's Scopes and Rules lists are new lists, so they do not share this
        /// matrix's lists.
        /// </summary>
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ClearancesMatrix(aDocument, SameNetClearances);
        }

        /// <summary>
        /// Any pair that is not two ClearancesMatrixScope objects compares as equal and returns 0.
        /// </summary>
        static int CompareClearancesMatrixScopes(Object object1, Object object2)
        {
            int lResult = 0;

            ClearancesMatrixScope clearancesMatrixScope1 = object1 as ClearancesMatrixScope;
            if (clearancesMatrixScope1 != null)
            {
                ClearancesMatrixScope clearancesMatrixScope2 = object2 as ClearancesMatrixScope;
                if (clearancesMatrixScope2 != null)
                {
                    lResult = AlphaNumericDelphiLikeComparator.Compare(clearancesMatrixScope1.Name,
                                                                       clearancesMatrixScope2.Name);
                    if (lResult == 0)
                    {
                        // ItemType is uint, so the subtraction wraps and the int cast restores the
                        // sign. For example, 3 - 5 gives 4294967294 as uint, which casts to -2.
                        lResult = (int)(clearancesMatrixScope1.ItemType - clearancesMatrixScope2.ItemType);
                    }
                }
            }

            return lResult;
        }
    }
}
