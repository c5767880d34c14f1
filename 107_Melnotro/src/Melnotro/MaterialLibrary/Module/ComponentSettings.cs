/*
 * Holds a window's left, top, width and height as observable nullable properties, and wraps an
 * instance in a versioned settings section for storage. Every setter goes through SetAndNotify, so
 * bound views see the change. All four values start as null.
 */
using System;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Wpf.UndoRedo;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.MaterialLibrary.Abstractions;
using Melnotro.MaterialLibrary.Component;
using Melnotro.MaterialLibrary.Model.Handlers;
using Melnotro.MaterialLibrary.Module.Settings;
using Melnotro.MaterialLibrary.Module.ViewModels.Handlers;
using Melnotro.MaterialLibrary.Module.Views;
using Melnotro.MaterialLibrary.Views;

namespace Melnotro.MaterialLibrary.Module
{
    public class ComponentSettings : ObservableObject
    {
        public static SettingsSection<ComponentSettings> CreateSettingsSection(SettingsSectionId sectionId, ComponentSettings settings)
        {
            var settingsSection = new SettingsSection<ComponentSettings>(sectionId)
            {
                Version = new Version(1,0,0,0),
                Data = settings
            };
            return settingsSection;
        }

        /// <summary>
        /// Nullable, so an unset position can be told apart from a stored zero. The other three
        /// properties follow the same pattern.
        /// </summary>
        private System.Double? windowLeft;
        public System.Double? WindowLeft
        {
            get => windowLeft;
            // SetAndNotify gets the field by ref and the property name for the change
            // notification. Using nameof keeps that name in step if the property is renamed.
            set => SetAndNotify(ref windowLeft, value, nameof(WindowLeft));
        }

        private System.Double? windowTop;
        public System.Double? WindowTop
        {
            get => windowTop;
            set => SetAndNotify(ref windowTop, value, nameof(WindowTop));
        }

        private System.Double? windowWidth;
        public System.Double? WindowWidth
        {
            get => windowWidth;
            set => SetAndNotify(ref windowWidth, value, nameof(WindowWidth));
        }

        private System.Double? windowHeight;
        public System.Double? WindowHeight
        {
            get => windowHeight;
            set => SetAndNotify(ref windowHeight, value, nameof(WindowHeight));
        }
    }
}
