/*
 * Maps operating-point, DC sweep, AC sweep and transient analysis models to and from named keys in
 * one configuration string. Each analysis has one entry point that works in both directions,
 * chosen by a ParamSaveLoadType. Most fields go through Utils.GetOrSetParam, which receives both
 * the current model value and a setter, so the same line serves save and load. Lists are stored as
 * numbered key groups. Loading reads index 0, 1, 2 and so on until a sentinel key is missing or
 * empty, while saving first removes every numbered group already in the string and then writes the
 * model's items from index 0. Saves also mirror enabled items into shared primary, secondary and
 * Variable{j} keys and set an analysis flag.
 */
using System;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{

    /// <summary>
    /// Keeps no fields; the config string is the only shared state. It is threaded through by ref
    /// on the save path, so each callee's edit is seen by the next call. Within any list save, the
    /// removal pass must run before the writes, or entries from a longer earlier list would
    /// survive.
    /// </summary>
    public static class AnalysisConfig
    {

        #region OP

        /// <summary>
        /// Covers transfer-function and pole-zero settings, plus two enums stored as text through
        /// the mapping helpers at the end of the class. On Save only, it also clears the generic
        /// Variable{i} groups and writes the OP flag. On Load or LoadProfile, nothing beyond the
        /// field bindings runs.
        /// </summary>
        public static void SetOp(ref string config, OperationPoint model, ParamSaveLoadType saveLoadType)
        {
            // TF_Analysis and TF_Enabled are bound to the same property, so a save writes the same
            // value under both keys. On load they are processed in this order, so if both assign,
            // the TF_Enabled value is the one the model keeps.
            Utils.GetOrSetParam(ref config, "TF_Analysis", model.TransferFunction, x => model.TransferFunction = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TF_Enabled", model.TransferFunction, x => model.TransferFunction = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TF_Source", model.Source, x => model.Source = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TF_Reference", model.RefNode, x => model.RefNode = x, saveLoadType);

            // Same paired-key pattern as the TF keys above, here for PoleZeroAnalysis.
            Utils.GetOrSetParam(ref config, "PZ_Analysis", model.PoleZeroAnalysis, x => model.PoleZeroAnalysis = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "PZ_Enabled", model.PoleZeroAnalysis, x => model.PoleZeroAnalysis = x, saveLoadType);
            // The four pole-zero nodes are stored under generic numbered keys: Node1 is Input,
            // Node2 InputRef, Node3 Output and Node4 OutputRef.
            Utils.GetOrSetParam(ref config, "PZ_Node1", model.Input, x => model.Input = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "PZ_Node2", model.InputRef, x => model.InputRef = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "PZ_Node3", model.Output, x => model.Output = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "PZ_Node4", model.OutputRef, x => model.OutputRef = x, saveLoadType);

            // The getter side converts the enum with the forward mapping (P to POL, Z to ZER,
            // anything else to PZ); the setter side parses the text back, with PZ as the default
            // passed to the parser.
            Utils.GetOrSetParam(ref config, "PZ_AnalType",
                GetOperationPointPoleZeroAnalysisTypeString(model.AnalysisType),
                x => model.AnalysisType = GetOperationPointPoleZeroAnalysisTypeFromString(x), saveLoadType);
            // Stored as VOL when the type is Vol and as CUR otherwise; Cur is the default passed
            // when parsing back.
            Utils.GetOrSetParam(ref config, "PZ_TfType",
                GetOperationPointPoleZeroTransferFunctionTypeString(model.TransferFunctionType),
                x => model.TransferFunctionType = GetOperationPointPoleZeroTransferFunctionTypeFromString(x), saveLoadType);

            if (saveLoadType == ParamSaveLoadType.Save)
            { 
                // An empty list means the removal loop in SetExpressions deletes every Variable{i}
                // group it finds and the write loop adds none, so no generic expression keys
                // remain after an OP save.
                SetExpressions(ref config, new List<OutputExpression>());

                Utils.SetParamValue(ref config, "OP_Analysis", "True");
                // An OP save writes 2 here, whereas DC, AC and transient saves write 4.
                Utils.SetParamValue(ref config, "AnalysesDataSavedIndex", "2");
            }
        }

        #endregion

        #region DC

        /// <summary>
        /// The show-table flag is bound in both directions. The sweep parameter list and the output
        /// expressions then take separate load or save paths. Both Load and LoadProfile count as
        /// loads; every other mode takes the save branch.
        /// </summary>
        public static void SetDc(ref string config, DCSweep model, ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "DC_ShowMeasTableChart", model.ShowMeasTableChart, x => model.ShowMeasTableChart = x, saveLoadType);

            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile)
            {
                LoadDcParameters(config, model, saveLoadType);
                LoadDcExpressions(config, model);
            }
            else
            {
                SaveDcParameters(ref config, model);
                SaveDcExpressions(ref config, model);
                Utils.SetParamValue(ref config, "DC_Analysis", "True");
                Utils.SetParamValue(ref config, "AnalysesDataSavedIndex", "4");
            }
        }

        /// <summary>
        /// Rebuilds model.Parameters from the numbered DC_Custom groups, stopping at the first
        /// index whose DC_CustomSource value is empty or missing. Primary and secondary keys act as
        /// a fallback. Primary is read only when no custom group was found; secondary is read
        /// whenever exactly one parameter exists at that point, which includes the case of one
        /// custom group. Example: non-empty sources at 0 and 1 and an empty one at 2 give two
        /// parameters and skip both fallbacks.
        /// </summary>
        private static void LoadDcParameters(string config, DCSweep model, ParamSaveLoadType saveLoadType)
        {
            model.Parameters.Clear();

            var i = 0;
            while (true)
            {
                var paramNameSource = $"DC_CustomSource{i}";

                if (!Utils.IsParamValueNotEmpty(config, paramNameSource))
                {
                    break;
                }

                // The parameter is appended before it is filled, so it sits at list index i,
                // matching its key group.
                var parameter = AddParameter(model);

                // config is a value parameter here, so anything written through this ref argument
                // stays inside this method. The parameter is filled in place through the setter
                // lambdas.
                SetDcParameterN(ref config, parameter, i, saveLoadType);

                i++;
            }

            // Zero parameters here means DC_CustomSource0 was empty or missing; a non-empty
            // DC_PrimarySource then supplies the first parameter.
            if (model.Parameters.Count == 0 && Utils.IsParamValueNotEmpty(config, "DC_PrimarySource"))
            {
                var parameter = AddParameter(model);
                SetDcPrimary(ref config, parameter, saveLoadType);
            }

            // Count is 1 either after the primary fallback or after exactly one custom group. In
            // both cases a non-empty DC_SecondarySource adds a second parameter, whose Enabled
            // comes from DC_EnableSecondary.
            if (model.Parameters.Count == 1 && Utils.IsParamValueNotEmpty(config, "DC_SecondarySource"))
            {
                var parameter = AddParameter(model);
                SetDcSecondary(ref config, parameter, saveLoadType);
            }
        }

        /// <summary>
        /// Appends a parameter with an empty name and fresh DefValueString bounds, and returns it
        /// so the caller can fill it in place. It never returns null.
        /// </summary>
        private static DCSweepParameter AddParameter(DCSweep model)
        {
            var parameter = new DCSweepParameter(string.Empty, new DefValueString(), new DefValueString(), new DefValueString());

            model.Parameters.Add(parameter);

            return parameter;
        }

        /// <summary>
        /// Writes the whole parameter list as DC_Custom groups 0..n-1, then mirrors the first two
        /// enabled parameters into the primary and secondary keys. Example: [A disabled, B enabled,
        /// C enabled] writes custom groups 0, 1 and 2, primary from B and secondary from C.
        /// DC_EnableSecondary is taken from C.Enabled, which is true.
        /// </summary>
        private static void SaveDcParameters(ref string config, DCSweep model)
        {
            // Clearing first drops groups beyond the current count left by a longer earlier list,
            // and resets primary and secondary. With fewer than two enabled parameters, the unused
            // slot stays empty and DC_EnableSecondary stays False.
            ClearDcParameters(ref config);

            for (var i = 0; i < model.Parameters.Count; i++)
            {
                var parameter = model.Parameters[i];
                SetDcParameterN(ref config, parameter, i, ParamSaveLoadType.Save);
            }

            // Disabled parameters still get their own custom group above, but never reach the
            // primary or secondary keys.
            var checkedParams = model.Parameters.Where(x => x.Enabled).ToList();

            if (checkedParams.Count > 0)
            {
                SetDcPrimary(ref config, checkedParams[0], ParamSaveLoadType.Save);
            }

            if (checkedParams.Count > 1)
            {
                SetDcSecondary(ref config, checkedParams[1], ParamSaveLoadType.Save);
            }
        }

        /// <summary>
        /// Removes numbered custom groups for as long as DC_CustomEnabled{i} can be removed, so a
        /// missing Enabled key at some index ends the sweep even if later indices exist. Primary
        /// and secondary keys are set to empty rather than removed, and the secondary is marked
        /// disabled.
        /// </summary>
        private static void ClearDcParameters(ref string config)
        {
            var i = 0;

            while (true)
            {
                if (!Utils.RemoveParam(ref config, $"DC_CustomEnabled{i}"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"DC_CustomSource{i}");
                Utils.RemoveParam(ref config, $"DC_CustomStart{i}");
                Utils.RemoveParam(ref config, $"DC_CustomStop{i}");
                Utils.RemoveParam(ref config, $"DC_CustomStep{i}");

                i++;
            }

            Utils.SetParamValue(ref config, "DC_PrimarySource", string.Empty);
            Utils.SetParamValue(ref config, "DC_PrimaryStart", string.Empty);
            Utils.SetParamValue(ref config, "DC_PrimaryStop", string.Empty);
            Utils.SetParamValue(ref config, "DC_PrimaryStep", string.Empty);
            Utils.SetParamValue(ref config, "DC_EnableSecondary", "False");
            Utils.SetParamValue(ref config, "DC_SecondarySource", string.Empty);
            Utils.SetParamValue(ref config, "DC_SecondaryStart", string.Empty);
            Utils.SetParamValue(ref config, "DC_SecondaryStop", string.Empty);
            Utils.SetParamValue(ref config, "DC_SecondaryStep", string.Empty);
        }

        /// <summary>
        /// Binds one parameter to the DC_Primary keys. Unlike the secondary variant there is no
        /// enabled key, so param.Enabled is neither read nor written here. The null check returns
        /// before touching config.
        /// </summary>
        private static void SetDcPrimary(ref string config, DCSweepParameter param, ParamSaveLoadType saveLoadType)
        {
            if (param == null)
            {
                return;
            }

            Utils.GetOrSetParam(ref config, "DC_PrimarySource", param.Name, x => param.Name = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_PrimaryStart", param.From, x => param.From = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_PrimaryStop", param.To, x => param.To = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_PrimaryStep", param.Step, x => param.Step = x, saveLoadType);

            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile)
            {
                // On load only, and after the reads above, a name equal to Option[TEMP] in any
                // letter case becomes Temp. Saving writes Name unchanged.
                if (string.Equals(param.Name, "Option[TEMP]", StringComparison.OrdinalIgnoreCase))
                {
                    param.Name = "Temp";
                }
            }
        }

        /// <summary>
        /// Same mapping as SetDcPrimary for the DC_Secondary keys, plus DC_EnableSecondary bound to
        /// param.Enabled, with the same Option[TEMP] rename on load.
        /// </summary>
        private static void SetDcSecondary(ref string config, DCSweepParameter param, ParamSaveLoadType saveLoadType)
        {
            if (param == null)
            {
                return;
            }

            Utils.GetOrSetParam(ref config, "DC_EnableSecondary", param.Enabled, x => param.Enabled = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_SecondarySource", param.Name, x => param.Name = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_SecondaryStart", param.From, x => param.From = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_SecondaryStop", param.To, x => param.To = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "DC_SecondaryStep", param.Step, x => param.Step = x, saveLoadType);

            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile)
            {
                if (string.Equals(param.Name, "Option[TEMP]", StringComparison.OrdinalIgnoreCase))
                {
                    param.Name = "Temp";
                }
            }
        }

        /// <summary>
        /// Binds one parameter to the five DC_Custom keys for an index; index 2, for example, uses
        /// DC_CustomEnabled2 through DC_CustomStep2. ClearDcParameters tests the Enabled key, while
        /// LoadDcParameters tests the Source key.
        /// </summary>
        private static void SetDcParameterN(ref string config, DCSweepParameter param, int index, ParamSaveLoadType saveLoadType)
        {
            if (param == null)
            {
                return;
            }

            Utils.GetOrSetParam(ref config, $"DC_CustomEnabled{index}", param.Enabled, x => param.Enabled = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"DC_CustomSource{index}", param.Name, x => param.Name = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"DC_CustomStart{index}", param.From, x => param.From = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"DC_CustomStop{index}", param.To, x => param.To = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"DC_CustomStep{index}", param.Step, x => param.Step = x, saveLoadType);
        }

        /// <summary>
        /// Passes the DC_ key prefixes to the shared loader, which clears model.OutputExpressions
        /// first. Being public, it can also be called outside SetDc.
        /// </summary>
        public static void LoadDcExpressions(string config, DCSweep model)
        {
            LoadAnalysisModelExpressions(config,
                "DC_VariableEnabled",
                "DC_XVariable",
                "DC_Variable",
                "DC_VariableName",
                "DC_VariableUnits",
                "DC_VariablePlot",
                "DC_VariableAxis",
                "DC_VariableColor",
                model.OutputExpressions);
        }

        /// <summary>
        /// Passes the DC_ key prefixes to the shared saver, which also rebuilds the generic
        /// Variable{j} keys from the enabled expressions.
        /// </summary>
        private static void SaveDcExpressions(ref string config, DCSweep model)
        {
            SaveAnalysisModelExpressions(ref config,
                "DC_VariableEnabled",
                "DC_XVariable",
                "DC_Variable",
                "DC_VariableName",
                "DC_VariableUnits",
                "DC_VariablePlot",
                "DC_VariableAxis",
                "DC_VariableColor",
                model.OutputExpressions);
        }

        #endregion

        #region AC

        /// <summary>
        /// Binds the noise, S-parameter and sweep fields, then handles expressions and ports
        /// through separate load or save paths. Noise_Start, Noise_Stop, Noise_TestPoints and
        /// Noise_SweepType reuse the AC sweep values with setters that discard what is read. On
        /// load those fields come only from the AC_ keys; on save the noise keys carry the same
        /// values as the AC keys.
        /// </summary>
        public static void SetAc(ref string config, ACSweep model, ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "Noise_Analysis", model.NoiseAnalysis, x => model.NoiseAnalysis = x, saveLoadType);
            // Paired keys bound to one property, as with TF in SetOp; on load, the later key is
            // the one that remains if both assign.
            Utils.GetOrSetParam(ref config, "Noise_Enabled", model.NoiseAnalysis, x => model.NoiseAnalysis = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_Source", model.NoiseSource, x => model.NoiseSource = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_Output", model.OutputNode, x => model.OutputNode = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_Reference", model.RefNode, x => model.RefNode = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_Start", model.StartFrequency, x => { }, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_Stop", model.EndFrequency, x => { }, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_TestPoints", model.Points, x => { }, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_PointsPerSummary", model.NoisePointsPerSummary, x => model.NoisePointsPerSummary = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "Noise_SweepType", GetAcSweepTypeString(model.Type), x => { }, saveLoadType);

            Utils.GetOrSetParam(ref config, "SP_Analysis", model.SpAnalysis, x => model.SpAnalysis = x, saveLoadType);
            // SP_Analysis and SP_Enabled both carry model.SpAnalysis.
            Utils.GetOrSetParam(ref config, "SP_Enabled", model.SpAnalysis, x => model.SpAnalysis = x, saveLoadType);

            Utils.GetOrSetParam(ref config, "AC_StartFrequency", model.StartFrequency, x => model.StartFrequency = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "AC_StopFrequency", model.EndFrequency, x => model.EndFrequency = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "AC_TestPoints", model.Points, x => model.Points = x, saveLoadType);
            // The sweep type is stored as DEC, OCT or LIN; Linear is the default passed when
            // parsing back.
            Utils.GetOrSetParam(ref config, "AC_SweepType", GetAcSweepTypeString(model.Type), x => model.Type = GetAcSweepTypeFromString(x), saveLoadType);
            Utils.GetOrSetParam(ref config, "AC_ShowMeasTableChart", model.ShowMeasTableChart, x => model.ShowMeasTableChart = x, saveLoadType);

            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile)
            {
                // Both loaders read from this method's value copy of config. LoadAcPorts rebuilds
                // SpPorts and ensures the list has at least two ports.
                LoadAcExpressions(config, model);
                LoadAcPorts(config, model, saveLoadType);
            }
            else
            {
                SaveAcExpressions(ref config, model);
                SaveAcPorts(ref config, model); 
                Utils.SetParamValue(ref config, "AC_Analysis", "True");
                Utils.SetParamValue(ref config, "AnalysesDataSavedIndex", "4");
            }
        }

        /// <summary>
        /// Passes the AC_ key prefixes to the shared loader, which replaces
        /// model.OutputExpressions.
        /// </summary>
        public static void LoadAcExpressions(string config, ACSweep model)
        {
            LoadAnalysisModelExpressions(config,
                "AC_VariableEnabled",
                "AC_XVariable",
                "AC_Variable",
                "AC_VariableName",
                "AC_VariableUnits",
                "AC_VariablePlot",
                "AC_VariableAxis",
                "AC_VariableColor",
                model.OutputExpressions);
        }

        /// <summary>
        /// Passes the AC_ key prefixes to the shared saver.
        /// </summary>
        private static void SaveAcExpressions(ref string config, ACSweep model)
        {
            SaveAnalysisModelExpressions(ref config,
                "AC_VariableEnabled",
                "AC_XVariable",
                "AC_Variable",
                "AC_VariableName",
                "AC_VariableUnits",
                "AC_VariablePlot",
                "AC_VariableAxis",
                "AC_VariableColor",
                model.OutputExpressions);
        }

        /// <summary>
        /// Rebuilds SpPorts from the SP_Port{i} and SP_Impedance{i} pairs, stopping at the first
        /// missing SP_Port key. Stored keys are zero-based while SpPort numbers are one-based, so
        /// SP_Port0 becomes port 1.
        /// </summary>
        public static void LoadAcPorts(string config, ACSweep model, ParamSaveLoadType saveLoadType)
        {
            model.SpPorts.Clear();

            var i = 0;
            while (true)
            {
                if (!Utils.ParamExists(config, $"SP_Port{i}"))
                {
                    break;
                }

                var port = new SpPort(i + 1);
                Utils.GetOrSetParam(ref config, $"SP_Port{i}", port.Name, x => port.Name = x, saveLoadType);
                Utils.GetOrSetParam(ref config, $"SP_Impedance{i}", port.Impedance, x => port.Impedance = x, saveLoadType);
                model.SpPorts.Add(port);

                ++i;
            }

            // Pads the list to two ports: with one stored port, port 2 is added; with none, ports
            // 1 and 2 are added; three or more are kept as loaded.
            for (var index = model.SpPorts.Count; index < 2; index++)
            {
                model.SpPorts.Add(new SpPort(index + 1));
            }
        }

        /// <summary>
        /// Removes stored port pairs until the first missing SP_Port{i}, then writes every model
        /// port from index 0. A list shorter than the stored one therefore leaves no higher-index
        /// ports behind.
        /// </summary>
        public static void SaveAcPorts(ref string config, ACSweep model)
        {
            var i = 0;

            while (true)
            {
                if (!Utils.RemoveParam(ref config, $"SP_Port{i}"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"SP_Impedance{i}");

                i++;
            }

            for (var i1 = 0; i1 < model.SpPorts.Count; i1++)
            {
                var port = model.SpPorts[i1];

                Utils.GetOrSetParam(ref config, $"SP_Port{i1}", port.Name, x => port.Name = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"SP_Impedance{i1}", port.Impedance, x => port.Impedance = x, ParamSaveLoadType.Save);
            }
        }

        #endregion

        #region Transient

        /// <summary>
        /// Every transient field is bound with paired getter and setter calls; only the expression
        /// list differs between load and save.
        /// </summary>
        public static void SetTran(ref string config, Transient model, ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, "TRAN_StartTime", model.StartTime, x => model.StartTime = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_StopTime", model.StopTime, x => model.StopTime = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_StepTime", model.Step, x => model.Step = x, saveLoadType);
            // TRAN_StepTime and TRAN_MaxStepTime both map to model.Step. A save writes the same
            // value to both; on load, the MaxStepTime key is processed last.
            Utils.GetOrSetParam(ref config, "TRAN_MaxStepTime", model.Step, x => model.Step = x, saveLoadType);

            // Key names differ from property names here: TRAN_AlwaysSetDefaults carries
            // UsePeriods, TRAN_DefaultCycles carries Periods, and TRAN_DefaultPointsPerCycle
            // carries Points.
            Utils.GetOrSetParam(ref config, "TRAN_AlwaysSetDefaults", model.UsePeriods, x => model.UsePeriods = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_DefaultCycles", model.Periods, x => model.Periods = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_DefaultPointsPerCycle", model.Points, x => model.Points = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_UseInitialConditions", model.UIC, x => model.UIC = x, saveLoadType);

            // Fourier is stored under two keys, in the same paired pattern as the TF keys.
            Utils.GetOrSetParam(ref config, "TRAN_FourierAnalysis", model.Fourier, x => model.Fourier = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_FourierEnabled", model.Fourier, x => model.Fourier = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_FourierFundFreq", model.FundamentalFrequency, x => model.FundamentalFrequency = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_FourierNumHarmonics", model.NumberOfHarmonics, x => model.NumberOfHarmonics = x, saveLoadType);

            // TRAN_StressAnalysis and TRAN_StressEnabled both carry model.Smoke.
            Utils.GetOrSetParam(ref config, "TRAN_StressAnalysis", model.Smoke, x => model.Smoke = x, saveLoadType);
            Utils.GetOrSetParam(ref config, "TRAN_StressEnabled", model.Smoke, x => model.Smoke = x, saveLoadType);

            Utils.GetOrSetParam(ref config, "TRAN_ShowMeasTableChart", model.ShowMeasTableChart, x => model.ShowMeasTableChart = x, saveLoadType);

            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile)
            {
                LoadTranExpressions(config, model);
            }
            else
            {
                SaveTranExpressions(ref config, model);
                Utils.SetParamValue(ref config, "TRAN_Analysis", "True");
                Utils.SetParamValue(ref config, "AnalysesDataSavedIndex", "4");
            }
        }

        /// <summary>
        /// Passes the TRAN_ key prefixes to the shared loader.
        /// </summary>
        public static void LoadTranExpressions(string config, Transient model)
        {
            LoadAnalysisModelExpressions(config,
                "TRAN_VariableEnabled",
                "TRAN_XVariable",
                "TRAN_Variable",
                "TRAN_VariableName",
                "TRAN_VariableUnits",
                "TRAN_VariablePlot",
                "TRAN_VariableAxis",
                "TRAN_VariableColor",
                model.OutputExpressions);
        }

        /// <summary>
        /// Passes the TRAN_ key prefixes to the shared saver.
        /// </summary>
        private static void SaveTranExpressions(ref string config, Transient model)
        {
            SaveAnalysisModelExpressions(ref config,
                "TRAN_VariableEnabled",
                "TRAN_XVariable",
                "TRAN_Variable",
                "TRAN_VariableName",
                "TRAN_VariableUnits",
                "TRAN_VariablePlot",
                "TRAN_VariableAxis",
                "TRAN_VariableColor",
                model.OutputExpressions);
        }

        #endregion

        /// <summary>
        /// Replaces the expression list with entries read from numbered key groups. The stop test
        /// is the Y-expression key paramVariableN plus the index, so for DC index 0 DC_Variable0
        /// must exist whether or not DC_VariableEnabled0 does. Each entry also loads its
        /// measurement, histogram, plot and sensitivity blocks, all keyed under paramVariableN, the
        /// index and an underscore.
        /// </summary>
        private static void LoadAnalysisModelExpressions(string config,
            string paramEnabledN,
            string paramXVariableN,
            string paramVariableN,
            string paramNameN,
            string paramUnitsN,
            string paramPlotN,
            string paramAxisN,
            string paramColorN,
            List<OutputExpression> expressions)
        {
            // Clearing first means a config with no group 0 yields an empty list instead of
            // keeping earlier entries.
            expressions.Clear();

            var i = 0;
            while (true)
            {
                var paramVariable = $"{paramVariableN}{i}";

                if (!Utils.ParamExists(config, paramVariable))
                {
                    break;
                }

                var expressionModel = new OutputExpression(string.Empty, string.Empty, "", "", 0, 0, 8421504u);

                // Every field is read with an explicit Load mode, whatever mode the outer entry
                // point was given.
                Utils.GetOrSetParam(ref config, $"{paramEnabledN}{i}", expressionModel.Enabled, x => expressionModel.Enabled = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramXVariableN}{i}", expressionModel.ExpressionX, x => expressionModel.ExpressionX = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramVariableN}{i}", expressionModel.ExpressionY, x => expressionModel.ExpressionY = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramNameN}{i}", expressionModel.Name, x => expressionModel.Name = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramUnitsN}{i}", expressionModel.Units, x => expressionModel.Units = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramPlotN}{i}", expressionModel.Plot, x => expressionModel.Plot = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramAxisN}{i}", expressionModel.Axis, x => expressionModel.Axis = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramColorN}{i}", expressionModel.Color, x => expressionModel.Color = x, ParamSaveLoadType.Load);

                // config is a value parameter here, so these ref passes only affect this method's
                // local copy.
                LoadMeasurements(ref config, paramVariableN, i, expressionModel);
                LoadMeasurementHistoInfo(ref config, paramVariableN, i, expressionModel);
                LoadMeasurementPlotInfo(ref config, paramVariableN, i, expressionModel);
                LoadMeasurementSensInfo(ref config, paramVariableN, i, expressionModel);

                expressions.Add(expressionModel);

                i++;
            }
        }

        /// <summary>
        /// Works in two passes. The first deletes stored groups from index 0 up to the first
        /// missing Y key, including their nested measurement blocks. The second writes each
        /// expression, enabled or not, at its list index. Example: a stored list of three and a
        /// model list of one removes groups 0 to 2 and writes group 0 only.
        /// </summary>
        private static void SaveAnalysisModelExpressions(ref string config,
            string paramEnabledN,
            string paramXVariableN,
            string paramVariableN,
            string paramNameN,
            string paramUnitsN,
            string paramPlotN,
            string paramAxisN,
            string paramColorN,
            List<OutputExpression> expressions)
        {
            var i = 0;

            while (true)
            {
                var paramVariable = $"{paramVariableN}{i}";

                // The Y key is the removal sentinel, the same key the loader tests, so removal and
                // loading agree on how many groups are stored.
                if (!Utils.RemoveParam(ref config, paramVariable))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"{paramEnabledN}{i}");
                Utils.RemoveParam(ref config, $"{paramXVariableN}{i}");
                Utils.RemoveParam(ref config, $"{paramNameN}{i}");
                Utils.RemoveParam(ref config, $"{paramUnitsN}{i}");
                Utils.RemoveParam(ref config, $"{paramPlotN}{i}");
                Utils.RemoveParam(ref config, $"{paramAxisN}{i}");
                Utils.RemoveParam(ref config, $"{paramColorN}{i}");

                // Nested blocks for this index are removed here because the write pass only writes
                // the blocks that current expressions have, and older ones would otherwise remain.
                RemoveMeasurements(ref config, paramVariableN, i);
                ClearMeasurementHistoInfo(ref config, paramVariableN, i);
                ClearMeasurementPlotInfo(ref config, paramVariableN, i);
                ClearMeasurementSensInfo(ref config, paramVariableN, i);

                i++;
            }

            for (var i1 = 0; i1 < expressions.Count; i1++)
            {
                var exprIndex = i1;
                var expr = expressions[exprIndex];

                Utils.GetOrSetParam(ref config, $"{paramEnabledN}{exprIndex}", expr.Enabled, x => expr.Enabled = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramXVariableN}{exprIndex}", expr.ExpressionX, x => expr.ExpressionX = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramVariableN}{exprIndex}", expr.ExpressionY, x => expr.ExpressionY = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramNameN}{exprIndex}", expr.Name, x => expr.Name = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramUnitsN}{exprIndex}", expr.Units, x => expr.Units = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramPlotN}{exprIndex}", expr.Plot, x => expr.Plot = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramAxisN}{exprIndex}", expr.Axis, x => expr.Axis = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramColorN}{exprIndex}", expr.Color, x => expr.Color = x, ParamSaveLoadType.Save);

                SaveMeasurements(ref config, paramVariableN, exprIndex, expr);
                SaveMeasurementHistoInfo(ref config, paramVariableN, exprIndex, expr);
                SaveMeasurementPlotInfo(ref config, paramVariableN, exprIndex, expr);
                SaveMeasurementSensInfo(ref config, paramVariableN, exprIndex, expr);
            }

            // The generic keys are rebuilt last from the enabled subset. Example: [E0 enabled, E1
            // disabled, E2 enabled] writes Variable0 from E0 and Variable1 from E2, while the
            // prefixed groups 0 to 2 keep all three.
            SetExpressions(ref config, expressions);
        }

        /// <summary>
        /// Rewrites the unprefixed Variable keys: it removes groups while Variable{i} exists, then
        /// writes enabled expressions packed from index 0. Only ExpressionY, Plot, Axis, Name,
        /// Units and Color are written, with Plot, Axis and Color converted by ToString.
        /// ExpressionX and the measurements have no generic key.
        /// </summary>
        private static void SetExpressions(ref string config, List<OutputExpression> expressions)
        {
            var i = 0;

            while (true)
            {
                if (!Utils.RemoveParam(ref config, $"Variable{i}"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"VariablePlot{i}");
                Utils.RemoveParam(ref config, $"VariableAxis{i}");
                Utils.RemoveParam(ref config, $"VariableName{i}");
                Utils.RemoveParam(ref config, $"VariableUnits{i}");
                Utils.RemoveParam(ref config, $"VariableColor{i}");

                i++;
            }

            // Filtering compacts the numbering, so disabled expressions leave no gap in the
            // Variable{j} indices.
            var checkedExpressions = expressions.Where(x => x.Enabled).ToList();

            for (var j = 0; j < checkedExpressions.Count; j++)
            {
                Utils.SetParamValue(ref config, $"Variable{j}", checkedExpressions[j].ExpressionY);
                Utils.SetParamValue(ref config, $"VariablePlot{j}", checkedExpressions[j].Plot.ToString());
                Utils.SetParamValue(ref config, $"VariableAxis{j}", checkedExpressions[j].Axis.ToString());
                Utils.SetParamValue(ref config, $"VariableName{j}", checkedExpressions[j].Name);
                Utils.SetParamValue(ref config, $"VariableUnits{j}", checkedExpressions[j].Units);
                Utils.SetParamValue(ref config, $"VariableColor{j}", checkedExpressions[j].Color.ToString());

            }
        }

        /// <summary>
        /// Deletes the measurement blocks of one expression, keyed like
        /// DC_Variable0_Measurement1_Type. The Type key is the block sentinel; inside each block,
        /// parameter pairs are removed until ParameterValue{j} is missing.
        /// </summary>
        private static void RemoveMeasurements(ref string config, string paramVariableN, int variableIndex)
        {
            var i = 0;

            while (true)
            {
                var prefix = $"{paramVariableN}{variableIndex}_Measurement{i}_";

                if (!Utils.RemoveParam(ref config, $"{prefix}Type"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"{prefix}Enabled");
                Utils.RemoveParam(ref config, $"{prefix}Name");

                var j = 0;
                while (true)
                {
                    if (!Utils.RemoveParam(ref config, $"{prefix}ParameterValue{j}"))
                    {
                        break;
                    }

                    Utils.RemoveParam(ref config, $"{prefix}ParameterName{j}");

                    j++;
                }

                i++;
            }
        }

        /// <summary>
        /// Uses the same key layout as RemoveMeasurements: a block is read while its Type key
        /// exists, and its parameters while ParameterValue{j} exists. The measurement is added to
        /// the list before its parameters are appended to that same object.
        /// </summary>
        private static void LoadMeasurements(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            expression.Measurements.Clear();

            var i = 0;
            while (true)
            {
                var prefix = $"{paramVariableN}{variableIndex}_Measurement{i}_";

                if (!Utils.ParamExists(config, $"{prefix}Type"))
                {
                    break;
                }

                var measurementModel = new Measurement(string.Empty, string.Empty);
                Utils.GetOrSetParam(ref config, $"{prefix}Enabled", measurementModel.Enabled, x => measurementModel.Enabled = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{prefix}Name", measurementModel.Name, x => measurementModel.Name = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{prefix}Type", measurementModel.Type, x => measurementModel.Type = x, ParamSaveLoadType.Load);
                expression.Measurements.Add(measurementModel);

                var j = 0;
                while (true)
                {
                    if (!Utils.ParamExists(config, $"{prefix}ParameterValue{j}"))
                    {
                        break;
                    }

                    var measurementParameterModel = new MeasurementParameter(string.Empty, string.Empty);
                    Utils.GetOrSetParam(ref config, $"{prefix}ParameterName{j}", measurementParameterModel.Name, x => measurementParameterModel.Name = x, ParamSaveLoadType.Load);
                    Utils.GetOrSetParam(ref config, $"{prefix}ParameterValue{j}", measurementParameterModel.Value, x => measurementParameterModel.Value = x, ParamSaveLoadType.Load);
                    measurementModel.Parameters.Add(measurementParameterModel);

                    j++;
                }

                i++;
            }
        }

        /// <summary>
        /// Writes without removing anything first. Stale blocks from a longer earlier list are
        /// already gone, because SaveAnalysisModelExpressions runs RemoveMeasurements for each
        /// stored index before any write.
        /// </summary>
        private static void SaveMeasurements(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            for (var i = 0; i < expression.Measurements.Count; i++)
            {
                var meas = expression.Measurements[i];
                var prefix = $"{paramVariableN}{variableIndex}_Measurement{i}_";

                Utils.GetOrSetParam(ref config, $"{prefix}Enabled", meas.Enabled, x => meas.Enabled = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{prefix}Name", meas.Name, x => meas.Name = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{prefix}Type", meas.Type, x => meas.Type = x, ParamSaveLoadType.Save);

                for (var j = 0; j < meas.Parameters.Count; j++)
                {
                    var param = meas.Parameters[j];
                    Utils.GetOrSetParam(ref config, $"{prefix}ParameterName{j}", param.Name, x => param.Name = x, ParamSaveLoadType.Save);
                    Utils.GetOrSetParam(ref config, $"{prefix}ParameterValue{j}", param.Value, x => param.Value = x, ParamSaveLoadType.Save);
                }
            }
        }

        /// <summary>
        /// Histogram entries put the index at the end of each key, as in
        /// DC_Variable0_MeasurementHisto_Name2. Loading stops at the first missing Name key, and
        /// each info object is added to the list before it is filled.
        /// </summary>
        private static void LoadMeasurementHistoInfo(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            expression.MeasHistoInfoList.Clear();

            var i = 0;
            while (true)
            {
                var prefix = $"{paramVariableN}{variableIndex}_";

                if (!Utils.ParamExists(config, $"{prefix}MeasurementHisto_Name{i}"))
                {
                    break;
                }

                var info = new MeasurementHistoInfo();
                expression.MeasHistoInfoList.Add(info);

                SetMeasurementHistoInfoN(ref config, prefix, i, info, ParamSaveLoadType.Load);

                i++;
            }
        }

        /// <summary>
        /// Writes every histogram entry at its list index; stale entries were already removed by
        /// ClearMeasurementHistoInfo in the first pass.
        /// </summary>
        private static void SaveMeasurementHistoInfo(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            var prefix = $"{paramVariableN}{variableIndex}_";

            for (var i = 0; i < expression.MeasHistoInfoList.Count; i++)
            {
                var info = expression.MeasHistoInfoList[i];
                SetMeasurementHistoInfoN(ref config, prefix, i, info, ParamSaveLoadType.Save);
            }
        }

        /// <summary>
        /// Removes histogram entries, eight keys each, for as long as the Name key can be removed.
        /// </summary>
        private static void ClearMeasurementHistoInfo(ref string config,
            string paramVariableN,
            int variableIndex)
        {
            var prefix = $"{paramVariableN}{variableIndex}_";

            var i = 0;

            while (true)
            {
                if (!Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_Name{i}"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_ChartId{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_MeasNum{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_Units{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_Plot{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_Axis{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_Color{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementHisto_BinsNumber{i}");

                i++;
            }
        }

        /// <summary>
        /// Binds the eight MeasurementHisto keys of one entry in either direction. The Name key
        /// written here is the one that load and clear use as their sentinel.
        /// </summary>
        private static void SetMeasurementHistoInfoN(ref string config,
            string prefix,
            int index,
            MeasurementHistoInfo info,
            ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_ChartId{index}", info.ChartId, x => info.ChartId = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_MeasNum{index}", info.MeasNum, x => info.MeasNum = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_Name{index}", info.Name, x => info.Name = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_Units{index}", info.Units, x => info.Units = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_Plot{index}", info.Plot, x => info.Plot = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_Axis{index}", info.Axis, x => info.Axis = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_Color{index}", info.Color, x => info.Color = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementHisto_BinsNumber{index}", info.BinsNumber, x => info.BinsNumber = x, saveLoadType);
        }

        /// <summary>
        /// Plot entries stop at an empty or missing Name value, whereas histogram entries only need
        /// the key to exist. Each entry then loads its own parameter list.
        /// </summary>
        private static void LoadMeasurementPlotInfo(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            expression.MeasPlotInfoList.Clear();

            var i = 0;
            while (true)
            {
                var prefix = $"{paramVariableN}{variableIndex}_";

                if (!Utils.IsParamValueNotEmpty(config, $"{prefix}MeasurementPlot_Name{i}"))
                {
                    break;
                }

                var info = new MeasurementPlotInfo();
                expression.MeasPlotInfoList.Add(info);

                SetMeasurementPlotInfoN(ref config, prefix, i, info, ParamSaveLoadType.Load);
                LoadMeasurementPlotInfoParameters(ref config, prefix, i, info);

                i++;
            }
        }

        /// <summary>
        /// Writes each plot entry and its parameter list at the entry's list index.
        /// </summary>
        private static void SaveMeasurementPlotInfo(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            var prefix = $"{paramVariableN}{variableIndex}_";

            for (var i = 0; i < expression.MeasPlotInfoList.Count; i++)
            {
                var info = expression.MeasPlotInfoList[i];
                SetMeasurementPlotInfoN(ref config, prefix, i, info, ParamSaveLoadType.Save);
                SaveMeasurementPlotInfoParameters(ref config, prefix, i, info);
            }
        }

        /// <summary>
        /// Removes plot entries while the Name key can be removed, together with each entry's
        /// nested parameters.
        /// </summary>
        private static void ClearMeasurementPlotInfo(ref string config,
            string paramVariableN,
            int variableIndex)
        {
            var prefix = $"{paramVariableN}{variableIndex}_";

            var i = 0;

            while (true)
            {
                if (!Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_Name{i}"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_ChartId{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_MeasNum{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_Units{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_Plot{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_Axis{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_Color{i}");
                Utils.RemoveParam(ref config, $"{prefix}MeasurementPlot_XAxis{i}");

                RemoveMeasurementPlotInfoParameters(ref config, prefix, i);

                i++;
            }
        }

        /// <summary>
        /// Binds eight MeasurementPlot keys per entry, with the index at the end, as in
        /// DC_Variable0_MeasurementPlot_XAxis1.
        /// </summary>
        private static void SetMeasurementPlotInfoN(ref string config,
            string prefix,
            int index,
            MeasurementPlotInfo info,
            ParamSaveLoadType saveLoadType)
        {
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_ChartId{index}", info.ChartId, x => info.ChartId = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_MeasNum{index}", info.MeasNum, x => info.MeasNum = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_Name{index}", info.Name, x => info.Name = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_Units{index}", info.Units, x => info.Units = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_Plot{index}", info.Plot, x => info.Plot = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_Axis{index}", info.Axis, x => info.Axis = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_Color{index}", info.Color, x => info.Color = x, saveLoadType);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementPlot_XAxis{index}", info.XAxis, x => info.XAxis = x, saveLoadType);
        }

        /// <summary>
        /// Plot parameters put the entry index in the middle instead, as in
        /// DC_Variable0_MeasurementPlot_1_ParameterName0; the Name key is the sentinel.
        /// </summary>
        private static void RemoveMeasurementPlotInfoParameters(ref string config,
            string prefix,
            int infoIndex)
        {
            var paramPrefix = $"{prefix}MeasurementPlot_{infoIndex}";

            var j = 0;
            while (true)
            {
                if (!Utils.RemoveParam(ref config, $"{paramPrefix}_ParameterName{j}"))
                {
                    break;
                }

                Utils.RemoveParam(ref config, $"{paramPrefix}_ParameterValue{j}");

                j++;
            }
        }

        /// <summary>
        /// Reads parameter pairs while ParameterName{j} exists; the list is cleared first, so a
        /// reload replaces it.
        /// </summary>
        private static void LoadMeasurementPlotInfoParameters(ref string config,
            string prefix,
            int infoIndex,
            MeasurementPlotInfo info)
        {
            info.Parameters.Clear();

            var paramPrefix = $"{prefix}MeasurementPlot_{infoIndex}";

            var j = 0;
            while (true)
            {
                if (!Utils.ParamExists(config, $"{paramPrefix}_ParameterName{j}"))
                {
                    break;
                }

                var parameterModel = new MeasurementPlotInfoParameter();
                Utils.GetOrSetParam(ref config, $"{paramPrefix}_ParameterName{j}", parameterModel.Name, x => parameterModel.Name = x, ParamSaveLoadType.Load);
                Utils.GetOrSetParam(ref config, $"{paramPrefix}_ParameterValue{j}", parameterModel.Value, x => parameterModel.Value = x, ParamSaveLoadType.Load);
                info.Parameters.Add(parameterModel);

                j++;
            }
        }

        /// <summary>
        /// Writes each pair at its list index under the same mid-index prefix that the load and
        /// remove helpers use.
        /// </summary>
        private static void SaveMeasurementPlotInfoParameters(ref string config,
            string prefix,
            int infoIndex,
            MeasurementPlotInfo info)
        {
            var paramPrefix = $"{prefix}MeasurementPlot_{infoIndex}";

            for (var j = 0; j < info.Parameters.Count; j++)
            {
                var param = info.Parameters[j];
                Utils.GetOrSetParam(ref config, $"{paramPrefix}_ParameterName{j}", param.Name, x => param.Name = x, ParamSaveLoadType.Save);
                Utils.GetOrSetParam(ref config, $"{paramPrefix}_ParameterValue{j}", param.Value, x => param.Value = x, ParamSaveLoadType.Save);
            }
        }

        /// <summary>
        /// The sensitivity block has a single slot with the fixed index 0, so these two removals
        /// cover it.
        /// </summary>
        private static void ClearMeasurementSensInfo(ref string config,
            string paramVariableN,
            int variableIndex)
        {
            var prefix = $"{paramVariableN}{variableIndex}_";

            Utils.RemoveParam(ref config, $"{prefix}MeasurementSens_ChartId0");
            Utils.RemoveParam(ref config, $"{prefix}MeasurementSens_MeasNum0");
        }

        /// <summary>
        /// Starts from null and creates an info object only when MeasurementSens_MeasNum0 has a
        /// non-empty value; a ChartId key on its own is not enough.
        /// </summary>
        private static void LoadMeasurementSensInfo(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            expression.MeasSensInfo = null;

            var prefix = $"{paramVariableN}{variableIndex}_";

            if (!Utils.IsParamValueNotEmpty(config, $"{prefix}MeasurementSens_MeasNum0"))
            {
                return;
            }

            var info = new MeasurementSensInfo();

            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementSens_ChartId0", info.ChartId, x => info.ChartId = x, ParamSaveLoadType.Load);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementSens_MeasNum0", info.MeasNum, x => info.MeasNum = x, ParamSaveLoadType.Load);

            expression.MeasSensInfo = info;
        }

        /// <summary>
        /// A null MeasSensInfo writes nothing. After the clearing pass the expression then has no
        /// sensitivity keys, and a later load leaves MeasSensInfo null.
        /// </summary>
        private static void SaveMeasurementSensInfo(ref string config,
            string paramVariableN,
            int variableIndex,
            OutputExpression expression)
        {
            var prefix = $"{paramVariableN}{variableIndex}_";

            var info = expression.MeasSensInfo;
            if (info == null)
            {
                return;
            }

            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementSens_ChartId0", info.ChartId, x => info.ChartId = x, ParamSaveLoadType.Save);
            Utils.GetOrSetParam(ref config, $"{prefix}MeasurementSens_MeasNum0", info.MeasNum, x => info.MeasNum = x, ParamSaveLoadType.Save);
        }

        /// <summary>
        /// Decade maps to DEC, Octave to OCT, and every other value, Linear included, to LIN.
        /// </summary>
        public static string GetAcSweepTypeString(ACSweepType sweepType)
        {
            switch (sweepType)
            {
                case ACSweepType.Decade:
                    return "DEC";
                case ACSweepType.Octave:
                    return "OCT";
                default:
                    return "LIN";
            }
        }

        /// <summary>
        /// Hands Utils the forward mapping above, with Linear as the default.
        /// </summary>
        private static ACSweepType GetAcSweepTypeFromString(string sweepType)
        {
            return Utils.GetEnumValueFromString(sweepType, ACSweepType.Linear, GetAcSweepTypeString);
        }

        /// <summary>
        /// P maps to POL, Z to ZER, and any other value to PZ.
        /// </summary>
        public static string GetOperationPointPoleZeroAnalysisTypeString(OperationPointPoleZeroAnalysisType analysisType)
        {
            switch (analysisType)
            {
                case OperationPointPoleZeroAnalysisType.P:
                    return "POL";
                case OperationPointPoleZeroAnalysisType.Z:
                    return "ZER";
                default:
                    return "PZ";
            }
        }

        /// <summary>
        /// Hands Utils the forward mapping above, with PZ as the default.
        /// </summary>
        private static OperationPointPoleZeroAnalysisType GetOperationPointPoleZeroAnalysisTypeFromString(string analysisType)
        {
            return Utils.GetEnumValueFromString(analysisType, OperationPointPoleZeroAnalysisType.PZ, GetOperationPointPoleZeroAnalysisTypeString);
        }

        /// <summary>
        /// Only Vol yields VOL; every other value yields CUR.
        /// </summary>
        public static string GetOperationPointPoleZeroTransferFunctionTypeString(OperationPointPoleZeroTransferFunctionType analysisType)
        {
            return analysisType == OperationPointPoleZeroTransferFunctionType.Vol
                ? "VOL"
                : "CUR";
        }

        /// <summary>
        /// Hands Utils the forward mapping above, with Cur as the default, matching the CUR branch.
        /// </summary>
        private static OperationPointPoleZeroTransferFunctionType GetOperationPointPoleZeroTransferFunctionTypeFromString(string analysisType)
        {
            return Utils.GetEnumValueFromString(analysisType, OperationPointPoleZeroTransferFunctionType.Cur, GetOperationPointPoleZeroTransferFunctionTypeString);
        }
    }
}
