/*
 * Holds one xNet differential-pair entry, keyed by its packed scope string: the pair prefix, the
 * positive and negative net suffixes, and the xNet names it covers. Every value is fixed at
 * construction and read through getters. Removal happens in two steps. A caller first sets
 * ShouldBeRemoved, and a later call to RemoveIfMarked then deletes the entry from the constraints
 * data by its scope.
 */
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintxNetDiffPairDataAdapter : ISchxNetDiffPairData
    {
        private readonly string packedScope;
        private readonly string diffPairPrefix;
        private readonly string positiveNetSuffix;
        private readonly string negativeNetSuffix;
        private readonly List<string> nets;
        private readonly DocumentFlattenedAdapter ownerDocumentAdapter;
        private readonly IConstraintsDataEditor constraintsDataEditor;
        private readonly Action registerConstraintsDataChange;

        /// <summary>
        /// Setting this flag alone changes nothing stored; the flag takes effect only when
        /// RemoveIfMarked is called.
        /// </summary>
        public bool ShouldBeRemoved { get; set; }

        public ConstraintxNetDiffPairDataAdapter(string packedScope, string diffPairPrefix, string positiveNetSuffix, string negativeNetSuffix, List<string> nets, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
        {
            this.packedScope = packedScope;
            this.diffPairPrefix = diffPairPrefix;
            this.positiveNetSuffix = positiveNetSuffix;
            this.negativeNetSuffix = negativeNetSuffix;
            // Copies the list, so later changes to the caller's list do not alter GetxNet results.
            // A null list makes the List constructor throw ArgumentNullException.
            this.nets = new List<string>(nets);
            this.ownerDocumentAdapter = ownerDocumentAdapter;
            this.constraintsDataEditor = constraintsDataEditor;
            this.registerConstraintsDataChange = registerConstraintsDataChange;
        }

        public string GetScope()
        {
            return packedScope;
        }

        public string GetPositiveNetSuffix()
        {
            return positiveNetSuffix;
        }

        public string GetNegativeNetSuffix()
        {
            return negativeNetSuffix;
        }

        public string GetDiffPairPrefix()
        {
            return diffPairPrefix;
        }

        public int GetxNetsCount()
        {
            return nets.Count;
        }

        public string GetxNet(int index)
        {
            return nets[index];
        }

        public void RemoveIfMarked()
        {
            if (!ShouldBeRemoved)
                return;

            // The scope passed here is the same string GetScope returns. This method does not call
            // the change callback and does not clear the flag, so calling it again asks the editor
            // to remove the entry again.
            constraintsDataEditor.RemovexNetDiffPairData(packedScope);
        }
    }
}
