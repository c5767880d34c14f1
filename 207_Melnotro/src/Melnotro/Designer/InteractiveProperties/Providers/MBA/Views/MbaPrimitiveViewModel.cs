/*
 * Generic base for MBA view models whose data objects also hold their document, giving typed
 * access to the selection and reading the measurement system from that document.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Contracts;
using InteractiveProperties.Providers.MBA.DataModel.Wrappers;
using Melnotro.Designer.InteractiveProperties.Views;
using RT_MBA.Types;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.Views
{
    public class MbaPrimitiveViewModel<T> : MbaBaseViewModel where T : IDataObject, IDocumentHolder
    {
        #region DataObjects

        [ViewGeneratorIgnore]
        public IEnumerable<T> DataObjects
        {
            get => DataObjectsInternal?.Cast<T>();
            set
            {
                if (DataObjectsInternal == value) 
                    return;
                
                // Items are cast to IDataObject for the base storage; null is stored as null.
                DataObjectsInternal = value?.Cast<IDataObject>();
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        #endregion

        public override MeasurementSystem MeasurementSystem
        {
            get
            {
                // Metric is the fallback when there are no data objects, the first has no
                // document, or the document returns no value.
                MeasurementSystem result = MeasurementSystem.Metric;
                // Only the first data object's document is consulted, so a mixed selection follows
                // it.
                var msType = DataObjects?.FirstOrDefault()?.Document?.GetMeasurementSystem();
                if (msType.HasValue)
                {
                    // Any value other than msMetric is read as Imperial.
                    if (msType != TMBAMeasurementSystem.msMetric)
                        return MeasurementSystem.Imperial;
                    return MeasurementSystem.Metric;
                }
                return result;
            }
        }
    }
}
