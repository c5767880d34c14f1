/*
 * Reads and writes drawing documents stored as zip archives, and hands the archive contents to the
 * imported loader and saver. Loading from a path opens the file, checks the version in the
 * archive's core.json, passes the archive to the loader, then sets the file name and a document
 * kind chosen from the extension. A version error reaches the caller as
 * InformationMessageException. Any other load failure is posted to the workspace message view and
 * yields null. Saving creates a new archive over the stream and lets the saver fill it.
 */
#region using
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.Compression;
using Melnotro.Designer.SdDrawing.Implementation.UI;
using Melnotro.Designer.SystemDesign.External.Dxp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Newtonsoft.Json;
using Melnotro.Designer.SystemDesign.Services.Serialization.V1;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using System.Linq;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
#endregion

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// The class is exported as IDataSerializationService, so composition supplies the loader and
    /// saver to the constructor.
    /// </summary>
    [Export(typeof (IDataSerializationService))]
    public class DataSerializationService : IDataSerializationService
    {
        private readonly IDrawingDocumentLoader drawingDocumentLoader;
        private readonly IDrawingDocumentSaver drawingDocumentSaver;

        [ImportingConstructor]
        public DataSerializationService([Import] IDrawingDocumentLoader documentLoader,
                                        [Import] IDrawingDocumentSaver documentSaver)
        {
            Contract.Requires<NullReferenceException>(documentLoader != null);
            Contract.Requires<NullReferenceException>(documentSaver != null);

            this.drawingDocumentLoader = documentLoader;
            this.drawingDocumentSaver = documentSaver;
        }

        /// <summary>
        /// Compares case-insensitively by upper-casing both sides, so ".mbsdoc" and ".MbsDoc" both
        /// give RegularDocument. Any other extension, including an empty one, throws.
        /// </summary>
        private static DrawingDocumentKind DrawingDocumentKindFromExt(string ext)
        {
            var token = ext.ToUpper();

            if (token == ".MBSDOC".ToUpper())
            {
                return DrawingDocumentKind.RegularDocument;
            }

            if (token == ".MBSDTDOT".ToUpper())
            {
                return DrawingDocumentKind.DocumentTemplate;
            }

            if (token == ".MbsDft".ToUpper())
            {
                return DrawingDocumentKind.Defaults;
            }

            throw new Exception();
        }

        public DrawingDocument LoadDocument(string fileName, bool showUnsupportedVersionMessage)
        {
            DrawingDocument loadedDocument;
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                loadedDocument = LoadDocument(stream, showUnsupportedVersionMessage);
            }

            // The stream overload returns null after reporting a failure, so the file name and
            // kind are set only on success. The kind lookup runs after the stream is closed and
            // can throw for an unrecognised extension even though the content loaded.
            if (loadedDocument is not null)
            {
                loadedDocument.FileName = fileName;
                loadedDocument.DocumentKind = DrawingDocumentKindFromExt(Path.GetExtension(fileName));
            }

            return loadedDocument;
        }

        public DrawingDocument LoadDocument(Stream stream, bool showUnsupportedVersionMessage)
        {
            try
            {
                // Disposing the archive at the end of the try block also disposes the stream it
                // was given.
                using var archive = new ZipArchive(stream, ZipArchiveMode.Read);
                CheckIsFileSupported(archive);
                // A name is known only when the stream is a FileStream. For any other stream the
                // loader receives null as the file name.
                return LoadDocumentImpl(archive, Path.GetFileName((stream as FileStream)?.Name));
            }
            catch (VersionUnsupportedException e)
            {
                // Rewrapping keeps the version message for the caller. Because this throw is
                // inside a catch block, the general handler below does not catch it.
                throw new InformationMessageException(e.Message, e);
            }
            catch (Exception e)
            {
                // Every other failure ends up here, including a missing core.json or malformed
                // JSON. When no workspace or message manager is available, the failure is silent
                // and null is returned.
                var workspace = DxpHelper.Workspace;
                var manager = workspace?.DM_MessagesManager();
                if (manager is null)
                {
                    return null;
                }

                // The error message is added inside the releaser's scope, which wraps the message
                // manager.
                using (new Edp.Classes.Utils.ComObjectReleaser(manager))
                {
                    manager.AddMessage("[Error]",
                                       $"Unable to load MbsDoc [{e.Message}]",
                                       "Serializer",
                                       Path.GetFileName((stream as FileStream)?.Name),
                                       string.Empty,
                                       string.Empty,
                                       74,
                                       false,
                                       string.Empty,
                                       string.Empty);
                }

                // workspace cannot be null here, because a null workspace leaves manager null and
                // the method has already returned above.
                workspace.DM_ShowMessageView();

                return null;
            }
        }

        public void SaveDocument(DrawingDocument document, Stream stream)
        {
            // Create mode writes a new archive. Disposing it when the method exits writes the
            // archive out and also disposes the caller's stream.
            using var archive = new ZipArchive(stream, ZipArchiveMode.Create);
            drawingDocumentSaver.Save(archive, document);
        }

        public void SaveDocument(DrawingDocument document, string path)
        {
            // FileMode.Create truncates an existing file before the archive is written.
            using var stream = new FileStream(path, FileMode.Create, FileAccess.Write);
            SaveDocument(document, stream);
        }

        /// <summary>
        /// Only a version above 2 is rejected. A core.json with Version 2 passes, while Version 3
        /// throws VersionUnsupportedException with both numbers in the message.
        /// </summary>
        private void CheckIsFileSupported(ZipArchive archive)
        {
            var coreVersion = GetDocumentVersion(archive);

            if (coreVersion > 2)
            {
                throw new VersionUnsupportedException("This file was created with a newer version of SystemDesign. Please update your installation of SystemDesign to open this file." +
                    $" Unsupported document version: {coreVersion}. Maximum supported version is: 2");
            }
        }

        /// <summary>
        /// Takes the first entry named core.json at any folder depth. If it is absent,
        /// NotSupportedException is thrown, and LoadDocument reports it as a general load failure.
        /// </summary>
        private int GetDocumentVersion(ZipArchive archive)
        {
            var coreFile = archive.Entries.FirstOrDefault(e => e.Name == "core.json");

            if (coreFile is null)
            {
                throw new NotSupportedException();
            }

            using var stream = coreFile.Open();
            using var reader = new StreamReader(stream);
            var jsonString = reader.ReadToEnd();

            var data = JsonConvert.DeserializeObject<CoreData>(jsonString);

            return data.Version;
        }

        private DrawingDocument LoadDocumentImpl(ZipArchive archive, string fileName)
        {
            return drawingDocumentLoader.LoadDocument(archive, fileName);
        }
    }
}
