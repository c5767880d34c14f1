/*
 * Keeps the table of named feature options and serves typed reads, writes, defaults and
 * descriptions for them. Options enter through DefineFeature*, with explicit state and separate
 * public and beta defaults, or through Register*, which parse the state from a description prefix
 * and use one value for both defaults. Lookups are by case-insensitive name and succeed only when
 * the stored option is an InternalOption of the requested type; otherwise reads fall back to a
 * default and writes are dropped. A static lock serializes access, and the set can be exported to
 * and imported from INI or registry readers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using Melnotro.Dxp.Classes;
using DXP;

namespace Melnotro.InternalOptions
{
    partial class InternalOptions : Disposable, IInternalOptions, IInternalOptionsReader, IInternalOptionsWriter, IOptionsFormDataManager
    {
        /// <summary>
        /// Section name used for the options store here, and appended as a subkey to registry paths
        /// by the two registry import methods.
        /// </summary>
        const string InternalOptionsSection = "InternalOptions";
        /// <summary>
        /// Matched case-insensitively against file names in LoadSettingsFromFiles and placed in the
        /// export-preferences folder by GetIniFileName.
        /// </summary>
        const string FileNameInternalOptions = @"InternalOptions.ini";
        const string ValueDescription = "Description";
        const string DefaultValueName = "DefaultValue";

        /// <summary>
        /// Every option by name, compared with OrdinalIgnoreCase, so "ui.fastpaneldrag" finds
        /// "UI.FastPanelDrag"; its ValueChanged event is routed to NotificationHandler.
        /// </summary>
        private readonly ObservableDictionary<string, InternalOptionBase> registeredFeatures;
        /// <summary>
        /// Consulted only by IsOptionInBetaStage; keyed case-insensitively like registeredFeatures.
        /// </summary>
        private readonly Dictionary<string, InternalOptionBase> betaFeaures;

        /// <summary>
        /// Store access for InternalOptionsSection, created in the constructor and disposed in
        /// Dispose.
        /// </summary>
        public RT_ClientServerInterface.IOptionsReader Reader { get; }
        public RT_ClientServerInterface.IOptionsWriter Writer { get; }

        public InternalOptions()
        {
            Reader = OptionsManager.Instance.GetOptionsReader(InternalOptionsSection, string.Empty);
            Writer = OptionsManager.Instance.GetOptionsWriter(InternalOptionsSection);
            registeredFeatures = new ObservableDictionary<string, InternalOptionBase>(StringComparer.OrdinalIgnoreCase);
            registeredFeatures.ValueChanged += NotificationHandler;
            betaFeaures = new Dictionary<string, InternalOptionBase>(StringComparer.OrdinalIgnoreCase);

            // Runs last because it receives this instance and defines the built-in features into
            // it, which needs the dictionaries and store access already set up.
            AdvancedOptionsDXP.InitializeDXPFeatures(this);
        }

        protected override void Dispose(bool disposing)
        {
            (Reader as IDisposable).Dispose();
            (Writer as IDisposable).Dispose();
        }

        /// <summary>
        /// The agile API reports success separately from the answer: res is used only when the call
        /// returns true, and a failed query reads as false.
        /// </summary>
        public static bool BetaUserExtensionIsInstalled()
        {
            var res = false;
            if (GlobalVars.ClientAPIAgile.GetIsBetaExtensionExists(ref res))
            {
                return res;
            }
            return false;
        }

        /// <summary>
        /// Caches the dev flag in the static isDev only after a successful query; a failed query
        /// leaves it null, returns false, and is retried on the next call.
        /// </summary>
        public static bool GetIsDev()
        {
            if (!isDev.HasValue)
            {
                bool isDevBuffer = false;
                if (GlobalVars.ClientAPIAgile.GetIsDevFeaturesEnabled(ref isDevBuffer))
                {
                    isDev = isDevBuffer;
                }
            }

            return isDev.GetValueOrDefault();
        }

        #region 'Options' Functions
        /// <summary>
        /// Returns the option's Value only when the name is registered with the exact value type T;
        /// an unknown name or a mismatch, such as ReadInteger on a bool option, gives default(T),
        /// that is 0, false or null.
        /// </summary>
        private T Read<T>(string aValueName)
        {
            lock (Locker)
            {
                if (registeredFeatures.TryGetValue(aValueName, out var option) && option is InternalOption<T> internalOption)
                {
                    return internalOption.Value;
                }

                return default;
            }
        }

        /// <summary>
        /// Unknown names and type mismatches are ignored, and WriteValue runs only when
        /// Comparer&lt;T&gt;.Default says the value differs from the current Value, so writing true
        /// to an option already reading true stores nothing.
        /// </summary>
        private void Write<T>(string aValueName, T aValue)
        {
            lock (Locker)
            {
                var comparer = Comparer<T>.Default;

                if (registeredFeatures.TryGetValue(aValueName, out var option) &&
                    option is InternalOption<T> internalOption &&
                    comparer.Compare(internalOption.Value, aValue) != 0)
                {
                    internalOption.WriteValue(aValue);
                }
            }
        }

        /// <summary>
        /// Same matching as Read, but a miss returns the caller's aDefaultValue instead of
        /// default(T).
        /// </summary>
        private T ReadFeature<T>(string aName, T aDefaultValue)
        {
            lock (Locker)
            {
                if (registeredFeatures.TryGetValue(aName, out var feature) && feature is InternalOption<T> option)
                {
                    return option.Value;
                }

                return aDefaultValue;
            }
        }

        /// <summary>
        /// Three outcomes: a name already held as TClass returns Replicate() of the stored option;
        /// a name held under another type returns that stored option unchanged; a new name gets an
        /// option built by creator with its state parsed from the description, value as both public
        /// and beta default and empty server name and related option, and when isActual a
        /// Replicate() of it is stored while the built option itself is returned.
        /// </summary>
        private IInternalOptionRegistry RegisterInternal<TValue, TClass>(InternalOptionBaseCreator<TValue, TClass> creator, string valueName, TValue value, string description, bool isActual) where TClass : InternalOption<TValue>
        {
            lock (Locker)
            {
                if (registeredFeatures.TryGetValue(valueName, out var option))
                {
                    if (option is TClass)
                    {
                        option = option.Replicate();
                    }
                }
                else
                {
                    var state = ExtractFeatureStateFromDescription(description);
                    option = creator(this, string.Empty, valueName, state, value, value, description, string.Empty);
                    if (isActual)
                    {
                        AddRegisteredOption(valueName, option.Replicate());
                    }
                }

                return option;
            }
        }

        /// <summary>
        /// Prefix match ignoring case: "[beta] faster redraw" gives isBeta and "[Open Beta] x"
        /// gives isOpenBeta, while null, empty or "Beta: x" give isUndefined. No prefix starts with
        /// another, so the order of the checks cannot shadow one.
        /// </summary>
        private TStateOfFeature ExtractFeatureStateFromDescription(string aDescription)
        {
            if (string.IsNullOrEmpty(aDescription))
            {
                return TStateOfFeature.isUndefined;
            }

            if (aDescription.StartsWith("[Beta]", StringComparison.OrdinalIgnoreCase))
            {
                return TStateOfFeature.isBeta;
            }

            if (aDescription.StartsWith("[Open Beta]", StringComparison.OrdinalIgnoreCase))
            {
                return TStateOfFeature.isOpenBeta;
            }

            if (aDescription.StartsWith("[Dev]", StringComparison.OrdinalIgnoreCase))
            {
                return TStateOfFeature.isDev;
            }

            if (aDescription.StartsWith("[Released]", StringComparison.OrdinalIgnoreCase))
            {
                return TStateOfFeature.isReleased;
            }

            return TStateOfFeature.isUndefined;
        }

        /// <summary>
        /// Only reached from RegisterInternal after a TryGetValue miss under Locker, so the name is
        /// not yet present.
        /// </summary>
        private void AddRegisteredOption(string valueName, InternalOptionBase aOption)
        {
            registeredFeatures.Add(valueName, aOption);
        }

        #endregion

        #region 'Features' Functions

        /// <summary>
        /// First definition wins: a second call with the same name in any letter case keeps the
        /// existing option and returns false, so true means this call created the option.
        /// </summary>
        public bool DefineFeatureBoolean(string argServerName, string argName, TStateOfFeature argstate, bool argPublicDefaultValue, bool argBetaDefaultValue, string argDescription, string argRelatedOption)
        {
            lock (Locker)
            {
                bool result = !registeredFeatures.ContainsKey(argName);
                if (result)
                {
                    var option = new InternalOptionBoolean(this, argServerName, argName, argstate, argPublicDefaultValue, argBetaDefaultValue, argDescription, argRelatedOption);
                    registeredFeatures.Add(argName, option);
                }

                return result;
            }
        }

        /// <summary>
        /// Same first-wins rule as DefineFeatureBoolean, with double defaults.
        /// </summary>
        public bool DefineFeatureDouble(string argServerName, string argName, TStateOfFeature argstate, double argPublicDefaultValue, double argBetaDefaultValue, string argDescription, string argRelatedOption)
        {
            lock (Locker)
            {
                bool result = !registeredFeatures.ContainsKey(argName);
                if (result)
                {
                    var option = new InternalOptionDouble(this, argServerName, argName, argstate, argPublicDefaultValue, argBetaDefaultValue, argDescription, argRelatedOption);
                    registeredFeatures.Add(argName, option);
                }

                return result;
            }
        }

        /// <summary>
        /// Same first-wins rule; argMinValue and argMaxValue are handed to InternalOptionInteger
        /// along with the defaults.
        /// </summary>
        public bool DefineFeatureInteger(string argServerName, string argName, TStateOfFeature argstate, int argPublicDefaultValue, int argBetaDefaultValue, string argDescription, string argRelatedOption, int argMinValue, int argMaxValue)
        {
            lock (Locker)
            {
                bool result = !registeredFeatures.ContainsKey(argName);
                if (result)
                {
                    var option = new InternalOptionInteger(this, argServerName, argName, argstate, argPublicDefaultValue, argBetaDefaultValue, argDescription, argRelatedOption, argMinValue, argMaxValue);
                    registeredFeatures.Add(argName, option);
                }

                return result;
            }
        }

        public bool DefineFeatureString(string argServerName, string argName, TStateOfFeature argstate, string argPublicDefaultValue, string argBetaDefaultValue, string argDescription, string argRelatedOption)
        {
            lock (Locker)
            {
                bool result = !registeredFeatures.ContainsKey(argName);
                if (result)
                {
                    var option = new InternalOptionString(this, argServerName, argName, argstate, argPublicDefaultValue, argBetaDefaultValue, argDescription, argRelatedOption);
                    registeredFeatures.Add(argName, option);
                }

                return result;
            }
        }

        /// <summary>
        /// True only for a registered option whose State is isDev; unknown names give false.
        /// </summary>
        public bool InDevelopment(string argValueName)
        {
            lock (Locker)
            {
                return registeredFeatures.TryGetValue(argValueName, out var option) && option.State == TStateOfFeature.isDev;
            }
        }

        /// <summary>
        /// Not cached: each call queries both the beta extension and the Beta_Features technology
        /// set, and either one suffices.
        /// </summary>
        public bool IsBetaFeaturesEnabled()
        {
            return BetaUserExtensionIsInstalled() || GlobalVars.ClientAPIAgile.IsTechnologySetSupported("Beta_Features");
        }

        public bool IsDevFeaturesEnabled()
        {
            return GetIsDev();
        }
        /// <summary>
        /// Looks only at betaFeaures, not at the State of registered options.
        /// </summary>
        public bool IsOptionInBetaStage(string argValueName)
        {
            return betaFeaures.ContainsKey(argValueName);
        }

        public bool IsReleased(string argValueName)
        {
            lock (Locker)
            {
                return registeredFeatures.TryGetValue(argValueName, out var option) && option.State == TStateOfFeature.isReleased;
            }
        }

        /// <summary>
        /// CheckOptionIsExists relies on this to decide whether ReadDefault throws.
        /// </summary>
        public bool OptionExists(string argValueName)
        {
            return registeredFeatures.ContainsKey(argValueName);
        }

        /// <summary>
        /// Unknown names report not visible.
        /// </summary>
        public bool OptionVisible(string argValueName)
        {
            if (registeredFeatures.TryGetValue(argValueName, out var feature))
            {
                return feature.Visible;
            }

            return false;
        }

        /// <summary>
        /// Like the other Read* wrappers, yields default(T) for an unknown name or a different
        /// option type, so false here cannot tell a missing option from a false value.
        /// </summary>
        public bool ReadBoolean(string argValueName)
        {
            return Read<bool>(argValueName);
        }

        public double ReadDouble(string argValueName)
        {
            return Read<double>(argValueName);
        }

        /// <summary>
        /// The ReadFeature* wrappers differ from Read* only in returning the caller's default on a
        /// miss or type mismatch.
        /// </summary>
        public bool ReadFeatureBoolean(string argName, bool argDefaultValue)
        {
            return ReadFeature(argName, argDefaultValue);
        }

        public double ReadFeatureDouble(string argName, double argDefaultValue)
        {
            return ReadFeature(argName, argDefaultValue);
        }

        public int ReadFeatureInteger(string argName, int argDefaultValue)
        {
            return ReadFeature(argName, argDefaultValue);
        }

        /// <summary>
        /// Returns the state of any registered option, whatever its value type.
        /// </summary>
        public TStateOfFeature ReadFeatureState(string argName, TStateOfFeature argDefaultValue)
        {
            lock (Locker)
            {
                if (registeredFeatures.TryGetValue(argName, out var feature))
                {
                    return feature.State;
                }

                return argDefaultValue;
            }
        }

        public string ReadFeatureString(string argName, string argDefaultValue)
        {
            return ReadFeature(argName, argDefaultValue);
        }

        public int ReadInteger(string argValueName)
        {
            return Read<int>(argValueName);
        }

        public string ReadString(string argValueName)
        {
            return Read<string>(argValueName);
        }

        /// <summary>
        /// The lambda adapts the option constructor to InternalOptionBaseCreator; the as cast
        /// yields null when the returned option does not implement IInternalOptionRegistryBoolean.
        /// </summary>
        public IInternalOptionRegistryBoolean RegisterBoolean(string argValueName, bool argValue, string argDescription)
        {
            return RegisterInternal(
                (io, sn, n, s, dpv, dbv, d, ro) => new InternalOptionBoolean(io, sn, n, s, dpv, dbv, d, ro),
                argValueName,
                argValue,
                argDescription,
                isActual: true) as IInternalOptionRegistryBoolean;
        }

        public IInternalOptionRegistryDouble RegisterDouble(string argValueName, double argValue, string argDescription)
        {
            return RegisterInternal(
                (io, sn, n, s, dpv, dbv, d, ro) => new InternalOptionDouble(io, sn, n, s, dpv, dbv, d, ro),
                argValueName,
                argValue,
                argDescription,
                isActual: true) as IInternalOptionRegistryDouble;
        }

        /// <summary>
        /// Integer options registered this way get the full int range as minimum and maximum.
        /// </summary>
        public IInternalOptionRegistryInteger RegisterInteger(string argValueName, int argValue, string argDescription)
        {
            return RegisterInternal(
                (io, sn, n, s, dpv, dbv, d, ro) => new InternalOptionInteger(io, sn, n, s, dpv, dbv, d, ro, int.MinValue, int.MaxValue),
                argValueName,
                argValue,
                argDescription,
                isActual: true) as IInternalOptionRegistryInteger;
        }

        public IInternalOptionRegistryString RegisterString(string argValueName, string argValue, string argDescription)
        {
            return RegisterInternal(
                (io, sn, n, s, dpv, dbv, d, ro) => new InternalOptionString(io, sn, n, s, dpv, dbv, d, ro),
                argValueName,
                argValue,
                argDescription,
                isActual: true) as IInternalOptionRegistryString;
        }

        /// <summary>
        /// Takes Locker like the other changes to registeredFeatures.
        /// </summary>
        public void RemoveFeature(string argName)
        {
            lock (Locker)
            {
                registeredFeatures.Remove(argName);
            }
        }

        /// <summary>
        /// The Write* wrappers all go through Write, so unknown names, wrong types and unchanged
        /// values produce no store write.
        /// </summary>
        public void WriteBoolean(string argValueName, bool argValue)
        {
            Write(argValueName, argValue);
        }

        public void WriteDouble(string argValueName, double argValue)
        {
            Write(argValueName, argValue);
        }

        public void WriteInteger(string argValueName, int argValue)
        {
            Write(argValueName, argValue);
        }

        public void WriteString(string argValueName, string argValue)
        {
            Write(argValueName, argValue);
        }

        #endregion

        #region IOptionsFormDataManager functions
        /// <summary>
        /// Unlike Read, an unknown name throws ArgumentException through CheckOptionIsExists, while
        /// a registered option of another type still yields default(T). DefaultValue picks the beta
        /// default when OptionIsBetaFeature holds.
        /// </summary>
        private T ReadDefault<T>(string aValueName)
        {
            lock (Locker)
            {
                T result = default;
                CheckOptionIsExists(aValueName);
                if (registeredFeatures.TryGetValue(aValueName, out var option) && option is InternalOption<T> internalOption)
                {
                    result = internalOption.DefaultValue;
                }
                return result;
            }
        }

        private void CheckOptionIsExists(string valueName)
        {
            if (!OptionExists(valueName))
            {
                throw new ArgumentException("Option with name \"" + valueName + "\" not found. Before using options you need to register it in \"Advanced Settings\" section into the *.ins file. Also you can use Register[Type] methods in IInternalOptions interface provided by IClient.GetInternalOptions method");
            }
        }

        /// <summary>
        /// Lists only options whose ServerIsActive() is true; the == true comparison also skips
        /// null entries. SaveToIniFile takes its names from here, so inactive options are not
        /// exported.
        /// </summary>
        public IStrings GetOptions()
        {
            lock (Locker)
            {
                ADStrings options = new ADStrings();
                foreach (KeyValuePair<string, InternalOptionBase> pair in registeredFeatures)
                {
                    if (pair.Value?.ServerIsActive() == true)
                    {
                        options.Add(pair.Key);
                    }
                }

                return options;
            }
        }

        /// <summary>
        /// Falls back to "string" for unknown names, which LoadFromIniFile meets when comparing a
        /// file's TypeName.
        /// </summary>
        public string GetOptionType(string argValueName)
        {
            lock (Locker)
            {
                if (registeredFeatures.TryGetValue(argValueName, out var option))
                {
                    return option.OptionType();
                }
                return "string";
            }
        }

        public bool ReadDefaultBoolean(string argValueName)
        {
            return ReadDefault<bool>(argValueName);
        }

        public double ReadDefaultDouble(string argValueName)
        {
            return ReadDefault<double>(argValueName);
        }

        public int ReadDefaultInteger(string argValueName)
        {
            return ReadDefault<int>(argValueName);
        }

        public string ReadDefaultString(string argValueName)
        {
            return ReadDefault<string>(argValueName);
        }

        /// <summary>
        /// Unknown names give an empty description.
        /// </summary>
        public string GetOptionDescription(string argValueName)
        {
            lock (Locker)
            {
                if (registeredFeatures.TryGetValue(argValueName, out var option))
                {
                    return option.Description;
                }

                return string.Empty;
            }
        }
        #endregion

        #region IOptionSaveLoad Methods
        private string GetIniFileName()
        {
            return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameInternalOptions);
        }

        /// <summary>
        /// Each active option becomes one section named after it with TypeName and Description
        /// keys, plus Value and DefaultValue written through the typed writer matching string,
        /// bool, int or double; e.g. a bool option X holding true with default false gets TypeName
        /// bool and boolean Value true and DefaultValue false. Any other type name gets only the
        /// first two keys.
        /// </summary>
        private void SaveToIniFile(RT_ClientServerInterface.IOptionsWriter aIniFile)
        {
            IStrings options = GetOptions();
            for (int i = 0, count = options.GetCount(); i < count; ++i)
            {
                string name = options.GetItem(i);
                string typeName = GetOptionType(name);
                aIniFile.WriteString(name, "TypeName", typeName);
                aIniFile.WriteString(name, ValueDescription, GetOptionDescription(name));

                if (string.Equals(typeName, "string"))
                {
                    aIniFile.WriteString(name, "Value", ReadString(name));
                    aIniFile.WriteString(name, DefaultValueName, ReadDefaultString(name));
                }
                else if (string.Equals(typeName, "bool"))
                {
                    aIniFile.WriteBoolean(name, "Value", ReadBoolean(name));
                    aIniFile.WriteBoolean(name, DefaultValueName, ReadDefaultBoolean(name));
                }
                else if (string.Equals(typeName, "int"))
                {
                    aIniFile.WriteInteger(name, "Value", ReadInteger(name));
                    aIniFile.WriteInteger(name, DefaultValueName, ReadDefaultInteger(name));
                }
                else if (string.Equals(typeName, "double"))
                {
                    aIniFile.WriteDouble(name, "Value", ReadDouble(name));
                    aIniFile.WriteDouble(name, DefaultValueName, ReadDefaultDouble(name));
                }
            }
        }

        /// <summary>
        /// Applies a stored Value only when the section's TypeName matches the option's current
        /// type ignoring case, and only when it differs from the current value. An unregistered
        /// name reports type "string", so a string-typed section for it passes the check, yet
        /// WriteString then drops it because Write ignores unknown names. Locker is held for the
        /// whole load; the nested locks in the Read* and Write* calls re-enter it because Monitor
        /// locks are reentrant on the same thread.
        /// </summary>
        private void LoadFromIniFile(RT_ClientServerInterface.IOptionsReader aIniFile)
        {
            lock (Locker)
            {
                string SValue;
                double DValue;
                bool BValue;
                int IValue;
                string Value;
                double DefValue;
                bool DefBValue;
                int DefIValue;

                IStrings names = aIniFile.GetSections(string.Empty);
                for (int i = 0, count = names.GetCount(); i < count; ++i)
                {
                    string name = names.GetItem(i);
                    string typeCompare = aIniFile.ReadString(name, "TypeName", string.Empty);
                    string existedType = GetOptionType(name);
                    if (string.Equals(typeCompare, existedType, StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(existedType, "string"))
                        {
                            if (aIniFile.ValueExists(name, "Value"))
                            {
                                Value = ReadString(name);
                                SValue = aIniFile.ReadString(name, "Value", Value);
                                // String values are compared ignoring case, so a file value
                                // differing from the current one only in letter case is not
                                // written.
                                if (!string.Equals(Value, SValue, StringComparison.OrdinalIgnoreCase))
                                {
                                    WriteString(name, SValue);
                                }
                            }
                        }
                        else if (string.Equals(existedType, "bool"))
                        {
                            if (aIniFile.ValueExists(name, "Value"))
                            {
                                // DefBValue holds the current value and doubles as the fallback
                                // passed to the reader; a write follows only when the stored value
                                // differs from it.
                                DefBValue = ReadBoolean(name);
                                BValue = aIniFile.ReadBoolean(name, "Value", DefBValue);
                                if (DefBValue != BValue)
                                {
                                    WriteBoolean(name, BValue);
                                }
                            }
                        }
                        else if (string.Equals(existedType, "int"))
                        {
                            if (aIniFile.ValueExists(name, "Value"))
                            {
                                DefIValue = ReadInteger(name);
                                IValue = aIniFile.ReadInteger(name, "Value", DefIValue);
                                if (DefIValue != IValue)
                                {
                                    WriteInteger(name, IValue);
                                }
                            }
                        }
                        else if (string.Equals(existedType, "double"))
                        {
                            if (aIniFile.ValueExists(name, "Value"))
                            {
                                DefValue = ReadDouble(name);
                                DValue = aIniFile.ReadDouble(name, "Value", DefValue);
                                if (DefValue != DValue)
                                {
                                    WriteDouble(name, DValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The writer is disposed before the existence check, and the path is added to
        /// argSettingsFiles only if the file exists afterwards.
        /// </summary>
        public void SaveSettingsToFiles(IStrings argSettingsFiles)
        {
            string settingsFile = GetIniFileName();
            RT_ClientServerInterface.IOptionsWriter iniFile = OptionsManager.Instance.GetOptionsWriter_ForIniFile(settingsFile);
            using (iniFile as IDisposable)
            {
                SaveToIniFile(iniFile);
            }

            if (File.Exists(settingsFile))
            {
                argSettingsFiles.Add(settingsFile);
            }
        }

        /// <summary>
        /// Only the first entry named InternalOptions.ini in any case is considered: the loop stops
        /// there whether or not that file exists, so later entries with the same name are never
        /// loaded.
        /// </summary>
        public void LoadSettingsFromFiles(IStrings argSettingsFiles, string argDocumentsInstallPath)
        {
            for (int i = 0, count = argSettingsFiles.GetCount(); i < count; ++i)
            {
                string file = argSettingsFiles.GetItem(i);
                if (string.Equals(Path.GetFileName(file), FileNameInternalOptions, StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(file))
                    {
                        break;
                    }

                    RT_ClientServerInterface.IOptionsReader iniFile = OptionsManager.Instance.GetOptionsReader_FromIniFile(file);
                    using (iniFile as IDisposable)
                    {
                        LoadFromIniFile(iniFile);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Reads the previous version's registry preferences with the InternalOptions subkey
        /// appended, and applies them with the same type and change checks as an INI import.
        /// </summary>
        public void LoadSettingsFromPreviousVersion(int argPreviousVersionIndex)
        {
            var path = Path.Combine(OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(argPreviousVersionIndex), InternalOptionsSection);
            RT_ClientServerInterface.IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader_FromRegistry(path);
            using (optionsReader as IDisposable)
            {
                LoadFromIniFile(optionsReader);
            }
        }

        /// <summary>
        /// Same import path as LoadSettingsFromPreviousVersion, rooted at the caller's registry
        /// path.
        /// </summary>
        public void LoadSettingsFromPreR10DXPPrefs(string argRegistryPath, string argExtractedPath)
        {
            RT_ClientServerInterface.IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader_FromRegistry(Path.Combine(argRegistryPath, InternalOptionsSection));
            using (optionsReader as IDisposable)
            {
                LoadFromIniFile(optionsReader);
            }
        }
        #endregion
        /// <summary>
        /// Static, so every InternalOptions instance serializes on the same lock.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// Null until GetIsDev gets a successful answer; shared by all instances.
        /// </summary>
        private static bool? isDev = null;

        /// <summary>
        /// Lets RegisterInternal build any InternalOption&lt;TValue&gt; subclass; parameters follow
        /// the option constructors' order.
        /// </summary>
        private delegate TClass InternalOptionBaseCreator<TValue, TClass>(InternalOptions aInternalOptions, string aServerName,
            string aName, TStateOfFeature aState, TValue aDefaultPublicValue, TValue aDefaultBetaValue,
            string aDescription, string aRelatedOption) where TClass : InternalOption<TValue>;
    }
}
