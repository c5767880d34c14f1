using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Performance.Common;

namespace Melnotro.Performance.ExportImport
{
	/// <summary>
	/// Base class for exporting callstacks to Melnotro internal format.
	/// Melnotro internal format is common name for all internal representations of callstacks.
	/// At many point exporter has options to skip empty frames.
	/// </summary>
	public abstract class CallstackExporter : ICallstackExporter
	{
		/// <summary>
		/// When true, frames with no name are left out of the frame table.
		/// </summary>
		protected readonly bool SkipEmptyFrames;

		protected CallstackExporter(bool skipEmptyFrames)
		{
			SkipEmptyFrames = skipEmptyFrames;
		}

		/// <summary>
		/// Exports callstacks to binary stream
		/// </summary>
		/// <param name="stream">Stream</param>
		/// <param name="callstacks">Callstacks</param>
		/// <param name="parameters">Callstack parameters</param>
		public abstract void ExportToStream(Stream stream, ICallstackList callstacks, IParameters parameters);

		/// <summary>
		/// Exports callstacks to text representation
		/// </summary>
		/// <param name="callstacks">Callstacks</param>
		/// <param name="parameters">Callstack parameters</param>
		/// <returns>Text representation of callstacks</returns>
		public abstract string ExportToText(ICallstackList callstacks, IParameters parameters);

		/// <summary>
		/// Orders callstacks by timestamp so frame and stack ids are given in time order. List.Sort
		/// is not stable, so ties can come out in any order.
		/// </summary>
		protected static List<ICallstack> GetSortedCallstacks(ICallstackList callstacks)
		{
			var sortedCallstacks = new List<ICallstack>();
			for (int i = 0; i < callstacks.Count; i++)
			{
				sortedCallstacks.Add(callstacks[i]);
			}

			sortedCallstacks.Sort((s1, s2) => s1.TimeStamp.CompareTo(s2.TimeStamp));

			return sortedCallstacks;
		}

		#region Callstack restructure time

		protected struct ModuleInfo
		{
			public int Id;
			public long ModuleBase;
			public long Size;
			public string LoadPath;
			public List<PdbInfo> Pdb;

			public ModuleInfo(int id, long moduleBase, long size, string loadPath)
			{
				Id = id;
				ModuleBase = moduleBase;
				Size = size;
				LoadPath = loadPath;
				Pdb = new List<PdbInfo>();
			}
		}

		protected struct PdbInfo
		{
			public Guid PdbGuid;
			public int PdbAge;
			public string PdbPath;

			public PdbInfo(Guid pdbGuid, int pdbAge, string pdbPath)
			{
				PdbGuid = pdbGuid;
				PdbAge = pdbAge;
				PdbPath = pdbPath;
			}
		}

		protected struct SampleInfo
		{
			public int Id;
			public int StackId;
			public int SourceThreadId;
			public long Timestamp;
			public IParameters Parameters;
		}

		protected struct StackInfo
		{
			public int Id;
			public int CallerId;
			public int FrameId;
		}

		/// <summary>
		/// Modules are deduplicated by base address, not by path. Ids are handed out 0, 1, 2, ...
		/// in the order they are first seen.
		/// </summary>
		protected static Dictionary<long, ModuleInfo> GetCallstackModules(ICallstackList callstacks)
		{
			var modules = new Dictionary<long, ModuleInfo>();

			for (int c = 0; c < callstacks.Count; c++)
			{
				ICallstack callstack = callstacks[c];
				for (int f = 0; f < callstack.Frames.Count; f++)
				{
					IModuleInfo module = callstack.Frames[f].ModuleInfo;

					if (module != null)
					{
						if (!modules.ContainsKey(module.ModuleBase))
						{
							// Ids follow insertion order, so they stay dense; for example, 3
							// distinct bases get ids 0, 1 and 2.
							var moduleInfo = new ModuleInfo(modules.Count, module.ModuleBase, module.Size, module.LoadPath);
							moduleInfo.Pdb.AddRange(module.PdbInfo.Select(pdbInfo => new PdbInfo(pdbInfo.PdbGuid, pdbInfo.PdbAge, pdbInfo.PdbName)));

							modules.Add(module.ModuleBase, moduleInfo);
						}
					}
				}
			}

			return modules;
		}

		protected struct StackFrameInfo
		{
			public int Id;
			public int ModuleId;
			public long InstructionPointer;
			public bool IsManaged;
			public string Name;
			public uint MethodToken;
			public uint ILOffset;
			public string SourceLocation;

			public bool IsEmpty => String.IsNullOrEmpty(Name);

			public string NameWithSourceLocation
			{
				get
				{
					if (IsEmpty || String.IsNullOrEmpty(SourceLocation))
					{
						return Name;
					}

					return Name + " [" + SourceLocation + "]";
				}
			}
		}

