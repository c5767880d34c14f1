/*
 * Groups parsed copper shapes under a layer id, with offsets, a suffix and a hash for each body,
 * and collects such bodies into a sub part.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class CopperDM_Body
    {
        public CopperDM_Shape[] Shapes { get; set; }
        public int LayerID { get; set; }
        public string Suffix { get; set; }
        public int XOffset { get; set; }
        public int YOffset { get; set; }
        public string Hash { get; set; }
    }

    public class CopperDM_SubPart
    {
        public CopperDM_Body[] Bodies { get; set; }
    }
}
