/*
 * Holds one cross-net differential pair definition: a scope, a name prefix, positive and negative
 * suffixes, and a scope for each cross-net. Each scope is kept both as its packed string and as
 * parsed parts. The packed form is serialized and exposed, while the parsed parts decide equality.
 * Serialize and Deserialize convert the six values to and from a semicolon-joined payload, which
 * the base class tags with the record type.
 */
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using System;
using RT_Workspace;

namespace Melnotro.Edp.Classes.ConstraintManagerData;

public class ConstraintManagerxNetDiffPairData : ConstraintManagerBaseData, IConstraintManagerxNetDiffPairData, IConstraintManagerData, IDMObject
{
    /// <summary>
    /// Equality and hashing ignore PackedScope, so packed strings that differ only in the discarded
    /// fourth part, or in flag text such as "1" versus "01", compare equal.
    /// </summary>
    private readonly record struct ScopeInfo(
        string PackedScope,
        string ScopeType,
        bool IsPredefined,
        bool IsClass,
        string Name
    )
    {
        public bool Equals(ScopeInfo other)
        {
            return ScopeType == other.ScopeType && IsPredefined == other.IsPredefined && IsClass == other.IsClass && Name == other.Name;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ScopeType, IsPredefined, IsClass, Name);
        }
    }

    private ScopeInfo scope;
    private string prefix;
    private string positiveSuffix;
    private string negativeSuffix;
    private ScopeInfo positivexNetScope;
    private ScopeInfo negativexNetScope;

    public string PackedScope => scope.PackedScope;

    public string Prefix => prefix;

    public string PositiveSuffix => positiveSuffix;

    public string NegativeSuffix => negativeSuffix;

    public string PositivexNetPackedScope => positivexNetScope.PackedScope;

    public string NegativexNetPackedScope => negativexNetScope.PackedScope;

    public ConstraintManagerxNetDiffPairData(IDocument ownerDocument)
        : base(ConstraintManagerDataType.XNetDiffPair, ownerDocument)
    {
        scope = new ScopeInfo();
        prefix = string.Empty;
        positiveSuffix = string.Empty;
        negativeSuffix = string.Empty;
        positivexNetScope = new ScopeInfo();
        negativexNetScope = new ScopeInfo();
    }

    public ConstraintManagerxNetDiffPairData(string packedScope, string prefix, string positiveSuffix, string negativeSuffix, string positivexNetPackedScope, string negativexNetPackedScope, IDocument ownerDocument)
        : base(ConstraintManagerDataType.XNetDiffPair, ownerDocument)
    {
        scope = UnpackScope(packedScope);
        this.prefix = prefix;
        this.positiveSuffix = positiveSuffix;
        this.negativeSuffix = negativeSuffix;
        positivexNetScope = UnpackScope(positivexNetPackedScope);
        negativexNetScope = UnpackScope(negativexNetPackedScope);
    }

    public override string GetState_Name()
    {
        // A default scope has a null Name, which concatenates as empty and gives "XNetDiffPair ".
        return "XNetDiffPair " + scope.Name;
    }

    public override int DM_ImageIndex()
    {
        return 406;
    }

    public override bool SameAs(IConstraintManagerData other)
    {
        if (!(other is ConstraintManagerxNetDiffPairData constraintManagerxNetDiffPairData))
        {
            return false;
        }
        // Scopes compare by parsed parts with case-sensitive names, while the prefix and suffixes
        // ignore case; a record of any other type is never the same.
        return scope.Equals(constraintManagerxNetDiffPairData.scope) && string.Equals(prefix, constraintManagerxNetDiffPairData.prefix, StringComparison.OrdinalIgnoreCase) && string.Equals(positiveSuffix, constraintManagerxNetDiffPairData.positiveSuffix, StringComparison.OrdinalIgnoreCase) && string.Equals(negativeSuffix, constraintManagerxNetDiffPairData.negativeSuffix, StringComparison.OrdinalIgnoreCase) && positivexNetScope.Equals(constraintManagerxNetDiffPairData.positivexNetScope) && negativexNetScope.Equals(constraintManagerxNetDiffPairData.negativexNetScope);
    }

    public override string Serialize()
    {
        // Example: scope S, prefix P, suffixes _P and _N, and cross-net scopes A and B give
        // "S;P;_P;_N;A;B". A value that contains a semicolon adds a field, and Deserialize then
        // rejects the string.
        return string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}", scope.PackedScope, ';', prefix, positiveSuffix, negativeSuffix, positivexNetScope.PackedScope, negativexNetScope.PackedScope);
    }

    public override bool Deserialize(string serializedData)
    {
        // Empty entries are kept, so an empty prefix or suffix keeps its slot and the count stays
        // six.
        string[] fields = serializedData.Split(';');
        if (fields.Length != 6)
        {
            return false;
        }
        scope = UnpackScope(fields[0]);
        prefix = fields[1];
        positiveSuffix = fields[2];
        negativeSuffix = fields[3];
        positivexNetScope = UnpackScope(fields[4]);
        negativexNetScope = UnpackScope(fields[5]);
        // A scope that fails to unpack is the default ScopeInfo, whose PackedScope is null, and
        // this check treats it as missing.
        if (string.IsNullOrEmpty(scope.PackedScope) || string.IsNullOrEmpty(positivexNetScope.PackedScope) || string.IsNullOrEmpty(negativexNetScope.PackedScope))
        {
            return false;
        }
        return true;
    }

    private ScopeInfo UnpackScope(string packedScope)
    {
        // The split is capped at five parts so later colons stay in the name: "T:1:0:x:A:B" gives
        // type T, predefined true, class false and name "A:B". Fewer than five parts gives the
        // default value, and a non-numeric flag makes int.Parse throw.
        string[] scopeParts = packedScope.Split(new[] { ':' }, 5);
        if (scopeParts.Length != 5)
        {
            return default(ScopeInfo);
        }
        string scopeType = scopeParts[0];
        bool isPredefined = int.Parse(scopeParts[1]) == 1;
        bool isClass = int.Parse(scopeParts[2]) == 1;
        _ = scopeParts[3];
        string name = scopeParts[4];
        return new ScopeInfo(packedScope, scopeType, isPredefined, isClass, name);
    }
}
