/*
 * Holds a from/to pair of length values for binding, and raises change notifications only when a
 * bound's number or unit actually differs. Callers seed it with Reset or either Initialize
 * overload, then can widen it with AddRangeItem, which converts each incoming value into the unit
 * of the bound it is compared against. GetRangeValue passes both bounds to RuleFormatterHelper to
 * get display text.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using System;
using System.Runtime.CompilerServices;

namespace ConstraintsManager.UI.ViewModels.Common
{
    internal class RangeLengthValueViewModel : ViewModelBase
    {
        private LengthValue fromValue;
        private LengthValue toValue;

        /// <summary>
        /// The base is given no undo manager, so this view model works without one.
        /// </summary>
        public RangeLengthValueViewModel()
            : base((IUndoManager)null)
        {
        }

        public LengthValue From
        {
            get
            {
                return this.fromValue;
            }
            set
            {
                this.SetValue(ref this.fromValue, value);
            }
        }

        public LengthValue To
        {
            get
            {
                return this.toValue;
            }
            set
            {
                this.SetValue(ref this.toValue, value);
            }
        }

        public void Reset()
        {
            this.From = LengthValue.Zero;
            this.To = LengthValue.Zero;
        }

        public void Initialize(LengthValue value)
        {
            this.From = value;
            this.To = value;
        }
        public void Initialize(LengthValue minValue, LengthValue maxValue)
        {
            this.From = minValue;
            this.To = maxValue;
        }

        public string GetRangeValue()
        {
            return RuleFormatterHelper.GetRangeValue(this.From, this.To);
        }

        /// <summary>
        /// Each bound keeps its own unit, because the value is converted to From's unit before the
        /// lower check and to To's unit before the upper check. With From 2 m and To 5 m, adding 7
        /// m moves only To to 7 m, and adding 1 m moves only From to 1 m.
        /// </summary>
        public void AddRangeItem(LengthValue value)
        {
            if (value.Unit != this.From.Unit)
            {
                value = value.ConvertTo(this.From.Unit);
            }

            if (value.Value < this.From.Value)
            {
                this.From = value;
            }

            if (value.Unit != this.To.Unit)
            {
                value = value.ConvertTo(this.To.Unit);
            }

            if (value.Value > this.To.Value)
            {
                this.To = value;
            }
        }

        /// <summary>
        /// Values count as unchanged only when their numbers differ by less than double.Epsilon and
        /// their units match, so 1000 mm replacing 1 m is treated as a change. The method returns
        /// true only when it stored the new value, and it raises the changing notification before
        /// assigning and the changed notification after.
        /// </summary>
        private bool SetValue(ref LengthValue field, LengthValue value, [CallerMemberName] string propertyName = null)
        {
            bool isNotChanged = Math.Abs(field.Value - value.Value) < double.Epsilon && field.Unit == value.Unit;
            if (isNotChanged)
            {
                return false;
            }

            this.OnPropertyChanging(propertyName);
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
