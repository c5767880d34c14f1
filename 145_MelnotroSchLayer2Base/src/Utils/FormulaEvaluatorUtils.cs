/*
 * Feeds parameters from an IParametersProvider into a new FormulaEvaluator, scope by scope in a
 * fixed order, and evaluates them together. The evaluator's ParameterProcessed event is wired to
 * the provider before any parameter is added. One overload hands all results back through
 * ApplyResults. The other also adds a script formula and returns only the value stored under
 * "CalculateFormula". Evaluation errors are logged and swallowed, while exceptions from the Fill
 * calls are outside the try and reach the caller.
 */
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Interfaces.Design;
using System;

namespace Melnotro.Sch.Layer2Base.Utils
{
    public static class FormulaEvaluatorUtils
    {
        /// <summary>
        /// Every scope passes through a filter that drops entries for which
        /// FormulasUtils.IsDirectlyRecursive returns true. The scope order is project, hierarchy,
        /// document, variant, object, special strings, then additional.
        /// </summary>
        public static void Evaluate( IParametersProvider parametersProvider )
        {
            FormulaEvaluator fe = new FormulaEvaluator( parametersProvider.IsHierarchical );
            fe.ParameterProcessed += parametersProvider.HandleParameterProcessed;

            parametersProvider.FillProjectParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }
            } );

            parametersProvider.FillHierarchyParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }
            } );


            parametersProvider.FillDocumentParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }
            } );
            parametersProvider.FillVariantParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }
            } );
            parametersProvider.FillObjectParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }           
            } );
            parametersProvider.FillSpecialStringsParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }     
            } );
            parametersProvider.FillAdditionalParameters( ( name, value, level ) =>
            {
                if( !FormulasUtils.IsDirectlyRecursive( name, value ) )
                {
                    fe.Add( name, value, level );
                }            
            } );
            try
            {
                // An exception from evaluation or from ApplyResults is logged and not rethrown, so
                // the caller gets no signal of failure.
                parametersProvider.ApplyResults( fe.Evaluate() );
            }
            catch(Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error( ex, "Evaluating formulas" );
            }
        }

        /// <summary>
        /// Unlike the other overload, no recursion filter is applied here, and the script formula
        /// is added between the object and special-string scopes.
        /// </summary>
        public static string Evaluate( string formula, IParametersProvider parametersProvider )
        {
            FormulaEvaluator fe = new FormulaEvaluator( parametersProvider.IsHierarchical );
            fe.ParameterProcessed += parametersProvider.HandleParameterProcessed;

            parametersProvider.FillProjectParameters( ( name, value, level ) => fe.Add( name, value, level ) );

            parametersProvider.FillHierarchyParameters( ( name, value, level ) => fe.Add( name, value, level ) );


            parametersProvider.FillDocumentParameters( ( name, value, level ) => fe.Add( name, value, level ) );

            parametersProvider.FillVariantParameters( ( name, value, level ) => fe.Add( name, value, level ) );

            parametersProvider.FillObjectParameters( ( name, value, level ) => fe.Add( name, value, level ) );

            parametersProvider.FillScriptFormula( formula, (name, value, level) => fe.Add( name, value, level ) );

            parametersProvider.FillSpecialStringsParameters( ( name, value, level ) => fe.Add( name, value, level ) );

            parametersProvider.FillAdditionalParameters( ( name, value, level ) => fe.Add( name, value, level ) );
            try
            {
                // A missing "CalculateFormula" entry and a failed evaluation both end in
                // string.Empty. Callers therefore cannot tell either case from an empty result.
                if( fe.Evaluate().TryGetValue( "CalculateFormula", out string result ) )
                {
                    return result;
                }
            }
            catch( Exception ex )
            {
                NLog.LogManager.GetCurrentClassLogger().Error( ex, "Evaluating formulas" );
            }
            return string.Empty;
        }
    }
}
