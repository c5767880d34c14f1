/*
 * Highlights the board items that match a query expression on the PCB board returned by the data
 * provider, and turns the cross-probe options into highlight flags. Before the query runs, the
 * expression may be rewritten. If it names a net class, differential pair or pair class that is
 * new or edited in the constraint document, the reference is replaced with InNet terms for its
 * member nets, joined with Or. When highlighting succeeds, the board's file is opened in the
 * workspace project.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Graphic.GraphicGenerator;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.Repositories.Parts;
using RT_PCB;
using RT_Workspace;

namespace ConstraintsManager.Module.PcbIntegrations.Repository.Parts
{
    [SuppressMessage("Style", "IDE0044:Add readonly modifier", Justification = "DI layer")]
    public class PcbCrossProbeRepository : BaseCrossProbeRepository
    {
        private readonly IDataProviderRepository dataProvider;

        public PcbCrossProbeRepository(IDataProviderRepository dataProvider)
        {
            this.dataProvider = dataProvider;
        }

        public override bool CrossProbe(string expression, Contracts.DataModels.CrossProbe.ICrossProbeOptions options)
        {
            // Returns false without touching the board when the expression is null or empty, or
            // when the source is not a board that also offers the extended interface.
            if (dataProvider.GetDataSource() is not IPCB_Board pcbBoard || string.IsNullOrEmpty(expression) || pcbBoard is not IPCB_BoardEx pcbBoardEx)
                return false;

            // In mask mode the primitives are left as they are and parking is requested instead.
            if (!options.IsMaskOverlay)
            {
                pcbBoard.EnableAllPrimitives(true);
            }

            // Each option adds its own flag, so SelectPrimitives plus ZoomSelected gives select
            // and zoom together.
            THighlightMethodSet methodSet = new();
            if (options.SelectPrimitives)
                methodSet.Set(THighlightMethod.eSelectPrimitives);
            if (options.ZoomSelected)
                methodSet.Set(THighlightMethod.eZoom);
            if (options.IsMaskOverlay)
                methodSet.Set(THighlightMethod.eParkPrimitives);
            if (options.IsDimOverlay)
                methodSet.Set(THighlightMethod.eDimPrimitives);

            // This must run before the query, because it may replace the whole expression.
            AddUnsavedScopesToExpression(ref expression);

            // A missing expression manager counts as a failed highlight.
            bool success = pcbBoardEx.GetExpressionManager()?.HighlightByExpression(expression, pcbBoard, methodSet) ?? false;
            if (success)
            {
                // Without a workspace, the highlight result is still returned.
                if (DxpHelper.Workspace is not IWorkspace workspace)
                    return success;
                workspace.DM_OpenProject(pcbBoard.GetState_FileName(), true);
            }
            return success;
        }

        /// <summary>
        /// Acts only when the provider is a BaseDataProviderRepository that holds a constraint
        /// document. The name is the text after the first single quote, so "InNetClass('PWR')"
        /// yields PWR.
        /// </summary>
        private void AddUnsavedScopesToExpression(ref string expression)
        {
            if (dataProvider is not BaseDataProviderRepository repo || repo.ConstraintDocument is not { } constraintDocument)
                return;

            if (expression.StartsWith("InNetClass(", StringComparison.OrdinalIgnoreCase))
                CheckNetClass(expression.Split('\'')[1], constraintDocument, ref expression);
            else if (expression.StartsWith("InDifferentialPair(", StringComparison.OrdinalIgnoreCase))
                CheckDiffPair(expression.Split('\'')[1], constraintDocument, ref expression);
            else if (expression.StartsWith("InDifferentialPairClass(", StringComparison.OrdinalIgnoreCase))
                CheckDiffPairClass(expression.Split('\'')[1], constraintDocument, ref expression);
        }

        /// <summary>
        /// Takes the first non-deleted class with a matching name under the diff-pair scopes,
        /// ignoring case.
        /// </summary>
        private static void CheckDiffPairClass(string diffPairClassName, Contracts.DataModels.IConstraintDocument constraintDocument, ref string expression)
        {
            var diffPairClassScope = constraintDocument.Scopes[ScopeType.DiffPair]
                .FirstOrDefault(scope => !scope.Key.IsDeleted && scope.Key.IsClass && scope.Key.Name.Equals(diffPairClassName, StringComparison.OrdinalIgnoreCase));
            // If no class matches, FirstOrDefault returns a default pair whose Key is null. A
            // class that is saved and unchanged keeps the original expression.
            if (diffPairClassScope.Key is null || (!diffPairClassScope.Key.IsNew && !diffPairClassScope.Key.IsDirty))
                return;
            var negScopeNames = new List<string>();
            // Both nets of each non-deleted pair with a net mapping are collected. For one pair
            // with nets A_N and A_P the result is "InNet('A_N') Or InNet('A_P')". Pairs without a
            // mapping are skipped, so if none remain the expression becomes empty.
            foreach (var scopes in diffPairClassScope.Value.Where(s => !s.IsDeleted))
            {
                if (constraintDocument.DiffPairToScopes.TryGetValue(scopes, out var diffPairScopes))
                {
                    negScopeNames.Add(diffPairScopes[DiffPairNetType.Negative].Name);
                    negScopeNames.Add(diffPairScopes[DiffPairNetType.Positive].Name);
                }
            }

            expression = string.Join(" Or ", negScopeNames.Select(name => $"InNet('{name}')"));
        }

        private static void CheckDiffPair(string diffPairName, Contracts.DataModels.IConstraintDocument constraintDocument, ref string expression)
        {
            // Single pairs are looked up inside the predefined diff-pair class.
            var predefinedClass = constraintDocument.Scopes[ScopeType.DiffPair]
                .FirstOrDefault(scope => !scope.Key.IsDeleted && scope.Key.IsClass && scope.Key.IsPredefined);

            bool newDiffPairDesignated = false;
            List<string> diPairNames = new();
            foreach (var scope in predefinedClass.Value.Where(s => !s.IsDeleted && (s.IsNew || s.IsDirty) && s.Name.Equals(diffPairName, StringComparison.OrdinalIgnoreCase)))
            {
                // check if any of the diff pairs is new
                if (constraintDocument.DiffPairToScopes.TryGetValue(scope, out var diffPairScopes))
                {
                    diPairNames.Add(diffPairScopes[DiffPairNetType.Negative].Name);
                    diPairNames.Add(diffPairScopes[DiffPairNetType.Positive].Name);
                    newDiffPairDesignated = true;
                }
            }

            // The expression changes only if at least one new or edited pair with a net mapping
            // was found; otherwise it stays as it was.
            if (newDiffPairDesignated)
            {
                expression = string.Join(" Or ", diPairNames.Select(name => $"InNet('{name}')"));
            }
        }

        private static void CheckNetClass(string netClassName, Contracts.DataModels.IConstraintDocument constraintDocument, ref string expression)
        {
            var netClassScope = constraintDocument.Scopes[ScopeType.NetClass]
                .FirstOrDefault(scope => !scope.Key.IsDeleted && scope.Key.IsClass && scope.Key.Name.Equals(netClassName, StringComparison.OrdinalIgnoreCase));

            // A saved, unchanged net class or a missing one leaves the expression as it was.
            if (netClassScope.Key is null || (!netClassScope.Key.IsNew && !netClassScope.Key.IsDirty))
                return;

            // A class with no live members produces an empty expression.
            expression = string.Join(" Or ",
                netClassScope.Value.Where(s => !s.IsDeleted)
                                   .Select(s => $"InNet('{s.Name}')"));
        }
    }
}
