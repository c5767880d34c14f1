/*
 * Holds the root of a parsed EDIF document. Once BuildLinks runs, it indexes the document's
 * external libraries, internal libraries and designs by upper-cased name in sorted lists.
 * BuildLinks fills both library lists first, setting each library's back-reference to this object
 * and letting it index its own cells. Only then does it resolve each design's top-level cell
 * through FindCell, which depends on both library lists being filled. Lookups upper-case the
 * requested name, so they match regardless of case.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Edif : AutoEdifEdif
    {
        /// <summary>
        /// Keyed by upper-cased library name; it stays empty until BuildLinks runs.
        /// </summary>
        public DXP.TSortedStringList InternalLibaries { get; private set; }

        public DXP.TSortedStringList ExternalLibaries { get; private set; }

        public DXP.TSortedStringList Designs { get; private set; }

        public Edif(EDIFAutoParser parser) : base(parser)
        {
            InternalLibaries    = new DXP.TSortedStringList();
            ExternalLibaries    = new DXP.TSortedStringList();
            Designs             = new DXP.TSortedStringList();

        }

        /// <summary>
        /// Must run after parsing has filled the List_ collections. Designs are handled last
        /// because their lookup walks the two library lists built by the first two loops.
        /// </summary>
        public void BuildLinks()
        {
            for (int i = 0, count = List_ExternalLibraries.Count; i < count; i++)
            {
                var lib = (EdifExternal) List_ExternalLibraries[i];
                ExternalLibaries.AddObject(lib.Name().ToUpper(), lib);
                lib.OwnerEdif = this;
                lib.BuildLinks();
            }
            for (int i = 0, count = List_InternalLibraries.Count; i < count; i++)
            {
                var lib = (EdifLibrary) List_InternalLibraries[i];
                InternalLibaries.AddObject(lib.Name().ToUpper(), lib);
                lib.OwnerEdif = this;
                lib.BuildLinks();
            }
            for (int i = 0, count = List_Designs.Count; i < count; i++)
            {
                var dsg = (EdifDesign)List_Designs[i];
                // A design whose library or cell cannot be found raises a semantic error here.
                // That stops BuildLinks before the design is added to Designs.
                dsg.TopLevelCell = FindCell(dsg.LibraryName(), dsg.CellName());
                if (dsg.TopLevelCell == null)
                {
                    EdifUtils.HandleSemanticError("TopLevelCell not found for LibraryName-" + dsg.CellName(), dsg);
                }
                Designs.AddObject(dsg.Name().ToUpper(), dsg);
            }
        }

        /// <summary>
        /// Internal libraries win over external ones of the same name. Once an internal library
        /// matches, its own lookup result is returned, even if null, and the external list is not
        /// tried. Returns null when neither list holds libName.
        /// </summary>
        public EdifCell FindCell(string libName, string cellName)
        {
            EdifLibrary internalLibrary = FindInternalLibrary(libName);
            if (internalLibrary != null)
            {
                return internalLibrary.FindCell(cellName);
            }
            EdifExternal externalLibrary = FindExternalLibrary(libName);
            if (externalLibrary != null)
            {
                return externalLibrary.FindCell(cellName);
            }
            return null;
        }

        public EdifLibrary FindInternalLibrary(string libName)
        {
            // A null or empty name returns null without searching.
            if (!string.IsNullOrEmpty(libName))
            {
                int idx = 0;
                if (InternalLibaries.Find(libName.ToUpper(), ref idx))
                {
                    return (EdifLibrary) InternalLibaries.Objects[idx];
                }
            }
            return null;
        }

        public EdifExternal FindExternalLibrary(string libName)
        {
            if (!string.IsNullOrEmpty(libName))
            {
                int idx = 0;
                if (ExternalLibaries.Find(libName.ToUpper(), ref idx))
                {
                    return (EdifExternal) ExternalLibaries.Objects[idx];
                }
            }
            return null;
        }

        public string FileName()
        {
            return ((EdifNameDef)FFileName).Name();
        }

        /// <summary>
        /// The caller's caption is discarded and replaced by one built from the document's file
        /// name.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            forcedCaption = "Edif Document=" + FileName();

            return base.Export_ToTreeView(treeView, treeNode, forcedCaption);
        }
    }
}
