/*
 * Converts five kinds of constraint set (clearance, physical, electrical nets, electrical
 * differential pairs and advanced) to and from XML strings through one injected document
 * serializer, while derived classes supply the export itself through ExportFrom. Each AsString
 * method serializes into a memory stream and decodes the bytes as UTF-8. Each FromString method
 * reverses this after passing the text through SerializationHelper.RemoveUtf8Bom. The read side
 * never throws: empty input and any deserialization failure both give null, and failures are
 * logged. Only the two clearance methods are virtual, so they are the only conversions a derived
 * integration can override.
 */
using System;
using System.IO;
using System.Text;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.UI.Helpers;

namespace ConstraintsManager.Module.IntegrationsBase;

/// <summary>
/// Defines the <see cref="BaseRuleExporterService" /> class that should be derived for each implemented integration to <see cref="IRuleExporterService" /> contract.
/// </summary>
/// <seealso cref="BaseRuleImportExportService" />
/// <seealso cref="IRuleExporterService" />
internal abstract class BaseRuleExporterService : BaseRuleImportExportService, IRuleExporterService
{
    #region Properties

    /// <summary>
    /// Gets the constraints XML serializer.
    /// </summary>
    protected IDocumentSerializer Serializer { get; }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseRuleExporterService" /> class.
    /// </summary>
    /// <param name="serializer">The serializer.</param>
    protected BaseRuleExporterService(IDocumentSerializer serializer)
    {
        // The serializer is stored as given and shared by every conversion method, so a null here
        // only shows up as a NullReferenceException at the first conversion call.
        Serializer = serializer;
    }
    #endregion Constructors

    #region Methods
    /// <inheritdoc cref="IRuleExporterService.ExportFrom(IConstraintDocument, object)"/>
    public abstract void ExportFrom(IConstraintDocument document, object sourceData);

