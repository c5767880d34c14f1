/*
 * Pairs a layer name with the path of its rendered image; reports use that path to find and delete
 * the cached image.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class ArtworkLayerItem : IArtworkLayerItem
    {
        public ArtworkLayerItem(string name, string imagePath)
        {
            Name = name;
            ImagePath = imagePath;
        }

        public string Name { get; set; }
        public string ImagePath { get; set; }
    }
}
