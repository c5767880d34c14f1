/*
 * Code-behind for a header control with text, a title flag, navigate and copy commands, and a list
 * of navigation options. Text is registered as an attached property, so other elements can carry
 * it too. An instance wrapper lets the header read and write its own Text.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.SupplyChain.Views
{
	/// <summary>
	/// Логика взаимодействия для NavigatableHeader.xaml
	/// </summary>
	public partial class NavigatableHeader
	{
		public NavigatableHeader()
		{
			// The metadata default list is one instance shared by every header. Setting a fresh
			// list before InitializeComponent gives each header its own list, so adding options to
			// one doesn't affect the others.
			SetValue(NavigateOptionsProperty, new List<NavigateOption>());
			InitializeComponent();
		}

		/// <summary>
		/// WPF uses these static accessors to reach the attached Text property on any element.
		/// </summary>
		public static string GetText(DependencyObject obj)
		{
			return (string)obj.GetValue(TextProperty);
		}

		public static void SetText(DependencyObject obj, string value)
		{
			obj.SetValue(TextProperty, value);
		}

		public static readonly DependencyProperty TextProperty =
			DependencyProperty.RegisterAttached("Text", typeof(string), typeof(NavigatableHeader), new PropertyMetadata(null));

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public static readonly DependencyProperty IsTitleProperty =
			DependencyProperty.Register("IsTitle", typeof(bool), typeof(NavigatableHeader), new PropertyMetadata(false));  
		
		public static readonly DependencyProperty NavigateCommandProperty =
			DependencyProperty.Register("NavigateCommand", typeof(ICommand), typeof(NavigatableHeader), new PropertyMetadata(null));   
		
        public static readonly DependencyProperty CopyCommandProperty =
			DependencyProperty.Register("CopyCommand", typeof(ICommand), typeof(NavigatableHeader), new PropertyMetadata(null));  
		
		/// <summary>
		/// This default object is shared across instances, which is why the constructor replaces
		/// it.
		/// </summary>
		public static readonly DependencyProperty NavigateOptionsProperty =
			DependencyProperty.Register("NavigateOptions", typeof(List<NavigateOption>), typeof(NavigatableHeader), new PropertyMetadata(new List<NavigateOption>()));

		public bool IsTitle
		{
			get { return (bool)GetValue(IsTitleProperty); }
			set { SetValue(IsTitleProperty, value); }
		}

		public ICommand NavigateCommand
		{
			get { return (ICommand)GetValue(NavigateCommandProperty); }
			set { SetValue(NavigateCommandProperty, value); }
		}
		public ICommand CopyCommand
        {
			get { return (ICommand)GetValue(CopyCommandProperty); }
			set { SetValue(CopyCommandProperty, value); }
		}

		public List<NavigateOption> NavigateOptions
		{
			get { return (List<NavigateOption>)GetValue(NavigateOptionsProperty); }
			set { SetValue(NavigateOptionsProperty, value); }
		}
	}
}
