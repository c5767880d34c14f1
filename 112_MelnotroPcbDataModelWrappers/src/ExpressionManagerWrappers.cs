using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BaseImplementation_intf;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    // .NET interfaces

    /// <summary>
    /// Provides methods for the Expression Manager.
    /// </summary>
    public class ExpressionManager : BaseWrapper
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExpressionManager()
            : base(/*dummy*/ false, false)
        {
            // This creates the native implementation. Unlike the engine, this constructor calls no
            // InitAfterCreation.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// The flags are ignored, and no native object is created.
        /// </summary>
        protected ExpressionManager(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This returns a wrapper without a native implementation.
        /// </summary>
        internal static ExpressionManager CreateDefault()
        {
            return new ExpressionManager(/*dummy*/ false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory to create a new native expression manager.
            implementation = NativeImplementationFactory.Instance.CreateExpressionManagerImplementation(IntPtr.Zero);
            // This back-link lets native code resolve back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Perform object collection by query similar to Object Inspector using Smart Edit dialog
        /// </summary>
        public void ShowSmartEdit(string specialString, int editedAtributeId, IPCB_BoardCollection boardCollection)
        {
            Implementation.ShowSmartEdit(specialString, editedAtributeId, boardCollection);
        }

        /// <summary>
        /// Shows the Expression Helper Dialog with a starting expression.
        /// Returns true if the user clicks the OK button.
        /// </summary>
        public bool ShowExpressionHelper(string expression, IPCB_Board board, out string resExpression)
        {
            // resExpression is always assigned by the out contract. Use it only when the call
            // returns true.
            return Implementation.ShowExpressionHelper(expression, board, out resExpression);
        }

        /// <summary>
        /// Shows the Expression Builder Dialog.
        /// Returns true if the user clicks the OK button.
        /// </summary>
        public bool ShowExpressionBuilder(IPCB_Board board, out string resExpression)
        {
            return Implementation.ShowExpressionBuilder(board, out resExpression);
        }

        /// <summary>
        /// Highlights the objects in the given board based on the expression and highlighting methods provided.
        /// </summary>
        public bool HighlightByExpression(string expression, IPCB_Board board, THighlightMethodSet highlightMethods)
        {
            return Implementation.HighlightByExpression(expression, board, highlightMethods);
        }

        /// <summary>
        /// Determines if the expression statement is valid.
        /// If the statement is invalid, the aErrLine, aErrChar parameters will be filled out and the function will return false.
        /// </summary>
        public bool IsExpressionValid(string aExpression, IPCB_Board aBoard, out int aErrLine, out int aErrChar, out string aErrMessage)
        {
            // The error outputs are meaningful only when the result is false.
            return Implementation.IsExpressionValid(aExpression, aBoard, out aErrLine, out aErrChar, out aErrMessage);
        }

        /// <summary>
        /// executes an expression to get the number of the objects this rule affecting.
        /// </summary>
        public bool ExecRuleExpression(string expression, IPCB_Board board, TRuleKind ruleKind, out int affectedObjects)
        {
            // affectedObjects is assigned either way. Rely on it only when the call returns true.
            return Implementation.ExecRuleExpression(expression, board, ruleKind, out affectedObjects);
        }


        // SWIG internal
        internal ExpressionManagerObj_intf.IExpressionManagerImplementation Implementation
        {
            // The cast fails when no implementation has been created.
            get { return (ExpressionManagerObj_intf.IExpressionManagerImplementation)implementation; }
        }
    }

    /// <summary>
    /// An assembly-level platform expression constants container for evaluating expressions outside pcb context. The constant values must be assigned in a client code prior to the expression evaluation. A single instance of the class is enough to evaluate several expressions.
    /// 
    /// Make sure that all the constants required for an expression evaluation are assigned before the evaluation; failure to do so might result in an exception in case of non-existing constants.
    /// </summary>
    public class PCBExpressionEvaluator : BaseWrapper
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PCBExpressionEvaluator()
            : base(/*dummy*/ false, false)
        {
            // This creates the native evaluator. Assign the constants it needs before calling
            // Evaluate.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// The flags are ignored, and no native object is created.
        /// </summary>
        protected PCBExpressionEvaluator(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This returns a wrapper without a native implementation.
        /// </summary>
        internal static PCBExpressionEvaluator CreateDefault()
        {
            return new PCBExpressionEvaluator(/*dummy*/ false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory to create a new native evaluator.
            implementation = NativeImplementationFactory.Instance.CreatePCBExpressionEvaluatorImplementation(IntPtr.Zero);
            // This back-link lets CreateEvaluator return this wrapper through GetManagedWrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Evaluates the expression.
        /// </summary>
        /// <returns>boolean value meaning expression result</returns>
        /// <remarks>this function causes two banners being written in the Messages, unless in silent mode</remarks>
        public bool Evaluate()
        {
            return Implementation.Evaluate();
        }


        // SWIG internal
        internal ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation Implementation
        {
            // The cast fails when no implementation has been created.
            get { return (ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation)implementation; }
        }
    }

    /// <summary>
    /// An object-model expression engine (PCB context) embodiment with a set of common connectivity-related synobj functions to test, with API to create and call arbitrary user scripts.
    /// 
    /// Arbitrary user scripts calls may be the same as the script functions pushed from the source text of an expression if the name matches.
    /// </summary>
    public class PCBExpressionEngine : BaseWrapper
    {
        /// <summary>
        /// Constructor using the default expression engine.
        /// </summary>
        public PCBExpressionEngine()
            : base(/*dummy*/ false, false)
        {
            // The implementation must exist before InitAfterCreation, which is called through
            // Implementation.
            InvokeCreateImplementation();
            // This form of initialization takes no board and no engine choice.
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Constructor allowing setting the expression evaluation engine.
        /// </summary>
        public PCBExpressionEngine(Primitive aBoard, bool useExpressionEngineX = false)
            : base(/*dummy*/ false, false)
        {
            // The implementation is created before InitAfterCreation.
            InvokeCreateImplementation();
            // A null board is forwarded as null, and useExpressionEngineX defaults to false.
            Implementation.InitAfterCreation(aBoard?.Implementation, useExpressionEngineX);
        }

        /// <summary>
        /// The flags are ignored, and no native object is created.
        /// </summary>
        protected PCBExpressionEngine(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This returns a wrapper without a native implementation.
        /// </summary>
        internal static PCBExpressionEngine CreateDefault()
        {
            return new PCBExpressionEngine(/*dummy*/ false, false);
        }

        private Primitive GetProperty_Board()
        {
            // This maps the native board back to its managed wrapper. It is private and is exposed
            // only through the Board property.
            return GetManagedWrapper<Primitive>(Implementation.GetProperty_Board());
        }

        private void SetProperty_Board(Primitive aValue)
        {
            // Assigning a null board forwards null to the native side.
            Implementation.SetProperty_Board(aValue?.Implementation);
        }

        private IntPtr GetProperty_OnError()
        {
            // This is a raw native pointer, passed through with no marshaling. It is exposed
            // through the OnError property.
            return Implementation.GetProperty_OnError();
        }

        private void SetProperty_OnError(IntPtr aValue)
        {
            // The pointer is stored on the native side as it is, and nothing on the managed side
            // keeps its target alive.
            Implementation.SetProperty_OnError(aValue);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory to create a new native engine.
            implementation = NativeImplementationFactory.Instance.CreatePCBExpressionEngineImplementation(IntPtr.Zero);
            // This back-link lets native code resolve back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Allows setting a primitive which is implicitly assigned to each collection query evaluated with RunQuery to exclude it from the result. Initially nothing is assigned.
        /// </summary>
        /// <remarks>A more sophisticated way of excluding specific primitives from a collection query is to extend source query text with <c>and (ObjectId is not GivenPrimitive)</c></remarks>
        public void AddUserConst(Primitive p)
        {
            // AddUserConst and RemoveUserConst work as a pair and should be called with the same
            // primitive.
            Implementation.AddUserConst(p?.Implementation);
        }

        /// <summary>
        /// Deassigns primitive previously assigned by AddUserConst.
        /// </summary>
        public void RemoveUserConst(Primitive p)
        {
            Implementation.RemoveUserConst(p?.Implementation);
        }

        /// <summary>
        /// Allows setting a primitive which is implicitly assigned to "PrimitiveToCheck" symbol for the purposes of online design rule checks during the interactive PCB editing process.
        /// </summary>
        /// <remarks>This is meant to be a destination for the check purposes of a specific routing element, which happens to be a barrel of a via to be placed or end of a trace to be routed. </remarks>
        public void SetPrimitiveToCheck(Primitive p)
        {
            Implementation.SetPrimitiveToCheck(p?.Implementation);
        }

        /// <summary>
        /// A legacy mechanism to mask potential infinite recursion.
        /// Controls getters of soldermask information returning false if true.
        /// </summary>
        public void SetOnTopSolderMaskRecursionTrap(bool value)
        {
            Implementation.SetOnTopSolderMaskRecursionTrap(value);
        }

        /// <summary>
        /// Syntax check of an expression.
        /// </summary>
        /// <returns>true if no errors found</returns>
        /// <remarks>Errors concerning missed symbols are not found at this stage, only internal expressions syntax diagnostics are considered. To check whether all symbols are defined one would have to perform an Evaluate attempt and catch an exception for a non-existing symbol.</remarks>
        public bool CheckSyntax(StringListContainer aExpression, ref int errLine, ref int errChar, ref string errMessage)
        {
            // The error values are ref rather than out, so the caller must initialize them. They
            // are filled in when the syntax check fails.
            return Implementation.CheckSyntax(aExpression?.Implementation, ref errLine, ref errChar, ref errMessage);
        }

        /// <summary>
        /// A simplified interface to add a user script dynamically.
        /// </summary>
        /// <remarks>Scripts added this way are assumed to have no parameters, being called without with empty parentheses from the expression source text and returning any.</remarks>
        public void AddScriptFunction(string name, string script)
        {
            // The script is registered under this name. CallFunction(name) runs it later.
            Implementation.AddScriptFunction(name, script);
        }

        /// <summary>
        /// User function (a script) call emulation.
        /// </summary>
        /// <returns>result code</returns>
        /// <remarks>This one may be used to call any user script no matter if it has ever been referenced from a DRC expression (brace, {{}}) or not. The expectation here is that the engine contains a script (according to function name) which has been added earlier somehow</remarks>
        public bool CallFunction(string name)
        {
            // The name must match a script that was added earlier, for example through
            // AddScriptFunction.
            return Implementation.CallFunction(name);
        }

        /// <summary>
        /// Collection expression evaluation.
        /// </summary>
        /// <returns>false if an exception was raised because of syntax errors in the expression or the expression evaluated false</returns>
        public bool RunQuery(string query, bool wholeLibrary, Container queryResult)
        {
            // A null container is forwarded as null. A false result can mean either a syntax error
            // or an expression that evaluated false.
            return Implementation.RunQuery(query, wholeLibrary, queryResult?.Implementation);
        }

        /// <summary>
        /// Collection expresson evaluation.
        /// </summary>
        /// <returns>true if the statement is found to be true for the checked primitive</returns>
        /// <remarks>This is aimed at providing a way of obtaining an Autopilot-like collection expression evaluation result for arbitrary target primitive.</remarks>
        public bool PrimitiveMatches(Primitive primitive)
        {
            return Implementation.PrimitiveMatches(primitive?.Implementation);
        }

        /// <summary>
        /// Instantiates a constant expression evaluator in the context of this expression engine, so that it may have use the same type of environment on evaluation.
        /// </summary>
        public PCBExpressionEvaluator CreateEvaluator(string aName, string aSource)
        {
            // The native evaluator is mapped back through its registered managed wrapper.
            return GetManagedWrapper<PCBExpressionEvaluator>(Implementation.CreateEvaluator(aName, aSource));
        }

        /// <summary>
        /// Zeroes FN_NFuncCalls and FN_NFuncTime for all functions.
        /// </summary>
        public void ResetUserFuncListCallsAndTime()
        {
            // This resets the counters that GetUserFuncNCalls and GetUserFuncTotalTime read.
            Implementation.ResetUserFuncListCallsAndTime();
        }

        /// <summary>
        /// Queries engine for the count of user functions statistics.
        /// </summary>
        /// <returns>count of functions</returns>
        public int GetUserFuncListCount()
        {
            // Valid indices for the GetUserFunc* methods run from 0 to this count - 1.
            return Implementation.GetUserFuncListCount();
        }

        /// <summary>
        /// Queries engine for function execution statistics.
        /// </summary>
        /// <returns>count of calls</returns>
        public int GetUserFuncNCalls(int i)
        {
            return Implementation.GetUserFuncNCalls(i);
        }

        /// <summary>
        /// Queries engine for function execution statistics.
        /// </summary>
        /// <returns>total time in milliseconds</returns>
        public long GetUserFuncTotalTime(int i)
        {
            // The native time value is cast explicitly to long.
            return (long) Implementation.GetUserFuncTotalTime(i);
        }

        /// <summary>
        /// Queries engine for function execution statistics.
        /// </summary>
        /// <returns>function name</returns>
        public string GetUserFuncName(int i)
        {
            return Implementation.GetUserFuncName(i);
        }

        /// <summary>
        /// Queries engine for function execution statistics.
        /// </summary>
        /// <returns>function description</returns>
        public string GetUserFuncDescription(int i)
        {
            return Implementation.GetUserFuncDescription(i);
        }

        /// <summary>
        /// Legacy interface to enable/disable profiling.
        /// </summary>
        public void DRCBegin()
        {
            // DRCBegin should be paired with DRCEnd.
            Implementation.DRCBegin();
        }

        /// <summary>
        /// Legacy interface to enable/disable profiling.
        /// </summary>
        public void DRCEnd()
        {
            Implementation.DRCEnd();
        }



        // .NET specific indexed properties.

        /// <summary>
        /// Gets/Sets Board.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>GetProperty_Board</c> and <c>SetProperty_Board</c></remarks>
        public Primitive Board { get => GetProperty_Board(); set => SetProperty_Board(value); }

        /// <summary>
        /// Can be used to redirect messages from exceptions in an expression evaluation.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>GetProperty_OnError</c> and <c>SetProperty_OnError</c></remarks>
        public IntPtr OnError { get => GetProperty_OnError(); set => SetProperty_OnError(value); }


        // SWIG internal
        internal ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation Implementation
        {
            // The cast fails when no implementation has been created.
            get { return (ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation)implementation; }
        }
    }
}
