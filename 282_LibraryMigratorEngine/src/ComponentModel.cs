using System;
using LibraryMigrator.Contracts;
using PT = RT_Library.TLibIdentifierKind;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// This class holds data for models associated with components.
    /// </summary>
    public class ComponentModel
    {
        /// <summary>
        /// Gets or sets model's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets model's type.
        /// </summary>
        public ModelType Type { get; set;  }

        /// <summary>
        /// Gets or sets model's file path.
        /// </summary>
        public string FilePath { get; set;  }

        public string Location { get; set;  }

        public PT LocationType { get; set;  }

        public string DisplayFilePath { get; set;  }

        public bool IsVFSFile { get; set;  }

        public bool IsDefault { get; set;  }

        public object ExtendedData { get; set; }

        /// <summary>
        /// Returns whether model can be located in the specified integrated library.
        /// </summary>
        /// <param name="filePath">Integrated library path.</param>
        /// <returns>A boolean value.</returns>
        public bool CanBeLocatedInLibrary(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) { return false; }
            switch (LocationType)
            {
                case PT.eLibIdentifierKind_Any: return true;
                case PT.eLibIdentifierKind_FullPath: return Utils.IsSameText(Location, filePath);
                case PT.eLibIdentifierKind_NameWithType: return Utils.IsSameText(Location, System.IO.Path.GetFileName(filePath));
                case PT.eLibIdentifierKind_NameNoType: return Utils.IsSameText(Location, System.IO.Path.GetFileNameWithoutExtension(filePath));
            }
            // Any other location kind never matches.
            return false;
        }
    }
}
