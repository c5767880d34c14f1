/*
 * Handles a BOM source after import; releasing its resources means deleting the source file when
 * it exists.
 */
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using System;
using System.IO;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    public class CommandBom : CommandInstance
    {
        public CommandBom(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source, Action saveDataStatusProvider) 
            : base(api, configuration, source, saveDataStatusProvider)
        { 
        }

        public override void DisposeResources()
        {
            if (File.Exists(source.name))
            {
                File.Delete(source.name);
            }
        }
    }
}
