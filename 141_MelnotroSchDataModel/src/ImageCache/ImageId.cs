/*
 * Identifies image content by a Murmur3 hash of its bytes, so identical data gives equal ids.
 * Equals and GetHashCode use only that 32-bit value, which makes ImageId usable as a dictionary
 * key.
 */
namespace Melnotro.Sch.DataModel.ImageCache
{
    public class ImageId
    {
        public static ImageId Empty { get; } = new ImageId(new byte[0]);
        
        private readonly int hash;

        public ImageId(byte[] imageData)
        {
            hash = Murmur3.CalculateHash(imageData);
        }

        public ImageId(int hash)
        {
            this.hash = hash;
        }

        public override int GetHashCode()
        {
            return hash;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // A plain int is also accepted and compared with the hash; ToString relies on this to
            // test for the hash of empty data.
            if (obj is int i) return hash == i;
            if (obj is ImageId imageId) return hash == imageId.hash;
            return false;
        }
        
        public override string ToString()
        {
            if (!Empty.Equals(hash))
            {
                return $"{hash}";
            }

            return $"EmptyId";
        }
    }
}
