/*
 * Reads and writes string options under the "ConstraintsManager" options key of the host client's
 * options manager. Each call gets a fresh options manager and a fresh reader or writer, and wraps
 * both in ComObjectReleaser using declarations that are disposed when the method exits. No state
 * is kept between calls.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.Edp.Classes.Utils;

namespace Melnotro.ConstraintsManager.Module.DxpIntegrations
{
    public class SettingsService : ISettingsService
    {
        public string ReadSection( string sectionName, string parameterName )
        {
            RT_ClientServerInterface.IOptionsManager optionsManager = DXP.GlobalVars.Client.GetOptionsManager();
            RT_ClientServerInterface.IOptionsReader optionsReader  = optionsManager.GetOptionsReader( "ConstraintsManager", null );

            using ComObjectReleaser optionsManagerReleaser = new ComObjectReleaser( optionsManager );
            using ComObjectReleaser optionsReaderReleaser  = new ComObjectReleaser( optionsReader );

            // The read happens before the releasers are disposed, because using declarations are
            // disposed at the end of the enclosing scope, in reverse order of declaration.
            return optionsReader.ReadString( sectionName, parameterName, null );
        }

        public void WriteSection( string sectionName, string parameterName, string parameterValue )
        {
            RT_ClientServerInterface.IOptionsManager optionsManager = DXP.GlobalVars.Client.GetOptionsManager();
            RT_ClientServerInterface.IOptionsWriter optionsWriter  = optionsManager.GetOptionsWriter( "ConstraintsManager" );

            using ComObjectReleaser optionsManagerReleaser = new ComObjectReleaser( optionsManager );
            using ComObjectReleaser optionsReaderReleaser  = new ComObjectReleaser( optionsWriter );

            // The write runs while the writer and manager are still held. Both releasers are
            // disposed only after this call returns or throws.
            optionsWriter.WriteString( sectionName, parameterName, parameterValue );
        }
    }
}
