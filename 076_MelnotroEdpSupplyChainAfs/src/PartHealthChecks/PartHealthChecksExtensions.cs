/*
 * Translates health-check data between two sets of types: the part-catalog and health-check domain
 * DTOs, and the supply-chain contract types with the same names in
 * Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks. Inbound, the public FromDto methods turn
 * definitions, states, providers and results responses into contract objects, walking nested
 * objects through private FromDto overloads. Outbound, the single public ToDto turns a results
 * request into the catalog DTO in the same way. Nested lists and objects are converted with
 * null-conditional calls, so a null source stays null rather than becoming empty. Enum conversions
 * are explicit switches that throw NotImplementedException for any value they do not list.
 */
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using NumericOperator = Melnotro.Domain.HealthChecks.Contracts.Common.NumericOperator;
using StringOperator = Melnotro.Domain.HealthChecks.Contracts.Common.StringOperator;

namespace Melnotro.Edp.SupplyChain.Afs.PartHealthChecks;

/// <summary>
/// Every method is an extension method. The private overloads are reached through dot calls such as
/// dto.Level.FromDto() and through method groups passed to Select, where the compiler picks the
/// overload from the element type.
/// </summary>
public static class PartHealthChecksExtensions
{
    /// <summary>
    /// Converts a catalog health-check definition. Rules stays null when the DTO has no rule list;
    /// otherwise each rule goes through the HealthCheckRuleDefinition overload. KnownHealthCheck
    /// and PartPaidDataUsageMode go through the enum switches below, so an unlisted enum value
    /// makes this whole conversion throw.
    /// </summary>
    public static PartHealthCheckDefinition FromDto(this Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartHealthCheckDefinition dto)
    {
        return new PartHealthCheckDefinition
        {
            HealthCheckId = dto.HealthCheckId,
            Name = dto.Name,
            Description = dto.Description,
            CategoryId = dto.CategoryId,
            ProviderId = dto.ProviderId,
            KnownHealthCheck = dto.KnownHealthCheck.FromDto(),
            Rules = dto.Rules?.Select(FromDto).ToList(),
            ExtraDataParameters = dto.ExtraDataParameters,
            PartPaidDataUsageMode = dto.PartPaidDataUsageMode.FromDto()
        };
    }

    /// <summary>
    /// Converts a stored health-check state. A null Enabled becomes the default value of the target
    /// property's type, so after conversion an unset flag and that default look the same.
    /// Converting the state back with the HealthCheckState ToDto then sends the default as an
    /// explicit value. Rules are mapped one by one, and a null list stays null.
    /// </summary>
    public static HealthCheckState FromDto(this Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckState dto)
    {
        return new HealthCheckState
        {
            HealthCheckId = dto.HealthCheckId,
            Enabled = dto.Enabled ?? default,
            Rules = dto.Rules?.Select(FromDto).ToList(),
        };
    }

