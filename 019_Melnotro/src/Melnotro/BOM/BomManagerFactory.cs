/*
 * Builds bill-of-materials managers for projects, documents and system BOM files, plus compare
 * managers that pair a target manager with a source manager. The native interface members return
 * plain BomManager instances. The RT_BOM2 members wrap the same kind of managers in proxies. For
 * documents, both interfaces first ask the loaded server document whether it already owns a
 * manager, and reuse that manager when it does. Compare setup reads an optional
 * BomCompareOptions.json, searched one folder above the target's folder and then in the folder
 * itself, and turns its mode and ignore list into compare options. BomManagerFactoryServerModule
 * registers as a server module and hands every RT_BOM2 call to the one shared factory instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Melnotro.BOM.Options;
using Melnotro.BOM.Proxy;
using Melnotro.BOM.Repository;
using Melnotro.Dxp.Classes;
using Melnotro.SystemBOM.Repository;
using DXP;
using RT_BOM2;
using RT_ClientServerInterface;
using BomCompareAdditionalOptions = Melnotro.BOM.Options.BomCompareAdditionalOptions;
using IBomCompareAdditionalOptions = RT_BOM2.IBomCompareAdditionalOptions;
using IProject = RT_Workspace.IProject;
using IDocument = RT_Workspace.IDocument;
using TBomCompareMode = RT_BOM2.TBomCompareMode;

namespace Melnotro.BOM
{
    public sealed class BomManagerFactory : IBomManagerFactory, RT_BOM2.IBomManagerFactory
    {
        /// <summary>
        /// Lazy creates the factory on the first read of Instance and reuses it afterwards. Its
        /// default mode builds the instance once, even under concurrent first reads.
        /// </summary>
        private static readonly Lazy<IBomManagerFactory> FactoryInstance =
            new Lazy<IBomManagerFactory>(() => new BomManagerFactory());

        /// <summary>
        /// The private constructor leaves Instance as the only way to obtain the factory.
        /// </summary>
        private BomManagerFactory()
        {
        }

        public static IBomManagerFactory Instance => FactoryInstance.Value;

        /// <summary>
        /// Lays each side of a comparison out the same way (011's SetManagerOptionsForCompare).
        /// </summary>
        public static void SetupOptionsForCompare(IBomManager bomManager)
        {
            bomManager.SetManagerOptionsForCompare();
        }

        IBomManager IBomManagerFactory.GetManagerForProject(IProject project)
        {
            return GetManager(project);
        }

        IBomManager IBomManagerFactory.GetManagerForProjectPcb(IProject project, IDocument pcbDocument)
        {
            return GetManager(project, pcbDocument);
        }

        IBomManager IBomManagerFactory.GetManagerForDocument(IDocument document)
        {
            // A null document, or one whose server document is not an IBomManagerOwner, falls
            // through to a new BomManager over a BomRepository for that document.
            var owner = GetOwnedManager(document);
            return owner != null ? owner : GetManager(document);
        }

        IBomManager IBomManagerFactory.GetManagerForDocumentPcb(IDocument document, IDocument pcbDocument)
        {
            var owner = GetOwnedManager(document);
            return owner != null ? owner : GetManager(document, pcbDocument);
        }

        public IBomManager GetManagerForCompare(IBomManager targetManager, IBomManager sourceManager,
            IEnumerable<string> compareParameters)
        {
            // Only the compare parameters are supplied here, and both visible-parameter lists are
            // left empty.
            return new BomCompareManager(targetManager, sourceManager, compareParameters, Enumerable.Empty<string>(),
                Enumerable.Empty<string>());
        }

        public IBomManager GetManagerForSystemBomDocument(string systemBomFileName, IDocument document)
        {
            // Unlike GetManagerForSystemBom, the repository here is also given the document.
            return GetManager(new SystemBomRepository(systemBomFileName, document, false));
        }

        public IBomManager GetManagerForSystemBom(string systemBomFileName)
        {
            return GetManagerForSystemBom(systemBomFileName, false);
        }

        /// <summary>
        /// getAllVariants goes straight to the repository. The public overload passes false, so
        /// only the system BOM compare path can request all variants.
        /// </summary>
        private IBomManager GetManagerForSystemBom(string systemBomFileName, bool getAllVariants)
        {
            return GetManager(new SystemBomRepository(systemBomFileName, getAllVariants));
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForProject(IProject project)
        {
            // Project managers are never looked up on an owner. Each call builds a new manager and
            // wraps it in a ProxyBomManager.
            return new ProxyBomManager(GetManager(project));
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForProjectPcb(IProject project, IDocument pcbDocument)
        {
            return new ProxyBomManager(GetManager(project, pcbDocument));
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForDocument(IDocument document)
        {
            // An owner's manager is returned as it is, and only a newly built manager gets a
            // ProxyBomManager wrapper.
            var owner = GetOwnedProxyManager(document);
            return owner != null ? owner : new ProxyBomManager(GetManager(document));
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForDocumentPcb(IDocument document, IDocument pcbDocument)
        {
            var owner = GetOwnedProxyManager(document);
            return owner != null ? owner : new ProxyBomManager(GetManager(document, pcbDocument));
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForCompareDocuments(IDocument targetDocument,
            IDocument sourceDocument)
        {
            // The target must itself be an RT_BOM2.IBomManagerOwner because it creates the compare
            // manager. The source only supplies the manager it owns.
            var targetBomManagerOwner = GetProxyBomManagerOwner(targetDocument);
            var sourceOwner = GetOwnedProxyManager(sourceDocument);

            if (targetBomManagerOwner != null && sourceOwner != null)
            {
                var targetManager = targetBomManagerOwner.GetBomManagerForCompare(sourceOwner);
                ReadOptionsForActiveBomComparison(targetManager, targetDocument);
                return targetManager;
            }

            // Reached when either document is null, resolves to no server document, or is not an
            // owner, or when the source owner returns no manager.
            throw new NullReferenceException("Fail to get bom manager owner");
        }

        /// <summary>
        /// Returns quietly when the target has no path, its folder is missing, or the manager's
        /// options are not compare options. Only the CompareByDocumentIds mode changes anything, by
        /// ignoring the three unique-id parameters in the comparison.
        /// </summary>
        private void ReadOptionsForActiveBomComparison(RT_BOM2.IBomManager compareManager, IDocument targetDocument)
        {
            var fullPath = targetDocument.DM_FullPath();
            if (string.IsNullOrEmpty(fullPath))
                return;
            var directory = Path.GetDirectoryName(fullPath);

            if (!Directory.Exists(directory))
                return;

            if (compareManager.GetOptions() is not RT_BOM2.IBomCompareManagerOptions bomCompareManagerOptions)
                return;

            var additionalOptions =
                DeserializeAdditionalOptions(directory);

            if (additionalOptions.Mode == BomCompareMode.CompareByDocumentIds)
            {
                bomCompareManagerOptions.AddComparisonIgnoreParameters("UniqueId");
                bomCompareManagerOptions.AddComparisonIgnoreParameters("UniqueIdName");
                bomCompareManagerOptions.AddComparisonIgnoreParameters("SubPartsUniqueNames");
            }
        }

        /// <summary>
        /// One flag, GetCompareWithAllTargetVariants, drives three settings: the target
        /// repository's all-variants load, the target's MultiVariant option and the compare
        /// manager's CompareSourceWithAllVariants. The source is always loaded without all
        /// variants. Each side gets the shared compare layout first and its own
        /// PartChoicesAsAlternates afterwards.
        /// </summary>
        public RT_BOM2.IBomManager GetManagerForCompareSystemBomsEx(string targetSystemBomFileName, string sourceSystemBomFileName,
            IBomCompareAdditionalOptions bomCompareAdditionalOptions)
        {
            var constructTargetManager =
                GetManagerForSystemBom(targetSystemBomFileName, bomCompareAdditionalOptions.GetCompareWithAllTargetVariants());

            SetupOptionsForCompare(constructTargetManager);
            constructTargetManager.Options.PartChoicesAsAlternates =
                bomCompareAdditionalOptions.GetMoveTargetPartChoicesIntoAlternates();
            constructTargetManager.Options.MultiVariant = bomCompareAdditionalOptions.GetCompareWithAllTargetVariants();

            var constructSourceManager = GetManagerForSystemBom(sourceSystemBomFileName);
            SetupOptionsForCompare(constructSourceManager);
            constructSourceManager.Options.PartChoicesAsAlternates =
                bomCompareAdditionalOptions.GetMoveSourcePartChoicesIntoAlternates();

            // The parameter lists are derived from both file names and the options, then passed as
            // the compare list plus one visible list per side.
            var parameterNames = SystemBomCompareParametersProvider.GetParameterNames(targetSystemBomFileName, sourceSystemBomFileName, bomCompareAdditionalOptions);
            
            var compareManager = new BomCompareManager(
                 constructTargetManager, constructSourceManager, parameterNames.CompareParameters, parameterNames.TargetVisibleParameters,parameterNames.SourceVisibleParameters)
            {
                CompareSourceWithAllVariants = bomCompareAdditionalOptions.GetCompareWithAllTargetVariants()
            };

            // The casts need BomCompareManager to derive from BomManager and its Options to
            // implement the native compare options interface; otherwise an InvalidCastException is
            // thrown.
            SetAdditionalOptionsToCompareOptions(
                (Melnotro.BOM.Options.IBomCompareManagerOptions)((BomManager)compareManager).Options,
                bomCompareAdditionalOptions);

            // The native compare manager is wrapped so RT_BOM2 callers receive their interface.
            return new ProxyBomCompareManager(compareManager);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForCompareSystemBoms(string targetSystemBomFileName, string sourceSystemBomFileName)
        {
            // Options come from disk relative to the target file. For example, for target
            // C:\Work\A\sys.bom the folder is C:\Work\A, so C:\Work\BomCompareOptions.json is
            // tried first and C:\Work\A\BomCompareOptions.json second. If neither exists, defaults
            // are used.
            var additionalOptions = DeserializeAdditionalOptions(Path.GetDirectoryName(targetSystemBomFileName));
            return GetManagerForCompareSystemBomsEx(targetSystemBomFileName, sourceSystemBomFileName, new ProxyBomCompareAdditionalOptions(additionalOptions));
        }

        /// <summary>
        /// Copies the output flags first, then appends mode-specific lists and caller ignore
        /// parameters with Add and AddRange, so entries already in these lists are kept.
        /// </summary>
        private static void SetAdditionalOptionsToCompareOptions(Melnotro.BOM.Options.IBomCompareManagerOptions bomCompareManagerOptions,
            IBomCompareAdditionalOptions compareAdditionalOptions)
        {
            bomCompareManagerOptions.ShowAddedParameters = compareAdditionalOptions.GetOutputOptions().GetShowAddedParameters();
            bomCompareManagerOptions.ShowRemovedParameters = compareAdditionalOptions.GetOutputOptions().GetShowRemovedParameters();
            
            // In codesign mode the helper's output and comparison parameter sets are added.
            // Supplier parameters join the comparison only when supplier data is requested.
            if (compareAdditionalOptions.GetMode() == TBomCompareMode.bmcmBomCodesign)
            {
                
                bomCompareManagerOptions.AllowedParameters.AddRange(ComparisonOptionsHelper.CodesignerParametersForOutput);
                 bomCompareManagerOptions.ParametersForComparison.AddRange(ComparisonOptionsHelper.CodesignerParametersForComparisonWithoutSuppliers);
                 if (compareAdditionalOptions.GetIncludeSupplierData())
                 {
                     bomCompareManagerOptions.ParametersForComparison.AddRange(ComparisonOptionsHelper.SupplierParameters);
                 }
            }
            
            // These are the same three identity parameters ignored on the document compare path.
            if (compareAdditionalOptions.GetMode() == TBomCompareMode.CompareByDocumentIds)
            {
                bomCompareManagerOptions.ComparisonIgnoreParameters.Add("UniqueId");
                bomCompareManagerOptions.ComparisonIgnoreParameters.Add("UniqueIdName");
                bomCompareManagerOptions.ComparisonIgnoreParameters.Add("SubPartsUniqueNames");
            }

            var ignoreParameters = compareAdditionalOptions.GetIgnoreParameters();
            
            // A null ignore list is skipped. Otherwise its items are read through its count and
            // item accessor and appended.
            if (ignoreParameters != null)
            {
                var ignoreParameterCollection =
                    Melnotro.Dxp.Classes.Extensions.GetEnumerable(ignoreParameters.GetCount(), ignoreParameters.GetItem);
                bomCompareManagerOptions.ComparisonIgnoreParameters.AddRange(ignoreParameterCollection);
            }
        }

        /// <summary>
        /// Differs from GetOwnedManager only in the owner interface tested: the RT_BOM2 one here,
        /// the native one there. A non-owner or null document yields null.
        /// </summary>
        private static RT_BOM2.IBomManager GetOwnedProxyManager(IDocument document)
        {
            return GetServerDocument(document) is RT_BOM2.IBomManagerOwner documentOwner
                ? documentOwner.GetBomManager()
                : null;
        }

        private static IBomManager GetOwnedManager(IDocument document)
        {
            return GetServerDocument(document) is IBomManagerOwner documentOwner
                ? documentOwner.GetBomManager()
                : null;
        }

        /// <summary>
        /// Resolves a workspace document to its server document and returns null for a null
        /// document.
        /// </summary>
        private static IServerDocument GetServerDocument(IDocument document)
        {
            if (document == null)
                return null;

            // An unloaded document is loaded before its server document is requested, so this
            // lookup opens documents as a side effect.
            var isLoaded = document.DM_DocumentIsLoaded();
            if (!isLoaded)
                document.DM_LoadDocument();

            var serverDocument = document.DM_ServerDocument();
            if (serverDocument == null)
            {
                // When the document has no server document, the global client is asked by full
                // path. With no client, the result is null.
                var client = GlobalVars.Client;
                if (client == null)
                    return null;
                return client.GetDocumentByPath(document.DM_FullPath());
            }

            return serverDocument;
        }

        private static IBomManager GetManager(IProject project, IDocument pcbDocument = null)
        {
            return GetManager(new BomRepository(project, pcbDocument));
        }

        private static IBomManager GetManager(IDocument document, IDocument pcbDocument = null)
        {
            return GetManager(new BomRepository(document, pcbDocument));
        }

        /// <summary>
        /// Every GetManager overload ends here and builds a fresh BomManager, so nothing is cached
        /// between calls.
        /// </summary>
        private static IBomManager GetManager(IBomRepository repository)
        {
            return new BomManager(repository);
        }

        /// <summary>
        /// Returns the owner itself rather than its manager, because the compare path needs the
        /// owner to create the compare manager.
        /// </summary>
        private static RT_BOM2.IBomManagerOwner GetProxyBomManagerOwner(IDocument document)
        {
            return GetServerDocument(document) as RT_BOM2.IBomManagerOwner;
        }

        /// <summary>
        /// A missing or empty folder, a folder with no parent, or no options file in either place
        /// each yield default options.
        /// </summary>
        private BomCompareAdditionalOptions DeserializeAdditionalOptions(string targetDirectoryName)
        {
            if (string.IsNullOrEmpty(targetDirectoryName) || !Directory.Exists(targetDirectoryName))
            {
                return new BomCompareAdditionalOptions();
            }
            
            var directoryInfo = new DirectoryInfo(targetDirectoryName);

            if (directoryInfo.Parent == null || !directoryInfo.Parent.Exists)
            {
                return new BomCompareAdditionalOptions();
            }

            // When the file exists in both the parent and the folder, the parent's file wins.
            // FirstOrDefault gives null when the pattern matches nothing.
            string optionFilePath = Directory.GetFiles(directoryInfo.Parent.FullName, "BomCompareOptions.json", SearchOption.TopDirectoryOnly).FirstOrDefault();

            if (optionFilePath == null)
            {
                optionFilePath = Directory.GetFiles(targetDirectoryName,
                    "BomCompareOptions.json", SearchOption.TopDirectoryOnly).FirstOrDefault();
            }


            if (optionFilePath == null)
            {
                return new BomCompareAdditionalOptions();
            }
            
            // JSON property names are read in camelCase, and enum values may be written as names,
            // e.g. "mode": "CompareByDocumentIds".
            var jsonOptions = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                Converters = { new JsonStringEnumConverter() }
            };

            return JsonSerializer.Deserialize<BomCompareAdditionalOptions>(File.ReadAllText(optionFilePath), jsonOptions);
        }
    }

    /// <summary>
    /// The module exposes the factory to the host under the name "BomManagerFactory". It creates no
    /// documents of its own, so NewDocumentInstance returns null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    sealed class BomManagerFactoryServerModule : ServerModule, RT_BOM2.IBomManagerFactory
    {
        public const string ServerName = nameof(BomManagerFactory);

        /// <summary>
        /// The cast reaches the singleton's explicit RT_BOM2 implementations. Every module instance
        /// shares this one factory.
        /// </summary>
        private readonly RT_BOM2.IBomManagerFactory bomManagerFactory =
            BomManagerFactory.Instance as RT_BOM2.IBomManagerFactory;

        public BomManagerFactoryServerModule() : base(ServerName)
        {
        }

        protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            return null;
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForDocument(RT_Workspace.IDocument document)
        {
            return bomManagerFactory.GetManagerForDocument(document);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForDocumentPcb(RT_Workspace.IDocument document,
            RT_Workspace.IDocument pcbDocument)
        {
            return bomManagerFactory.GetManagerForDocumentPcb(document, pcbDocument);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForProject(RT_Workspace.IProject project)
        {
            return bomManagerFactory.GetManagerForProject(project);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForProjectPcb(RT_Workspace.IProject project,
            RT_Workspace.IDocument pcbDocument)
        {
            return bomManagerFactory.GetManagerForProjectPcb(project, pcbDocument);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForCompareDocuments(
            RT_Workspace.IDocument targetDocument, RT_Workspace.IDocument sourceDocument)
        {
            return bomManagerFactory.GetManagerForCompareDocuments(targetDocument, sourceDocument);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForCompareSystemBoms(string targetSystemBomFileName,
            string sourceSystemBomFileName)
        {
            return bomManagerFactory.GetManagerForCompareSystemBoms(targetSystemBomFileName, sourceSystemBomFileName);
        }

        RT_BOM2.IBomManager RT_BOM2.IBomManagerFactory.GetManagerForCompareSystemBomsEx(string targetSystemBomFileName,
            string sourceSystemBomFileName, IBomCompareAdditionalOptions bomCompareAdditionalOptions)
        {
            return bomManagerFactory.GetManagerForCompareSystemBomsEx(targetSystemBomFileName, sourceSystemBomFileName,
                bomCompareAdditionalOptions);
        }
    }
}
