using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// Represents the publishing web settings for WebDAV medium settings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E063E079-DA3B-46BF-904B-196F2D7FEEEC")]
    public interface IWSM_PublishWebSettingsForWebDAV : IWSM_PublishWebSettings, IWSM_PublishSettings, IWSM_OutputMediumSettings
    {
        /// <summary>
        /// Retrieves the base path used for outputting.
        /// </summary>
        /// <returns>The base path used for outputting.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputBasePath();

        /// <summary>
        /// Sets the base path used for outputting.
        /// </summary>
        /// <param name="argValue">The base path to be set.</param>
        void SetState_OutputBasePath([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Gets a value indicating whether the outputs are release managed.
        /// </summary>
        /// <returns>True if the outputs are release managed; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReleaseManaged();

        /// <summary>
        /// Sets a value indicating whether the outputs are release managed.
        /// </summary>
        /// <param name="argValue">True if the outputs are release managed; otherwise, false.</param>
        void SetState_ReleaseManaged([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Retrieves the special string used for format the full output path.
        /// </summary>
        /// <returns>The special string used for format the full output path.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileNameSpecialString();

        /// <summary>
        /// Sets the special string used for format the full output path.
        /// </summary>
        /// <param name="argValue">The special string to be used for formatting the full output path.</param>
        void SetOutputFileNameSpecialString([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Retrieves the output file name for this web publish config.
        /// </summary>
        /// <returns>The output file name for this web publish config.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileName();

        /// <summary>
        /// Sets the output file name for this web publish config.
        /// </summary>
        /// <param name="argValue">The output file name for this web publish config.</param>
        void SetOutputFileName([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Retrieves the output file name for multiple files.
        /// </summary>
        /// <returns>The output file name for multiple files.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFileNameMulti();

        /// <summary>
        /// Sets the output file name for multiple files.
        /// </summary>
        /// <param name="argValue">The output file name for multiple files.</param>
        void SetOutputFileNameMulti([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Gets a value indicating whether the output name should be used for multiple files.
        /// </summary>
        /// <returns>True if the output name should be used for multiple files, otherwise False.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseOutputNameForMulti();

        /// <summary>
        /// Sets the state of UseOutputNameForMulti.
        /// </summary>
        /// <param name="argValue">True to use the output name for multiple files, False otherwise.</param>
        void SetUseOutputNameForMulti([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Gets the value indicating whether to open the output.
        /// </summary>
        /// <returns>True if the output should be opened; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOpenOutput();

        /// <summary>
        /// Sets the value indicating whether to open the output.
        /// </summary>
        /// <param name="argValue">True if the output should be opened; otherwise, false.</param>
        void SetOpenOutput([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Get the current value of the OutputFolder_OutputerSelector property.
        /// </summary>
        /// <returns>The current value of the OutputFolder_OutputerSelector property.</returns>
        WS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_OutputerSelector();

        /// <summary>
        /// Sets the output folder selector for the outputer.
        /// </summary>
        /// <param name="argValue">The value of the output folder selector.</param>
        void SetOutputFolder_OutputerSelector(
            [In]
            WS_BasicDeclarations.TOutputFolderSelector argValue);

        /// <summary>
        /// Gets the output folder prefix used by the outputer.
        /// </summary>
        /// <returns>The output folder prefix used by the outputer.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerPrefix();

        /// <summary>
        /// Sets the output folder prefix for the outputer.
        /// </summary>
        /// <param name="argValue">The output folder prefix to set.</param>
        void SetOutputFolder_OutputerPrefix([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Gets the value of the output folder for the outputer.
        /// </summary>
        /// <returns>The value of the output folder for the outputer.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_OutputerValue();

        /// <summary>
        /// Sets the value of the output folder for the outputter.
        /// </summary>
        /// <param name="argValue">The value to set for the output folder.</param>
        void SetOutputFolder_OutputerValue(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Gets the output folder selector for the media.
        /// </summary>
        /// <returns>The output folder selector for the media.</returns>
        WS_BasicDeclarations.TOutputFolderSelector GetOutputFolder_MediaSelector();

        /// <summary>
        /// Sets the output folder selector for the media.
        /// </summary>
        /// <param name="argValue">The output folder selector value.</param>
        void SetOutputFolder_MediaSelector(
            [In]
            WS_BasicDeclarations.TOutputFolderSelector argValue);

        /// <summary>
        /// Gets the value of the output folder media.
        /// </summary>
        /// <returns>The value of the output folder media.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputFolder_MediaValue();

        /// <summary>
        /// Sets the value of the output folder media.
        /// </summary>
        /// <param name="argValue">The value to set for the output folder media.</param>
        void SetOutputFolder_MediaValue([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Retrieves the name of the current output medium.
        /// </summary>
        /// <returns>The name of the current output medium.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string CurrentOutputMediumName();

        /// <summary>
        /// Returns the type of medium.
        /// </summary>
        /// <returns>The type of medium.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string MediumType();

        /// <summary>
        /// Determines whether a separate file should be used for each output.
        /// </summary>
        /// <returns>True if a separate file should be used for each output; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SeparateFileForEachOutput();

        /// <summary>
        /// Retrieves the project associated with this medium.
        /// </summary>
        /// <returns>The project associated with this medium.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject Project();

        /// <summary>
        /// Retrieves the owner of the output medium.
        /// </summary>
        /// <returns>The owner of the output medium.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputMedium OwnerOutputMedium();

        /// <summary>
        /// Determines whether the medium can be release managed.
        /// </summary>
        /// <returns>true if the medium can be release managed; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanBeReleaseManaged();

        /// <summary>
        /// Initializes the relative output path.
        /// </summary>
        /// <param name="argOutJobFileName">The file name of the output job.</param>
        void InitializeRelativeOutputPath(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argOutJobFileName);

        /// <summary>
        /// Retrieves the output path based on the provided parameters.
        /// </summary>
        /// <param name="argConfigurationName">The configuration name.</param>
        /// <param name="argFileNamePrefix">The file name prefix.</param>
        /// <param name="argTimeStamp">The timestamp.</param>
        /// <param name="argOutputConfiguration">The output configuration.</param>
        /// <param name="argOutputGroup">The output group.</param>
        /// <returns>The output path.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputPath(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argConfigurationName,
            [In, MarshalAs(UnmanagedType.BStr)]
            string argFileNamePrefix,
            [In, MarshalAs(UnmanagedType.BStr)]
            string argTimeStamp,
            [In, MarshalAs(UnmanagedType.Interface)]
            IWSM_Outputer argOutputConfiguration,
            [In, MarshalAs(UnmanagedType.Interface)]
            IWSM_OutputJob argOutputGroup);

        /// <summary>
        /// Gets a value indicating whether to prompt for overwrite.
        /// </summary>
        /// <returns>True if prompting for overwrite is enabled; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPromptOverwrite();

        /// <summary>
        /// Sets the PromptOverwrite property.
        /// </summary>
        /// <param name="argValue">The new value for the PromptOverwrite property.</param>
        void SetPromptOverwrite([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Get the zoom level.
        /// </summary>
        /// <returns>The zoom level.</returns>
        int GetZoomLevel();

        /// <summary>
        /// Set the zoom level.
        /// </summary>
        /// <param name="argValue">The zoom level to set.</param>
        void SetZoomLevel(
            [In]
            int argValue);

        /// <summary>
        /// Gets a value indicating whether the Schematic print size should fit the document size.
        /// </summary>
        /// <returns>
        /// True, if the Schematic print size should fit the document size; otherwise, false.
        /// </returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFitSCHPrintSizeToDoc();

        /// <summary>
        /// Sets the FitSCHPrintSizeToDoc property.
        /// </summary>
        /// <param name="argValue">True to fit the SCH print size to the document; otherwise, false.</param>
        void SetFitSCHPrintSizeToDoc([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Gets the PCB fit print size to document value.
        /// </summary>
        /// <returns>The PCB fit print size to document value.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFitPCBPrintSizeToDoc();

        /// <summary>
        /// Sets a value indicating whether the PCB print size should fit the document.
        /// </summary>
        /// <param name="argValue">True to fit the PCB print size to the document; false otherwise.</param>
        void SetFitPCBPrintSizeToDoc([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Retrieves the value indicating whether net information should be generated.
        /// </summary>
        /// <returns>True if net information should be generated; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateNetsInfo();

        /// <summary>
        /// Sets a value indicating whether net information should be generated.
        /// </summary>
        /// <param name="argValue">True if net information should be generated; otherwise, false.</param>
        void SetGenerateNetsInfo([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Get whether pins need to be marked or not.
        /// </summary>
        /// <returns>True if pins should be marked; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarkPins();

        /// <summary>
        /// Sets whether pins should be marked or not.
        /// </summary>
        /// <param name="argValue">True if pins should be marked; otherwise, false.</param>
        void SetMarkPins([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Retrieves the value indicating whether net labels should be marked.
        /// </summary>
        /// <returns>True if net labels should be marked; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarkNetLabels();

        /// <summary>
        /// Sets a value indicating whether net labels should be marked.
        /// </summary>
        /// <param name="argValue">True if net labels should be marked, otherwise false.</param>
        void SetMarkNetLabels([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Gets a value indicating whether ports need to be marked or not.
        /// </summary>
        /// <returns>True if ports need to be marked, otherwise False.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarkPorts();

        /// <summary>
        /// Sets a value indicating whether ports need to be marked or not.
        /// </summary>
        /// <param name="argValue">True if ports need to be marked, otherwise False.</param>
        void SetMarkPorts([In, MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// Gets the publish method.
        /// </summary>
        /// <returns>The publish method.</returns>
        WS_BasicDeclarations.TPublishMethod GetPublishMethod();

        /// <summary>
        /// Sets the publish method.
        /// </summary>
        /// <param name="argValue">The publish method.</param>
        void SetPublishMethod(
            [In]
            WS_BasicDeclarations.TPublishMethod argValue);

        /// <summary>
        /// Creates a copy of the current instance.
        /// </summary>
        /// <returns>A copy of the current instance.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PublishWebSettings Clone();

        /// <summary>
        /// Retrieves the url.
        /// </summary>
        /// <returns>The url.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUrl();

        /// <summary>
        /// Sets the url.
        /// </summary>
        /// <param name="argValue">The url.</param>
        void SetUrl([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Retrieves the user name.
        /// </summary>
        /// <returns>The user name.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();

        /// <summary>
        /// Sets the username for authentication.
        /// </summary>
        /// <param name="argValue">The username to set.</param>
        void SetUserName([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);

        /// <summary>
        /// Retrieves the password.
        /// </summary>
        /// <returns>The password.</returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPassword();

        /// <summary>
        /// Sets the password.
        /// </summary>
        /// <param name="argValue">The new value for the password.</param>
        void SetPassword([In, MarshalAs(UnmanagedType.BStr)]
            string argValue);
    }
}
