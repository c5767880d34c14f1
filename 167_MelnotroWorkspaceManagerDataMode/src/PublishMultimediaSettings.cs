/*
 * Holds video-export options (frame size, frame rate, container format, and per-encoder codec,
 * pixel format and quality for the AVI, FFmpeg and WMV paths) on top of the shared publish
 * settings. Values start from constructor defaults and are then replaced from a numbered INI
 * section, a parameter string or a clone source, each step first delegating to the base class. The
 * media format's display text, ending in a parenthesised wildcard list, is the source of the
 * output file extension, and MultiFile decides whether the base output path keeps its own
 * extension or takes that one.
 */
using System;
using System.Globalization;
using DXP;
using DelphiObjects_Interfaces;
using WS_BasicDeclarations;
using WS_Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
	class PublishMultimediaSettings : PublishSettings
	{
		#region Attributes
		public bool FixedDimensions { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool MultiFile { get; set; }
		public string MediaFormat { get; set; }
		public double FramesPerSecond { get; set; }
		public int FramesPerSecondDenom { get; set; }
		public rt_basic.TPixelFormat AviPixelFormat { get; set; }
		public string AviCompression { get; set; }
        public int AviQuality { get; set; }
		public FFmpegDeclarations.TAVCodecID FFmpegVideoCodecId { get; set; }
		public FFmpegDeclarations.TAVPixelFormat FFmpegPixelFormat { get; set; }
		public int FFmpegQuality { get; set; }
		public string WmvVideoCodecName { get; set; }
		public int WmvQuality { get; set; }

		private const short CDefaultMediaWidth = 352;
		private const short CDefaultMediaHeight = 288;
		/// <summary>
		/// Its parenthesised list drives the extension: FileExtensionForMediaFormat turns this text
		/// into ".wmv".
		/// </summary>
		private const string CDefaultMediaFormat = "Windows Media file (*.wmv,*.wma,*.asf)";
		#endregion

		public PublishMultimediaSettings(Connective project, Connective aOwnerOutputMedium) : base(project, aOwnerOutputMedium)
		{
			// A new settings object targets WMV at 352x288 and 25/1 frames per second, written as
			// one file.
			PublishMethod = TPublishMethod.pmWMV;
			MediaFormat = CDefaultMediaFormat;
			FixedDimensions = true;
			Width = CDefaultMediaWidth;
			Height = CDefaultMediaHeight;
			MultiFile = false;
			FramesPerSecond = 25;
			FramesPerSecondDenom = 1;
			AviPixelFormat = rt_basic.TPixelFormat.pfUYVY;
			AviCompression = "MP42 MS-MPEG4 V2";
			AviQuality = 100;
            FFmpegVideoCodecId = FFmpegDeclarations.TAVCodecID.AV_CODEC_ID_MPEG4;
            FFmpegPixelFormat = FFmpegDeclarations.TAVPixelFormat.AV_PIX_FMT_YUV420P;
            FFmpegQuality = 80;
            WmvVideoCodecName = "Windows Media Video V7";
            WmvQuality = 80;
		}

		protected override IAdapter DoCreateAdapter()
		{
			return new PublishMultimediaSettingsAdapter(this);
		}

		protected override bool GetState_ReleaseManaged()
		{
			return fReleaseManaged;
		}

		public override string GetOutputPath(string aConfigurationName, string aFileNamePrefix, string aTimeStamp, Connective aOutputConfiguration, object aOutputGroup)
		{
			// With MultiFile off the single output file takes the media format's extension, so
			// with the default format "Out\Job.xyz" becomes "Out\Job.wmv"; with MultiFile on the
			// base path is returned unchanged.
			string result = base.GetOutputPath(aConfigurationName, aFileNamePrefix, aTimeStamp, aOutputConfiguration, aOutputGroup);

			if (!SeparateFileForEachOutput())
			{
				result = System.IO.Path.ChangeExtension(result, OutputFileExtension());
			}

			return result;
		}

		public override OutputMediumSettings Clone(OutputMediumSettings aClone)
		{
			// The cast holds only if the base clone returns a PublishMultimediaSettings; every
			// field this class adds is then copied onto it.
			PublishMultimediaSettings result = (PublishMultimediaSettings)base.Clone(aClone);
			result.MediaFormat = MediaFormat;
			result.FixedDimensions = FixedDimensions;
			result.Width = Width;
			result.Height = Height;
			result.MultiFile = MultiFile;
			result.FramesPerSecond = FramesPerSecond;
			result.FramesPerSecondDenom = FramesPerSecondDenom;
			result.AviPixelFormat = AviPixelFormat;
			result.AviCompression = AviCompression;
			result.AviQuality = AviQuality;
			result.FFmpegVideoCodecId = FFmpegVideoCodecId;
			result.FFmpegPixelFormat = FFmpegPixelFormat;
			result.FFmpegQuality = FFmpegQuality;
			result.WmvVideoCodecName = WmvVideoCodecName;
			result.WmvQuality = WmvQuality;
			return result;
		}

		public override void Export_ToFile(int index, IOptionsWriter aIniFile)
		{
			base.Export_ToFile(index, aIniFile);
			// Every key carries the index as a suffix, so settings number 2 write Width2, Height2
			// and so on in the shared publish section; Import_FromFile reads the same names.
			string indexString = index.ToString();
			aIniFile.WriteString(CPublishSection, "MediaFormat" + indexString, MediaFormat);
			aIniFile.WriteBoolean(CPublishSection, "FixedDimensions" + indexString, FixedDimensions);
			aIniFile.WriteInteger(CPublishSection, "Width" + indexString, Width);
			aIniFile.WriteInteger(CPublishSection, "Height" + indexString, Height);
			aIniFile.WriteBoolean(CPublishSection, "MultiFile" + indexString, MultiFile);
			aIniFile.WriteDouble(CPublishSection, "FramesPerSecond" + indexString, FramesPerSecond);
			aIniFile.WriteInteger(CPublishSection, "FramesPerSecondDenom" + indexString, FramesPerSecondDenom);
			// Enum values are stored as their integers and read back with the matching casts.
			aIniFile.WriteInteger(CPublishSection, "AviPixelFormat" + indexString, (int)AviPixelFormat);
			aIniFile.WriteString(CPublishSection, "AviCompression" + indexString, AviCompression);
			aIniFile.WriteInteger(CPublishSection, "AviQuality" + indexString, AviQuality);
            aIniFile.WriteInteger(CPublishSection, "FFmpegVideoCodecId" + indexString, (int)FFmpegVideoCodecId);
            aIniFile.WriteInteger(CPublishSection, "FFmpegPixelFormat" + indexString, (int)FFmpegPixelFormat);
            aIniFile.WriteInteger(CPublishSection, "FFmpegQuality" + indexString, FFmpegQuality);
            aIniFile.WriteString(CPublishSection, "WmvVideoCodecName" + indexString, WmvVideoCodecName);
            aIniFile.WriteInteger(CPublishSection, "WmvQuality" + indexString, WmvQuality);
        }

		public override void GetState_FromParameters(ref string parameters)
		{
			base.GetState_FromParameters(ref parameters);

			// A parameter that is absent leaves the current value alone; one that is present but
			// does not parse sets the fallback in its else branch, which is 0 for sizes, frame
			// rate and qualities, 1 for the denominator, and a fixed enum value otherwise.
			ParameterList parameterList = new ParameterList(parameters);
			string valueStr = null;

			if (parameterList.GetParameterAsString("MediaFormat", ref valueStr))
			{
				MediaFormat = valueStr;
			}
			if (parameterList.GetParameterAsString("FixedDimensions", ref valueStr))
			{
				// Only the text True, compared with SameText, turns the flag on; any other value,
				// such as 1 or yes, turns it off.
				FixedDimensions = StringUtils.SameText(valueStr, "True");
			}
			if (parameterList.GetParameterAsString("Width", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					Width = (int)value;
				} else
				{
					Width = 0;
				}
			}
			if (parameterList.GetParameterAsString("Height", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					Height = (int)value;
				} else
				{
					Height = 0;
				}
			}
			if (parameterList.GetParameterAsString("MultiFile", ref valueStr))
			{
				MultiFile = StringUtils.SameText(valueStr, "True");
			}
			if (parameterList.GetParameterAsString("FramesPerSecond", ref valueStr))
			{
				// Parsed with the invariant culture and thousands separators allowed, so "29.97"
				// gives 29.97 and "1,000" gives 1000 whatever the machine's locale.
				if (double.TryParse(valueStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double value))
				{
					FramesPerSecond = (double)value;
				} else
				{
					FramesPerSecond = 0;
				}
			}
			if (parameterList.GetParameterAsString("FramesPerSecondDenom", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					FramesPerSecondDenom = (int)value;
				} else
				{
					FramesPerSecondDenom = 1;
				}
			}
			if (parameterList.GetParameterAsString("AviPixelFormat", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					// The integer is cut to a byte before the cast, so 300 becomes 44 (300 - 256).
					AviPixelFormat = (rt_basic.TPixelFormat)(byte)value;
				} else
				{
					AviPixelFormat = rt_basic.TPixelFormat.pfRGB32;
				}
			}
			if (parameterList.GetParameterAsString("AviCompression", ref valueStr))
			{
				AviCompression = valueStr;
			}
			if (parameterList.GetParameterAsString("AviQuality", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					AviQuality = value;
				} else
				{
					AviQuality = 0;
				}
			}
			if (parameterList.GetParameterAsString("FFmpegVideoCodecId", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					FFmpegVideoCodecId = (FFmpegDeclarations.TAVCodecID)value;
				} else
				{
					FFmpegVideoCodecId = FFmpegDeclarations.TAVCodecID.AV_CODEC_ID_NONE;
				}
			}
			if (parameterList.GetParameterAsString("FFmpegPixelFormat", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					FFmpegPixelFormat = (FFmpegDeclarations.TAVPixelFormat)value;
				} else
				{
					FFmpegPixelFormat = FFmpegDeclarations.TAVPixelFormat.AV_PIX_FMT_YUV420P;
				}
			}
			if (parameterList.GetParameterAsString("FFmpegQuality", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					FFmpegQuality = value;
				} else
				{
					FFmpegQuality = 0;
				}
			}
			if (parameterList.GetParameterAsString("WmvVideoCodecName", ref valueStr))
			{
				WmvVideoCodecName = valueStr;
			}
			if (parameterList.GetParameterAsString("WmvQuality", ref valueStr))
			{
				if (int.TryParse(valueStr, out int value))
				{
					WmvQuality = value;
				} else
				{
					WmvQuality = 0;
				}
			}
		}

		public override void Import_FromFile(int index, IOptionsReader aIniFile)
		{
			base.Import_FromFile(index, aIniFile);
			string indexString = index.ToString();
			// Each read uses the value already held as its default, so a key missing from the file
			// keeps the constructor or earlier value; the string reads pass through Unnull before
			// assignment.
			MediaFormat = aIniFile.ReadString(CPublishSection, "MediaFormat" + indexString, MediaFormat).Unnull();
			FixedDimensions = aIniFile.ReadBoolean(CPublishSection, "FixedDimensions" + indexString, FixedDimensions);
			Width = aIniFile.ReadInteger(CPublishSection, "Width" + indexString, Width);
			Height = aIniFile.ReadInteger(CPublishSection, "Height" + indexString, Height);
			MultiFile = aIniFile.ReadBoolean(CPublishSection, "MultiFile" + indexString, MultiFile);
			FramesPerSecond = aIniFile.ReadDouble(CPublishSection, "FramesPerSecond" + indexString, FramesPerSecond);
			FramesPerSecondDenom = aIniFile.ReadInteger(CPublishSection, "FramesPerSecondDenom" + indexString, FramesPerSecondDenom);
			AviPixelFormat = (rt_basic.TPixelFormat)aIniFile.ReadInteger(CPublishSection, "AviPixelFormat" + indexString, (int)AviPixelFormat);
			AviCompression = aIniFile.ReadString(CPublishSection, "AviCompression" + indexString, AviCompression).Unnull();
			AviQuality = aIniFile.ReadInteger(CPublishSection, "AviQuality" + indexString, AviQuality);
            FFmpegVideoCodecId = (FFmpegDeclarations.TAVCodecID)aIniFile.ReadInteger(CPublishSection, "FFmpegVideoCodecId" + indexString, (int)FFmpegVideoCodecId);
            FFmpegPixelFormat = (FFmpegDeclarations.TAVPixelFormat)aIniFile.ReadInteger(CPublishSection, "FFmpegPixelFormat" + indexString, (int)FFmpegPixelFormat);
            FFmpegQuality = aIniFile.ReadInteger(CPublishSection, "FFmpegQuality" + indexString, FFmpegQuality);
            WmvVideoCodecName = aIniFile.ReadString(CPublishSection, "WmvVideoCodecName" + indexString, WmvVideoCodecName).Unnull();
            WmvQuality = aIniFile.ReadInteger(CPublishSection, "WmvQuality" + indexString, WmvQuality);
		}

		public override string OutputFileExtension()
		{
			return FileExtensionForMediaFormat(MediaFormat);
		}

		public override bool SeparateFileForEachOutput()
		{
			return MultiFile;
		}

		/// <summary>
		/// With the default format, the filter "Windows Media file
		/// (*.wmv,*.wma,*.asf)|*.wmv,*.wma,*.asf" is cut after the bar to "*.wmv,*.wma,*.asf", then
		/// at the first semicolon or, if none, the first comma to "*.wmv", and the leading star is
		/// dropped, giving ".wmv". A format with no parenthesised list gives ".*".
		/// </summary>
		public static string FileExtensionForMediaFormat(string mediaFormat)
		{
			string filter = FileFilterForMediaFormat(mediaFormat);
			int p = filter.IndexOf("|");
			if (p >= 0)
			{
				filter = filter.Substring(p + 1, filter.Length - (p + 1));
			}
			p = filter.IndexOf(";");
			if (p < 0)
			{
				p = filter.IndexOf(",");
			}
			if (p >= 0)
			{
				filter = filter.Substring(0, p);
			}
			if (filter.StartsWith("*"))
			{
				filter = filter.Substring(1, filter.Length - 1);
			}

			return filter;
		}

		public static string FileFilterForMediaFormat(string mediaFormat)
		{
			// Takes the last parenthesised group and, only when it starts with "(*", drops its
			// first and last character to form the filter; otherwise the filter is "*.*". The
			// result is the display text, a bar, then the filter.
			int p = mediaFormat.LastIndexOf('(');
			string extension = (p >= 0) ? mediaFormat.Substring(p, mediaFormat.Length - p) : string.Empty;
			string filter;
			if (!string.IsNullOrEmpty(extension) && (extension[1] == '*'))
			{
				filter = extension.Substring(1, extension.Length - 1 - 1);
			} else
			{
				filter = "*.*";
			}
			return mediaFormat + "|" + filter;
		}
	}
}
