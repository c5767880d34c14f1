/*
 * Rebuilds callstacks from the length-delimited protobuf message written by
 * MelnotroCallstackExporter. After the signature check, the tables are read in dependency order:
 * modules keyed by id, frames linked to those modules, stack entries keyed by id, and finally
 * samples, each of which walks its stack chain to collect frames. Bad entries are passed over
 * rather than rejected: a duplicate id keeps the first entry, and unresolved references drop or
 * cut short the affected part instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Performance.ExportImport.Protobuf;
using Melnotro.Performance.StackWalk;
using ModuleInfo = Melnotro.Performance.StackWalk.ModuleInfo;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Melnotro native callstack importer
	/// </summary>
	public sealed class MelnotroCallstackImporter : CallstackStreamImporter
	{
		/// <summary>
		/// Keeps only the links needed for the walk; the entry's own id is the dictionary key.
		/// </summary>
		private struct StackInfo
		{
			public int CallerId;
			public int FrameId;
		}

		private static void FromParametersDTO(ParametersDTO parametersSrc, IParameters parametersDst)
		{
			// Clears the destination, then copies each entry by its type tag; entries with any
			// other tag are skipped.
			parametersDst.Clear();

			foreach (KeyValuePair<string, ParameterValueDTO> parameter in parametersSrc.Dictionary)
			{
				switch (parameter.Value.ValueType)
				{
					case ParameterValueDTO.Types.ParameterValueType.TypeString:
						parametersDst.SetStringValue(parameter.Key, parameter.Value.StringValue);
						break;
					case ParameterValueDTO.Types.ParameterValueType.TypeDouble:
						parametersDst.SetDoubleValue(parameter.Key, parameter.Value.DoubleValue);
						break;
					case ParameterValueDTO.Types.ParameterValueType.TypeInteger:
						parametersDst.SetIntegerValue(parameter.Key, parameter.Value.IntegerValue);
						break;
				}
			}
		}

		public override void ImportFromStream(Stream stream, out ICallstackList callstacks, out IParameters parameters)
		{
			var fileDto = FileDTO.Parser.ParseDelimitedFrom(stream);

			CheckSignature(fileDto);

			// import parameters
			parameters = ImportFromParameters(fileDto);

			// import modules
			Dictionary<int, IModuleInfo> modules = fileDto.Header.Version < 3 ? ImportFromModules(fileDto) : ImportFromModulesV3(fileDto);

			// import stack frames
			Dictionary<int, ICallstackFrame> frames = ImportFromFrames(fileDto, modules);

			// import stacks
			Dictionary<int, StackInfo> stacks = ImportFromStacks(fileDto);

			// import samples
			callstacks = ImportFromSamples(fileDto, stacks, frames);
		}

		private void CheckSignature(FileDTO fileDTO)
		{
			if (fileDTO.Header.Signature != Consts.MelnotroCallstackFileSignature)
				throw new InvalidDataException($"Invalid file signature");
		}

		private IParameters ImportFromParameters(FileDTO fileDTO)
		{
			var parameters = new Parameters();
			if (fileDTO.Parameters != null)
			{
				FromParametersDTO(fileDTO.Parameters, parameters);
			}

			// Always returns an object, which is empty when the file has no parameters.
			return parameters;
		}

		private Dictionary<int, IModuleInfo> ImportFromModules(FileDTO fileDTO)
		{
			var modules = new Dictionary<int, IModuleInfo>();

			// import modules
			foreach (var moduleDto in fileDTO.Modules.Items)
			{
				var module = new ModuleInfo(moduleDto.BaseAddr, moduleDto.Size, moduleDto.LoadPath);

				// A GUID that does not parse, or equals Guid.Empty, adds no PDB entry.
				if (Guid.TryParse(moduleDto.PdbGuid, out Guid pdbGuid) && pdbGuid != Guid.Empty)
				{
					var pdbInfo = new PdbInfo(pdbGuid, moduleDto.PdbAge, moduleDto.PdbName);
					module.PdbInfo.Add(pdbInfo);
				}

				if (!modules.ContainsKey(moduleDto.Id))
				{
					modules.Add(moduleDto.Id, module);
				}
			}

			return modules;
		}
		private Dictionary<int, IModuleInfo> ImportFromModulesV3(FileDTO fileDTO)
		{
			var modules = new Dictionary<int, IModuleInfo>();

			// import modules
			foreach (var moduleDto in fileDTO.Modules.Items)
			{
				var module = new ModuleInfo(moduleDto.BaseAddr, moduleDto.Size, moduleDto.LoadPath);

				foreach (PdbDTO pdbDto in moduleDto.Pdb)
				{
					if (Guid.TryParse(pdbDto.PdbGuid, out Guid pdbGuid) && pdbGuid != Guid.Empty)
					{
						var pdbInfo = new PdbInfo(pdbGuid, pdbDto.PdbAge, pdbDto.PdbName);
						module.PdbInfo.Add(pdbInfo);
					}
				}

				if (!modules.ContainsKey(moduleDto.Id))
				{
					modules.Add(moduleDto.Id, module);
				}
			}

			return modules;
		}

		private Dictionary<int, ICallstackFrame> ImportFromFrames(FileDTO fileDTO, Dictionary<int, IModuleInfo> modules)
		{
			var frames = new Dictionary<int, ICallstackFrame>();
			foreach (var frameDto in fileDTO.Frames.Items)
			{
				ICallstackFrame frame = new CallstackFrame(frameDto.CodeAddr, frameDto.IsManaged);
				frame.Name = frameDto.Name;
				frame.MethodToken = frameDto.MethodToken;
				frame.ILOffset = frameDto.IlOffset;

				// A negative ModuleId means no module; a frame whose module id is not in the table
				// is dropped entirely, so stacks that refer to it stop there.
				if (frameDto.ModuleId >= 0)
				{
					if (!modules.TryGetValue(frameDto.ModuleId, out IModuleInfo module))
						continue;

					frame.ModuleInfo = module;
				}

				if (!frames.ContainsKey(frameDto.Id))
				{
					frames.Add(frameDto.Id, frame);
				}
			}

			return frames;
		}

		private Dictionary<int, StackInfo> ImportFromStacks(FileDTO fileDTO)
		{
			var stacks = new Dictionary<int, StackInfo>();
			foreach (var stackDto in fileDTO.Stacks.Items)
			{
				var stack = new StackInfo
				{
					CallerId = stackDto.CallerId,
					FrameId = stackDto.FrameId
				};

				if (!stacks.ContainsKey(stackDto.Id))
				{
					stacks.Add(stackDto.Id, stack);
				}
			}

			return stacks;
		}

		private ICallstackList ImportFromSamples(FileDTO fileDTO, Dictionary<int, StackInfo> stacks, Dictionary<int, ICallstackFrame> frames)
		{
			var callstacks = new CallstackList();
			foreach (var sample in fileDTO.Samples.Items)
			{
				ICallstack callstack = new Callstack(sample.SourceThreadId, sample.Timestamp);
				callstacks.AddCallstack(callstack);

				// Collects the distinct modules used by the walked frames, so each one is added to
				// the callstack's module list only once.
				var modules = new HashSet<IModuleInfo>();
				var visitedStacks = new HashSet<int>();

				int stackId = sample.StackId;
				// Walks from the sample's leaf entry up through CallerId until a negative id, so
				// frames are added leaf first. For entries 10 (root, caller -1), 11 (caller 10)
				// and 12 (caller 11), a sample at 12 yields the frames of 12, 11 and 10.
				while (stackId >= 0)
				{
					// Stops on a cycle in the CallerId chain, and the next two checks stop on a
					// missing entry or frame, leaving the callstack cut short at that point.
					if (!visitedStacks.Add(stackId))
						break;

					if (!stacks.TryGetValue(stackId, out StackInfo stack))
						break;

					if (!frames.TryGetValue(stack.FrameId, out ICallstackFrame frame))
						break;

					callstack.Frames.Add(frame);
					if (frame.ModuleInfo != null) modules.Add(frame.ModuleInfo);

					stackId = stack.CallerId;
				}

				// add unique modules
				foreach (var module in modules)
				{
					callstack.Modules.Add(module);
				}

				// set parameters
				if (sample.Parameters?.Dictionary.Count > 0)
				{
					// Sample parameters are copied only when present and non-empty.
					FromParametersDTO(sample.Parameters, callstack.Parameters);
				}
			}

			return callstacks;
		}
	}
}