		/// <summary>
		/// Frames are keyed by instruction pointer, so two frames at one address share the first
		/// one's name and module.
		/// </summary>
		private static Dictionary<long, StackFrameInfo> GetCallstackFrames(List<ICallstack> callstacks, Dictionary<long, ModuleInfo> modules, bool skipEmptyFrames)
		{
			var frames = new Dictionary<long, StackFrameInfo>();

			foreach (ICallstack callstack in callstacks)
			{
				for (int f = 0; f < callstack.Frames.Count; f++)
				{
					ICallstackFrame frame = callstack.Frames[f];
					if (!skipEmptyFrames || !frame.IsEmpty)
					{
						if (!frames.ContainsKey(frame.InstructionPointer))
						{
							int moduleId = -1;

							if (frame.ModuleInfo != null)
							{
								if (!modules.TryGetValue(frame.ModuleInfo.ModuleBase, out ModuleInfo module))
								{
									// Every module must already be in the list.
									// GetCallstackModules scans the same frames, which keeps this
									// true.
									throw new Exception("Frame " + frame.Name + " references module which does not exist in module list");
								}

								moduleId = module.Id;
							}

							frames.Add(frame.InstructionPointer, new StackFrameInfo()
							{
								Id = frames.Count,
								ModuleId = moduleId,
								InstructionPointer = frame.InstructionPointer,
								IsManaged = frame.IsManaged,
								Name = frame.Name,
								MethodToken = frame.MethodToken,
								ILOffset = frame.ILOffset,
								SourceLocation = frame.SourceLocation?.ToString(),
							});
						}
					}
				}
			}

			return frames;
		}

		/// <summary>
		/// Stacks are not shared between samples. Each callstack adds one entry per frame, linked
		/// root to leaf; frames missing from the frame table get none.
		/// </summary>
		private static void GetCallstackSamples(List<ICallstack> callstacks, Dictionary<long, StackFrameInfo> frames, out List<StackInfo> stacks, out List<SampleInfo> samples)
		{
			stacks = new List<StackInfo>();
			samples = new List<SampleInfo>();

			// samples and stacks
			foreach (ICallstack callstack in callstacks)
			{
				// Id of the last entry added for this callstack, -1 when none yet
				int lastStackId = -1;

				// iterate in reverse - enumerates from root function downward
				for (int n = callstack.Frames.Count - 1; n >= 0; n--)
				{
					ICallstackFrame frame = callstack.Frames[n];

					// Frames dropped by skipEmptyFrames are not in the frame table and get no entry.
					if (frames.TryGetValue(frame.InstructionPointer, out StackFrameInfo frameInfo))
					{
						int frameId = frameInfo.Id;
						int stackId = stacks.Count;
						// The caller is the last entry added for this callstack. For example, in a
						// 3-frame stack starting at id 10, the ids are 10 (root, caller -1),
						// 11 (caller 10) and 12 (caller 11).
						int callerId = lastStackId;

						stacks.Add(new StackInfo()
						{
							Id = stackId,
							CallerId = callerId,
							FrameId = frameId
						});

						lastStackId = stackId;
					}

					// The sample points at the leaf entry, which is added last.
					if (n == 0 && lastStackId >= 0)
					{
						samples.Add(new SampleInfo()
						{
							Id = samples.Count,
							StackId = lastStackId,
							SourceThreadId = callstack.SourceThreadId,
							Timestamp = callstack.TimeStamp,
							Parameters = callstack.Parameters
						});
					}
				}
			}
		}

		/// <summary>
		/// Prepares callstack data to be exported
		/// </summary>
		/// <param name="source">Source callstacks</param>
		/// <param name="modules">Exporter modules</param>
		/// <param name="frames">Exporter frames</param>
		/// <param name="stacks">Exporter stacks</param>
		/// <param name="samples">Exporter samples</param>
		protected void PrepareData(ICallstackList source,
			out Dictionary<long, ModuleInfo> modules,
			out Dictionary<long, StackFrameInfo> frames,
			out List<StackInfo> stacks,
			out List<SampleInfo> samples)
		{
			// sort callstacks
			List<ICallstack> sortedCallstacks = GetSortedCallstacks(source);

			// parse modules
			modules = GetCallstackModules(source);

			// parse frames
			frames = GetCallstackFrames(sortedCallstacks, modules, SkipEmptyFrames);

			// parse samples and stacks
			GetCallstackSamples(sortedCallstacks, frames, out stacks, out samples);
		}

		#endregion

		#region Exporting to bytes and files

		/// <summary>
		/// Overwrites an existing file and creates any missing directory first.
		/// </summary>
		public void ExportToFile(string fileName, ICallstackList callstacks, IParameters parameters)
		{
			// create directory if it doesn't exist
			string dirName = Path.GetDirectoryName(fileName);
			if (!String.IsNullOrEmpty(dirName) && !Directory.Exists(dirName))
			{
				Directory.CreateDirectory(dirName);
			}

			using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				ExportToStream(fs, callstacks, parameters);
			}
		}

		/// <summary>
		/// Round-trips through a MemoryStream. The cast to int caps the output at 2 GB. An empty
		/// callstack list gives an empty array.
		/// </summary>
		public byte[] ExportToBytes(ICallstackList callstacks, IParameters parameters)
		{
			using (var ms = new MemoryStream())
			using (var br = new BinaryReader(ms))
			{
				ExportToStream(ms, callstacks, parameters);
				ms.Position = 0;

				// Read before disposal closes the stream.
				return br.ReadBytes((int)ms.Length);
			}
		}

		#endregion
	}
}
