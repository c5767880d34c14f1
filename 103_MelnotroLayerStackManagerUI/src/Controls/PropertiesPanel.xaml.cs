/*
 * Shows a set of items built from a parent view model and a layout group, using a ViewModelsSource
 * that also takes the messenger. The source is created and filled when the base control attaches
 * externals, and disposed when it detaches. Both inputs are required dependencies, and a change to
 * either one raises OnEnvironmentChanged on the base control.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Controls;

namespace Melnotro.LayerStackManager.UI.Controls
{
	/// <summary>
	/// Panel for showing properties for the given parent view model with the specified layout group.
	/// </summary>
	public class PropertiesPanel : DIControl
	{
		public static readonly DependencyProperty ParentViewModelProperty = DependencyProperty.Register(
			nameof(ParentViewModel), typeof(IViewModel), typeof(PropertiesPanel), new PropertyMetadata(default, OnParentViewModelChanged));

		public static readonly DependencyProperty LayoutGroupProperty = DependencyProperty.Register(
			nameof(LayoutGroup), typeof(string), typeof(PropertiesPanel), new PropertyMetadata(default(string), OnLayoutGroupChanged));

		private static readonly DependencyPropertyKey itemsPropertyKey = DependencyProperty.RegisterReadOnly(
			nameof(Items), typeof(IEnumerable<object>), typeof(PropertiesPanel), new PropertyMetadata(default(IEnumerable<object>)));

		public static readonly DependencyProperty ItemsProperty = itemsPropertyKey.DependencyProperty;

		static PropertiesPanel()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertiesPanel), new FrameworkPropertyMetadata(typeof(PropertiesPanel)));
		}

		public PropertiesPanel()
		{ }

		public IViewModel ParentViewModel
		{
			get => (IViewModel)GetValue(ParentViewModelProperty);
			set => SetValue(ParentViewModelProperty, value);
		}

		public string LayoutGroup
		{
			get => (string)GetValue(LayoutGroupProperty);
			set => SetValue(LayoutGroupProperty, value);
		}

		public IEnumerable<object> Items
		{
			get => (IEnumerable<object>)GetValue(ItemsProperty);
			private set => SetValue(itemsPropertyKey, value);
		}

		/// <summary>
		/// Adds a parent view model and a non-empty layout group to the base requirements. An empty
		/// string counts as missing.
		/// </summary>
		protected override bool CheckDependenciesSatisfiedCore()
		{
			return base.CheckDependenciesSatisfiedCore()
				&& ParentViewModel != null
				&& !string.IsNullOrEmpty(LayoutGroup);
		}

		protected override void OnAttachExternals()
		{
			base.OnAttachExternals();

			var source = new ViewModelsSource(Messenger, ParentViewModel, LayoutGroup);
			// The source is filled before it is assigned, so anything bound to Items first sees a
			// populated collection.
			source.UpdateCollection();
			Items = source;
		}

		protected override void OnDetachExternals()
		{
			base.OnDetachExternals();

			(Items as IDisposable)?.Dispose();
		}

		/// <summary>
		/// Both property callbacks route to the same OnEnvironmentChanged, so a change to either
		/// input is handled the same way.
		/// </summary>
		private static void OnParentViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((PropertiesPanel)d).OnEnvironmentChanged();
		}

		private static void OnLayoutGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((PropertiesPanel)d).OnEnvironmentChanged();
		}
	}
}
