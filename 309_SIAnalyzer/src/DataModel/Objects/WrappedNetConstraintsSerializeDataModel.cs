/*
 * Takes a snapshot of one wrapped net's saved state from a NetConstraintsWrapperDataModel at
 * construction; the document serializes this object instead of the live model.
 */
using SIAnalyzer.DataModel.SimulationResultsProcessing;

namespace SIAnalyzer.DataModel.Objects
{
    /// <summary>
    /// What a net of a class keeps in the document, as its constructor for deserialization takes it
    /// back: its custom constraints, the wrapped net's id, its specifications' names, selection,
    /// probes, screenshots and TDR curves.
    /// </summary>
    internal class WrappedNetConstraintsSerializeDataModel
    {
        public WrappedNetConstraintsSerializeDataModel(NetConstraintsWrapperDataModel model)
        {
            CustomImpedanceConstraint = model.CustomImpedanceConstraint;
            CustomDelayConstraint = model.CustomDelayConstraint;
            CustomCrosstalkConstraint = model.CustomCrosstalkConstraint;
            CustomInsertionLossesConstraint = model.CustomInsertionLossesConstraint;
            CustomReturnLossesConstraint = model.CustomReturnLossesConstraint;
            WrappedObjectId = model.WrappedObjectId;
            // ToList copies each sequence now, so the snapshot's lists keep their contents if the
            // model's collections change later; the elements themselves are the same objects, not
            // clones.
            AssignedSpecificationNames = model.AssignedSpecificationNames.ToList();
            IsSelected = model.IsSelected;
            Probes = model.Probes.ToList();
            // Only images of the concrete PcbScreenshotImage type are kept; any other
            // IPcbScreenshotImage in the model is silently left out of the saved list.
            Images = model.Images.OfType<PcbScreenshotImage>().ToList();
            // Same filtering for TDR curves: entries that are not TdrData instances are dropped.
            TdrData = model.TdrData.OfType<TdrData>().ToList();
        }

        public ImpedanceSpecificationDataModel CustomImpedanceConstraint { get; }
        public double? CustomDelayConstraint { get; }
        public double? CustomCrosstalkConstraint { get; }
        public LossesSpecificationDataModel CustomInsertionLossesConstraint { get; }
        public LossesSpecificationDataModel CustomReturnLossesConstraint { get; }
        public string WrappedObjectId { get; }
        public IReadOnlyList<string> AssignedSpecificationNames { get; }
        public bool IsSelected { get; }
        public IReadOnlyList<Contracts.DataModel.Interfaces.Results.Processed.IProbe> Probes { get; }
        public IReadOnlyList<PcbScreenshotImage> Images { get; }
        public IReadOnlyList<TdrData> TdrData { get; }
    }
}
