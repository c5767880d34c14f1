/*
 * Turns relative file paths into a nested TreeItem hierarchy under a root folder. BuildTree groups
 * the paths by their first segment and makes one node per group. It then strips that segment and
 * its separator from each path and recurses on what is left, using the node's full path as the new
 * root.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces.Tree;
using Melnotro.VersionControl.Contracts.Models.Tree;

namespace Melnotro.VersionControl.DomainServices.Tree;

    /// <summary>
    /// Builds the file tree by a collection of file paths
    /// </summary>
    public class TreeBuilderService : ITreeBuilderService<TreeItem>
    {
        /// <summary>
        /// Splits on the platform's directory separator.
        /// </summary>
        public ObservableCollection<TreeItem> BuildTree(IEnumerable<string> rawPaths, string rootPath)
        {
            return BuildTree(rawPaths, Path.DirectorySeparatorChar, rootPath);
        }
        
        public ObservableCollection<TreeItem> BuildTree(IEnumerable<string> rawPaths, char folderSeparator, string rootPath)
        {
            // Example with '/' and root "R": ["src/a.cs", "src/b/c.cs", "doc"] gives nodes "src"
            // and "doc", and "src" recurses on ["a.cs", "b/c.cs"]. A path no longer than its
            // segment plus separator, such as "doc" or "src/", adds no children, which ends the
            // recursion. Empty input yields an empty collection.
            return rawPaths.GroupBy(
                    
                    rawPath => rawPath.Split(folderSeparator).First())
                .Select(
                    pathsGroup => new { pathsGroup, rootFolder = pathsGroup.Key })
                .Select(
                    c => new { c, rootFolderLength = c.rootFolder.Length + 1 })
                .Select(
                    c => new { c, fullPath = Path.Combine(rootPath, c.c.rootFolder) })
                .Select(c => new TreeItem
                {
                    Name = c.c.c.rootFolder,
                    FullPath = c.fullPath,            
                    ChildItems = BuildTree(
                        c.c.c.pathsGroup.Where(path => path.Length > c.c.rootFolderLength)
                            .Select(
                                path => path.Substring(c.c.rootFolderLength)),
                        folderSeparator, 
                        c.fullPath)
            }).ToObservableCollection();     
        }
    }
