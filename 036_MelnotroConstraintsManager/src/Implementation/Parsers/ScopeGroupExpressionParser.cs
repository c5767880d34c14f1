/*
 * Converts between scope expressions and ScopeParsingResult arrays, and builds that text back from
 * constraint and rule scope data. An expression is made of filter functions such as InNet('GND'),
 * joined by And, Or and parentheses. Parsing tidies whitespace around quoted arguments, wraps the
 * text in parentheses and lowercases it. It then splits the text into marker-prefixed tokens,
 * orders them with an operator stack and checks how scope-group and scope-part operands are
 * combined. Each scope-group function becomes one result carrying every scope part, with argument
 * names read by regex from the un-lowercased text. The static lookup tables are filled once by
 * InitializeMapping, which parsing and GetExpressionByScopeParsingPart call first; IsSubScope and
 * the builders that use it only read the tables.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
// ReSharper disable SuggestBaseTypeForParameter

namespace Melnotro.ConstraintsManager.Implementation.Parsers
{
    /// <summary>
    /// Функции фильтров(!!! Регистр букв не важен):
    ///  -       HasPad(PAD NAME)
    ///  -       InPadClass(PAD CLASS)
    /// 
    ///  - InNet(NET NAME)
    ///  - InNetClass(NET CLASS NAME)
    ///  - InDifferentialPair(DIFFERENTIAL PAIR NAME)
    ///  - InDifferentialPairClass(DIFFERENTIAL CLASS)
    ///  - InxSignal(InxSignalName)
    ///  - InxSignalClass(СlassInxSignalName)
    /// 
    ///  -       IsNamedPolygon (‘Plane1’)
    ///  -       InPolygonClass(POLYGON CLASS NAME)
    ///  -       InNamedPolygon(‘Plane1’)
    ///   
    ///  -       HasFootprint(LIB REF)
    ///  -       InLayerClass(LAYERCLASSNAME)
    ///  -       WithinRoom(‘RoomName’)
    ///  -       InDrillLayerPair(DRILL LAYER PAIR)
    ///  -       InComponent(COMPONENT REFDES)
    ///  -       InComponentClass(COMPONENT CLASS)
    /// 
    ///  -       OnLayer(‘BOTTOM’) OnLayer(‘MID2’) OnLayer(«TOP») - логические имена слоев.
    ///  -       OnTopLayer, OnBottomLayer, OnMid, OnOutside
    /// 
    /// -        оперторы И ИЛИ
    /// -        скобки
    /// 
    /// Имена, начинающиеся или заканчивающиеся символом '*', не поддерживаются.
    /// </summary>
    public class ScopeGroupExpressionParser 
    {
        #region Names
        /// <summary>
        /// Characters allowed in a quoted argument: letters, digits, whitespace and punctuation
        /// including parentheses but not the apostrophe, so a greedy match cannot run past the
        /// argument's closing quote.
        /// </summary>
        private const string NamePattern = @"[a-zA-Z\d\s\(\)\:\~\[\]\{\}\,\^\$\|\?\*\+\.\<\>\-\=\/\@\#\%\!_]+";
        private const string SimpleScopePattern = @"\s*<ScopeName>\(\'(<NamePattern>)\'\)\s*";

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

        // SpecialExp
        public const string IsPolygonExpression = "IsNamedPolygon";

        public const string InPolygonExpression = "InNamedPolygon";
        public const string InPolygonClassExpression = "InPolygonClass";
        public const string InLayerClassExpression = "InLayerClass";
        public const string WithinRoomExpression = "WithinRoom";
        public const string InDrillLayerPairExpression = "InDrillLayerPair";
        public const string HasFootprintExpression = "HasFootprint";
        public const string OnLayerExpression = "OnLayer";

        /// <summary>
        /// Wrapped around the whole expression so that the last closing parenthesis pops everything
        /// pushed above the outer opening one.
        /// </summary>
        private const string StartOfExpression = "(";
        private const string EndOfExpression = ")";
        private const string AndExpression = "And";
        private const string OrExpression = "Or";

        /// <summary>
        /// First characters that classify lexer output: ~ for a skipped whitespace character, $ for
        /// parentheses and And/Or, @ for filter functions; the syntax stage and
        /// GetTokenByExpression branch on this single character.
        /// </summary>
        public const string EmptyItemMaker = "~";
        public const string OperatorMarker = "$";
        public const string FunctionMarker = "@";

        /// <summary>
        /// Token strings for parentheses and logical operators; being $-prefixed, they pass the
        /// leftover-stack check in ConvertToTokenSequenceByPriority.
        /// </summary>
        private const string LeftParent = "$(";
        private const string RightParent = "$)";
        private const string And = "$And";
        private const string Or = "$Or";
        #endregion

        /// <summary>
        /// Returned for empty input or the word All: a single result built from a part named All of
        /// ScopeType.All. The same array instance is returned on every such call.
        /// </summary>
        private static readonly ScopeParsingResult[] AllScopeResult =
        {
            new ScopeParsingResult(new ScopeParsingPart("All", ScopeType.All)),
        };
        /// <summary>
        /// Returned when the text has no scope-group function or fails to parse; like
        /// AllScopeResult, the same instance goes to every caller.
        /// </summary>
        private static readonly ScopeParsingResult[] CustomScopeResult =
        {
            new ScopeParsingResult(new ScopeParsingPart("Undefined", ScopeType.Undefined))
        };

        // keyWord
        private static readonly Dictionary<string, string> SupportedOperators =
            new Dictionary<string, string> { { "(", LeftParent }, { ")", RightParent } };

        private static readonly Dictionary<string, string> SupportedFunctions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { AndExpression, And },
            { OrExpression, Or }
        };

        /// <summary>
        /// Token string to scope type for functions whose operand defines a scope group (net,
        /// differential pair, xSignal, component and polygon families and their classes);
        /// membership here makes an OperandToken a group.
        /// </summary>
        private static readonly Dictionary<string, ScopeType> ScopeGroupOperandTypes = new Dictionary<string, ScopeType>();
        /// <summary>
        /// Token string to scope type for the remaining functions: pad, pad class, room, drill
        /// layer pair, footprint, layer, layer class and the four argument-less layer functions.
        /// </summary>
        private static readonly Dictionary<string, ScopeType> ScopePartOperandTypes = new Dictionary<string, ScopeType>();
        /// <summary>
        /// Scope type to the unprefixed function names that can express it, used as regex prefixes
        /// when extracting arguments; Polygon holds IsNamedPolygon then InNamedPolygon.
        /// </summary>
        private static readonly Dictionary<ScopeType, List<string>> TypeToExpression = new Dictionary<ScopeType, List<string>>();

        /// <summary>
        /// Keys are the @-prefixed tokens of the argument-less layer functions, values their plain
        /// names; FormatString appends () to the plain names, and the lexer and GetScopeParts
        /// recognise the keys.
        /// </summary>
        private static readonly Dictionary<string, string> SystemFunc = new Dictionary<string, string>();

        /// <summary>
        /// Set only after every registration has run; RegisterExpression uses Add, so registering
        /// twice would throw on duplicate keys.
        /// </summary>
        private static bool isInitialized;

        #region INITIALIZE
        /// <summary>
        /// Returns at once after the first complete run; otherwise fills all the tables from the
        /// list below. IsSubScope does not call it, so it sees empty tables until this has run.
        /// </summary>
        public static void InitializeMapping()
        {
            if (isInitialized)
            {
                return;
            }

            // The true argument marks scope-group functions; these eleven go to
            // ScopeGroupOperandTypes.
            RegisterExpression(InNetExpression, ScopeType.Net, true);
            RegisterExpression(InNetClassExpression, ScopeType.NetClass, true);
            RegisterExpression(InDiffPairExpression, ScopeType.DifferentialPair, true);
            RegisterExpression(InDiffPairClassExpression, ScopeType.DifferentialPairClass, true);
            RegisterExpression(InxSignalExpression, ScopeType.InxSignal, true);
            RegisterExpression(InxSignalClassExpression, ScopeType.InxSignalClass, true);
            RegisterExpression(InComponentExpression, ScopeType.Component, true);
            RegisterExpression(InComponentClassExpression, ScopeType.ComponentClass, true);
            RegisterExpression(IsPolygonExpression, ScopeType.Polygon, true);
            RegisterExpression(InPolygonExpression, ScopeType.Polygon, true);
            RegisterExpression(InPolygonClassExpression, ScopeType.PolygonClass, true);
            // Registered as scope parts, which IsSubScope later reports as sub-scopes, LayerClass
            // excepted.
            RegisterExpression(InPadExpression, ScopeType.Pad);
            RegisterExpression(InPadClassExpression, ScopeType.PadClass);
            RegisterExpression(WithinRoomExpression, ScopeType.Room);
            RegisterExpression(InDrillLayerPairExpression, ScopeType.DrillLayerPair);
            RegisterExpression(HasFootprintExpression, ScopeType.FootPrint);
            RegisterExpression(OnLayerExpression, ScopeType.Layer);
            RegisterExpression(InLayerClassExpression, ScopeType.LayerClass);

            
            // Argument-less layer functions: kept out of TypeToExpression and listed in
            // SystemFunc; with isScopeGroup left false they are Layer scope parts.
            RegisterExpression("OnBottomLayer", ScopeType.Layer, isSystem: true);
            RegisterExpression("OnMid", ScopeType.Layer, isSystem: true);
            RegisterExpression("OnOutside", ScopeType.Layer, isSystem: true);
            RegisterExpression("OnTopLayer", ScopeType.Layer, isSystem: true);
            isInitialized = true;
        }

        private static void RegisterExpression(string expression, ScopeType scopeType, bool isScopeGroup = false, bool isSystem = false)
        {
            string expExpression = FunctionMarker + expression;
            if (!isSystem)
            {
                if (!TypeToExpression.ContainsKey(scopeType))
                {
                    TypeToExpression.Add(scopeType, new List<string>());
                }
                TypeToExpression[scopeType].Add(expression);
            }
            else
            {
                SystemFunc.Add(expExpression, expression);
            }

            SupportedFunctions.Add(expression, expExpression);
            if (isScopeGroup)
            {
                ScopeGroupOperandTypes.Add(expExpression, scopeType);
            }
            else
            {
                ScopePartOperandTypes.Add(expExpression, scopeType);
            }
        }
        #endregion

        #region PARSING
        /// <summary>
        /// Prepares the wrapped expression for the lexer: rejects null or empty text and gives each
        /// argument-less layer function an empty argument list so the lexer can find its end. It
        /// also checks that parentheses balance in total and lowercases every character.
        /// </summary>
        private static string FormatString(string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                throw new FormatException("Expression is null or empty");
            }

            foreach (var item in SystemFunc.Values)
            {
                // Case-insensitive, so onmid and OnMid both become OnMid(); the replacement also
                // touches quoted names, which the lexer skips and GetScopeParts does not read from
                // this string.
                expression = Regex.Replace(expression, Regex.Escape(item), item + "()", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }

            var builder = new StringBuilder();
            int count = 0;
            // Only the final count is checked, and parentheses inside quoted names count too; a
            // name such as A(1 leaves the count at 1 and the expression is rejected.
            for (int i = 0; i < expression.Length; ++i)
            {
                char currentChar = expression[i];
                if (currentChar == '(')
                {
                    count++;
                }
                else if (currentChar == ')')
                {
                    count--;
                }

                // Names are lowercased as well; GetScopeParts reads them from the pre-formatted
                // text, so results keep their original case.
                builder.Append(char.IsUpper(currentChar) ? char.ToLower(currentChar) : currentChar);
            }
            if (count != 0)
            {
                throw new FormatException("Number of left and right parenthesis is not equal");
            }
            return builder.ToString();
        }

        /// <summary>
        /// True when the incoming operator should pop the stack top, that is when its priority is
        /// not above the top's.
        /// </summary>
        private static bool Priority(string token, string stackTop)
        {
            return GetPriority(token) <= GetPriority(stackTop);
        }

        /// <summary>
        /// Ranks stack entries: ( is 0, functions 2, And and Or 4. An incoming And or Or thus pops
        /// only other And/Or entries and stops at a function or an opening parenthesis; any other
        /// string throws.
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
            }

            if (ScopeGroupOperandTypes.ContainsKey(token) || ScopePartOperandTypes.ContainsKey(token))
            {
                return 2;
            }

            throw new FormatException("Unknown operator");
        }

        /// <summary>
        /// One step of a shunting-yard style pass: blanks are dropped, functions and ( are pushed,
        /// ) flushes the current group to the output, and And/Or pop entries of equal or higher
        /// priority before being pushed.
        /// </summary>
        private static void SyntaxAnalysisInfixNotation(string token, List<Token> rpnResult, Stack<string> stack)
        {
            // syntax analysis
            if (token[0] == EmptyItemMaker[0])
            {
                return;
            }

            // Functions wait on the stack until a closing parenthesis releases them, since And/Or
            // never pop them.
            if (token[0] == FunctionMarker[0])
            {
                stack.Push(token);
                return;
            }

            if (token == LeftParent)
            {
                stack.Push(token);
                return;
            }

            if (token == RightParent)
            {
                string poppedToken;
                var groupTokens = new List<OperandToken>();
                // Pops in stack order, so a group reaches the output in reverse text order;
                // (InNet('A') And OnLayer('B')) emits @OnLayer, $And, @InNet. A ) with no ( left
                // makes Pop throw, which ParseScopeExpression catches.
                while ((poppedToken = stack.Pop()) != LeftParent)
                {
                    Token result = GetTokenByExpression(poppedToken);
                    rpnResult.Add(result);
                    if (result is OperandToken operandToken)
                    {
                        groupTokens.Add(operandToken);
                    }
                }

                // Operands are flagged InGroup only when their parentheses held two or more of
                // them; AnalyzeExpressionSequence uses the flag to allow Or after a scope-part
                // operand.
                if (groupTokens.Count > 1)
                {
                    foreach (var groupToken in groupTokens)
                    {
                        groupToken.InGroup = true;
                    }
                }

                // A function pushed before this group's opening parenthesis is emitted right after
                // the group.
                if (stack.Count > 0 && stack.Peek()[0] == FunctionMarker[0])
                { 
                    rpnResult.Add(GetTokenByExpression(stack.Pop()));
                }
                return;
            }

            // Only And/Or reach this loop; every other lexer output returned above.
            while ((stack.Count > 0) && (Priority(token, stack.Peek())))
            {
                rpnResult.Add(GetTokenByExpression(stack.Pop()));
            }
            stack.Push(token);
        }

        /// <summary>
        /// $And in any case gives And; any other string, $Or included, gives Or.
        /// </summary>
        private static OperationType GetOperationByStringToken(string token)
        {
            return string.Equals(token, And, StringComparison.InvariantCultureIgnoreCase) ? OperationType.And : OperationType.Or;
        }

        /// <summary>
        /// Group types are checked first; a token in neither table throws KeyNotFoundException.
        /// </summary>
        private static ScopeType GetScopeTypeByStringToken(string token)
        {
            return ScopeGroupOperandTypes.ContainsKey(token) ? ScopeGroupOperandTypes[token] : ScopePartOperandTypes[token];
        }

        /// <summary>
        /// $-prefixed strings become operators; all others become operands whose IsScopeGroup comes
        /// from ScopeGroupOperandTypes.
        /// </summary>
        private static Token GetTokenByExpression(string expression)
        {
            return expression[0] == OperatorMarker[0] ? 
                        new OperatorToken(GetOperationByStringToken(expression), expression) as Token
                        : new OperandToken(GetScopeTypeByStringToken(expression), expression, ScopeGroupOperandTypes.ContainsKey(expression));
        }

        /// <summary>
        /// Reads one token at pos and leaves pos on the first unread character. A letter run must
        /// be And, Or or a registered function, and a function also consumes its argument through
        /// the closing '), or through () for argument-less layer functions. One whitespace
        /// character becomes ~, and any other character throws.
        /// </summary>
        private static string LexicalAnalysisInfixNotation(string expression, ref int pos)
        {
            var exp = new StringBuilder();
            exp.Append(expression[pos]);
            if (SupportedOperators.ContainsKey(exp.ToString()))
            {
                pos++;
                return SupportedOperators[exp.ToString()];
            }

            if (char.IsLetter(exp[0]) || SupportedFunctions.ContainsKey(exp.ToString()))
            {
                // ++pos moves past the first letter before each test, so pos ends on the first
                // non-letter, e.g. the ( after innet; digits or quotes end the word.
                while ((++pos < expression.Length) && (char.IsLetter(expression[pos])))
                {
                    exp.Append(expression[pos]);
                }

                if (SupportedFunctions.ContainsKey(exp.ToString()))
                {
                    string element = exp.ToString();
                    // for OR AND function
                    if (string.Equals(element, AndExpression, StringComparison.InvariantCultureIgnoreCase) ||
                     string.Equals(element, OrExpression, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // And/Or return without consuming anything after the word.
                        return SupportedFunctions[element];
                    }
                    // for InNet otherFunc
                    var newElement = new StringBuilder(SupportedFunctions[element]);
                    // Skips the argument; for innet('gnd')and, pos starts on ( and stops just
                    // after ')', leaving and for the next call. Without a closing quote and
                    // parenthesis, pos runs to the end of the text.
                    while (pos < expression.Length)
                    {
                        if (expression[pos] == '\'' && (pos + 1 < expression.Length && expression[pos + 1] == ")"[0]))
                        {
                            pos += 2;
                            break;
                        }

                        // For ontoplayer() the first pass is on ( and moves on; the second is on )
                        // with ( just before it, so pos lands after the empty parentheses.
                        if (SystemFunc.ContainsKey(SupportedFunctions[element]) && 
                            ((pos > 0 && expression[pos - 1] == '(') && (pos < expression.Length && expression[pos] == ')')))
                        {
                            pos += 1;
                            break;
                        }
                        pos++;
                    }

                    // Only the function token is returned; GetScopeParts recovers the argument
                    // from the text later.
                    return newElement.ToString();
                }

                // A letter run that is none of And, Or or a registered name, such as not, ends
                // parsing here.
                throw new FormatException("Unknown token");
            }

            // Each whitespace character yields its own ~, which the syntax stage discards.
            if (char.IsWhiteSpace(exp[0]))
            {
                pos += 1;
                return EmptyItemMaker;
            }

            throw new FormatException("Unknown token in expression");
        }

        /// <summary>
        /// Runs the lexer and syntax stage over the whole formatted text, then drains the stack;
        /// only $-prefixed entries may remain, and a leftover function throws.
        /// </summary>
        private static List<Token> ConvertToTokenSequenceByPriority(string expression)
        {
            int i = 0;
            var result = new List<Token>();
            var stack = new Stack<string>();

            while (i < expression.Length)
            {
                string item = LexicalAnalysisInfixNotation(
                  // full infix notation
                  expression,
                  // position of token
                  ref i);
                // synthax analysis
                SyntaxAnalysisInfixNotation(
                  // lexical token
                  item,
                  // resulting token sequence
                  result,
                  // stack
                  stack);
            }

            while (stack.Count > 0)
            {
                if (stack.Peek()[0] == OperatorMarker[0])
                {
                    string token = stack.Pop();
                    result.Add(new OperatorToken(GetOperationByStringToken(token), token));
                }
                else
                {
                    throw new FormatException("Format exception, there is function without parenthesis");
                }
            }
            return result;
        }
        #endregion

        #region IMPORT
        private static IEnumerable<ScopeParsingPart> GetScopeParts(OperandToken[] scopePartsTokens, string expression)
        {
            var parts = new List<ScopeParsingPart>();
            foreach (OperandToken token in scopePartsTokens)
            {
                bool haveMatchPattern = false;
                // These three tokens have no quoted argument, so they skip the search and reach
                // the special-function branch below.
                if (token.Expression is not ("@OnMid" or "@OnTopLayer" or "@OnBottomLayer"))
                {
                    foreach (string prefix in TypeToExpression[token.ScopeType])
                    {
                        // Matches the name, optional spaces and ('argument') with optional
                        // surrounding spaces, ignoring case; group 1 is the argument in its
                        // original case.
                        var r = new Regex($@"\s*{prefix}\s*\(\'({NamePattern})\'\)\s*", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                        Match match = r.Match(expression);
                        if (match.Success && (match.Groups.Count > 1))
                        {
                            string capturedText = match.Groups[1].Value;
                            // Names starting or ending with * throw, which ParseScopeExpression
                            // turns into the Undefined result.
                            if (capturedText.StartsWith("*") || capturedText.EndsWith("*"))
                            {
                                throw new FormatException("Expression does not supported");
                            }
                            expression = expression.Remove(match.Index, match.Length);
                            parts.Add(new ScopeParsingPart(capturedText, token.ScopeType));
                            haveMatchPattern = true;
                            break;
                        }
                    }
                }

                if (!haveMatchPattern)
                {
                    if (SystemFunc.ContainsKey(token.Expression))
                    {
                        // The part's name is the token string itself, e.g. @OnOutside, flagged
                        // IsSpecialFunc.
                        parts.Add(new ScopeParsingPart(token.Expression, ScopeType.Layer) { IsSpecialFunc = true });
                    }
                    else
                    {
                        throw new FormatException("Expression does not supported");
                    }
                }
            }
            return parts;
        }

        #region  WARNING!!!

        /// <summary>
        /// Contains sequence of tokens after that will build
        /// </summary>
        private static void AnalyzeExpressionSequence(List<Token> sequence)
        {
            // This block represent expression: 
            // ScopeGroup Op (ScopePart Op )( ScopePart Op ) ... ( ScopePart Op )
            OperandToken currentScopeGroup = null;
            OperatorToken currentOperator = null;
            // Keeps the last operand and last operator seen and throws in three cases. An Or
            // follows a scope-part operand that is not in a multi-operand group. A group operand
            // follows a part when the last operator was Or. A group operand follows another group
            // when the last operator was And.
            foreach (Token token in sequence)
            {
                if (currentScopeGroup == null && token is OperandToken firstOperand)
                {
                    currentScopeGroup = firstOperand;
                    continue;
                }

                // The first operator is recorded without the checks below.
                if (currentOperator == null && token is OperatorToken firstOperator)
                {
                    currentOperator = firstOperator;
                    continue;
                }

                if (currentScopeGroup != null && token is OperatorToken {Operation: OperationType.Or} && 
                    !currentScopeGroup.IsScopeGroup && !currentScopeGroup.InGroup)
                {
                    throw new FormatException("Expression does not supported");
                }

                // InNet('A') Or OnLayer('T') is emitted as @OnLayer, $Or, @InNet and is rejected
                // here.
                if (currentScopeGroup != null && !currentScopeGroup.IsScopeGroup && 
                    currentOperator is {Operation: OperationType.Or} && token is OperandToken {IsScopeGroup: true})
                {
                    throw new FormatException("Expression does not supported");
                }

                // InNet('A') And InNet('B') emits @InNet, $And, @InNet and is rejected here; the
                // Or form passes and gives two results.
                if (currentScopeGroup != null && currentOperator != null &&
                    token is OperandToken {IsScopeGroup: true} && currentScopeGroup.IsScopeGroup
                    && currentOperator.Operation == OperationType.And)
                {
                    throw new FormatException("Expression does not supported");
                }

                if (token is OperatorToken nextOperator)
                {
                    currentOperator = nextOperator;
                    continue;
                }

                if (token is OperandToken nextOperand)
                {
                    currentScopeGroup = nextOperand;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns one result per scope-group function in the text, each carrying every scope part
        /// found, so parts are shared across groups. InNet('GND') And OnLayer('Top') gives one
        /// result with group part Net GND, whose ScopeParts gain Layer Top.
        /// </summary>
        public ScopeParsingResult[] ParseScopeExpression(string originalExpression)
        {
            InitializeMapping();

            if (string.IsNullOrEmpty(originalExpression))
            {
                return AllScopeResult;
            }

            // Compared ignoring case in the current culture.
            if (originalExpression.Equals("All", StringComparison.CurrentCultureIgnoreCase))
            {
                return AllScopeResult;
            }

            // GetScopeParts searches this pre-formatted text, not the lowercased one, which keeps
            // the names' case.
            string expression = PreFormatExpression(originalExpression);
            string fullExpression = StartOfExpression + expression + EndOfExpression;

            try
            {
                List<Token> tokenSequence = ConvertToTokenSequenceByPriority(FormatString(fullExpression));
                AnalyzeExpressionSequence(tokenSequence);

                OperandToken[] scopeGroupTokens = tokenSequence.OfType<OperandToken>().Where(x => x.IsScopeGroup).ToArray();
                OperandToken[] scopePartsTokens = tokenSequence.OfType<OperandToken>().Where(x => !x.IsScopeGroup).ToArray();

                // Text with only scope parts, such as OnLayer('Top'), has no group to attach them
                // to and yields Undefined.
                if (scopeGroupTokens.Length == 0)
                {
                    return CustomScopeResult;
                }

                var scopeResult = new List<ScopeParsingResult>(scopeGroupTokens.Length);

                // Common part by every scope group
                var scopeParts = new List<ScopeParsingPart>();
                // Both GetScopeParts calls start from the same pre-formatted text; removals made
                // while matching parts do not carry over to the group search.
                scopeParts.AddRange(GetScopeParts(scopePartsTokens, expression));

                // for every scope group create a scope parsing result with Right path
                foreach (ScopeParsingPart scopePart in GetScopeParts(scopeGroupTokens, expression))
                {
                    var result = new ScopeParsingResult(scopePart);
                    result.ScopeParts.AddRange(scopeParts);
                    scopeResult.Add(result);
                }

                return scopeResult.ToArray();
            }
            catch
            {
                // Every exception in the try, whether a format error, a missing key or an
                // empty-stack pop, becomes the Undefined result.
                return CustomScopeResult;
            }
        }
        #endregion

        /// <summary>
        /// Removes whitespace between ( and ', between ' and ), before (' and after '). InNet ( 'A'
        /// ) And x becomes InNet('A')And x; spaces inside the quotes are kept.
        /// </summary>
        private static string PreFormatExpression(string originalExpression)
        {
            return Regex.Replace(Regex.Replace(Regex.Replace(Regex.Replace(originalExpression, @"\(\s+\'", "('"), @"\'\s+\)", "')"), "\\s+\\('", "('"), "'\\)\\s+", "')");
        }

        /// <summary>
        /// Builds the text for one parsed part through the same scope-data mapping used for rule
        /// data.
        /// </summary>
        public string GetExpressionByScopeParsingPart(IRuleData ruleData, ScopeParsingPart part)
        {
            InitializeMapping();
            return ScopeExpressionFromScopeData(ruleData, new ScopeData(part.Name, part.Kind));
        }

        /// <summary>
        /// Picks the class or object function by IsClass; polygons use IsNamedPolygon for
        /// FlitterHoleSize rules and InNamedPolygon otherwise. A null group or any other type gives
        /// All. A non-class Net group GND gives InNet('GND').
        /// </summary>
        public string GetScopeGroupData(IRuleData? ruleData, IScopeGroupData? scopeGroup)
        {
            switch (scopeGroup?.GroupType)
            {
                case ScopeGroupType.Component:
                    return GetScopeGroupDataImpl(InComponentClassExpression, InComponentExpression, scopeGroup.Name,
                        scopeGroup.IsClass);
                case ScopeGroupType.DifferentialPair:
                    return GetScopeGroupDataImpl(InDiffPairClassExpression, InDiffPairExpression, scopeGroup.Name,
                        scopeGroup.IsClass);
                case ScopeGroupType.Net:
                    return GetScopeGroupDataImpl(InNetClassExpression, InNetExpression, scopeGroup.Name, 
                        scopeGroup.IsClass);
                case ScopeGroupType.Polygon:
                    if (ruleData != null && ruleData.RuleType == RuleType.FlitterHoleSize)
                    {
                        return GetScopeGroupDataImpl(InPolygonClassExpression, IsPolygonExpression, scopeGroup.Name,
                            scopeGroup.IsClass);
                    }
                    else
                    {
                        return GetScopeGroupDataImpl(InPolygonClassExpression, InPolygonExpression, scopeGroup.Name,
                            scopeGroup.IsClass);
                    }
                case ScopeGroupType.InxSignal:
                    return GetScopeGroupDataImpl(InxSignalClassExpression, InxSignalExpression, scopeGroup.Name, 
                        scopeGroup.IsClass);
            }

            return "All";
        }

        /// <summary>
        /// Names are placed between single quotes as they are, without escaping.
        /// </summary>
        private string GetScopeGroupDataImpl(string classExpression, string objectExpression, string name, bool isClass)
        {
            return !isClass ? objectExpression + "('" + name + "')" : classExpression + "('" + name + "')";

        }

        private string GetScopeDataImpl(string expression, string name)
        {
            return expression + "('" + name + "')";
        }

        /// <summary>
        /// Uses the stored from-expression when present. Otherwise builds the group expression
        /// followed by one And clause per sub-scope part type, trimmed, e.g. InNet('GND') And
        /// (OnTopLayer Or OnLayer('MID1')).
        /// </summary>
        public string ParseFirstScopeData(IConstraintData constraint, IRuleData ruleData)
        {
            if (constraint.ScopeGroup.ScopeDataFrom != null)
            {
                return constraint.ScopeGroup.ScopeDataFrom.Expression;
            }

            var builder = new StringBuilder();
            builder.Append(GetScopeGroupData(ruleData, constraint.ScopeGroup));

            // IsSubScope reads tables filled by InitializeMapping; before that it matches nothing
            // and no clauses are appended.
            var subScopes = ruleData.ScopeParts.Where(x => IsSubScope(x.Key)).ToArray();
            foreach (var subScope in subScopes)
            {
                builder.Append(GetSubScopeExpression(ruleData, subScope));
            }

            return builder.ToString().Trim();
        }

        /// <summary>
        /// Like ParseFirstScopeData but with no sub-scope clauses; with no rule data, polygons
        /// always use InNamedPolygon.
        /// </summary>
        public string ParseScopeData(IConstraintData constraint)
        {
            if (constraint.ScopeGroup.ScopeDataFrom != null)
            {
                return constraint.ScopeGroup.ScopeDataFrom.Expression;
            }

            return GetScopeGroupData(null, constraint.ScopeGroup);
        }

        /// <summary>
        /// A stored to-expression gets its Same and Not Same keywords replaced by the
        /// from-expression. Otherwise the text is built from the first non-All, non-sub-scope entry
        /// in the rule's scope parts, plus sub-scope clauses.
        /// </summary>
        public string ParseSecondScopeData(IConstraintData constraint, IRuleData ruleData)
        {
            if (constraint.ScopeGroup.ScopeDataTo != null)
            {
                string scopeFromStr = constraint.ScopeGroup.ScopeDataFrom.Expression ?? String.Empty;
                string scopeToStr = constraint.ScopeGroup.ScopeDataTo.Expression ?? String.Empty;

                // Not Same is replaced first because the Same pattern would also match inside it;
                // with from InNet('A'), Not Same becomes Not (InNet('A')) and Same becomes
                // InNet('A').
                var reNotSame = new Regex("Not Same", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                scopeToStr = reNotSame.Replace(scopeToStr, "Not (" + scopeFromStr + ")");

                var reSame = new Regex("Same", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                scopeToStr = reSame.Replace(scopeToStr, (scopeFromStr ?? ""));
                return scopeToStr;
            }

            var builder = new StringBuilder();
            // Sub-scope types are skipped because their clauses are appended after the main term.
            var scopeData = ruleData.ScopeParts.SelectMany(x => x.Value).FirstOrDefault(x => 
                x.Type != ScopeType.All && !IsSubScope(x.Type));

            // No usable entry, or a predefined entry named All in any case, yields All with no
            // sub-scope clauses.
            if (scopeData == null || scopeData.Type == ScopeType.All || 
                (scopeData.IsPredefined && scopeData.Name?.ToLower() == "All".ToLower()))
            {
                return "All";
            }


            // The group expression is passed so Same and Not Same entries can refer to it.
            builder.Append(ScopeExpressionFromScopeData(ruleData, scopeData, GetScopeGroupData(ruleData, constraint.ScopeGroup)));

            var subScopes = ruleData.ScopeParts.Where(x => IsSubScope(x.Key)).ToArray();
            foreach (var subScope in subScopes)
            {
                builder.Append(GetSubScopeExpression(ruleData, subScope));
            }

            return builder.ToString().Trim();
        }

        /// <summary>
        /// Builds one clause: a space, And, then the entries joined by Or in parentheses, then a
        /// trailing space that callers trim at the end. An empty list gives an empty string.
        /// </summary>
        private string GetSubScopeExpression(IRuleData ruleData, KeyValuePair<ScopeType, List<IScopeData>> part)
        {
            // Copied so the removal below leaves the rule's list unchanged.
            var scopeData = part.Value.ToList();

            if (part.Key == ScopeType.Room)
            {
                // List.Remove relies on the element type's Equals to match the object from
                // GetDefaultScopeData.
                scopeData.Remove(ScopeData.GetDefaultScopeData(ScopeType.Room));
            }

            if (part.Key == ScopeType.Room)
            {
                // A room list left with only predefined entries, or none, adds no clause.
                if (scopeData.All(x => x.IsPredefined))
                {
                    return string.Empty;
                }
            }

            if (scopeData.Count == 0)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            builder.Append(" And (");
            for (int i = 0; i < scopeData.Count; i++)
            {
                IScopeData data = scopeData[i];
                builder.Append(ScopeExpressionFromScopeData(ruleData, data));
                if (i != scopeData.Count - 1)
                {
                    builder.Append(" Or ");
                }
            }
            builder.Append(") ");
            return builder.ToString();
        }

        /// <summary>
        /// Resolves predefined Same to the first scope text and Not Same to (Not first scope); any
        /// other entry uses the plain mapping.
        /// </summary>
        private string ScopeExpressionFromScopeData(IRuleData ruleData, IScopeData scopeData, string firstScope)
        {
            if (scopeData.IsPredefined)
            {
                switch (scopeData.Name)
                {
                    case "Same":
                    {
                        return firstScope;
                    }
                    case "Not Same":
                    {
                        return "(Not " + firstScope + ")"; 
                    }
                }
            }

            return ScopeExpressionFromScopeData(ruleData, scopeData);
        }

        /// <summary>
        /// Maps one entry to its function call text; null entries and unmapped types such as All
        /// give an empty string.
        /// </summary>
        private string ScopeExpressionFromScopeData(IRuleData ruleData, IScopeData scopeData)
        {
            switch (scopeData?.Type)
            {
                case ScopeType.Component:
                    return GetScopeDataImpl(InComponentExpression, scopeData.Name);
                case ScopeType.ComponentClass:
                    return GetScopeDataImpl(InComponentClassExpression, scopeData.Name);
                case ScopeType.DifferentialPair:
                    return GetScopeDataImpl(InDiffPairExpression, scopeData.Name);
                case ScopeType.DifferentialPairClass:
                    return GetScopeDataImpl(InDiffPairClassExpression, scopeData.Name);
                case ScopeType.DrillLayerPair:
                    // Drill layer pairs take the entry's Data, not its Name, as the argument.
                    return GetScopeDataImpl(InDrillLayerPairExpression, scopeData.Data?.ToString());
                case ScopeType.FootPrint:
                    return GetScopeDataImpl(HasFootprintExpression, scopeData.Name);
                case ScopeType.Layer:
                    // Names are compared lowercased. ontoplayer and onbottomlayer map to the
                    // argument-less functions whether predefined or not; mid, onmid and outside do
                    // so only when predefined. Anything else becomes OnLayer('name') with the
                    // original name.
                    var n = scopeData.Name?.ToLowerInvariant() ?? string.Empty;
                    if (n == "OnTopLayer".ToLower())
                    {
                        return "OnTopLayer";
                    }

                    if (scopeData.IsPredefined)
                    {
                        if (n == "Mid".ToLower() || n == "OnMid".ToLower())
                        {
                            return "OnMid";
                        }

                        if (n == "Outside".ToLower())
                        {
                            return "OnOutside";
                        }
                    }

                    if (n == "OnBottomLayer".ToLower())
                    {
                        return "OnBottomLayer";
                    }

                    return GetScopeDataImpl(OnLayerExpression, scopeData.Name);
                case ScopeType.LayerClass:
                    return GetScopeDataImpl(InLayerClassExpression, scopeData.Name);
                case ScopeType.Net:
                    return GetScopeDataImpl(InNetExpression, scopeData.Name);
                case ScopeType.NetClass:
                    return GetScopeDataImpl(InNetClassExpression, scopeData.Name);
                case ScopeType.Pad:
                    return GetScopeDataImpl(InPadExpression, scopeData.Name);
                case ScopeType.PadClass:
                    return GetScopeDataImpl(InPadClassExpression, scopeData.Name);
                case ScopeType.Polygon:

                    // ruleData must not be null for polygon entries, since RuleType is read
                    // without a check.
                    if (ruleData.RuleType == RuleType.FlitterHoleSize)
                    {
                        return GetScopeDataImpl(IsPolygonExpression, scopeData.Name);
                    }

                    return GetScopeDataImpl(InPolygonExpression, scopeData.Name);
                case ScopeType.PolygonClass:
                    return GetScopeDataImpl(InPolygonClassExpression, scopeData.Name);
                case ScopeType.Room:
                    return GetScopeDataImpl(WithinRoomExpression, scopeData.Name);
                case ScopeType.InxSignal:
                    return GetScopeDataImpl(InxSignalExpression, scopeData.Name);
                case ScopeType.InxSignalClass:
                    return GetScopeDataImpl(InxSignalClassExpression, scopeData.Name);
            }

            return string.Empty;
        }

        /// <summary>
        /// True for pad, pad class, room, drill layer pair, footprint and layer types once
        /// InitializeMapping has run; LayerClass is excluded, and before initialization every type
        /// gives false.
        /// </summary>
        public bool IsSubScope(ScopeType scopeType)
        {
            return ScopePartOperandTypes.Values.Contains(scopeType) && !(scopeType == ScopeType.LayerClass);
        }


        /// <summary>
        /// Substring test on the lowercased text, so any not followed by a space counts, even
        /// inside a quoted name; null gives false.
        /// </summary>
        public bool IsNegativeExpression(string expression)
        {
            return expression?.ToLower().Contains("not ") ?? false;
        }

        /// <summary>
        /// Recognises a to-expression that negates the from-expression in one of three written
        /// forms, ignoring case. With replacePattern, unwrapping every (Not pattern) must yield the
        /// from-expression: from A And B, pattern B, to A And (Not B).
        /// </summary>
        public bool IsScopeToEqualsToNotSamePattern(string scopeFromStr, string scopeToStr, string replacePattern = null)
        {
            return 
                    // "Not scopeFromStr"   or "(Not scopeFromStr)"  or  "Not (scopeFromStr)"
                    string.Equals("Not " + scopeFromStr, scopeToStr, StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals("(Not " + scopeFromStr + ")", scopeToStr, StringComparison.InvariantCultureIgnoreCase)
                    || string.Equals("Not (" + scopeFromStr + ")", scopeToStr, StringComparison.InvariantCultureIgnoreCase)
                    //  "(Not {pattern})" -> "pattern"
                    || (replacePattern != null && string.Equals((scopeToStr.Replace("(Not " + replacePattern + ")", replacePattern)), 
                            scopeFromStr, StringComparison.InvariantCultureIgnoreCase));
        }

        #region PARSER STRUCTS
        protected class Token
        {
            public Token(string expression)
            {
                Expression = expression;
            }

            public string Expression { get; }
            public bool IsOperator => this is OperatorToken;
            public bool IsOperand => this is OperandToken;
        }

        protected class OperatorToken : Token
        {
            public OperatorToken(OperationType operationType, string expression)
                : base(expression)
            {
                Operation = operationType;
            }

            public OperationType Operation { get; }
        }

        /// <summary>
        /// IsScopeGroup comes from ScopeGroupOperandTypes at creation; InGroup is set later when
        /// the operand's parentheses held more than one operand.
        /// </summary>
        protected class OperandToken : Token
        {
            public OperandToken(ScopeType scopeType, string expression, bool isScopeGroup)
                : base(expression)
            {
                ScopeType = scopeType;
                IsScopeGroup = isScopeGroup;
            }

            public ScopeType ScopeType { get; }
            public bool IsScopeGroup { get; }
            public bool InGroup { get; set; }
        }
        #endregion
    }
}
