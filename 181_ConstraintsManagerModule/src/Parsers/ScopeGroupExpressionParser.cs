/*
 * Converts between scope filter expressions such as InNet('A') And ExistsOnLayer('Top') and parsed
 * results. ParseScopeExpression trims whitespace around quoted arguments, wraps the text in
 * parentheses, lowercases it, splits it into function, operator and parenthesis tokens, and
 * reorders them with an operator stack. It then checks which And/Or combinations are allowed and
 * pulls the quoted names back out of the un-lowercased text with per-function regexes. Function
 * names become scope groups (net, pair, signal, component, polygon, room kinds) or scope parts
 * (pad, layer, footprint and similar); each group yields one result carrying every part, the
 * static lookup tables are filled on the first parse, and any failure returns an Undefined result.
 * The Build methods go the other way, composing expression text from scope and layer data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Parsers
{
    internal sealed class ScopeGroupExpressionParser
    {
        /// <summary>
        /// Name of the result that ParseScopeExpression returns when an expression cannot be turned
        /// into a scope group.
        /// </summary>
        public const string UnknownScopeName = "Undefined";
        public const string PredefinedMiddleLayerName = "Mid";
        public const string PredefinedOutsideLayerName = "Outside";
        /// <summary>
        /// Parsed and built as the whole-design scope; ParseScopeExpression compares it to the
        /// input ignoring case.
        /// </summary>
        public const string PredefinedExpressionAll = "All";
        public const string PredefinedExpressionAllNets = "All Nets";
        public const string PredefinedExpressionSelf = "Same";
        public const string PredefinedExpressionNotSelf = "Not Same";

        public const string OnBottomLayerExpression = "OnBottomLayer";
        public const string OnMidLayerExpression = "OnMid";
        public const string OnOutsideLayerExpression = "OnOutside";
        public const string OnTopLayerExpression = "OnTopLayer";

        /// <summary>
        /// Characters allowed inside a quoted name when GetScopeParts extracts it; the single quote
        /// is not among them, so a name ends at the first quote.
        /// </summary>
        private const string NamePattern = @"[a-zA-Z\d\s\(\)\:\~\[\]\{\}\,\^\$\|\?\*\+\.\<\>\-\=\/\@\#\%\!_]+";
        private const string SimpleScopePattern = @"\s*<ScopeName>\(\'(<NamePattern>)\'\)\s*";

        /// <summary>
        /// Returned for empty input or "All"; the same array instance is handed out on every such
        /// call, so callers share it.
        /// </summary>
        private static readonly ScopeParsingResult[] AllScopeResult =
        {
            new(new ScopeParsingPart(PredefinedExpressionAll, ScopeParsingType.All))
        };

        /// <summary>
        /// Returned when nothing parses into a scope group or any step throws; like AllScopeResult
        /// it is one shared array.
        /// </summary>
        private static readonly ScopeParsingResult[] CustomScopeResult =
        {
            new(new ScopeParsingPart(UnknownScopeName, ScopeParsingType.Unknown))
        };

        /// <summary>
        /// Wrapped around every expression before tokenizing.
        /// </summary>
        private const string StartOfExpression = "(";
        private const string EndOfExpression = ")";

        private const string AndExpression = "And";
        private const string OrExpression = "Or";

        public const string InNetExpression = "InNet";
        public const string IsPadExpression = "IsPad";
        public const string InNetClassExpression = "InNetClass";
        public const string InDiffPairExpression = "InDifferentialPair";
        public const string InDiffPairClassExpression = "InDifferentialPairClass";
        public const string InxSignalExpression = "InxSignal";
        public const string InxSignalClassExpression = "InxSignalClass";
        public const string InPadExpression = "HasPad";
        public const string InPadClassExpression = "InPadClass";
        public const string InComponentExpression = "InComponent";
        public const string InComponentClassExpression = "InComponentClass";
        public const string IsPolygonExpression = "IsNamedPolygon";
        public const string InPolygonExpression = "InNamedPolygon";
        public const string InPolygonClassExpression = "InPolygonClass";
        public const string InLayerClassExpression = "InLayerClass";
        public const string InxNetExpression = "InxNet";
        public const string InxNetClassExpression = "InxNetClass";
        public const string WithinRoomExpression = "WithinRoom";
        public const string InDrillLayerPairExpression = "InDrillLayerPair";
        public const string HasFootprintExpression = "HasFootprint";
        public const string OnLayerExpression = "OnLayer";
        public const string ExistsOnLayerExpression = "ExistsOnLayer";

        /// <summary>
        /// Markers prefixed to lexer output: "~" stands for skipped whitespace, "$" for parentheses
        /// and And/Or, "@" for registered functions; the code tests only the first character of a
        /// token against them.
        /// </summary>
        public const string EmptyItemMaker = "~";
        public const string OperatorMarker = "$";
        public const string FunctionMarker = "@";

        /// <summary>
        /// Internal token forms of the grouping parentheses and the two logical operators produced
        /// by the lexer.
        /// </summary>
        private const string LeftParent = "$(";
        private const string RightParent = "$)";
        private const string And = "$And";
        private const string Or = "$Or";

        /// <summary>
        /// First lookup the lexer tries; only a literal '(' or ')' maps here.
        /// </summary>
        private static readonly Dictionary<string, string> SupportedOperators =
            new() { { StartOfExpression, LeftParent }, { EndOfExpression, RightParent } };

        private static readonly Dictionary<string, string> SupportedFunctions =
            new(StringComparer.OrdinalIgnoreCase) { { AndExpression, And }, { OrExpression, Or } };

        /// <summary>
        /// Keyed by the "@"-prefixed function; functions here each produce their own
        /// ScopeParsingResult group.
        /// </summary>
        private static readonly Dictionary<string, ScopeParsingType> ScopeGroupOperandTypes = new();
        /// <summary>
        /// Same keying for functions that become ScopeParts attached to every group, including the
        /// four system layer functions.
        /// </summary>
        private static readonly Dictionary<string, ScopeParsingType> ScopePartOperandTypes = new();
        /// <summary>
        /// Scope type to the plain function names that GetScopeParts turns into name-extracting
        /// regexes; Polygon and Layer have two names each, system functions none.
        /// </summary>
        private static readonly Dictionary<ScopeParsingType, List<string>> TypeToExpression = new();
        /// <summary>
        /// "@"-prefixed key to plain name for the argument-less layer functions OnTopLayer, OnMid,
        /// OnOutside and OnBottomLayer.
        /// </summary>
        private static readonly Dictionary<string, string> SystemFunc = new();

        /// <summary>
        /// Set once InitializeMapping has filled the tables; registering again would throw on the
        /// duplicate dictionary keys.
        /// </summary>
        private static bool isInitialized;

        /// <summary>
        /// Expands each scope type to the parsing types that can represent it, the object kind
        /// followed by its class kind, so Net gives Net and NetClass; Room adds only Room, other
        /// scope types add nothing, and the capacity assumes two per input.
        /// </summary>
        public static IReadOnlyList<ScopeParsingType> GetParsingPartTypes(
            IReadOnlyList<ScopeType> scopeTypes)
        {
            var result = new List<ScopeParsingType>(scopeTypes.Count * 2);

            foreach (var type in scopeTypes)
                switch (type)
                {
                    case ScopeType.Net:
                        result.Add(ScopeParsingType.Net);
                        result.Add(ScopeParsingType.NetClass);
                        break;
                    case ScopeType.DifferentialPair:
                        result.Add(ScopeParsingType.DiffPair);
                        result.Add(ScopeParsingType.DiffPairClass);
                        break;
                    case ScopeType.xNet:
                        result.Add(ScopeParsingType.xNet);
                        result.Add(ScopeParsingType.xNetClass);
                        break;
                    case ScopeType.Xsignal:
                        result.Add(ScopeParsingType.Xsignal);
                        result.Add(ScopeParsingType.XsignalClass);
                        break;
                    case ScopeType.Room:
                        result.Add(ScopeParsingType.Room);
                        break;
                }

            return result;
        }

        /// <summary>
        /// Called at the start of every ParseScopeExpression; the flag makes every call after the
        /// first return at once.
        /// </summary>
        private static void InitializeMapping()
        {
            if (isInitialized)
                return;

            // Registered as scope groups: each of these functions produces its own result.
            RegisterExpression(InNetExpression, ScopeParsingType.Net, true);
            RegisterExpression(InNetClassExpression, ScopeParsingType.NetClass, true);
            RegisterExpression(InDiffPairExpression, ScopeParsingType.DiffPair, true);
            RegisterExpression(InDiffPairClassExpression, ScopeParsingType.DiffPairClass, true);
            RegisterExpression(InxSignalExpression, ScopeParsingType.Xsignal, true);
            RegisterExpression(InxSignalClassExpression, ScopeParsingType.XsignalClass, true);
            RegisterExpression(InxNetExpression, ScopeParsingType.xNet, true);
            RegisterExpression(InxNetClassExpression, ScopeParsingType.xNetClass, true);
            RegisterExpression(InComponentExpression, ScopeParsingType.Component, true);
            RegisterExpression(InComponentClassExpression, ScopeParsingType.ComponentClass, true);
            RegisterExpression(IsPolygonExpression, ScopeParsingType.Polygon, true);
            RegisterExpression(InPolygonExpression, ScopeParsingType.Polygon, true);
            RegisterExpression(InPolygonClassExpression, ScopeParsingType.PolygonClass, true);
            RegisterExpression(WithinRoomExpression, ScopeParsingType.Room, true);

            // Registered as scope parts, which are attached to every group rather than forming
            // one.
            RegisterExpression(InPadExpression, ScopeParsingType.Pad);
            RegisterExpression(InPadClassExpression, ScopeParsingType.PadClass);
            RegisterExpression(InDrillLayerPairExpression, ScopeParsingType.DrillPair);
            RegisterExpression(HasFootprintExpression, ScopeParsingType.Footprint);
            RegisterExpression(OnLayerExpression, ScopeParsingType.Layer);
            RegisterExpression(ExistsOnLayerExpression, ScopeParsingType.Layer);
            RegisterExpression(InLayerClassExpression, ScopeParsingType.LayerClass);
            // System layer functions take no quoted argument; FormatString appends "()" to them
            // and GetScopeParts records them by their "@" key.
            RegisterExpression(OnBottomLayerExpression, ScopeParsingType.Layer, false, true);
            RegisterExpression(OnMidLayerExpression, ScopeParsingType.Layer, false, true);
            RegisterExpression(OnOutsideLayerExpression, ScopeParsingType.Layer, false, true);
            RegisterExpression(OnTopLayerExpression, ScopeParsingType.Layer, false, true);

            isInitialized = true;
        }

        private static void RegisterExpression(
            string expression, ScopeParsingType scopeType, bool isScopeGroup = false, bool isSystem = false)
        {
            var key = FunctionMarker + expression;

            if (!isSystem)
            {
                // Polygon and Layer register more than one name, so the list is created only for
                // the first name of a type.
                if (!TypeToExpression.TryGetValue(scopeType, out _))
                    TypeToExpression.Add(scopeType, new List<string>());

                TypeToExpression[scopeType].Add(expression);
            }
            else
            {
                SystemFunc.Add(key, expression);
            }

            SupportedFunctions.Add(expression, key);

            if (isScopeGroup)
                ScopeGroupOperandTypes.Add(key, scopeType);
            else
                ScopePartOperandTypes.Add(key, scopeType);
        }

        /// <summary>
        /// Prepares text for the lexer: appends "()" after each system function name, rejects
        /// unbalanced parentheses and lowercases every character. Example: "(InNet('A') And OnMid)"
        /// becomes "(innet('a') and onmid())". The count includes parentheses inside quoted names
        /// and may go negative midway; only the final total is checked.
        /// </summary>
        private static string FormatString(string expression)
        {
            if (string.IsNullOrEmpty(expression))
                throw new FormatException("Expression is null or empty");

            // The replacement ignores case and matches anywhere in the text, including inside
            // quoted names.
            foreach (var value in SystemFunc.Values)
                expression = Regex.Replace(expression, Regex.Escape(value), value + "()", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

            var builder = new StringBuilder();
            var parenthesisCounter = 0;
            for (var index = 0; index < expression.Length; index++)
            {
                var c = expression[index];
                if (c == '(')
                    parenthesisCounter++;
                else if (c == ')') parenthesisCounter--;
                builder.Append(char.IsUpper(c) ? char.ToLower(c) : c);
            }

            if (parenthesisCounter != 0)
                throw new FormatException("Number of left and right parenthesis is not equal");

            return builder.ToString();
        }

        /// <summary>
        /// True when token binds no tighter than p, telling SyntaxAnalysisInfixNotation to pop p to
        /// the output before pushing token.
        /// </summary>
        private static bool Priority(string token, string p)
        {
            return GetPriority(token) <= GetPriority(p);
        }

        /// <summary>
        /// Open parenthesis 0, functions 2, And/Or 4; with the &lt;= test in Priority an incoming
        /// And/Or pops only an And/Or sitting directly on the stack top, since 4 &lt;= 2 and 4
        /// &lt;= 0 are false. Any other token throws.
        /// </summary>
        private static int GetPriority(string token)
        {
            switch (token)
            {
                case LeftParent:
                    return 0;
                case And:
                case Or:
                    return 4;

                default:
                    if (ScopeGroupOperandTypes.TryGetValue(token, out ScopeParsingType fromValue) ||
                        ScopePartOperandTypes.TryGetValue(token, out fromValue))
                        return 2;
                    else
                        throw new FormatException("Unknown operator");
            }
        }

        private class Token
        {
            public Token(string expression)
            {
                Expression = expression;
            }

            public string Expression { get; }
            public bool IsOperator => this is OperatorToken;
            public bool IsOperand => this is OperandToken;
        }

        private class OperatorToken : Token
        {
            public OperatorToken(OperationType operationType, string expression) : base(expression)
            {
                Operation = operationType;
            }

            public OperationType Operation { get; }
        }

        /// <summary>
        /// A function occurrence; IsScopeGroup comes from which operand map holds its key, and
        /// InGroup is set when its closing parenthesis popped more than one operand together.
        /// </summary>
        private class OperandToken : Token
        {
            public OperandToken(ScopeParsingType scopeType, string expression, bool isScopeGroup) : base(expression)
            {
                ScopeType = scopeType;
                IsScopeGroup = isScopeGroup;
            }

            public ScopeParsingType ScopeType { get; }
            public bool IsScopeGroup { get; }
            public bool InGroup { get; set; }
        }

        private static void SyntaxAnalysisInfixNotation(
            string token,
            List<Token> rpnResult,
            Stack<string> stack)
        {
            if (token[0] == EmptyItemMaker[0])
                return;

            // 10 and @//IsNamed("A") =>  @//IsNamed("A") 10 and
            if (token[0] == FunctionMarker[0])
            {
                stack.Push(token);
                return;
            }

            //10 and (...) => 10 (...) and
            if (token == LeftParent)
            {
                stack.Push(token);
                return;
            }

            if (token == RightParent)
            {
                string stackF;
                var operandTokens = new List<OperandToken>();
                // Stack.Pop throws InvalidOperationException if no "$(" remains;
                // ParseScopeExpression catches it.
                while ((stackF = stack.Pop()) != LeftParent)
                {
                    var check = GetTokenByExpression(stackF);
                    rpnResult.Add(check);
                    if (check is OperandToken operandToken)
                        operandTokens.Add(operandToken);
                }

                // A lone operand inside parentheses keeps InGroup false, which
                // AnalyzeExpressionSequence treats differently before an Or.
                if (operandTokens.Count > 1)
                    foreach (var operandToken in operandTokens)
                        operandToken.InGroup = true;

                // A function left directly beneath the closed group is emitted right after the
                // group's contents.
                if (stack.Count > 0 && stack.Peek()[0] == FunctionMarker[0])
                {
                    rpnResult.Add(GetTokenByExpression(stack.Pop()));
                    return;
                }

                return;
            }

            // Only And/Or tokens reach this point.
            while ((stack.Count > 0) && Priority(token, stack.Peek()))
                rpnResult.Add(GetTokenByExpression(stack.Pop()));

            stack.Push(token);
        }

        /// <summary>
        /// Anything other than "$And" (ignoring case) is treated as Or.
        /// </summary>
        private static OperationType GetOperationByStringToken(string token)
        {
            return string.Equals(token, And, StringComparison.InvariantCultureIgnoreCase)
                ? OperationType.And
                : OperationType.Or;
        }

        /// <summary>
        /// Looks in the group map first; a key in neither map throws KeyNotFoundException.
        /// </summary>
        private static ScopeParsingType GetScopeTypeByStringToken(string token)
        {
            return ScopeGroupOperandTypes.TryGetValue(token, out var type) ? type : ScopePartOperandTypes[token];
        }

        /// <summary>
        /// Turns a stack string back into a token: "$"-prefixed text is an operator, anything else
        /// an operand whose group flag comes from ScopeGroupOperandTypes.
        /// </summary>
        private static Token GetTokenByExpression(string expression)
        {
            return expression[0] == OperatorMarker[0]
                ? new OperatorToken(GetOperationByStringToken(expression), expression)
                : new OperandToken(GetScopeTypeByStringToken(expression), expression,
                    ScopeGroupOperandTypes.ContainsKey(expression));
        }

        /// <summary>
        /// Reads one token starting at pos and advances pos past it. Parentheses become "$(" or
        /// "$)", a letter run naming And/Or becomes "$And"/"$Or", a letter run naming a function
        /// becomes its "@" key with its argument skipped, and one whitespace character becomes "~".
        /// Unknown words or other characters throw FormatException.
        /// </summary>
        private static string LexicalAnalysisInfixNotation(string expression, ref int pos)
        {
            var sb = new StringBuilder();
            sb.Append(expression[pos]);
            if (SupportedOperators.TryGetValue(sb.ToString(), out var result))
            {
                ++pos;
                return result;
            }

            // The letter run stops at the first non-letter, so in "innet('a')" it reads "innet"
            // and leaves pos on '('.
            if (char.IsLetter(sb[0]) || SupportedFunctions.TryGetValue(sb.ToString(), out var _))
            {
                while (++pos < expression.Length && char.IsLetter(expression[pos]))
                    sb.Append(expression[pos]);

                var tokenName = sb.ToString();
                if (SupportedFunctions.ContainsKey(tokenName))
                {
                    if (string.Equals(tokenName, AndExpression, StringComparison.InvariantCultureIgnoreCase) ||
                        string.Equals(tokenName, OrExpression, StringComparison.CurrentCultureIgnoreCase))
                        return SupportedFunctions[tokenName];

                    // The argument is not returned; GetScopeParts later recovers names from the
                    // text that was not lowercased.
                    var builder = new StringBuilder(SupportedFunctions[tokenName]);

                    // Skips the argument: for "innet('a')" pos moves until it finds "')" and lands
                    // just after it; for a system function such as "onmid()" it stops after the
                    // empty "()". If neither is found, the rest of the input is consumed.
                    while (pos < expression.Length)
                    {
                        if (expression[pos] == '\'' && pos + 1 < expression.Length && expression[pos + 1] == EndOfExpression[0])
                        {
                            pos += 2;
                            break;
                        }

                        if (SystemFunc.ContainsKey(SupportedFunctions[tokenName]) && pos > 0 && expression[pos - 1] == '(' &&
                            pos < expression.Length &&
                            expression[pos] == ')')
                        {
                            pos++;
                            break;
                        }

                        pos++;
                    }

                    return builder.ToString();
                }

                throw new FormatException("Unknown token");
            }

            // Each whitespace character yields its own "~" token, which
            // SyntaxAnalysisInfixNotation ignores.
            if (char.IsWhiteSpace(sb[0]))
            {
                ++pos;
                return EmptyItemMaker;
            }

            throw new FormatException("Unknown token in expression");
        }

        /// <summary>
        /// Runs the lexer and stack processing over the whole formatted string, then flushes what
        /// remains. Because ParseScopeExpression wraps the text in parentheses, the final "$)"
        /// normally empties the stack; leftover "$" entries become operators, and a leftover
        /// function throws.
        /// </summary>
        private static List<Token> ConvertToTokenSequenceByPriority(string expression)
        {
            var i = 0;

            var rpnResult = new List<Token>();
            var stack = new Stack<string>();

            while (i < expression.Length)
            {
                var token = LexicalAnalysisInfixNotation(expression, ref i);
                SyntaxAnalysisInfixNotation(token, rpnResult, stack);
            }

            while (stack.Count > 0)
            {
                if (stack.Peek()[0] == OperatorMarker[0])
                {
                    var op = stack.Pop();
                    rpnResult.Add(new OperatorToken(GetOperationByStringToken(op), op));
                }
                else throw new FormatException("Format exception, there is function without parenthesis");
            }

            return rpnResult;
        }

        /// <summary>
        /// Pairs each operand token with a name taken from expression. For a token of type T it
        /// tries each function name registered for T as a regex like \s*InNet\s*\('(name)'\)\s*,
        /// takes the first match and removes the matched text, so the next token of that type finds
        /// the next occurrence: for "InNet('A') Or InNet('B')" the two tokens get A, then B.
        /// Unmatched system functions become special Layer parts; anything else unmatched throws.
        /// </summary>
        private static IEnumerable<ScopeParsingPart> GetScopeParts(OperandToken[] scopePartsTokens, string expression)
        {
            var scopeParts = new List<ScopeParsingPart>();

            foreach (var scopePartsToken in scopePartsTokens)
            {
                var found = false;

                // OnMid, OnTopLayer and OnBottomLayer have no quoted argument, so the regex search
                // is skipped and they fall through to the system-function branch.
                if (scopePartsToken.Expression != $"{FunctionMarker}{OnMidLayerExpression}" && scopePartsToken.Expression != $"{FunctionMarker}{OnTopLayerExpression}" && scopePartsToken.Expression != $"{FunctionMarker}{OnBottomLayerExpression}")
                {
                    foreach (var predicateName in TypeToExpression[scopePartsToken.ScopeType])
                    {
                        var regex =
                            new Regex(
                                $@"\s*{predicateName}\s*\(\'({NamePattern})\'\)\s*",
                                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                        var result = regex.Match(expression);
                        if (result.Success && result.Groups.Count > 1)
                        {
                            var name = result.Groups[1].Value;
                            // Names beginning or ending with * are rejected with FormatException.
                            if (name.StartsWith("*") || name.EndsWith("*"))
                                throw new FormatException("Expression does not supported");

                            expression = expression.Remove(result.Index, result.Length);
                            scopeParts.Add(new ScopeParsingPart(name, scopePartsToken.ScopeType));
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                    if (SystemFunc.ContainsKey(scopePartsToken.Expression))
                        scopeParts.Add(new ScopeParsingPart(scopePartsToken.Expression, ScopeParsingType.Layer) { IsSpecialFunc = true});
                    else
                        throw new FormatException("Expression does not supported");
            }

            return scopeParts;
        }

        /// <summary>
        /// Rejects certain And/Or combinations by walking the sequence while remembering the last
        /// operand and last operator; the first operand and first operator seen are only recorded,
        /// skipping the checks. Rejected are an Or after an ungrouped scope-part operand, a group
        /// operand after a scope part when the last operator was Or, and a group operand after
        /// another group when the last operator was And. Example: "InNet('A') And InNet('B')"
        /// yields InNet, And, InNet and fails the last rule.
        /// </summary>
        private static void AnalyzeExpressionSequence(List<Token> sequence)
        {
            OperandToken prevOperand = null;
            OperatorToken prevOperator = null;

            foreach (var element in sequence)
            {
                if (prevOperand == null && element is OperandToken operandToken)
                {
                    prevOperand = operandToken;
                    continue;
                }

                if (prevOperator == null && element is OperatorToken operatorToken)
                {
                    prevOperator = operatorToken;
                    continue;
                }

                if (prevOperand is { IsScopeGroup: false} && element is OperatorToken operatorToken1 && operatorToken1.Operation == OperationType.Or && !prevOperand.InGroup)
                    throw new FormatException("Expression does not supported");

                if (prevOperand is { IsScopeGroup: false} && prevOperator?.Operation == OperationType.Or && element is OperandToken { IsScopeGroup: true})
                    throw new FormatException("Expression does not supported");

                if (prevOperand is { IsScopeGroup: true} && prevOperator != null && element is OperandToken { IsScopeGroup: true} && prevOperator.Operation == OperationType.And)
                    throw new FormatException("Expression does not supported");

                if (element is OperatorToken currentOperator) prevOperator = currentOperator;
                else prevOperand = (OperandToken)element;
            }
        }

        /// <summary>
        /// Returns one result per scope-group function, each carrying all scope-part functions.
        /// "InNet('A') And ExistsOnLayer('Top')" gives one Net group named A with a Layer part
        /// named Top, and "InNet('A') Or InNet('B')" gives two Net groups, A and B, with no parts.
        /// Null, empty or "All" in any case give the All result; input with no group function, or
        /// any exception while parsing, gives the Undefined result.
        /// </summary>
        public ScopeParsingResult[] ParseScopeExpression(string originalExpression)
        {
            InitializeMapping();

            if (string.IsNullOrEmpty(originalExpression))
                return AllScopeResult;

            if (originalExpression.Equals(PredefinedExpressionAll, StringComparison.CurrentCultureIgnoreCase))
                return AllScopeResult;

            // Whitespace next to the quotes and parentheses of an argument is removed first, so
            // the lexer's "')" check and the extraction regexes see adjacent characters.
            var preFormatString = PreFormatExpression(originalExpression);
            // The outer parentheses make the final "$)" flush the operator stack and mark the
            // top-level operands InGroup when there are two or more.
            var expression = StartOfExpression + preFormatString + EndOfExpression;

            try
            {
                var tokenSequence = ConvertToTokenSequenceByPriority(FormatString(expression));
                AnalyzeExpressionSequence(tokenSequence);

                var scopeGroupTokens =
                    tokenSequence.OfType<OperandToken>().Where(x => x.IsScopeGroup).ToArray();
                var scopePartsTokens =
                    tokenSequence.OfType<OperandToken>().Where(x => !x.IsScopeGroup).ToArray();
                if (scopeGroupTokens.Length == 0)
                    return CustomScopeResult;

                var result = new List<ScopeParsingResult>(scopeGroupTokens.Length);

                var scopeParts = new List<ScopeParsingPart>();
                // Parts are extracted from the pre-formatted text, not the lowercased copy, so
                // names keep their original case.
                scopeParts.AddRange(GetScopeParts(scopePartsTokens, preFormatString));

                foreach (var scopeGroup in GetScopeParts(scopeGroupTokens, preFormatString))
                {
                    var value = new ScopeParsingResult(scopeGroup);

                    // Every result receives the same part objects, so a change to one part shows
                    // through all results.
                    foreach (var part in scopeParts) value.ScopeParts.Add(part);

                    result.Add(value);
                }

                return result.ToArray();
            }
            catch
            {
                // Every exception ends here, including FormatException from the checks above and
                // failed dictionary lookups.
                return CustomScopeResult;
            }
        }

        /// <summary>
        /// Applies four replacements in order: "( '" to "('", "' )" to "')", then whitespace before
        /// "('" and after "')" is removed. Example: "InNet ( 'A' ) And X" becomes "InNet('A')And
        /// X".
        /// </summary>
        private static string PreFormatExpression(string originalExpression)
        {
            return Regex.Replace(Regex.Replace(
                Regex.Replace(Regex.Replace(originalExpression, @"\(\s+\'", "('"), @"\'\s+\)", "')"), @"\s+\('",
                "('"), @"'\)\s+", "')");
        }

        /// <summary>
        /// Writes the function form of one scope, choosing the class function when IsClass is set:
        /// a Net class named Power gives "InNetClass('Power')". Room uses WithinRoom either way; a
        /// null scope or any other scope type gives "All".
        /// </summary>
        public string BuildScopeExpression(IScopeData scope)
        {
           if (scope == null)
               return PredefinedExpressionAll;

            switch (scope.ScopeType)
            {
            case ScopeType.Net:
                    return GetExpressionFromScope(InNetClassExpression, InNetExpression, scope.Name, scope.IsClass);
                case ScopeType.DifferentialPair:
                    return GetExpressionFromScope(InDiffPairClassExpression, InDiffPairExpression, scope.Name, scope.IsClass);
                case ScopeType.xNet:
                    return GetExpressionFromScope(InxNetClassExpression, InxNetExpression, scope.Name, scope.IsClass);
                case ScopeType.Xsignal:
                    return GetExpressionFromScope(InxSignalClassExpression, InxSignalExpression, scope.Name, scope.IsClass);
                case ScopeType.Room:
                    return GetExpressionFromScope(WithinRoomExpression, WithinRoomExpression, scope.Name, scope.IsClass);
                default:
                    return PredefinedExpressionAll;
            }
        }
        /// <summary>
        /// Joins a scope expression and a layer condition with " And ", dropping whichever is
        /// empty: "InNet('A')" with a layer of another type whose LayerNameRaw is Top gives
        /// "InNet('A') And ExistsOnLayer('Top')"; both empty give "". layer must not be null, since
        /// BuildLayerExpression reads its LayerType.
        /// </summary>
        public string BuildScopeAndLayerExpression(string scopeExpression, ILayerData layer, ILayerData topLayer,
            ILayerData bottomLayer)
        {
            var layerExpression = BuildLayerExpression(layer, topLayer, bottomLayer);

            if (string.IsNullOrEmpty(scopeExpression))
            {
                if (!string.IsNullOrEmpty(layerExpression))
                    return layerExpression;

                return string.Empty;
            }

            if (!string.IsNullOrEmpty(layerExpression))
                return $"{scopeExpression} {AndExpression} {layerExpression}";

            return scopeExpression;
        }

        /// <summary>
        /// AnyLayer gives no condition and Mid gives the argument-less OnMid. Outside gives
        /// OnOutside, or "(X Or Y)" when both top and bottom layers are given, with each side built
        /// by this method without top or bottom. Any other type names the layer through
        /// ExistsOnLayer.
        /// </summary>
        private string BuildLayerExpression(
            ILayerData layer,
            ILayerData topLayer = null,
            ILayerData bottomLayer = null)
        {
            switch (layer.LayerType)
            {
                case LayerType.AnyLayer:
            return string.Empty;
            case LayerType.Mid:
            return OnMidLayerExpression;
            case LayerType.Outside:
                {
                    if (topLayer == null || bottomLayer == null)
                        return OnOutsideLayerExpression;

                    return
                        $"({BuildLayerExpression(topLayer)} {OrExpression} {BuildLayerExpression(bottomLayer)})";
                }
            }

            return $"{ExistsOnLayerExpression}('{layer.LayerNameRaw}')";
        }

        /// <summary>
        /// The name goes between the quotes unchanged, after the class or object function name.
        /// </summary>
        public string GetExpressionFromScope(
            string classExpression,
            string objectExpression,
            string name,
            bool isClass)
        {
            return isClass ? classExpression + "('" + name + "')" : objectExpression + "('" + name + "')";
        }
        }

}