    /// <summary>
    /// Copies the provider fields and converts the icon only when one is present; a null Icon stays
    /// null.
    /// </summary>
    public static HealthCheckProvider FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckProvider dto)
    {
        return new HealthCheckProvider
        {
            ProviderId = dto.ProviderId,
            Name = dto.Name,
            Icon = dto.Icon?.FromDto()
        };
    }

    /// <summary>
    /// Builds the catalog request from the contract request. Parts and StatesOverrides are passed
    /// to Enumerable.Select without a null check, so both must be non-null; a null list makes
    /// Select throw ArgumentNullException. Each part key and each state override is converted by
    /// the private ToDto overloads, and the paid-data mode by its enum switch.
    /// </summary>
    public static Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.GetPartHealthCheckResultsRequest ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.GetPartHealthCheckResultsRequest obj)
    {
        return new Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.GetPartHealthCheckResultsRequest
        {
            Parts = obj.Parts.Select(ToDto).ToList(),
            StatesOverrides = obj.StatesOverrides.Select(ToDto).ToList(),
            PartPaidDataUsageMode = obj.PartPaidDataUsageMode.ToDto()
        };
    }

    /// <summary>
    /// Converts the catalog results response, keeping null for either list that is null. For
    /// example, Results null and two validation errors give a response with Results null and a
    /// two-item ValidationErrors list.
    /// </summary>
    public static GetPartHealthCheckResultsResponse FromDto(this Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.GetPartHealthCheckResultsResponse dto)
    {
        return new GetPartHealthCheckResultsResponse
        {
            Results = dto.Results?.Select(FromDto).ToList(),
            ValidationErrors = dto.ValidationErrors?.Select(FromDto).ToList(),
        };
    }
    
    /// <summary>
    /// Converts one part's result. The part itself is converted by calling Utils.FromDto as a plain
    /// static method, and each health-check result goes through the HealthCheckResult overload.
    /// </summary>
    private static PartHealthCheckResult FromDto(this Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartHealthCheckResult dto)
    {
        return new PartHealthCheckResult
        {
            Part = Utils.FromDto(dto.Part),
            HealthCheckResults = dto.HealthCheckResults?.Select(FromDto).ToList()
        };
    }

    /// <summary>
    /// Copies the id, tag and message and maps the level through one of the two HealthCheckLevel
    /// overloads. The compiler picks the overload according to whether the DTO's level property is
    /// nullable.
    /// </summary>
    private static HealthCheckResult FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckResult dto)
    {
        return new HealthCheckResult
        {
            HealthCheckId = dto.HealthCheckId,
            HealthCheckLevel = dto.HealthCheckLevel.FromDto(),
            Tag = dto.Tag,
            Message = dto.Message,
        };
    }

    /// <summary>
    /// Copies the identifiers and message of one validation error. No enum is involved, so this
    /// conversion has no throwing path of its own.
    /// </summary>
    private static ValidationErrorItem FromDto(this Melnotro.Domain.HealthChecks.Contracts.Services.HealthCheckValidationResult.ValidationErrorItem dto)
    {
        return new ValidationErrorItem
        {
            HealthCheckId = dto.HealthCheckId,
            RuleId = dto.RuleId,
            Message = dto.Message
        };
    }

    /// <summary>
    /// Builds the catalog key through its constructor, passing ManufacturerName first and Mpn
    /// second. The arguments are positional, so their order must match the constructor's
    /// parameters.
    /// </summary>
    private static Melnotro.Services.PartCatalog.Contracts.Dto.Common.ManufacturerPartKey ToDto(this Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData.ManufacturerPartKey obj)
    {
        return new Melnotro.Services.PartCatalog.Contracts.Dto.Common.ManufacturerPartKey(obj.ManufacturerName, obj.Mpn);
    }

    /// <summary>
    /// Converts an override state for the outgoing request. Unlike the inbound direction, Enabled
    /// is copied as it stands with no default applied. A null rule list stays null; otherwise each
    /// rule goes through the rule-state ToDto.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckState ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckState obj)
    {
        return new Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckState
        {
            HealthCheckId = obj.HealthCheckId,
            Enabled = obj.Enabled,
            Rules = obj.Rules?.Select(ToDto).ToList()
        };
    }

    /// <summary>
    /// Converts one rule override. The predicate is converted only when present. Level goes through
    /// the HealthCheckLevel ToDto, so any level outside the five listed makes the whole request
    /// conversion throw.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckRuleState ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckRuleState obj)
    {
        return new Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckRuleState
        {
            RuleId = obj.RuleId,
            Enabled = obj.Enabled,
            Predicate = obj.Predicate?.ToDto(),
            Level = obj.Level.ToDto()
        };
    }

    /// <summary>
    /// Copies the three icon URL fields unchanged.
    /// </summary>
    private static HealthCheckProviderIcon FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckProviderIcon dto)
    {
        return new HealthCheckProviderIcon
        {
            SvgIconUrl = dto.SvgIconUrl,
            PngIcon16x16Url = dto.PngIcon16x16Url,
            PngIcon32x32Url = dto.PngIcon32x32Url
        };
    }

    /// <summary>
    /// Inbound counterpart of the rule-state ToDto. A null Enabled becomes its type's default, a
    /// null predicate stays null, and the level goes through a HealthCheckLevel overload.
    /// </summary>
    private static HealthCheckRuleState FromDto(this Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckRuleState dto)
    {
        return new HealthCheckRuleState
        {
            RuleId = dto.RuleId,
            Enabled = dto.Enabled ?? default,
            Predicate = dto.Predicate?.FromDto(),
            Level = dto.Level.FromDto()
        };
    }

    /// <summary>
    /// Converts a predicate state. PredicateType is mapped by its own switch, and the string and
    /// numeric parts are each converted independently when present. Nothing here compares the parts
    /// with PredicateType, so both, one or neither may come through. FallbackString is copied
    /// unchanged.
    /// </summary>
    private static HealthCheckPredicateState FromDto(this Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckPredicateState dto)
    {
        return new HealthCheckPredicateState
        {
            FallbackString = dto.FallbackString,
            PredicateType = dto.PredicateType.FromDto(),
            StringPredicate = dto.StringPredicate?.FromDto(),
            NumericPredicate = dto.NumericPredicate?.FromDto(),
        };
    }

    /// <summary>
    /// Mirror of the inbound predicate conversion, field for field, used when sending rule
    /// overrides.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckPredicateState ToDto(this HealthCheckPredicateState obj)
    {
        return new Melnotro.Domain.HealthChecks.Contracts.States.HealthCheckPredicateState
        {
            FallbackString = obj.FallbackString,
            PredicateType = obj.PredicateType.ToDto(),
            StringPredicate = obj.StringPredicate?.ToDto(),
            NumericPredicate = obj.NumericPredicate?.ToDto()
        };
    }

    /// <summary>
    /// Copies Value unchanged and maps Operator through the string-operator switch, which knows
    /// four operators.
    /// </summary>
    private static StringPredicateState FromDto(this Melnotro.Domain.HealthChecks.Contracts.States.StringPredicateState dto)
    {
        return new StringPredicateState
        {
            Value = dto.Value,
            Operator = dto.Operator.FromDto()
        };
    }

    /// <summary>
    /// Outbound string predicate: Value is copied and Operator is mapped by the string ToDto
    /// switch.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.States.StringPredicateState ToDto(this StringPredicateState obj)
    {
        return new Melnotro.Domain.HealthChecks.Contracts.States.StringPredicateState
        {
            Value = obj.Value,
            Operator = obj.Operator.ToDto()
        };
    }

    /// <summary>
    /// Same shape as the string case, but the operator goes through the numeric switch, which knows
    /// seven operators.
    /// </summary>
    private static NumericPredicateState FromDto(this Melnotro.Domain.HealthChecks.Contracts.States.NumericPredicateState dto)
    {
        return new NumericPredicateState
        {
            Value = dto.Value,
            Operator = dto.Operator.FromDto()
        };
    }

    /// <summary>
    /// Outbound numeric predicate: Value is copied and Operator is mapped by the numeric ToDto
    /// switch.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.States.NumericPredicateState ToDto(this NumericPredicateState obj)
    {
        return new Melnotro.Domain.HealthChecks.Contracts.States.NumericPredicateState
        {
            Value = obj.Value,
            Operator = obj.Operator.ToDto()
        };
    }

    /// <summary>
    /// Converts a rule definition. FixedLevel goes through a HealthCheckLevel overload, and the
    /// predicate is converted only when present. Definitions are only converted inbound in this
    /// file.
    /// </summary>
    private static HealthCheckRuleDefinition FromDto(this Melnotro.Domain.HealthChecks.Contracts.Definitions.HealthCheckRuleDefinition dto)
    {
        return new HealthCheckRuleDefinition
        {
            RuleId = dto.RuleId,
            Description = dto.Description,
            Predicate = dto.Predicate?.FromDto(),
            FixedLevel = dto.FixedLevel.FromDto()
        };
    }

    /// <summary>
    /// Converts a predicate definition. As with states, the numeric and string parts are converted
    /// independently of PredicateType.
    /// </summary>
    private static HealthCheckPredicateDefinition FromDto(this Melnotro.Domain.HealthChecks.Contracts.Definitions.HealthCheckPredicateDefinition dto)
    {
        return new HealthCheckPredicateDefinition
        {
            PredicateType = dto.PredicateType.FromDto(),
            NumericPredicate = dto.NumericPredicate?.FromDto(),
            StringPredicate = dto.StringPredicate?.FromDto()
        };
    }

    /// <summary>
    /// Converts the numeric definition. FixedValue is copied, and the allowed Operators list is
    /// mapped through the numeric-operator FromDto, with null kept as null.
    /// </summary>
    private static NumericPredicateDefinition FromDto(this Melnotro.Domain.HealthChecks.Contracts.Definitions.NumericPredicateDefinition dto)
    {
        return new NumericPredicateDefinition
        {
            FixedValue = dto.FixedValue,
            Operators = dto.Operators?.Select(FromDto).ToList()
        };
    }

    /// <summary>
    /// Same as the numeric definition, but using the string-operator switch.
    /// </summary>
    private static StringPredicateDefinition FromDto(this Melnotro.Domain.HealthChecks.Contracts.Definitions.StringPredicateDefinition dto)
    {
        return new StringPredicateDefinition
        {
            FixedValue = dto.FixedValue,
            Operators = dto.Operators?.Select(FromDto).ToList()
        };
    }
    
    /// <summary>
    /// Takes a nullable enum so that a missing value has a meaning: null is treated as
    /// NotAKnownHealthCheck before the switch. For example, null maps to NotAKnownHealthCheck and
    /// LifeCycle to LifeCycle. Any other value throws NotImplementedException carrying the value's
    /// text.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.KnownHealthCheck FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.KnownHealthCheck? dto)
    {
        return (dto ?? Melnotro.Domain.HealthChecks.Contracts.Common.KnownHealthCheck.NotAKnownHealthCheck) switch
        {
            Melnotro.Domain.HealthChecks.Contracts.Common.KnownHealthCheck.NotAKnownHealthCheck => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.KnownHealthCheck.NotAKnownHealthCheck,
            Melnotro.Domain.HealthChecks.Contracts.Common.KnownHealthCheck.LifeCycle => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.KnownHealthCheck.LifeCycle,
            _ => throw new System.NotImplementedException(dto.ToString())
        };
    }
    
    /// <summary>
    /// Maps the three paid-data modes by name; any other value, including an undefined numeric
    /// cast, throws. The outbound switch below lists the same three, so a member added to either
    /// enum must be added to both switches or conversion fails at run time.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode FromDto(this Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode dto)
    {
        return dto switch
        {
            Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode.ConsiderAlwaysPaidDataAvailable => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.ConsiderAlwaysPaidDataAvailable,
            Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode.ConsiderPaidDataAlwaysUnavailable => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.ConsiderPaidDataAlwaysUnavailable,
            Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode.NotDefined => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.NotDefined,
            _ => throw new System.NotImplementedException(dto.ToString())
        };
    }

    /// <summary>
    /// Outbound paid-data mode mapping used by the request ToDto. It lists the same three members
    /// as the inbound switch.
    /// </summary>
    private static Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode obj)
    {
        return obj switch
        {
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.ConsiderAlwaysPaidDataAvailable => Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode.ConsiderAlwaysPaidDataAvailable,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.ConsiderPaidDataAlwaysUnavailable => Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode.ConsiderPaidDataAlwaysUnavailable,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.NotDefined => Melnotro.Services.PartCatalog.Contracts.Dto.HealthCheck.PartPaidDataUsageMode.NotDefined,
            _ => throw new System.NotImplementedException(obj.ToString())
        };
    }

    /// <summary>
    /// Non-nullable level mapping over the five levels Ok, Help, Notice, Warning and Error; any
    /// other value throws.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel dto)
    {
        return dto switch
        {
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Ok => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Ok,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Help => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Help,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Notice => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Notice,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Warning => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Warning,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Error => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Error,
            _ => throw new System.NotImplementedException(dto.ToString())
        };
    }
    
    /// <summary>
    /// Nullable overload of the level mapping. A null level is read as Ok before the switch, so
    /// null becomes Ok rather than throwing. The throwing arm is reached only by a non-null value
    /// outside the five listed.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel? dto)
    {
        return (dto ?? Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Ok) switch
        {
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Ok => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Ok,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Help => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Help,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Notice => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Notice,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Warning => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Warning,
            Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Error => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Error,
            _ => throw new System.NotImplementedException(dto.ToString())
        };
    }

    /// <summary>
    /// Outbound level mapping used for rule overrides. It covers the same five levels, and any
    /// other value throws.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel obj)
    {
        return obj switch
        {
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Ok => Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Ok,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Help => Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Help,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Notice => Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Notice,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Warning => Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Warning,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Error => Melnotro.Domain.HealthChecks.Contracts.Common.HealthCheckLevel.Error,
            _ => throw new System.NotImplementedException(obj.ToString())
        };
    }

    /// <summary>
    /// Maps the four predicate types None, String, Numeric and Dependent. The outbound switch below
    /// lists the same four.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType FromDto(this Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType dto)
    {
        return dto switch
        {
            Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.None => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.None,
            Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.String => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.String,
            Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.Numeric => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.Numeric,
            Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.Dependent => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.Dependent,
            _ => throw new System.NotImplementedException(dto.ToString())
        };
    }

    /// <summary>
    /// Outbound predicate-type mapping, used by the predicate-state ToDto.
    /// </summary>
    private static Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType obj)
    {
        return obj switch
        {
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.None => Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.None,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.String => Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.String,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.Numeric => Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.Numeric,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.PredicateType.Dependent => Melnotro.Domain.HealthChecks.Contracts.Common.PredicateType.Dependent,
            _ => throw new System.NotImplementedException(obj.ToString())
        };
    }

    /// <summary>
    /// Here unqualified NumericOperator is the domain enum through the alias at the top of the
    /// file, and the fully qualified name is the contract enum. The seven operators are matched by
    /// name, so differences in the two enums' underlying numbers do not change the result.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator FromDto(this NumericOperator dto)
    {
        return dto switch
        {
            NumericOperator.NotEqual => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.NotEqual,
            NumericOperator.Equal => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.Equal,
            NumericOperator.LessThanOrEqual => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.LessThanOrEqual,
            NumericOperator.GreaterThanOrEqual => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.GreaterThanOrEqual,
            NumericOperator.LessThan => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.LessThan,
            NumericOperator.GreaterThan => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.GreaterThan,
            NumericOperator.EqualOrNull => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.EqualOrNull,
            _ => throw new System.NotImplementedException(dto.ToString()),
        };
    }

    /// <summary>
    /// Reverse of the numeric-operator switch with the same seven members, used only by the numeric
    /// predicate-state ToDto.
    /// </summary>
    private static NumericOperator ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator obj)
    {
        return obj switch
        {
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.NotEqual => NumericOperator.NotEqual,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.Equal => NumericOperator.Equal,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.LessThanOrEqual => NumericOperator.LessThanOrEqual,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.GreaterThanOrEqual => NumericOperator.GreaterThanOrEqual,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.LessThan => NumericOperator.LessThan,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.GreaterThan => NumericOperator.GreaterThan,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.NumericOperator.EqualOrNull => NumericOperator.EqualOrNull,
            _ => throw new System.NotImplementedException(obj.ToString()),
        };
    }

    /// <summary>
    /// Maps the four case-insensitive string operators by name. Unqualified StringOperator is the
    /// domain enum through the alias at the top of the file.
    /// </summary>
    private static Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator FromDto(this StringOperator dto)
    {
        return dto switch
        {
            StringOperator.EqualIgnoreCase => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.EqualIgnoreCase,
            StringOperator.NotEqualIgnoreCase => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.NotEqualIgnoreCase,
            StringOperator.EndsWithIgnoreCase => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.EndsWithIgnoreCase,
            StringOperator.ContainsIgnoreCase => Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.ContainsIgnoreCase,
            _ => throw new System.NotImplementedException(dto.ToString()),
        };
    }

    /// <summary>
    /// Reverse mapping for the four string operators, used only by the string predicate-state
    /// ToDto.
    /// </summary>
    private static StringOperator ToDto(this Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator obj)
    {
        return obj switch
        {
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.EqualIgnoreCase => StringOperator.EqualIgnoreCase,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.NotEqualIgnoreCase => StringOperator.NotEqualIgnoreCase,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.EndsWithIgnoreCase => StringOperator.EndsWithIgnoreCase,
            Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks.StringOperator.ContainsIgnoreCase => StringOperator.ContainsIgnoreCase,
            _ => throw new System.NotImplementedException(obj.ToString()),
        };
    }
}
