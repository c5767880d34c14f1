/*
 * Presents a MatingPair to the SDK, turning each of its two items into an SdkMatingItem struct
 * wrapped through the per-document adapter cache.
 */
using CSharpPlugin.Parts.Matings;
using RT_MBA.Types;
using RT_MBA2.SDK;

namespace CSharpPlugin.SDK
{
    internal class SdkMatingPairAdapter : SdkObjectAdapter, IMBA2_SDK_MatingPair
    {
        public SdkMatingPairAdapter(Document document, MatingPair matingPair) : base(document, matingPair, TMBAObjectKind.okMate)
        {
        }

        public MatingPair MatingPair => (MatingPair)AssociatedObject;
        
        public int GetMateId()
        {
            return MatingPair.MateID;
        }

        public IMBA2_SDK_MatingItem GetItemA()
        {
            // The cast runs SdkMatingItem's implicit conversion; equal structs reach the same
            // cached adapter.
            return SdkHelper.GetAdapter<SdkMatingItemAdapter>(Document, (SdkMatingItem)MatingPair.ItemA);
        }

        public IMBA2_SDK_MatingItem GetItemB()
        {
            return SdkHelper.GetAdapter<SdkMatingItemAdapter>(Document, (SdkMatingItem)MatingPair.ItemB);
        }

        public TMBAMateType GetMateType()
        {
            // Casting through byte maps the enum by its numeric value, so both enums must keep the
            // same numbering.
            return (TMBAMateType)(byte)MatingPair.Type;
        }

        public TMBAMateOrientation GetMateOrientation()
        {
            return (TMBAMateOrientation)(byte)MatingPair.Orientation;
        }

        public TMBAMateSettings GetSettings()
        {
            // A null Settings yields a default TMBAMateSettings.
            return MatingPair.Settings.ToSdkMateSettings();
        }
    }
}