    /// <inheritdoc cref="IRuleExporterService.GetClearanceConstraintSetAsString(IClearanceConstraintSetData)"/>
    public virtual string? GetClearanceConstraintSetAsString(IClearanceConstraintSetData constraintSet)
    {
        using var ms = new MemoryStream();
        Serializer.Serialize(ms, constraintSet);
        // ToArray copies only the bytes written, not the stream's spare capacity. GetString keeps
        // any byte order mark the serializer wrote, as a leading U+FEFF character in the returned
        // string.
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    /// <inheritdoc cref="IRuleExporterService.GetClearanceConstraintSetFromString(string)"/>
    public virtual IClearanceConstraintSetData? GetClearanceConstraintSetFromString(string xmlStr)
    {
        // Null and empty strings return null without reaching the serializer. Whitespace-only text
        // is not caught here and goes on to the deserializer.
        if (string.IsNullOrEmpty(xmlStr))
        {
            return null;
        }

        try
        {
            var cleanXml = SerializationHelper.RemoveUtf8Bom(xmlStr);
            // The text is encoded back into UTF-8 bytes because the serializer reads from a
            // stream, not from a string.
            using var ms = new MemoryStream(Encoding.UTF8.GetBytes(cleanXml));
            return Serializer.DeserializeClearanceConstraintSet(ms);
        }
        catch (Exception ex)
        {
            // Any exception, including one from malformed XML, is logged rather than rethrown, so
            // callers get null for a parse failure just as they do for empty input.
            Logger.Error(ex);
        }

        // Reached only after a logged failure.
        return null;
    }

    /// <inheritdoc cref="IRuleExporterService.GetPhysicalConstraintSetAsString(IPhysicalConstraintSetData)"/>
    public string GetPhysicalConstraintSetAsString(IPhysicalConstraintSetData constraintSet)
    {
        // Uses the same stream and UTF-8 round trip as the clearance variant, but this method is
        // not virtual, so integrations cannot override it.
        using var ms = new MemoryStream();
        Serializer.Serialize(ms, constraintSet);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    /// <inheritdoc cref="IRuleExporterService.GetPhysicalConstraintSetFromString(string)"/>
    public IPhysicalConstraintSetData? GetPhysicalConstraintSetFromString(string xmlStr)
    {
        // Same contract as the clearance variant: null on empty input or after any logged
        // exception.
        if (string.IsNullOrEmpty(xmlStr))
        {
            return null;
        }

        try
        {
            var cleanXml = SerializationHelper.RemoveUtf8Bom(xmlStr);
            using var ms = new MemoryStream(Encoding.UTF8.GetBytes(cleanXml));
            return Serializer.DeserializePhysicalConstraintSet(ms);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        return null;
    }

    /// <inheritdoc cref="IRuleExporterService.GetElectricalNetsConstraintSetAsString(IElectricalNetsConstraintSetData)"/>
    public string GetElectricalNetsConstraintSetAsString(IElectricalNetsConstraintSetData constraintSet)
    {
        // Same serialization path as the other AsString methods. Only the constraint set type
        // differs.
        using var ms = new MemoryStream();
        Serializer.Serialize(ms, constraintSet);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    /// <inheritdoc cref="IRuleExporterService.GetElectricalNetsConstraintSetFromString(string)"/>
    public IElectricalNetsConstraintSetData? GetElectricalNetsConstraintSetFromString(string xmlStr)
    {
        if (string.IsNullOrEmpty(xmlStr))
        {
            return null;
        }

        try
        {
            var cleanXml = SerializationHelper.RemoveUtf8Bom(xmlStr);
            using var ms = new MemoryStream(Encoding.UTF8.GetBytes(cleanXml));
            // The type-specific deserializer call is the only line that differs among the five
            // FromString methods.
            return Serializer.DeserializeElectricalNetsConstraintSet(ms);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        return null;
    }

    /// <inheritdoc cref="IRuleExporterService.GetElectricalDiffPairsConstraintSetAsString(IElectricalDiffPairsConstraintSetData)"/>
    public string GetElectricalDiffPairsConstraintSetAsString(IElectricalDiffPairsConstraintSetData constraintSet)
    {
        // Same serialization path as the other AsString methods.
        using var ms = new MemoryStream();
        Serializer.Serialize(ms, constraintSet);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    /// <inheritdoc cref="IRuleExporterService.GetElectricalDiffPairsConstraintSetFromString(string)"/>
    public IElectricalDiffPairsConstraintSetData? GetElectricalDiffPairsConstraintSetFromString(string xmlStr)
    {
        if (string.IsNullOrEmpty(xmlStr))
        {
            return null;
        }

        try
        {
            var cleanXml = SerializationHelper.RemoveUtf8Bom(xmlStr);
            using var ms = new MemoryStream(Encoding.UTF8.GetBytes(cleanXml));
            return Serializer.DeserializeElectricalDiffPairsConstraintSet(ms);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        return null;
    }

    /// <inheritdoc cref="IRuleExporterService.GetAdvancedConstraintSetAsString(IAdvancedConstraintSetData)"/>
    public string GetAdvancedConstraintSetAsString(IAdvancedConstraintSetData constraintSet)
    {
        // Same serialization path as the other AsString methods.
        using var ms = new MemoryStream();
        Serializer.Serialize(ms, constraintSet);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    /// <inheritdoc cref="IRuleExporterService.GetAdvancedConstraintSetFromString(string)"/>
    public IAdvancedConstraintSetData? GetAdvancedConstraintSetFromString(string xmlStr)
    {
        if (string.IsNullOrEmpty(xmlStr))
        {
            return null;
        }

        try
        {
            var cleanXml = SerializationHelper.RemoveUtf8Bom(xmlStr);
            using var ms = new MemoryStream(Encoding.UTF8.GetBytes(cleanXml));
            return Serializer.DeserializeAdvancedConstraintSet(ms);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        return null;
    }

    /// <summary>
    /// Filters rules: a rule passes only if it is advanced or is accepted by
    /// RuleDataHelper.IsDefaultKeepOutRule, and it is not an IClearanceMatrixData. For example, an
    /// advanced clearance matrix rule gives false, while a non-advanced rule that
    /// IsDefaultKeepOutRule accepts gives true.
    /// </summary>
    protected bool ShouldOtherRuleBeExported(IRuleData ruleData)
    {
        // The clearance matrix test is combined with AND against the whole OR group, so it
        // excludes matrices even when they are advanced or default keep-out.
        return (ruleData.IsAdvanced || ConstraintsManager.UI.Helpers.RuleDataHelper.IsDefaultKeepOutRule(ruleData)) && !(ruleData is IClearanceMatrixData);
    }
    #endregion Methods
}
