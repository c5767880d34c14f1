/*
 * Serves as the entry point for creating document difference managers, describing difference kinds
 * and cross-probing a difference identified by a numeric hash string. It also holds a change
 * service reference for other code to read.
 */
using RT_Workspace;
using System;
using Differences.Interfaces;
using Changes.Interfaces;

namespace Melnotro.WorkspaceManager.Differences
{
    public class DifferenceService : IDifferenceService
    {
        /// <summary>
        /// Only stored and returned here. It stays null until SetChangeService is called.
        /// </summary>
        private IChangeService changeService;

        public DifferenceService()
        {
        }

        public IDifferenceManager CreateDocumentDifferenceManager()
        {
            return new DocumentDifferenceManager();
        }

        public IChangeService GetChangeService()
        {
            return changeService;
        }

        public string GetDifferenceTypeDescription(TDifferenceKind argDifferenceKind)
        {
            return DifferenceManagerTypes.Consts.DifferenceKindDescriptions[(int)argDifferenceKind];
        }

        public void SetChangeService(IChangeService argValue)
        {
            changeService = argValue;
        }

        /// <summary>
        /// Input that is not an integer, or a hash not known to HashToDifferenceMapper, is ignored
        /// silently. Otherwise the difference is cross-probed.
        /// </summary>
        public void ShowDifference(String argDifference)
        {
            if (!int.TryParse(argDifference, out var hash)) return;
            var diff = HashToDifferenceMapper.GetDifference(hash);
            if (diff == null) return;
            diff.DoCrossProbe();
        }
    }
}
