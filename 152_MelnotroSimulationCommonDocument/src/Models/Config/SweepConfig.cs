using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    public static class SweepConfig
    {
        /// <summary>
        /// Устанавливает настройки sweep температуры симулятора
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        public static void SetTempSweep(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "TempSweep_Analysis", model.TempSweep, x => model.TempSweep = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, "TempSweep_Start", model.StartTemperature, x => model.StartTemperature = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, "TempSweep_Stop", model.StopTemperature, x => model.StopTemperature = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, "TempSweep_Step", model.StepTemperature, x => model.StepTemperature = x,
                saveLoadType);
        }

        /// <summary>
        /// Устанавливает настройки sweep параметра симулятора
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        public static void SetParamSweep(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "ParamSweep_Analysis", model.Sweep, x => model.Sweep = x, saveLoadType);

            // Only Load and LoadProfile count as loading. Every other value of ParamSaveLoadType
            // takes the save path, which clears and rewrites the sweep keys.
            if (saveLoadType is ParamSaveLoadType.Load or ParamSaveLoadType.LoadProfile)
            {
                LoadSweepParameters(ref config, model, saveLoadType);
            }
            else
            {
                SaveSweepParameters(ref config, model);
            }
        }

        /// <summary>
        /// Загружает параметры sweep из конфигурации
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void LoadSweepParameters(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            model.Parameters.Clear();
            // Existing parameters are discarded first, so loading rebuilds the list only from what
            // the configuration holds and never merges with the previous state.
            var i = 0;

            // Сначала попытаемся загрузить параметры из пользовательского формата
            while (Utils.IsParamValueNotEmpty(config, $"ParamSweep_CustomParameter{i}"))
            {
                var newParam = AddParameter(model);
                SetSweepParameterN(ref config, newParam, i, saveLoadType);
                i++;
            }

            // The indexed format has no relative key: the fixed slots hold the relative flag of the
            // first two enabled parameters, as saving writes them there.
            var enabledParameters = model.Parameters.Where(x => x.Enabled).ToList();
            if (enabledParameters.Count > 0)
            {
                Utils.GetOrSetParam(ref config, "ParamSweep_SweepType1", enabledParameters[0].Relative,
                    x => enabledParameters[0].Relative = x, saveLoadType);
            }

            if (enabledParameters.Count > 1)
            {
                Utils.GetOrSetParam(ref config, "ParamSweep_SweepType2", enabledParameters[1].Relative,
                    x => enabledParameters[1].Relative = x, saveLoadType);
            }

            // Затем попробуем загрузить из формата Melnotro, если не загрузили из пользовательского
            if (model.Parameters.Count == 0 && Utils.IsParamValueNotEmpty(config, "ParamSweep_Parameter1"))
            {
                var newParam = AddParameter(model);
                SetSweepParameterFirst(ref config, newParam, saveLoadType);
            }

            // Загрузка параметров из формата Melnotro
            if (model.Parameters.Count == 1 && Utils.IsParamValueNotEmpty(config, "ParamSweep_Parameter2"))
            {
                var newParam = AddParameter(model);
                SetSweepParameterSecond(ref config, newParam, saveLoadType);
            }
        }

        /// <summary>
        /// Добавляет новый параметр sweep в модель
        /// </summary>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <returns>новый параметр sweep</returns>
        private static SweepParameter AddParameter(AdvancedSettingsModel model)
        {
            // A new parameter starts with an empty name and a linear sweep. While loading, its
            // fields are then overwritten from the configuration.
            var newParam = new SweepParameter(string.Empty, new DefValueString(), new DefValueString(),
                new DefValueString(), SweepType.Linear);
            model.Parameters.Add(newParam);
            return newParam;
        }

        /// <summary>
        /// Сохраняет параметры sweep в конфигурацию
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        private static void SaveSweepParameters(ref string config, AdvancedSettingsModel model)
        {
            // Сначала очищаем все предыдущие параметры
            ClearSweepParameters(ref config);

            // Сохраняем параметры в пользовательском формате
            for (var i = 0; i < model.Parameters.Count; i++)
            {
                var parameter = model.Parameters[i];
                SetSweepParameterN(ref config, parameter, i, ParamSaveLoadType.Save);
            }

            // Сохраняем первый и второй параметры в формате Melnotro для совместимости
            var enabledParameters = model.Parameters.Where(x => x.Enabled).ToList();
            if (enabledParameters.Count > 0)
            {
                SetSweepParameterFirst(ref config, enabledParameters[0], ParamSaveLoadType.Save);
            }

            if (enabledParameters.Count > 1)
            {
                SetSweepParameterSecond(ref config, enabledParameters[1], ParamSaveLoadType.Save);
            }
        }

        /// <summary>
        /// Очищает все параметры sweep в конфигурации
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        private static void ClearSweepParameters(ref string config)
        {
            // Удаляем пользовательские параметры
            var i = 0;
            // Old indexed entries are removed from index 0 upward for as long as removing the
            // enabled key reports success. The enabled key therefore marks an entry: an entry
            // without it, and every entry after it, stays in the configuration.
            while (Utils.RemoveParam(ref config, $"ParamSweep_CustomEnabled{i}"))
            {
                Utils.RemoveParam(ref config, $"ParamSweep_CustomParameter{i}");
                Utils.RemoveParam(ref config, $"ParamSweep_CustomType{i}");
                Utils.RemoveParam(ref config, $"ParamSweep_CustomStart{i}");
                Utils.RemoveParam(ref config, $"ParamSweep_CustomStop{i}");
                Utils.RemoveParam(ref config, $"ParamSweep_CustomStep{i}");
                i++;
            }

            // Очищаем параметры Melnotro
            Utils.SetParamValue(ref config, "ParamSweep_Parameter1", string.Empty);
            // The fixed slots are overwritten with defaults rather than removed, so their keys
            // always remain present after a save. A slot that receives no parameter keeps an empty
            // name, which the loader treats as absent.
            Utils.SetParamValue(ref config, "ParamSweep_Type1", "LIN");
            Utils.SetParamValue(ref config, "ParamSweep_Start1", string.Empty);
            Utils.SetParamValue(ref config, "ParamSweep_Stop1", string.Empty);
            Utils.SetParamValue(ref config, "ParamSweep_Step1", string.Empty);
            // Relative mode is reset to "False" here, and the save path writes it again for each
            // slot that receives a parameter.
            Utils.SetParamValue(ref config, "ParamSweep_SweepType1", "False");
            Utils.SetParamValue(ref config, "ParamSweep_SecondaryEnabled", "False");
            Utils.SetParamValue(ref config, "ParamSweep_Parameter2", string.Empty);
            Utils.SetParamValue(ref config, "ParamSweep_Type2", "LIN");
            Utils.SetParamValue(ref config, "ParamSweep_Start2", string.Empty);
            Utils.SetParamValue(ref config, "ParamSweep_Stop2", string.Empty);
            Utils.SetParamValue(ref config, "ParamSweep_Step2", string.Empty);
            Utils.SetParamValue(ref config, "ParamSweep_SweepType2", "False");
        }

        /// <summary>
        /// Устанавливает настройки первого параметра sweep
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="param">параметр sweep</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetSweepParameterFirst(ref string config, SweepParameter param,
            ParamSaveLoadType saveLoadType)
        {
            if (param == null)
            {
                return;
            }

            Utils.GetOrSetParam(ref config, "ParamSweep_Parameter1", param.Name, x => param.Name = x, saveLoadType);
            // The type key must be handled before the step key. In load modes the type setter runs
            // here, so the branch below already sees the loaded type and reads the step key into
            // the matching property.
            Utils.GetOrSetParam(ref config, "ParamSweep_Type1", GetSweepTypeString(param.Type),
                x => param.Type = GetSweepTypeFromString(x),
                saveLoadType);
            Utils.GetOrSetParam(ref config, "ParamSweep_Start1", param.From, x => param.From = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "ParamSweep_Stop1", param.To, x => param.To = x, saveLoadType);

            // The same key holds either the value list or the step size, depending on the sweep
            // type. A List sweep stores its values where the other types store the step.
            if (param.Type == SweepType.List)
            {
                Utils.GetOrSetParam(ref config, "ParamSweep_Step1", param.Values, x => param.Values = x, saveLoadType);
            }
            else
            {
                Utils.GetOrSetParam(ref config, "ParamSweep_Step1", param.Step, x => param.Step = x, saveLoadType);
            }

            Utils.GetOrSetParam(ref config, "ParamSweep_SweepType1", param.Relative, x => param.Relative = x,
                saveLoadType);

            // The name cleanup applies only when loading.
            if (saveLoadType is ParamSaveLoadType.Load or ParamSaveLoadType.LoadProfile)
            {
                // Anything from the first '[' onward is dropped from a loaded name. For example,
                // "R1[x]" becomes "R1". Only the two fixed slots do this; names from the indexed
                // format are kept as stored.
                if (param.Name.Contains('['))
                {
                    param.Name = param.Name.Substring(0, param.Name.IndexOf('['));
                }
            }
        }

        /// <summary>
        /// Устанавливает настройки второго параметра sweep
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="param">параметр sweep</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetSweepParameterSecond(ref string config, SweepParameter param,
            ParamSaveLoadType saveLoadType)
        {
            if (param == null)
            {
                return;
            }

            // Only the second slot has an enabled key. The first slot carries no enabled flag,
            // because saving puts only enabled parameters into the fixed slots.
            Utils.GetOrSetParam(ref config, "ParamSweep_SecondaryEnabled", param.Enabled, x => param.Enabled = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, "ParamSweep_Parameter2", param.Name, x => param.Name = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "ParamSweep_Type2", GetSweepTypeString(param.Type),
                x => param.Type = GetSweepTypeFromString(x), saveLoadType);
            Utils.GetOrSetParam(ref config, "ParamSweep_Start2", param.From, x => param.From = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "ParamSweep_Stop2", param.To, x => param.To = x, saveLoadType);

            // The loaded type decides which property the step key fills, as in the first slot. The
            // type key above must therefore stay before this branch.
            if (param.Type == SweepType.List)
            {
                Utils.GetOrSetParam(ref config, "ParamSweep_Step2", param.Values, x => param.Values = x, saveLoadType);
            }
            else
            {
                Utils.GetOrSetParam(ref config, "ParamSweep_Step2", param.Step, x => param.Step = x, saveLoadType);
            }

            Utils.GetOrSetParam(ref config, "ParamSweep_SweepType2", param.Relative, x => param.Relative = x,
                saveLoadType);

            if (saveLoadType is ParamSaveLoadType.Load or ParamSaveLoadType.LoadProfile)
            {
                if (param.Name.Contains('['))
                {
                    param.Name = param.Name.Substring(0, param.Name.IndexOf('['));
                }
            }
        }

        /// <summary>
        /// Устанавливает настройки N-го параметра sweep в пользовательском формате
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="param">параметр sweep</param>
        /// <param name="index">индекс параметра</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetSweepParameterN(ref string config, SweepParameter param, int index,
            ParamSaveLoadType saveLoadType)
        {
            if (param == null)
            {
                return;
            }

            // The enabled key is written first and is the key that ClearSweepParameters uses to
            // find indexed entries. An entry saved without it could not be cleared.
            Utils.GetOrSetParam(ref config, $"ParamSweep_CustomEnabled{index}", param.Enabled, x => param.Enabled = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, $"ParamSweep_CustomParameter{index}", param.Name, x => param.Name = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, $"ParamSweep_CustomType{index}", GetSweepTypeString(param.Type),
                x => param.Type = GetSweepTypeFromString(x), saveLoadType);
            Utils.GetOrSetParam(ref config, $"ParamSweep_CustomStart{index}", param.From, x => param.From = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, $"ParamSweep_CustomStop{index}", param.To, x => param.To = x, saveLoadType);

            // As in the fixed slots, a List sweep stores its values in the step key, and the type
            // loaded just above selects the property.
            if (param.Type == SweepType.List)
            {
                Utils.GetOrSetParam(ref config, $"ParamSweep_CustomStep{index}", param.Values, x => param.Values = x,
                    saveLoadType);
            }
            else
            {
                Utils.GetOrSetParam(ref config, $"ParamSweep_CustomStep{index}", param.Step, x => param.Step = x,
                    saveLoadType);
            }
        }

        /// <summary>
        /// Устанавливает настройки для расширенной аналитики Монте-Карло
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        public static void SetMonteCarlo(ref string config, AdvancedSettingsModel model, ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "MonteCarlo_Analysis", model.MonteCarlo, x => model.MonteCarlo = x,
                saveLoadType);
            // The run count is stored as text. A value that does not parse as an int leaves the
            // current NumberOfRuns unchanged instead of resetting it.
            Utils.GetOrSetParam(ref config, "MonteCarlo_NumberOfRuns", model.NumberOfRuns.ToString(),
                x =>
                {
                    if (int.TryParse(x, out var runs))
                    {
                        model.NumberOfRuns = runs;
                    }
                }, saveLoadType);
            Utils.GetOrSetParam(ref config, "MonteCarlo_DistributionType",
                GetMonteCarloDistributionTypeString(model.Distribution),
                x => model.Distribution = GetMonteCarloDistributionTypeFromString(x), saveLoadType);
            // A seed that does not parse as an int also leaves the current value unchanged.
            Utils.GetOrSetParam(ref config, "MonteCarlo_Seed", model.Seed.ToString(), Modifier,
                saveLoadType);
            SetMonteCarloTolerances(ref config, model, saveLoadType);
            return;

            void Modifier(string value)
            {
                if (int.TryParse(value, out var result))
                {
                    model.Seed = result;
                }
            }
        }

        /// <summary>
        /// Устанавливает настройки для расширенной аналитики Монте-Карло толеранов
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetMonteCarloTolerances(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            foreach (var  tolerance in model.Tolerances)
            {
                // A tolerance type without a mapping gets an empty key name, and all such types
                // would then share that same key.
                string toleranceGroupName = GetMonteCarloToleranceGroupName(tolerance.Type);
                string formattedTolerance = tolerance.Value.ToString();
                // A disabled tolerance is saved as "0%" in the main key, while its real value goes
                // to the _UserValue key. This lets the value survive being switched off and on.
                string valueToSet = tolerance.Enabled ? formattedTolerance : "0%";

                Utils.GetOrSetParam(ref config, toleranceGroupName, valueToSet, Modifier, saveLoadType);

                // The user-value key is handled after the main key. While loading, it therefore
                // has the last word on tolerance.Value, whatever the main key held.
                Utils.GetOrSetParam(ref config, toleranceGroupName + "_UserValue", formattedTolerance,
                    UserValueModifier, saveLoadType);

                continue;

                void Modifier(string value)
                {
                    if (RelativePercentValue.TryParse(value, out RelativePercentValue relativePercentValue))
                    {
                        // Exactly "0%" means disabled, and in that case the value is kept. The
                        // comparison is on the raw text, so "0.0%" or "0 %" counts as enabled with
                        // a zero value.
                        if (value != "0%")
                        {
                            tolerance.Value = relativePercentValue;
                        }
                    }

                    // The enabled state depends only on the text, not on whether it parsed.
                    // Unparseable text other than "0%" enables the tolerance and keeps its old
                    // value.
                    tolerance.Enabled = value != "0%";
                }

                void UserValueModifier(string value)
                {
                    if (RelativePercentValue.TryParse(value, out RelativePercentValue relativePercentValue))
                    {
                        tolerance.Value = relativePercentValue;
                    }
                }
            }
        }

        /// <summary>
        /// Устанавливает настройки для расширенной аналитики Sensitivity
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        public static void SetSensitivity(ref string config, AdvancedSettingsModel model, ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "Sensitivity_Analysis", model.Sensitivity, x => model.Sensitivity = x,
                saveLoadType);

            SetSensitivityGroups(ref config, model, saveLoadType);
            SetSensitivityParameters(ref config, model, saveLoadType);
        }

        /// <summary>
        /// Устанавливает настройки групп параметров для расширенной аналитики чувствительности
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetSensitivityGroups(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "Sensitivity_GroupDeviationsEnabled", model.SensitivityGroupDeviationsEnabled,
                x => model.SensitivityGroupDeviationsEnabled = x, saveLoadType);

            // Groups are neither created nor removed here. Only the groups already in the model
            // are read or written, one enabled key and one deviation key per group type.
            foreach (var group in model.SensitivityGroups)
            {
                // A group type without a mapping gets empty key names, so such types would share
                // those keys.
                string enabledParameterName = GetSensitivityGroupEnabledParameterName(group.Type);
                string deviationParameterName = GetSensitivityGroupDeviationParameterName(group.Type);

                Utils.GetOrSetParam(ref config, enabledParameterName, group.Enabled, x => group.Enabled = x, saveLoadType);
                Utils.GetOrSetParam(ref config, deviationParameterName, group.Deviation, x => group.Deviation = x, saveLoadType);
            }
        }

        /// <summary>
        /// Устанавливает пользовательские параметры для расширенной аналитики чувствительности
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetSensitivityParameters(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "Sensitivity_CustomDeviationsEnabled", model.SensitivityCustomDeviationsEnabled,
                x => model.SensitivityCustomDeviationsEnabled = x, saveLoadType);

            if (saveLoadType is ParamSaveLoadType.Load or ParamSaveLoadType.LoadProfile)
            {
                LoadSensitivityParameters(ref config, model, saveLoadType);
            }
            else
            {
                SaveSensitivityParameters(ref config, model);
            }
        }

        /// <summary>
        /// Загружает параметры sensitivity из конфигурации
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void LoadSensitivityParameters(ref string config, AdvancedSettingsModel model,
            ParamSaveLoadType saveLoadType)
        {
            // The list is cleared before loading, so it reflects only the configuration.
            model.SensitivityParameters.Clear();
            var i = 0;

            // Entries are read from index 0 upward until the first empty or missing parameter
            // name, so a gap in the indices ends loading.
            while (Utils.IsParamValueNotEmpty(config, $"Sensitivity_Parameter{i}"))
            {
                var newParam = new SensitivityParameter(string.Empty);
                model.SensitivityParameters.Add(newParam);
                SetSensitivityParameterN(ref config, newParam, i, saveLoadType);
                i++;
            }
        }

        /// <summary>
        /// Сохраняет параметры sensitivity в конфигурацию
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="model">модель продвинутых настроек анализа</param>
        private static void SaveSensitivityParameters(ref string config, AdvancedSettingsModel model)
        {
            // Сначала очищаем все предыдущие параметры
            ClearSensitivityParameters(ref config);

            // Сохраняем параметры
            for (var i = 0; i < model.SensitivityParameters.Count; i++)
            {
                var parameter = model.SensitivityParameters[i];
                SetSensitivityParameterN(ref config, parameter, i, ParamSaveLoadType.Save);
            }
        }

        /// <summary>
        /// Очищает все параметры sensitivity в конфигурации
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        private static void ClearSensitivityParameters(ref string config)
        {
            var i = 0;
            // Old entries are removed while the name key for the index can still be removed.
            // Removal stops at the first missing name key.
            while (Utils.RemoveParam(ref config, $"Sensitivity_Parameter{i}"))
            {
                Utils.RemoveParam(ref config, $"Sensitivity_ParameterEnabled{i}");
                Utils.RemoveParam(ref config, $"Sensitivity_ParameterDeviation{i}");
                i++;
            }
        }

        /// <summary>
        /// Устанавливает настройки N-го параметра sensitivity в пользовательском формате
        /// </summary>
        /// <param name="config">настройки симулятора</param>
        /// <param name="param">параметр sensitivity</param>
        /// <param name="index">индекс параметра</param>
        /// <param name="saveLoadType">тип загрузки параметров</param>
        private static void SetSensitivityParameterN(ref string config, SensitivityParameter param, int index,
            ParamSaveLoadType saveLoadType)
        {
            // The name key decides both loading and clearing, so an entry saved with an empty name
            // would end the list at that index on the next load.
            Utils.GetOrSetParam(ref config, $"Sensitivity_ParameterEnabled{index}", param.Enabled,
                x => param.Enabled = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"Sensitivity_Parameter{index}", param.Name, x => param.Name = x,
                saveLoadType);
            Utils.GetOrSetParam(ref config, $"Sensitivity_ParameterDeviation{index}", param.Deviation,
                x => param.Deviation = x, saveLoadType);
        }

        /// <summary>
        /// Преобразует тип распределения Монте-Карло в строку
        /// </summary>
        /// <param name="distributionType">тип распределения Монте-Карло</param>
        /// <returns>строка, соответствующая типу распределения</returns>
        private static string GetMonteCarloDistributionTypeString(MonteCarloDistributionType distributionType)
        {
            // Uniform and any unmapped distribution are written as "UNIFORM".
            return distributionType switch
            {
                MonteCarloDistributionType.Gauss => "GAUSS",
                MonteCarloDistributionType.Worst => "WORST",
                _ => "UNIFORM"
            };
        }

        /// <summary>
        /// Преобразует строку в тип распределения Монте-Карло
        /// </summary>
        /// <param name="distributionType">строка, соответствующая типу распределения</param>
        /// <returns>тип распределения Монте-Карло</returns>
        private static MonteCarloDistributionType
            GetMonteCarloDistributionTypeFromString(string distributionType)
        {
            // Text that matches no known distribution falls back to Uniform.
            return Utils.GetEnumValueFromString(distributionType, MonteCarloDistributionType.Uniform,
                GetMonteCarloDistributionTypeString);
        }

        /// <summary>
        /// Преобразует тип распределения sweep в строку
        /// </summary>
        /// <param name="sweepType">тип распределения sweep</param>
        /// <returns>строка, соответствующая типу распределения</returns>
        public static string GetSweepTypeString(SweepType sweepType)
        {
            // Linear and any unmapped type are written as "LIN", which is also the default that
            // ClearSweepParameters writes.
            return sweepType switch
            {
                SweepType.Decade => "DEC",
                SweepType.Octave => "OCT",
                SweepType.List => "LIST",
                _ => "LIN"
            };
        }

        /// <summary>
        /// Преобразует строку в тип распределения sweep
        /// </summary>
        /// <param name="sweepType">строка, соответствующая типу распределения</param>
        /// <returns>тип распределения sweep</returns>
        private static SweepType GetSweepTypeFromString(string sweepType)
        {
            // Text that matches no known sweep type falls back to Linear.
            return Utils.GetEnumValueFromString(sweepType, SweepType.Linear, GetSweepTypeString);
        }

        /// <summary>
        /// Получает имя параметра для tolerance типа для Монте-Карло
        /// </summary>
        /// <param name="toleranceType">тип tolerance</param>
        /// <returns>имя параметра</returns>
        private static string GetMonteCarloToleranceGroupName(ToleranceParameterType toleranceType)
        {
            return toleranceType switch
            {
                ToleranceParameterType.Resistor => "MonteCarlo_ResistorTolerance",
                ToleranceParameterType.Capacitor => "MonteCarlo_CapacitorTolerance",
                ToleranceParameterType.Inductor => "MonteCarlo_InductorTolerance",
                ToleranceParameterType.Transistor => "MonteCarlo_TransistorTolerance",
                ToleranceParameterType.DcSource => "MonteCarlo_DCSourceTolerance",
                ToleranceParameterType.DigitalTp => "MonteCarlo_DigitalTpTolerance",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Получает имя параметра для включения/отключения группы sensitivity
        /// </summary>
        /// <param name="groupType">тип группы</param>
        /// <returns>имя параметра</returns>
        private static string GetSensitivityGroupEnabledParameterName(SensitivityGroupType groupType)
        {
            return groupType switch
            {
                SensitivityGroupType.Resistor => "Sensitivity_GroupResistorEnabled",
                SensitivityGroupType.Capacitor => "Sensitivity_GroupCapacitorEnabled",
                SensitivityGroupType.Inductor => "Sensitivity_GroupInductorEnabled",
                SensitivityGroupType.Transistor => "Sensitivity_GroupTransistorEnabled",
                SensitivityGroupType.DcSource => "Sensitivity_GroupDcSourceEnabled",
                SensitivityGroupType.GlobalParameter => "Sensitivity_GroupGlobalParameterEnabled",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Получает имя параметра для отклонения группы sensitivity
        /// </summary>
        /// <param name="groupType">тип группы</param>
        /// <returns>имя параметра</returns>
        private static string GetSensitivityGroupDeviationParameterName(SensitivityGroupType groupType)
        {
            return groupType switch
            {
                SensitivityGroupType.Resistor => "Sensitivity_GroupResistorDeviation",
                SensitivityGroupType.Capacitor => "Sensitivity_GroupCapacitorDeviation",
                SensitivityGroupType.Inductor => "Sensitivity_GroupInductorDeviation",
                SensitivityGroupType.Transistor => "Sensitivity_GroupTransistorDeviation",
                SensitivityGroupType.DcSource => "Sensitivity_GroupDcSourceDeviation",
                SensitivityGroupType.GlobalParameter => "Sensitivity_GroupGlobalParameterDeviation",
                _ => string.Empty
            };
        }
    }
}
