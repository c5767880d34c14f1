/*
 * Checks, analyzes and imports schematic library and schematic design files by loading each into a
 * DboDesign.TDboDesign and handing the loaded design to SCHLibraryImport and SCHSheetImport. The
 * two *_Valid methods load with Load(true) and report the design's IsValid result, treating any
 * exception as invalid. The Analyze methods load with Load(false) and add to caller-supplied lists
 * of output file names and PSpice model names, swallowing any failure. The Import methods start
 * the SCH server when it is absent, wrap the work in paired start and end notifications, and
 * report to the import monitor, cancelling it and logging the message if an exception escapes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DXP;
using RT_Importer;
using RT_Importer_Dratatia;
using RT_Workspace;
using RT_ClientServerInterface;

namespace Melnotro.Importers.Dratatia;

public static class ImportInterface
{
    /// <summary>
    /// Codes passed to DocumentNotification. Each Import method broadcasts document start then
    /// global start before loading, and global end then document end in a finally block, so the end
    /// pair mirrors the start pair.
    /// </summary>
    private const int GlobalEndImportCode = 6;
    private const int GlobalStartImportCode = 7;
    private const int DocumentStartImportCode = 47;
    private const int DocumentEndImportCode = 48;

    /// <summary>
    /// Returns false for a missing file or for any exception thrown while constructing or loading
    /// the design. Otherwise the answer comes from IsValid, not from the value that Load returns.
    /// </summary>
    public static bool LIB_Valid( string aFileName )
    {
        bool Result = false;

        // if the LIB exists, determine if it is valid
        if( File.Exists( aFileName ) )
        {
            try
            {
                // Built with no status handler, 0 where other calls pass 100, and no log section,
                // so validation reports no progress and writes no log.
                DboDesign.TDboDesign design = new DboDesign.TDboDesign( aFileName, null, 0, null );
                design.Load( true );
                Result = design.IsValid();
            }
            catch
            {
                Result = false;
            }
        }
        return Result;
    }

    /// <summary>
    /// Any exception is swallowed, so after a failure the caller's lists hold only the entries
    /// added before the throw.
    /// </summary>
    public static void AnalyzeLIB( string aFilePath, IHandler_Status aHandler,
                                   List<string> aOutputFileNames,
                                   List<string> aPSpiceModels )
    {
        try
        {
            // Paired with PopStatusText in the finally block, so the status text is restored even
            // when construction or loading throws.
            if( aHandler != null )
                aHandler.PushStatusText();
            DboDesign.TDboDesign design = new DboDesign.TDboDesign( aFilePath, aHandler, 100, null );
            try
            {
                if( aHandler != null )
                    aHandler.PercentBegin( 100 );
                // When Load returns false the lists are left untouched, but PercentEnd still runs
                // to close the PercentBegin above.
                if( design.Load( false ) )
                    SCHLibraryImport.RunAnalyzeLIB( design, aOutputFileNames, aPSpiceModels );
                if( aHandler != null )
                    aHandler.PercentEnd();
            }
            finally
            {
                if( aHandler != null )
                    aHandler.PopStatusText();
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// RunImportLIB imports the library and returns a schematic file name. Only when that name is
    /// non-empty does RunImportSCH import the design's sheets into that file, after which dimension
    /// parameters are removed from it.
    /// </summary>
    public static void ImportLIB( string aFilePath, IDratatiaImporterOption aOption, IHandler_Status aHandler,
        ILogSection aLogSection, string aOutputDirPath, IProject aProject, ref bool aHasPSpiceParts,
        IDratatiaAdvSimSettings aDratatiaAdvSimSettings )
    {
        // On success the monitor is stopped with design.SymbolCount, and the catch block cancels
        // it instead. StopSCHImportMonitor also runs when Load returns false.
        Melnotro.Importers.Common.Utils.ImporterUtil.StartImportMonitor( "DrataTia.SCHLIB" );

        try
        {
            if( SCH.GlobalVars.SchServer == null )
            {
                DXP.GlobalVars.Client.StartServer( "SCH" );
            }

            // The end notification below uses a document fetched again after the import, not this
            // one.
            IServerDocument _ServerDocument = aProject.DM_ServerDocument();

            DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( DocumentStartImportCode, _ServerDocument ) );
            DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( GlobalStartImportCode, null ) );

            try
            {
                DboDesign.TDboDesign design = new DboDesign.TDboDesign( aFilePath, aHandler, 100, aLogSection );
                if( aHandler != null )
                    aHandler.PushStatusText();
                try
                {
                    if( aHandler != null )
                        aHandler.PercentBegin( 250 );
                    if( design.Load( false ) )
                    {
                        // Passes true where ImportSCH passes false. The caller's ref flag is
                        // handed straight through here, whereas ImportSCH fills it from the design
                        // importer instead.
                        String SchFileName = SCHLibraryImport.RunImportLIB( design, aOption, aHandler, 100, aLogSection, aOutputDirPath, aProject, true, ref aHasPSpiceParts );
                        if( !String.IsNullOrEmpty(SchFileName) )
                        {
                            bool HasUnmanagedParameters = false;
                            SCHSheetImport.RunImportSCH( design, SchFileName, aOption, aHandler, 50, aLogSection,
                                                          aOutputDirPath, aProject, ref HasUnmanagedParameters, aDratatiaAdvSimSettings );
                            Melnotro.Importers.Common.Utils.SchUtils.RemoveDimensionParameters( SchFileName  );
                        }
                    }
                    if( aHandler != null )
                        aHandler.PercentEnd();
                    Melnotro.Importers.Common.Utils.ImporterUtil.StopSCHImportMonitor( "DrataTia.SCHLIB", design.SymbolCount );
                }
                finally
                {
                    if( aHandler != null )
                        aHandler.PopStatusText();
                }
            }
            finally
            {
                // Placed in finally so listeners get the end notifications after the start ones
                // even when the import throws. Global end is sent before document end, the reverse
                // of the start order.
                DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( GlobalEndImportCode, null ) );

                IServerDocument _ServerDocument2 = aProject.DM_ServerDocument();
                DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( DocumentEndImportCode, _ServerDocument2 ) );
            }
        }
        catch( Exception E )
        {
            // Exceptions from anywhere in the method end up here, including the notification
            // broadcasts. The message is logged as an error and nothing is rethrown.
            aLogSection.AddLogText(TLogTextType.Error, E.Message);
            Melnotro.Importers.Common.Utils.ImporterUtil.CancelImportMonitor( "DrataTia.SCHLIB" );
        }
    }

    /// <summary>
    /// Same checks as LIB_Valid: false for a missing file or any exception, otherwise IsValid.
    /// </summary>
    public static bool SCH_Valid( string aFileName )
    {
        bool Result = false;

        // if the SCH exists, determine if it is valid
        if( File.Exists( aFileName ) )
        {
            try
            {
                DboDesign.TDboDesign design = new DboDesign.TDboDesign( aFileName, null, 0, null );
                design.Load( true );
                Result = design.IsValid();
            }
            catch (Exception) 
            {
                Result = false;
            }
        }
        return Result;
    }

    /// <summary>
    /// Library and sheet analysis both add to the same aOutputFileNames list. PSpice model names
    /// come only from the sheet pass, because null is passed to the library pass.
    /// </summary>
    public static void AnalyzeSCH( string aFilePath, IHandler_Status aHandler,
                                   List<string> aOutputFileNames,
                                   List<string> aPSpiceModels )
    {
        try
        {
            if( aHandler != null )
                aHandler.PushStatusText();
            DboDesign.TDboDesign design = new DboDesign.TDboDesign( aFilePath, aHandler, 100, null );
            try
            {
                if( aHandler != null )
                    aHandler.PercentBegin( 100 );
                if( design.Load( false ) )
                {
                    SCHLibraryImport.RunAnalyzeLIB( design, aOutputFileNames, null  );
                    SCHSheetImport.RunAnalyzeSCH( design, aOutputFileNames, aPSpiceModels );
                }
                if( aHandler != null )
                    aHandler.PercentEnd();
            }
            finally
            {
                if( aHandler != null )
                    aHandler.PopStatusText();
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// The library is imported first, then TSCHDesignImporter imports the sheets into the returned
    /// file. The caller's aHasPSpiceParts is set from the design importer.
    /// </summary>
    public static void ImportSCH( string aFilePath, IDratatiaImporterOption aOption, IHandler_Status aHandler,
        ILogSection aLogSection, string aOutputDirPath, IProject aProject, ref bool aHasPSpiceParts,
        IDratatiaAdvSimSettings dratatiaAdvSimSettings )
    {
        // Adds up the page count of every view. For example, two views with 3 and 4 pages give 7,
        // which is reported to StopSCHImportMonitor.
        static int GetDrataTiaPageCount( DboDesign.TDboDesign design1 )
        {
            int Result = 0;

            for( int ViewIndex1 = 0, LoopTo = design1.ViewCount; ViewIndex1 < LoopTo; ViewIndex1++ )
            {
                Result += design1.Views[ViewIndex1].Schematics.Pages.Count;
            }
            return Result;
        }

        // Initialize importer variables
        bool HasPSpiceParts = false;
        // Declared outside the try blocks so AnnotateNets can run after the end notifications have
        // been sent.
        SCHSheetImport.TSCHDesignImporter schDesignImporter = null;

        Melnotro.Importers.Common.Utils.ImporterUtil.StartImportMonitor( "DrataTia.SCH" );

        // Unlike in ImportLIB, this check runs before the try block.
        if( SCH.GlobalVars.SchServer == null )
        {
            DXP.GlobalVars.Client.StartServer( "SCH" );
        }

        try
        {
            IServerDocument _ServerDocument = aProject.DM_ServerDocument();

            DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( DocumentStartImportCode, _ServerDocument ) );
            DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( GlobalStartImportCode, null ) );

            try
            {
                if( aHandler != null )
                    aHandler.PushStatusText();
                DboDesign.TDboDesign design = new DboDesign.TDboDesign( aFilePath, aHandler, 100, aLogSection );
                if( aHandler != null )
                    aHandler.PercentBegin( 300 );
                if( design.Load( false ) )
                {
                    String SchFileName = SCHLibraryImport.RunImportLIB( design, aOption, aHandler, 100,
                                                                      aLogSection, aOutputDirPath, aProject, false, 
                                                                      ref HasPSpiceParts );

                    schDesignImporter = new SCHSheetImport.TSCHDesignImporter( design, SchFileName, aOption, aHandler,
                                                          100, aLogSection, aOutputDirPath, aProject,
                                                          dratatiaAdvSimSettings );
                    schDesignImporter.RunImport();

                    // The library step only wrote the local HasPSpiceParts. That value is not
                    // passed on, so the caller's flag reflects the design importer alone.
                    aHasPSpiceParts = schDesignImporter.HasPSpiceParts;
                    Melnotro.Importers.Common.Utils.SchUtils.RemoveDimensionParameters( SchFileName );
                    // When the option is set, the SCH preference for marking manual parameters is
                    // turned off. The null-conditional calls skip this when there is no server or
                    // no preferences object.
                    if( aOption.Get_UnmarkManualParameters() )
                    {
                        var sch = SCH.GlobalVars.SchServer;
                        sch?.GetState_SchPreferences()?.Set_MarkManualParameters( false );
                    }
                }
                if( aHandler != null )
                    aHandler.PercentEnd();
                if( aHandler != null )
                    aHandler.PopStatusText();
                // The page total from GetDrataTiaPageCount is used as the count here, where
                // ImportLIB reports SymbolCount.
                Melnotro.Importers.Common.Utils.ImporterUtil.StopSCHImportMonitor( "DrataTia.SCH", GetDrataTiaPageCount(design) );
            }
            finally
            {
                DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( GlobalEndImportCode, null ) );
                IServerDocument _ServerDocument2 = aProject.DM_ServerDocument();
                DXP.GlobalVars.Client.BroadcastNotification( new DocumentNotification( DocumentEndImportCode, _ServerDocument2 ) );
            }
            // Runs after the end notifications, and only when the design loaded and the importer
            // was created. If it throws, the catch below logs the error and cancels the monitor.
            schDesignImporter?.AnnotateNets();
        }
        catch( Exception E )
        {
            aLogSection.AddLogText(TLogTextType.Error, E.Message);
            Melnotro.Importers.Common.Utils.ImporterUtil.CancelImportMonitor( "DrataTia.SCH" );
        }
    }
}
