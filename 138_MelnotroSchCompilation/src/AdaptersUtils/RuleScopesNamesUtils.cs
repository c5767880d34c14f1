/*
 * Builds and parses rule scope strings of the form Prefix('Name'), where the prefix marks the kind
 * of object the rule applies to. Each For* method wraps the given name in single quotes inside its
 * own prefix. Each TryExtract* method checks one prefix and hands back the text between the
 * parentheses. Pin pairs use the InxSignal prefix in both directions, so a scope built by
 * ForPinPair is read back by TryExtractPinPairName.
 */
using System;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class RuleScopesNamesUtils
{
    public static string ForNet(string netName)
    {
        return $"InNet('{netName}')";
    }
        
    public static string ForNetClass(string netClassName)
    {
        return $"InNetClass('{netClassName}')";
    }
        
    public static string ForDifferentialPair(string differentialPairName)
    {
        return $"InDifferentialPair('{differentialPairName}')";
    }
        
    public static string ForDifferentialPairClass(string differentialPairClassName)
    {
        return $"InDifferentialPairClass('{differentialPairClassName}')";
    }
        
    public static string ForPinPair(string pinPairName)
    {
        return $"InxSignal('{pinPairName}')";
    }
        
    public static string ForxSignalClass(string xSignalClassName)
    {
        return $"InxSignalClass('{xSignalClassName}')";
    }
        
    public static string ForxNet(string xNetName)
    {
        return $"InxNet('{xNetName}')";
    }
        
    public static string ForxNetClass(string xNetClassName)
    {
        return $"InxNetClass('{xNetClassName}')";
    }
        
    /// <summary>
    /// Succeeds only for scopes whose prefix is followed directly by '(', so the longer
    /// InNetClass('A') is rejected here because the character after "InNet" is 'C'.
    /// </summary>
    public static bool TryExtractNetName(string ruleScope, out string netName)
    {
        return TryExtractObjectName(ruleScope, "InNet", out netName);
    }

    public static bool TryExtractNetClassName(string ruleScope, out string netClassName)
    {
        return TryExtractObjectName(ruleScope, "InNetClass", out netClassName);
    }

    public static bool TryExtractDifferentialPairName(string ruleScope, out string differentialPairName)
    {
        return TryExtractObjectName(ruleScope, "InDifferentialPair", out differentialPairName);
    }

    public static bool TryExtractDifferentialPairClassName(string ruleScope, out string differentialPairClassName)
    {
        return TryExtractObjectName(ruleScope, "InDifferentialPairClass", out differentialPairClassName);
    }

    public static bool TryExtractPinPairName(string ruleScope, out string pinPairName)
    {
        return TryExtractObjectName(ruleScope, "InxSignal", out pinPairName);
    }

    public static bool TryExtractxSignalClassName(string ruleScope, out string xSignalClassName)
    {
        return TryExtractObjectName(ruleScope, "InxSignalClass", out xSignalClassName);
    }

    public static bool TryExtractxNetName(string ruleScope, out string xNetName)
    {
        return TryExtractObjectName(ruleScope, "InxNet", out xNetName);
    }
        
    public static bool TryExtractxNetClassName(string ruleScope, out string xNetClassName)
    {
        return TryExtractObjectName(ruleScope, "InxNetClass", out xNetClassName);
    }

    /// <summary>
    /// The prefix match ignores case, but the character right after the prefix must be '(' and the
    /// last character must be ')'. For "InNet('GND')" (12 characters, prefix length 5), the text
    /// from index 6 with length 12 - 5 - 2 = 5, which is "'GND'", goes to TrimmedSubstringFromPool
    /// together with the quote character. On a mismatch the out value is null and the result is
    /// false.
    /// </summary>
    private static bool TryExtractObjectName(string ruleScope, string ruleScopeNameToCheck, out string objectName)
    {
        if (ruleScope.StartsWith(ruleScopeNameToCheck, StringComparison.OrdinalIgnoreCase) &&
            ruleScope.Length > ruleScopeNameToCheck.Length && ruleScope[ruleScopeNameToCheck.Length] == '(' && ruleScope[^1] == ')')
        {
            const char quoteChar = '\'';
            objectName = ruleScope.TrimmedSubstringFromPool(ruleScopeNameToCheck.Length + 1, ruleScope.Length - ruleScopeNameToCheck.Length - 2, quoteChar);
            return true;
        }

        objectName = null;
        return false;
    }
}
