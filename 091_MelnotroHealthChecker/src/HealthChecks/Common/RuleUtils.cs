/*
 * Pulls the quoted arguments of named function calls out of rule scope expressions, and collects
 * member names of board classes. The rule-level helpers read both scope expressions and pass them
 * to CollectArgumentsFromExpression. That method adds each result of GetArgumentsFromFunctions to
 * a set owned by the caller, so duplicates across rules collapse. The scan is a plain text search,
 * not expression parsing.
 */
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public static class RuleUtils
    {
        public static void CollectArgumentsFromScriptCallsInRule(ISet<string> arguments, IPCB_Rule rule, IList<string> targetFunctions)
        {
            CollectArgumentsFromExpression(arguments, rule.GetState_Scope1Expression(), targetFunctions);
            CollectArgumentsFromExpression(arguments, rule.GetState_Scope2Expression(), targetFunctions);
        }

        public static bool IsRuleContainsTag(IPCB_Rule rule, string tag)
        {
            // A substring test over both scopes, so a tag inside a longer word also matches.
            return rule.GetState_Scope1Expression().Contains(tag) ||
                   rule.GetState_Scope2Expression().Contains(tag);
        }

        public static void CollectArgumentsFromExpression(ISet<string> arguments, string expression, IList<string> targetFunctions)
        {
            foreach (var argument in GetArgumentsFromFunctions(expression, targetFunctions))
            {
                arguments.Add(argument);
            }
        }

        public static IList<string> GetArgumentsFromFunctions(string expression, IList<string> targetFunctions)
        {
            var result = new List<string>();

            // Results follow function order, then match order within the expression, and keep
            // duplicates.
            foreach (var targetFunction in targetFunctions)
            {
                GetArgumentsForFunctionName(expression, result, targetFunction);
            }

            return result;
        }

        /// <summary>
        /// Finds each "name('" opening and takes the text up to the next single quote. With target
        /// Foo, "Foo('A') and Foo('B')" adds A and then B. Because the search is for a substring,
        /// "XFoo('C')" also matches. An opening with no closing quote ends the scan.
        /// </summary>
        public static void GetArgumentsForFunctionName(string expression, IList<string> result, string targetFunctions)
        {
            var index = 0;
            targetFunctions += "('";

            for (int i = 0; i < expression.Length; i++)
            {
                i = expression.IndexOf(targetFunctions, i);
                if (i < 0)
                    break;

                // After the loop's own increment, the next search starts one character past the
                // closing quote.
                i += targetFunctions.Length;

                index = i;

                i = expression.IndexOf('\'', i);

                if (i < 0)
                    break;

                result.Add(expression.Substring(index, i - index));
            }
        }

        /// <summary>
        /// Walks every class object on the board. For each class of the given member kind whose
        /// name is in classesToCheck, it adds every member name to the returned set.
        /// </summary>
        public static ISet<string> GetClassObjects(IPCB_Board argBoard, ISet<string> classesToCheck, TClassMemberKind classType)
        {
            var classObjectsSet = new HashSet<string>();
            IPCB_BoardIterator iterator = argBoard.BoardIterator_Create();

            try
            {
                TObjectSet classObjectSet = new TObjectSet();
                classObjectSet.Set(TObjectId.eClassObject);
                iterator.AddFilter_ObjectSet(classObjectSet);

                IPCB_Primitive classObject = iterator.FirstPCBObject();

                while (classObject != null)
                {
                    IPCB_ObjectClass2 netClass = classObject as IPCB_ObjectClass2;
                    if (netClass.GetState_MemberKind() == classType)
                    {
                        for (int i = 0, count = netClass.GetState_MembersCount(); i < count; i++)
                        {
                            if (classesToCheck.Contains(netClass.GetState_Name()))
                            {
                                var record = netClass.GetState_MemberName(i );
                                
                                classObjectsSet.Add(record);
                            }
                        }
                    }

                    classObject = iterator.NextPCBObject();
                }
            }
            finally
            {
                // Destroys the iterator even when iteration throws.
                argBoard.BoardIterator_Destroy(ref iterator);
            }

            return classObjectsSet;
        }
    }
}
