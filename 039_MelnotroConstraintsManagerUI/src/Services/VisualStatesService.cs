/*
 * Keeps UI view state between sessions. The last open tab is stored as JSON under the UISettings
 * section of the settings service and cached after the first read. Advanced view states are built
 * lazily on the same settings service, and the help widget service given to the constructor is
 * passed through.
 */
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Implementation.Implementations.DataSerializers;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.ViewStates;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Json;
using Melnotro.ConstraintsManager.Abstractions.Integrations;

namespace Melnotro.ConstraintsManager.UI.Services
{
	/// <inheritdoc cref="IVisualStatesService"/>
	public class VisualStatesService : IVisualStatesService
	{
		private const string SettingsKey = "UISettings";
		private const string LastOpenTabKey = "LastOpenTab";

		private readonly IHelpWidgetService helpWidgetService;
		private readonly ISettingsService settingsService;

		private TabVisualState lastOpenTab;
		private AdvancedViewStates advancedViewStates;

		public VisualStatesService(IHelpWidgetService widgetService, ISettingsService settingsService)
		{
			this.helpWidgetService = widgetService;
			this.settingsService = settingsService;
		}

		/// <inheritdoc/>
		public IHelpWidgetService GetWidgetService()
		{
			return this.helpWidgetService;
		}

		/// <inheritdoc/>
		public TabVisualState LastOpenTab
		{
			// The first read loads the value from settings, and later reads return the cached
			// value.
			get => this.lastOpenTab ??= this.GetLastOpenTabState();
			set
			{
				// Writes to settings only when the new value differs from the cached one by !=, so
				// setting the same value causes no write.
				if (this.lastOpenTab != value)
				{
					this.lastOpenTab = value;
					this.SetLastOpenTabState(value);
				}
			}
		}

		/// <inheritdoc/>
		public AdvancedViewStates AdvancedViewStates
		{
			get => this.advancedViewStates ??= new AdvancedViewStates(this.settingsService);
		}

		/// <summary>
		/// Получить состояние последней открытой вкладки.
		/// </summary>
		/// <returns>Сохранённый состояние вкладки.</returns>
		private TabVisualState GetLastOpenTabState()
		{
			try
			{
				if (this.settingsService != null)
				{
					var stringValue = this.settingsService.ReadSection(SettingsKey, LastOpenTabKey);
					if (!string.IsNullOrEmpty(stringValue))
					{
						// The stored text goes through a StreamWriter into a memory stream; Flush
						// moves the buffered text into the stream, and resetting the position to 0
						// lets ReadObject read it from the start.
						var serializer = new DataContractJsonSerializer(typeof(TabVisualState));
						using var memoryStream = new MemoryStream();
						var streamWriter = new StreamWriter(memoryStream);
						streamWriter.Write(stringValue);

						streamWriter.Flush();
						memoryStream.Position = 0;
						return (TabVisualState)serializer.ReadObject(memoryStream);
					}
				}
			}
			catch (System.Exception e)
			{
				// Read and parse errors are traced, and the default below is returned instead of
				// the error propagating.
				Trace.WriteLine(e);
			}


			// A missing settings service, an empty value or a failed read all fall back to the
			// Design view with the Layers group.
			return new TabVisualState(ConstraintsViewType.Design, Abstractions.DataModel.ScopeGroupType.Layers);
		}

		/// <summary>
		/// Записать состояние последней открытой вкладки.
		/// </summary>
		/// <param name="value">Значение вкладки.</param>
		private void SetLastOpenTabState(TabVisualState value)
		{
			var serializer = new DataContractJsonSerializer(typeof(TabVisualState));
			using var memoryStream = new MemoryStream();
			serializer.WriteObject(memoryStream, value);

			// Rewinds after WriteObject so that StreamReader reads the whole JSON text from the
			// beginning.
			memoryStream.Position = 0;
			string stringValue = new StreamReader(memoryStream).ReadToEnd();
			this.settingsService.WriteSection(SettingsKey, LastOpenTabKey, stringValue);
		}
	}
}
