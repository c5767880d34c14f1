using System;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// Asks the document whether a feature is to be offered now; visible unless a handler says not.
    /// </summary>
    public class FeatureVisibleEventArgs : EventArgs
    {
        public FeatureVisibleEventArgs(IFeatureState featureState)
        {
            FeatureState = featureState;
        }

        public IFeatureState FeatureState { get; }

        public bool IsFeatureVisible { get; set; } = true;
    }
}
