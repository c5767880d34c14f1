/*
 * Defines a serializable project configuration tree: settings, documents, their results, and each
 * result's charts. Each Copy method builds new lists of copied children. XmlConfigDocument loads
 * and saves that tree through XmlConfigLoader, which turns any exception into null or false. When
 * loading fails, the document falls back to a new config stamped with the current version. The
 * helper extensions read and write the version and data source held in Settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml
{
	[Serializable]
	public class ProjectConfig
	{
		/// <summary>
		/// GetVersion reports DefaultVersion when Settings.Version is empty. UpdateVersion stamps
		/// CurrentVersion.
		/// </summary>
		public const string DefaultVersion = "1.0";
		public const string CurrentVersion = "1.1";

		/// <summary>
		/// XmlSerializer needs this parameterless constructor, and it leaves Version empty. A file
		/// without a version therefore reads as DefaultVersion.
		/// </summary>
		public ProjectConfig()
			: this(false)
		{
		}

		public Settings Settings { get; set; } = new Settings();
		public string Config { get; set; } = string.Empty;
		public List<DocumentConfig> Documents { get; set; } = new List<DocumentConfig>();
		public List<ResultConfig> Results { get; set; } = new List<ResultConfig>();

		/// <summary>
		/// Property initializers run before this body, so Settings already exists when
		/// UpdateVersion writes to it.
		/// </summary>
		public ProjectConfig(bool useLastVersion)
		{
			if (useLastVersion)
			{
				this.UpdateVersion();
			}
		}

		/// <summary>
		/// Lists are rebuilt with copied elements, while string properties are assigned directly.
		/// </summary>
		public ProjectConfig Copy()
		{
			return new ProjectConfig
			{
				Settings = Settings.Copy(),
				Config = Config,
				Documents = Documents.ConvertAll(x => x.Copy()),
				Results = Results.ConvertAll(x => x.Copy()),
			};
		}
	}

	[Serializable]
	public class DocumentConfig
	{
		public DocumentConfig Copy()
		{
			return new DocumentConfig
			{
				Name = Name,
				Id = Id,
				Config = Config,
				Results = Results.ConvertAll(x => x.Copy()),
			};
		}

		public string Name { get; set; } = string.Empty;
		public string Id { get; set; } = string.Empty;
		public string Config { get; set; } = string.Empty;
		public List<ResultConfig> Results { get; set; } = new List<ResultConfig>();
	}

	[Serializable]
	public class ResultConfig
	{
		public string Name { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public string Type { get; set; } = string.Empty;
		public string Date { get; set; } = string.Empty;
		public bool IsLocked { get; set; } = false;
		public string Config { get; set; } = string.Empty;
		public List<ChartConfig> Charts { get; set; } = new List<ChartConfig>();

		public ResultConfig Copy()
		{
			return new ResultConfig
			{
				Name = Name,
				Description = Description,
				Type = Type,
				Date = Date,
				IsLocked = IsLocked,
				Config = Config,
				Charts = Charts.ConvertAll(x => x.Copy()),
			};
		}
	}

	[Serializable]
	public class ChartConfig
	{
		public string Name { get; set; } = string.Empty;
		public string Id { get; set; } = string.Empty;

		public ChartConfig Copy()
		{
			return new ChartConfig
			{
				Name = Name,
				Id = Id,
			};
		}
	}

	public class XmlConfigDocument : ServerDocument
	{
		private ProjectConfig config;

		public XmlConfigDocument(IServerModule argServerModule, string argKind, string argFileName)
			: base(argServerModule, argKind, argFileName)
		{
		}

		public ProjectConfig Config { get => config; set => config = value; }

		protected override bool FileLoad()
		{
			// A missing or unreadable file gives null, which is replaced by a fresh config at
			// CurrentVersion. The method returns true in both cases.
			config = XmlConfigLoader.Load(GetFileName()) ?? new ProjectConfig(true);
			return true;
		}

		protected override bool FileSave(string argKind)
		{
			return XmlConfigLoader.Save(GetFileName(), config);
		}
	}

	public static class XmlConfigLoader
	{
		public static ProjectConfig Load(string filename)
		{
			try
			{
				using FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ProjectConfig));
				return (ProjectConfig)serializer.Deserialize(stream);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static bool Save(string filename, ProjectConfig config)
		{
			try
			{
				using FileStream stream = new FileStream(filename, FileMode.Create);
				System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ProjectConfig));
				serializer.Serialize(stream, config);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public static class ProjectConfigSettingsHelper
	{
		public static DataSource GetDataSource(this ProjectConfig projectConfig)
		{
			// A null config, an empty Affect, or any value other than "Document" (compared
			// ignoring case) maps to DataSource.Project.
			string affect = projectConfig?.Settings.Affect;
			return string.Equals(affect, "Document", StringComparison.OrdinalIgnoreCase)
				? DataSource.Document
				: DataSource.Project;
		}

		public static void SetDataSource(this ProjectConfig projectConfig, DataSource dataSource)
		{
			if (projectConfig != null)
			{
				projectConfig.Settings.Affect = dataSource == DataSource.Document ? "Document" : "Project";
			}
		}

		public static string GetVersion(this ProjectConfig projectConfig)
		{
			// An empty or missing version, including a null config, yields DefaultVersion.
			return string.IsNullOrEmpty(projectConfig?.Settings.Version) ? ProjectConfig.DefaultVersion : projectConfig.Settings.Version;
		}

		public static void UpdateVersion(this ProjectConfig projectConfig)
		{
			if (projectConfig != null)
			{
				projectConfig.Settings.Version = ProjectConfig.CurrentVersion;
			}
		}
	}

	[Serializable]
	public class Settings
	{
		public string Version { get; set; } = string.Empty;
		public string Affect { get; set; } = string.Empty;

		public Settings Copy()
		{
			return new Settings
			{
				Version = Version,
				Affect = Affect,
			};
		}
	}
}
