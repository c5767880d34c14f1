/*
 * Maps the integration method, reference net, digital supply voltages and each SPICE option of an
 * advanced-settings model to OPTION_-prefixed parameters in a config string. Each value goes to
 * Utils.GetOrSetParam with the save/load mode and a lambda that applies text back to the model.
 * Private helpers convert that text into typed values. When saving, options still at their default
 * are removed rather than written.
 */
using System;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config;
/// <summary>
/// Спайсовские настройки
/// </summary>
public class SpiceOptionsConfig
{
    private static void OptionSetter(SpiceOption option, string val)
    {
        // The runtime type of the current value picks the conversion: "YES" or "1" gives true, an
        // int is parsed, and anything else, including a null value, stores the raw string.
        // int.Parse throws on non-numeric text.
        if (option.Value is bool)
            option.Value = val.Equals("YES", StringComparison.OrdinalIgnoreCase) || val.Equals("1", StringComparison.OrdinalIgnoreCase);
        else if (option.Value is int)
            option.Value = int.Parse(val);
        else
            option.Value = val;
    }

    private static string OptionValueToString(object value)
    {
        if (value is null)
            return string.Empty;

        // Booleans are written as "1" or "0", which OptionSetter reads back as true and false.
        if (value is bool valAsBool)
            return valAsBool ? "1" : "0";

        return value.ToString();
    }

    /// <summary>
    /// An option counts as default when its value is null or empty, or when its text equals the
    /// default's text ignoring case, so "True" matches "true".
    /// </summary>
    public static bool OptionIsDefault(SpiceOption option) => string.IsNullOrEmpty(option.Value?.ToString()) || option.Value.ToString().Equals(option.Info.DefaultValue.ToString(), StringComparison.OrdinalIgnoreCase);

    private static void IntegrationMetodSetter(AdvancedSettingsModel model, string val)
    {
        // The first method name that matches, ignoring case, wins. An unrecognised name leaves
        // IntegrationMethod unchanged.
        foreach (var method in Consts.OptionMethodName)
        {
            if (method.Value.Equals(val, StringComparison.OrdinalIgnoreCase))
            {
                model.IntegrationMethod = method.Key;
                return;
            }
        }
    }

    public static void SetOptions(ref string config, AdvancedSettingsModel model, ParamSaveLoadType saveLoadType)
    {
        // Integration method
        Utils.GetOrSetParam(ref config, "OPTION_Method", Consts.OptionMethodName[model.IntegrationMethod],
            x => IntegrationMetodSetter(model, x),
            saveLoadType);
        
        // Reference node (GND net, %0)
        Utils.GetOrSetParam(ref config, "OPTION_SpiceRefNode", model.SpiceRefNetName,
            x => model.SpiceRefNetName = x,
            saveLoadType);

        // VCC and VDD voltages for OIL analysis
        Utils.GetOrSetParam(ref config, "OPTION_DVCC", model.DigitalSupplyVCC,
            x => model.DigitalSupplyVCC = x,
            saveLoadType);
        Utils.GetOrSetParam(ref config, "OPTION_DVDD", model.DigitalSupplyVDD,
            x => model.DigitalSupplyVDD = x,
            saveLoadType);

        // Spice options
        foreach (var option in model.SpiceOptions)
        {
            // Loading always passes every option through, but a save drops defaults so the config
            // holds only overridden options.
            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile || !OptionIsDefault(option))
            {
                var value = OptionValueToString(option.Value);
                Utils.GetOrSetParam(ref config, "OPTION_" + option.Info.Name, value,
                    x => OptionSetter(option, x),
                    saveLoadType);
            }
            else
            {
                Utils.RemoveParam(ref config, "OPTION_" + option.Info.Name);
            }
        }
    }
}
