/*
 * Base for entity models that fetch their data from abstract getters on first access and keep the
 * result in private fields. Subclasses supply the entity type and the six Get methods. The public
 * properties decide when to call those methods. Several flags and metadata values are fixed
 * defaults, and only the virtual ones can be overridden.
 */
using System;
using System.Collections.Generic;

using SelsaRix.Serializer.Model;

namespace GalroZo.Source_Code.Models
{
   internal abstract class AbstractMelnotroEntity : ICADEntity
   {
      private string _sourceId;
      private string _name;
      private string _filePath;

      private CADFileReference _thumbnail;
      private List<CADEntityInstance> _items;
      private List<CADProperty> _properties;

      protected AbstractMelnotroEntity() { }

      public abstract CADEntityType Type { get; }


      protected abstract string GetSourceId();

      protected abstract string GetName();

      protected abstract string GetFilePath();

      protected abstract CADFileReference GetThumbnail();

      protected abstract List<CADEntityInstance> GetItems();

      protected abstract List<CADProperty> GetProperties();


      /// <summary>
      /// The cache test is IsNullOrEmpty, so a null or empty result is not kept and GetSourceId
      /// runs again on every read. Name and FilePath behave the same way.
      /// </summary>
      public string SourceId => string.IsNullOrEmpty(_sourceId) ? (_sourceId = GetSourceId()) : _sourceId;

      public string Name => string.IsNullOrEmpty(_name) ? (_name = GetName()) : _name;

      public string FilePath => string.IsNullOrEmpty(_filePath) ? (_filePath = GetFilePath()) : _filePath;

      public virtual string ConfigurationName => null;

      public bool IsVirtual => false;

      public bool IsPurchased => false;

      public virtual bool IsExcludedFromBOM => false;

      public virtual string BOMExcludReason => null;

      public virtual string CreatedBy => null;

      public virtual DateTime CreationTime => DateTime.MinValue;

      /// <summary>
      /// Only a non-null thumbnail is cached. A null result makes each read call GetThumbnail
      /// again.
      /// </summary>
      public CADReferenceData Thumbnail => _thumbnail ??= GetThumbnail();


      public IEnumerable<CADFileReference> FileReferences => null;

      public IEnumerable<CADEntityInstance> Items
      {
         get
         {
            // Components return null before the cache is checked, so GetItems is never called for
            // them.
            if (CADEntityType.CADComponent == this.Type)
               return null;

            if (_items == null)
               _items = GetItems();

            return _items;
         }
      }

      public IEnumerable<CADProperty> Properties
      {
         get
         {
            if (_properties == null)
               _properties = GetProperties();

            return _properties;
         }
      }
   }
}
