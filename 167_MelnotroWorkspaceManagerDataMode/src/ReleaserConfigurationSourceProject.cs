/*
 * Adds release configuration handling to Project, grouped by type: Source, Fabrication, Assembly
 * and Custom, plus release target settings in the project file. Each get-or-create method scans
 * Configurations, gives untyped configurations a type based on their name, and adds a new
 * configuration when none is found, marking the project modified. Assembly configurations are kept
 * one per project variant, together with a "[No Variations]" master whose output job references
 * are copied to the others. CleanUpConfigurations drops configurations tied to variants that no
 * longer exist.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using static Basic.DotNetHelpers;
    using RT_ClientServerInterface;
    using System;
    using RT_Workspace;
    using RT_InterfaceListAdapter;
    using Rt_EDMS;


    internal class ReleaserConfigurationSourceProject : Project
    {
        public ReleaserConfigurationSourceProject(IServerDocument aServerDocument = null) :
            base(aServerDocument)
        {
            // Generic Constructor
        }

        /// <summary>
        /// These three capability answers are false here; they are virtual, so subclasses can give
        /// other answers.
        /// </summary>
        public virtual bool SupportsSourceConfigurations()
        {
            return false;
        }

        public virtual bool SupportsFabricationConfigurations()
        {
            return false;
        }

        public virtual bool SupportsAssemblyConfigurations()
        {
            return false;
        }

        /// <summary>
        /// Removes each configuration whose Variant is set, is not "[No Variations]" and matches no
        /// variant description exactly, case-sensitively. Walking from the end keeps the indices
        /// not yet visited valid after a removal.
        /// </summary>
        public void CleanUpConfigurations()
        {
            // Delete from bottom up
            for (int i = this.Configurations.Count - 1; i >= 0; i--)
            {
                ProjectReleaserConfiguration configuration = (ProjectReleaserConfiguration)this.Configurations[i];
                if (configuration != null)
                {
                    if (!string.IsNullOrEmpty(configuration.Variant))
                    {
                        if (!string.Equals(configuration.Variant, "[No Variations]"))
                        {
                            bool variantFound = false;
                            for (int j = 0; j < this.VariantManager.DM_VariantCount(); j++)
                            {
                                if (string.Equals(this.VariantManager.DM_Variant(j).DM_Description(), configuration.Variant))
                                {
                                    variantFound = true;
                                    break;
                                }
                            }

                            if (!variantFound)
                            {
                                this.RemoveConfiguration(configuration);
                            }
                        }
                    }
                }
            }
        }

        #region Source Configurations
        /// <summary>
        /// Returns a list holding exactly one configuration. This is the first one typed "Source",
        /// or the first untyped one named "Sources" ignoring case, which is then typed "Source". If
        /// none qualifies, a new "Sources" configuration is created. SetModified is called only in
        /// the create case, not when an existing configuration is retyped.
        /// </summary>
        public IInterfaceListAdapter GetOrCreateSourceConfigurations()
        {
            // Get all available configurations
            IInterfaceListAdapter availableConfigurations = Factory.CreateInterfaceListAdapter();
            ProjectReleaserConfiguration configuration;

            // The local function reads the captured loop variable, which the loop sets to the same
            // object it passes in, so both names refer to one configuration.
            bool IsSourceConfiguration(ProjectReleaserConfiguration aConfiguration)
            {
                if (configuration == null)
                    return false;

                if (string.Equals(configuration.ConfigurationType, "Source"))
                    return true;

                if (string.IsNullOrEmpty(aConfiguration.ConfigurationType) && StringUtils.SameText(configuration.Name, "Sources"))
                    return true;

                return false;
            }

            for (int i = 0; i < this.Configurations.Count; i++)
            {
                configuration = (ProjectReleaserConfiguration)this.Configurations[i];
                if (IsSourceConfiguration(configuration))
                {
                    if (string.IsNullOrEmpty(configuration.ConfigurationType))
                    {
                        configuration.ConfigurationType = "Source";
                    }
                    availableConfigurations.Add(configuration);
                    return availableConfigurations;
                }
            }

            // Make a Source Configuration
            ProjectReleaserConfiguration newSourceConfiguration = (ProjectReleaserConfiguration)this.AddConfiguration("Sources");

            // There might not be any source configurations
            // but there needs to Atleast one Configurations
            // so Create one with all the source docs
            newSourceConfiguration.ConfigurationType = "Source";

            // Add this new Configuration to the available list
            // and return to the caller
            availableConfigurations.Add(newSourceConfiguration);

            // Set modified
            this.SetModified();

            return availableConfigurations;
        }

        #endregion

        #region Fabrication Configurations

        /// <summary>
        /// Like the source lookup, but untyped configurations qualify when their name contains
        /// "Fab" in any case. A new Fabrication configuration gets references to every logical
        /// output job whose file name contains "Fab".
        /// </summary>
        public IInterfaceListAdapter GetOrCreateFabricationConfigurations()
        {
            // Get all available configurations
            IInterfaceListAdapter availableConfigurations = Factory.CreateInterfaceListAdapter();
            ProjectReleaserConfiguration configuration;

            bool IsFabricationConfiguration(ProjectReleaserConfiguration aConfiguration)
            {
                if (configuration == null)
                    return false;

                if (string.Equals(configuration.ConfigurationType, "Fabrication"))
                    return true;

                if (string.IsNullOrEmpty(aConfiguration.ConfigurationType) && configuration.Name.Contains("Fab", StringComparison.OrdinalIgnoreCase))
                    return true;

                return false;
            }

            for (int i = 0; i < this.Configurations.Count; i++)
            {
                configuration = (ProjectReleaserConfiguration)this.Configurations[i];
                if (IsFabricationConfiguration(configuration))
                {
                    if (string.IsNullOrEmpty(configuration.ConfigurationType))
                    {
                        configuration.ConfigurationType = "Fabrication";
                    }
                    availableConfigurations.Add(configuration);
                    return availableConfigurations;
                }
            }

            // Make a Fabrication Configuration
            ProjectReleaserConfiguration newFabricationConfiguration = (ProjectReleaserConfiguration)this.AddConfiguration("Fabrication");

            // Setup the Configuration type
            newFabricationConfiguration.ConfigurationType = "Fabrication";

            // Add all the Fab Outjobs
            for (int i = 0; i < this.LogicalDocuments.Count; i++)
            {
                SourceDocument outjob = this.LogicalDocuments[i];
                // For example, "Fab Outputs.OutJob" is added, while "Assembly.OutJob" or a
                // schematic containing "Fab" is not.
                if (StringUtils.SameText(outjob.DocumentKind(), "OUTPUTJOB") && outjob.FileName.Contains("Fab", StringComparison.OrdinalIgnoreCase))
                {
                    newFabricationConfiguration.OutputJobDocumentReferences.AddDocumentReference(outjob);
                }
            }

            // Add this new Configuration to the available list
            // and return to the caller
            availableConfigurations.Add(newFabricationConfiguration);

            // Set modified
            this.SetModified();

            return availableConfigurations;
        }

        #endregion

        #region Assembly Configurations

        /// <summary>
        /// Builds the assembly list. It keeps one configuration per project variant plus one "[No
        /// Variations]" configuration, placed first when it is added, whose output jobs the others take.
        /// </summary>
        public IInterfaceListAdapter GetOrCreateAssemblyConfigurations()
        {
            // Get all available configurations
            IInterfaceListAdapter availableConfigurations = Factory.CreateInterfaceListAdapter();

            bool FoundNoVariationsConfiguration = false;
            bool ConfigurationsModified = false;
            int masterIndex = 0;
            ProjectReleaserConfiguration configuration;

            // Untyped configurations qualify when their name contains "Ass" in any case.
            bool IsAssemblyConfiguration(ProjectReleaserConfiguration aConfiguration)
            {
                if (configuration == null)
                    return false;

                if (string.Equals(configuration.ConfigurationType, "Assembly"))
                    return true;

                if (string.IsNullOrEmpty(aConfiguration.ConfigurationType) && configuration.Name.Contains("Ass", StringComparison.OrdinalIgnoreCase))
                    return true;

                return false;
            }

            // find all the existing available json configurations
            for (int i = 0; i < this.Configurations.Count; i++) 
            {
                // An assembly configuration is returned only if its Variant is "[No Variations]"
                // or equals a current variant description. Others stay in the project but are left
                // out. A configuration named exactly "Assembly" that is bound to a variant is
                // renamed "Assembly <description>".
                configuration = (ProjectReleaserConfiguration)this.Configurations[i];
                if (IsAssemblyConfiguration(configuration))
                {
                    if (string.IsNullOrEmpty(configuration.ConfigurationType))
                    {
                        configuration.ConfigurationType = "Assembly";
                    }
                    if (string.Equals(configuration.Variant, "[No Variations]"))
                    {
                        availableConfigurations.Add(configuration);
                    }
                    else
                    {
                        for (int j = 0; j < VariantManager.DM_VariantCount(); j++)
                        {
                            IProjectVariant variant = VariantManager.DM_Variant(j);
                            if (string.Equals(configuration.Variant, variant.DM_Description()))
                            {
                                if (string.Equals(configuration.Name, "Assembly"))
                                {
                                    configuration.Name = "Assembly " + variant.DM_Description();
                                }
                                availableConfigurations.Add(configuration);
                                break;
                            }
                        }
                    }
                }
            }

            // Once all the existing available configurations are found
            // go through the project variants and add those
            // WITHOUT asking the user
            for (int vIndex = 0, vLast = this.VariantManager.DM_VariantCount() - 1; vIndex <= vLast; vIndex++)
            {
                // Each variant without a returned configuration gets a new "Assembly
                // <description>" one. For example, with variants A and B and only a "[No
                // Variations]" configuration present, "Assembly A" and "Assembly B" are added.
                IProjectVariant vVariant = this.VariantManager.DM_Variant(vIndex);
                bool foundVariant = false;
                for (int i = 0; i < availableConfigurations.GetCount(); i++)
                {
                    if (string.Equals(((ProjectReleaserConfiguration)availableConfigurations.Get(i)).Variant, vVariant.DM_Description()))
                    {
                        foundVariant = true; 
                        break;
                    }
                }

                if (foundVariant)
                    continue;
                else
                {
                    ProjectReleaserConfiguration config = (ProjectReleaserConfiguration)this.AddConfiguration("Assembly " + vVariant.DM_Description());
                    config.Variant = vVariant.DM_Description();
                    config.ConfigurationType = "Assembly";
                    availableConfigurations.Add(config);
                    ConfigurationsModified = true;
                }
            }

            // Search if the available configurations already has:
            for (int i = 0; i < availableConfigurations.GetCount(); i++)
            {
                // The first "[No Variations]" configuration in the list becomes the master whose
                // output jobs the others receive.
                configuration = (ProjectReleaserConfiguration)availableConfigurations.Get(i);
                if (string.Equals(configuration.Variant, "[No Variations]"))
                {
                    FoundNoVariationsConfiguration = true;
                    masterIndex = i;
                    break;
                }
            }

            // Always add an Atleast "ONE" assembly configuration which has
            // "[No Variations]" as the variant and Add : ALL assembly outjobs from the project
            if (!FoundNoVariationsConfiguration)
            {
                // The new master collects every logical output job whose file name contains "Ass".
                // It is inserted at index 0, so masterIndex keeps its starting value of 0 and
                // points to it.
                ProjectReleaserConfiguration missingNoVariationsConfiguration = (ProjectReleaserConfiguration)this.AddConfiguration("Assembly");
                missingNoVariationsConfiguration.Variant = "[No Variations]";
                missingNoVariationsConfiguration.ConfigurationType = "Assembly";
                for (int i = 0; i < this.LogicalDocuments.Count; i++)
                {
                    SourceDocument outjob = this.LogicalDocuments[i];
                    if (StringUtils.SameText(outjob.DocumentKind(), "OUTPUTJOB") && outjob.FileName.Contains("Ass", StringComparison.OrdinalIgnoreCase))
                    {
                        missingNoVariationsConfiguration.OutputJobDocumentReferences.AddDocumentReference(outjob);
                    }
                }

                availableConfigurations.Insert(0, missingNoVariationsConfiguration);
                ConfigurationsModified = true;
            }

            // Once all the existing available json and prjPcbVariants configurations are found
            // make sure all the assembly configurations have the outjob references
            // this of course should be a union of variant assembly configurations.
            if (availableConfigurations.GetCount() > 1)
            {
                // Each non-master configuration has its output job references cleared and replaced
                // by the master's. For example, with a master holding two outjobs, "Assembly A"
                // and "Assembly B" end up with exactly those two, whatever they held before.
                for (int i = 0; i < availableConfigurations.GetCount(); i++)
                {
                    if (i == masterIndex)
                        continue;
                    ((ProjectReleaserConfiguration)availableConfigurations.Get(i)).OutputJobDocumentReferences.Clear();
                    ((ProjectReleaserConfiguration)availableConfigurations.Get(i)).OutputJobDocumentReferences.CopyFrom(((ProjectReleaserConfiguration)availableConfigurations.Get(masterIndex)).OutputJobDocumentReferences);
                }
            }

            // If anything got added or modified, store it in json
            if (ConfigurationsModified)
            {
                // Set modified
                this.SetModified();
            }

            return availableConfigurations;
        }
        #endregion

        #region Custom Configurations

        /// <summary>
        /// Every non-null configuration not typed Source, Assembly or Fabrication is typed "Custom"
        /// and returned, including untyped ones. Call this after the get-or-create methods:
        /// otherwise a legacy untyped "Sources" configuration would become Custom and would no
        /// longer be found as a source configuration.
        /// </summary>
        public IInterfaceListAdapter GetCustomConfigurations()
        {
            // Get All Custom Configurations
            IInterfaceListAdapter availableConfigurations = Factory.CreateInterfaceListAdapter();

            // find all the existing available configurations
            for (int i = 0; i < this.Configurations.Count; i++)
            {
                ProjectReleaserConfiguration configuration = (ProjectReleaserConfiguration)this.Configurations[i];
                if (configuration != null)
                {
                    if (string.Equals(configuration.ConfigurationType, "Source") ||
                        string.Equals(configuration.ConfigurationType, "Assembly") ||
                        string.Equals(configuration.ConfigurationType, "Fabrication"))
                    {
                        // These are configuration that we already processed so we ignore them
                    }
                    else
                    {
                        configuration.ConfigurationType = "Custom";
                        configuration.Name = configuration.Name; // Force update the node
                        availableConfigurations.Add(configuration);
                    }
                }
            }

            return availableConfigurations;
        }
        #endregion

        #region Behavior


        /// <summary>
        /// AddDefaultConfigurations uses this name, which matches the name the source lookup
        /// recognises for untyped configurations.
        /// </summary>
        public override string GetNameForNewDefaultConfiguration()
        {
            return "Sources";
        }

        /// <summary>
        /// Writes to the ReleaseFileId section only the values that are set. A mode of eprmNone and
        /// empty paths are left out, so a later import reads its defaults for them.
        /// </summary>
        public override void Export_ToFileReleaseSettings(IOptionsWriter iniFile)
        {
            // Target
            if (fReleaseMode != TProjectReleaseMode.eprmNone)
            {
                iniFile.WriteInteger(ReleaseFileId, "ReleaseTarget", (int)fReleaseMode);
            }
            if (!string.IsNullOrEmpty(fReleaseFolderPath))
            {
                iniFile.WriteString(ReleaseFileId, "ReleaseFolderPath", fReleaseFolderPath);
            }
            if (!string.IsNullOrEmpty(fReleaseZipPath))
            {
                iniFile.WriteString(ReleaseFileId, "ReleaseZipPath", fReleaseZipPath);
            }
        }

        /// <summary>
        /// Missing keys give 0 for the mode and empty strings for the paths. The stored integer is
        /// narrowed to a byte before it becomes the release mode.
        /// </summary>
        public override void Import_FromFileReleaseSettings(IOptionsReader iniFile)
        {
            // Target
            int iReleaseMode = iniFile.ReadInteger(ReleaseFileId, "ReleaseTarget", 0);
            fReleaseFolderPath = StringUtils.Unnull(iniFile.ReadString(ReleaseFileId, "ReleaseFolderPath", string.Empty));
            fReleaseZipPath = StringUtils.Unnull(iniFile.ReadString(ReleaseFileId, "ReleaseZipPath", string.Empty));
            fReleaseMode = ((TProjectReleaseMode)((byte)iReleaseMode));
        }

        /// <summary>
        /// Creates one "Sources" configuration typed "Source", so a later
        /// GetOrCreateSourceConfigurations finds it instead of adding another.
        /// </summary>
        public override void AddDefaultConfigurations()
        {
            ProjectReleaserConfiguration defaultConfiguration = (ProjectReleaserConfiguration)this.AddConfiguration(GetNameForNewDefaultConfiguration());
            defaultConfiguration.ConfigurationType = "Source";
        }
        #endregion
    }
}
