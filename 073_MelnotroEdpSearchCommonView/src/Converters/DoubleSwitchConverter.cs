/*
 * Maps a numeric bound value to any object by testing it, like a switch statement, against an
 * ordered list of cases. Each DoubleStatementCase pairs a comparison (equal to, less than or
 * greater than its CaseValue) with the TargetValue to return. The converter turns the input into a
 * double and returns the TargetValue of the first case whose check passes. When no case matches it
 * returns DefaultValue, or Binding.DoNothing if no default is set. Cases is the XAML content
 * property, so cases can be listed directly inside the converter element.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;

namespace Melnotro.Edp.Search.Common.View.Converters
{

    public class DoubleStatementCase : DependencyObject
    {
        public static readonly DependencyProperty TargetValueProperty =
           DependencyProperty.Register("TargetValue", typeof(object), typeof(DoubleStatementCase));
        public object TargetValue
        {
            get { return GetValue(TargetValueProperty); }
            set { SetValue(TargetValueProperty, value); }
        }

        public double CaseValue { get; set; }

        private Statement statement;
        private Predicate<double> checkPredicate;

        /// <summary>
        /// Setting Statement chooses the predicate that Check uses, so Statement must be assigned
        /// before Check is called. For Equal, the current CaseValue is copied into the predicate at
        /// that moment, so CaseValue has to be set first; Less and More read CaseValue on every
        /// check.
        /// </summary>
        public Statement Statement
        {
            get { return statement; }
            set
            {
                this.statement = value;
                switch (value)
                {
                    case Statement.Equal:
                        checkPredicate = CaseValue.Equals;
                        break;
                    case Statement.Less:
                        checkPredicate = (x => x < CaseValue);
                        break;
                    case Statement.More:
                        checkPredicate = (x => x > CaseValue);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public bool Check(double comparingArgument)
        {
            return checkPredicate(comparingArgument);
        }
    }

    [ValueConversion(typeof(double), typeof(object))]
    [DefaultProperty(nameof(Cases))]
    [ContentProperty(nameof(Cases))]
    public class DoubleSwitchConverter : DependencyObject, IValueConverter
    {

        public DoubleSwitchConverter()
        {
            // Gives each converter its own collection instead of the single instance registered as
            // the property's default.
            Cases = new ObservableCollection<DoubleStatementCase>();
        }



        public object Convert(object value, Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            // Input that can't be converted to a number throws here. Case order matters: with
            // cases Less 0 and More 100, a value of 150 fails the first case and returns the
            // second case's TargetValue.
            var castedValue = System.Convert.ToDouble(value);
            var theSameCase = Cases?.FirstOrDefault(r => r.Check(castedValue));
            if (theSameCase == null)
                return DefaultValue ?? Binding.DoNothing;
            return theSameCase.TargetValue;

        }
        public object ConvertBack(object value, Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static readonly DependencyProperty CasesProperty = DependencyProperty.Register(nameof(Cases),
           typeof(ObservableCollection<DoubleStatementCase>), typeof(DoubleSwitchConverter),
           new PropertyMetadata(new ObservableCollection<DoubleStatementCase>()));


        public ObservableCollection<DoubleStatementCase> Cases
        {
            get { return (ObservableCollection<DoubleStatementCase>)GetValue(CasesProperty); }
            set { SetValue(CasesProperty, value); }
        }

        public static readonly DependencyProperty DefaultValueProperty =
           DependencyProperty.Register(nameof(DefaultValue), typeof(object), typeof(DoubleSwitchConverter),
              new PropertyMetadata(null));

        public object DefaultValue
        {
            get { return GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }
    }
}
