/*
 * Writes callstacks in the native binary format. PrepareData from the base class turns the list
 * into module, frame, stack and sample tables, the To...Dto helpers copy each table into protobuf
 * DTOs, and the whole FileDTO is written as one length-delimited message. Frames reference modules
 * and stacks reference frames by the ids assigned during preparation, stacks chain through
 * CallerId, and each sample points at its leaf stack entry, which MelnotroCallstackImporter
 * follows to rebuild each callstack.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Performance.Common;
using Melnotro.Performance.ExportImport.Protobuf;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Melnotro native callstack exporter
	/// </summary>
	public sealed class MelnotroCallstackExporter : CallstackStreamExporter
	{
		/// <summary>
		/// Written into the header; the importer reads module PDB data as a list for version 3 and
		/// later, and as single fields on the module below that.
		/// </summary>
		private const int CurrentVersion = 3;

		private static void ToParametersDto(IParameters parametersSrc, ParametersDTO parametersDst)
		{
			// Clears the destination first, then writes one typed entry per key; values of any
			// other type are stored through AsString.
			parametersDst.Dictionary.Clear();
			for (int i = 0; i < parametersSrc.Count; i++)
			{
				string key = parametersSrc.GetKey(i);
				IParameterValue value = parametersSrc.GetValue(i);

				ParameterValueType valueType = value.ValueType;

				var valueDto = new ParameterValueDTO();
				valueDto.ValueType = valueType.ToParameterValueTypeDTO();

				switch (valueType)
				{
					case ParameterValueType.String:
						valueDto.StringValue = value.AsString();
						break;
					case ParameterValueType.Double:
						valueDto.DoubleValue = value.AsDouble();
						break;
					case ParameterValueType.Integer:
						valueDto.IntegerValue = value.AsInteger();
						break;
					default:
						valueDto.StringValue = value.AsString();
						break;
				}

				parametersDst.Dictionary.Add(key, valueDto);
			}
		}

		private static void ToModulesDto(IEnumerable<ModuleInfo> modulesSrc, ModulesDTO modulesDst)
		{
			foreach (ModuleInfo moduleInfo in modulesSrc)
			{
				var moduleDto = new ModuleDTO
				{
					Id = moduleInfo.Id,
					BaseAddr = moduleInfo.ModuleBase,
					Size = moduleInfo.Size,
					LoadPath = moduleInfo.LoadPath ?? string.Empty,
				};

				foreach (PdbInfo pdbInfo in moduleInfo.Pdb)
				{
					PdbInfo pdbInfoSrc = pdbInfo;

					// The GUID is written in the hyphenated "D" form, which Guid.TryParse in the
					// importer reads back.
					var pdbDto = new PdbDTO
					{
						PdbName = pdbInfoSrc.PdbPath ?? string.Empty,
						PdbGuid = pdbInfoSrc.PdbGuid.ToString("D"),
						PdbAge = pdbInfoSrc.PdbAge
					};

					moduleDto.Pdb.Add(pdbDto);
				}

				modulesDst.Items.Add(moduleDto);
			}
		}

		private static void ToFramesDto(IEnumerable<StackFrameInfo> framesSrc, FramesDTO framesDst)
		{
			foreach (StackFrameInfo frame in framesSrc)
			{
				var frameDto = new FrameDTO
				{
					Id = frame.Id,
					ModuleId = frame.ModuleId,
					CodeAddr = frame.InstructionPointer,
					IsManaged = frame.IsManaged,
					Name = frame.Name ?? string.Empty,
					MethodToken = frame.MethodToken,
					IlOffset = frame.ILOffset,
				};

				framesDst.Items.Add(frameDto);
			}
		}

		private static void ToStacksDto(IEnumerable<StackInfo> stacksSrc, StacksDTO stacksDst)
		{
			foreach (StackInfo stack in stacksSrc)
			{
				var stackDto = new StackDTO
				{
					Id = stack.Id,
					CallerId = stack.CallerId,
					FrameId = stack.FrameId,
				};

				stacksDst.Items.Add(stackDto);
			}
		}

		private static void ToSamplesDto(IEnumerable<SampleInfo> samplesSrc, SamplesDTO samplesDst)
		{
			foreach (SampleInfo sample in samplesSrc)
			{
				var sampleDto = new SampleDTO
				{
					Id = sample.Id,
					StackId = sample.StackId,
					SourceThreadId = sample.SourceThreadId,
					Timestamp = sample.Timestamp
				};

				// A null or empty parameter set leaves Parameters unset on the sample, and the
				// importer then skips parameters for that callstack.
				if (sample.Parameters?.Count > 0)
				{
					sampleDto.Parameters = new ParametersDTO();
					ToParametersDto(sample.Parameters, sampleDto.Parameters);
				}

				samplesDst.Items.Add(sampleDto);
			}
		}

		public override void ExportToStream(Stream stream, ICallstackList callstacks, IParameters parameters)
		{
			// With no callstacks nothing at all is written, not even a header, so ExportToBytes
			// returns an empty array.
			if (callstacks.Count == 0)
				return;

			PrepareData(callstacks, out Dictionary<long, ModuleInfo> modules,
				out Dictionary<long, StackFrameInfo> frames,
				out List<StackInfo> stacks,
				out List<SampleInfo> samples);

			// create DTO
			var fileDto = new FileDTO
			{
				Header = new FileHeaderDTO(),
				Parameters = new ParametersDTO(),
				Modules = new ModulesDTO(),
				Frames = new FramesDTO(),
				Stacks = new StacksDTO(),
				Samples = new SamplesDTO(),
			};

			// save header
			fileDto.Header.Signature = Consts.MelnotroCallstackFileSignature;
			fileDto.Header.Version = CurrentVersion;

			// save parameters
			if (parameters != null)
				ToParametersDto(parameters, fileDto.Parameters);

			// save modules
			ToModulesDto(modules.Values, fileDto.Modules);

			// save stack frames
			ToFramesDto(frames.Values, fileDto.Frames);

			// save stacks
			ToStacksDto(stacks, fileDto.Stacks);

			// save samples
			ToSamplesDto(samples, fileDto.Samples);

			// WriteDelimitedTo puts a length prefix before the message, matching
			// ParseDelimitedFrom on import.
			fileDto.WriteDelimitedTo(stream);
		}
	}
}
