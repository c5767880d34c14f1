/*
 * Hands a chart's source wave data and a set of device descriptions to a native analysis routine,
 * which reports messages back through a callback. Each managed array the native side reads through
 * a raw pointer is pinned first: the parameters, the net numbers, the wave-info records, the
 * device records and each wave's data array. Each device record receives pointers to its own
 * slices of the shared parameter and net-number arrays. Every handle that was allocated is freed
 * in a finally block once the native call returns or throws.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using SDFInterfaces;
using rt_basic;

namespace SimView
{
	internal static class SmokeSupport
	{
		/// <summary>
		/// Uses the C calling convention with UTF-16 strings; the two string arrays are marshalled
		/// as arrays of string pointers, so each must line up by index with its matching pointer
		/// array.
		/// </summary>
		[DllImport( "System\\SimDataEngine.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode )]
		static extern private void RunSmokeAnalysis (
			[MarshalAs (UnmanagedType.LPArray)] string[] variable_names,
			IntPtr variables, int variable_count,
			[MarshalAs (UnmanagedType.LPArray)] string[] device_names,
			IntPtr devices, int devices_count,
			double temperature,
			MessengerProcDelegate messengerProc
		);

		public delegate void MessengerProcDelegate (int lineNum, [MarshalAs (UnmanagedType.LPWStr)] string message);

		/// <summary>
		/// Passed to native code as a flat array, so the field order and types must match the
		/// native record. Parameters and NetNumbers are filled in by RunSmokeAnalysis, from each
		/// device's ParameterCount and PinCount.
		/// </summary>
		public struct SmokeDeviceInfo
		{
			public IntPtr Name;
			public SmokeUtils.SmokeDeviceType Type;
			public int ParameterCount;
			public IntPtr Parameters;
			public int PinCount;
			public IntPtr NetNumbers;
		};

		public struct SmokeDeviceParameter
		{
			public double Limit;
			
			public double DeratingPeak;
			public double DeratingAvg;
			public double DeratingRms;
			public double MeasuredPeak;
			public double MeasuredAvg;
			public double MeasuredRms;

			public SmokeUtils.SmokeDeviceParameterType Type;

			public byte ViolatedPeak;
			public byte ViolatedAvg;
			public byte ViolatedRms;
			public byte ValidPeak;
			public byte ValidAvg;
			public byte ValidRms;
		};

		/// <summary>
		/// Data points into a wave's pinned value array, and PointCount is taken from the wave.
		/// </summary>
		struct SmokeWaveInfo
		{
			public IntPtr Name;
			public IntPtr Data;
			public int PointCount;
		};

		/// <summary>
		/// The four fixed handle slots come first, and the per-wave data handles follow them in the
		/// same array.
		/// </summary>
		private enum GCHandleIndex
		{
			Parameters = 0,
			Variables = 1,
			Devices = 2,
			DeviceNetNumbers = 3,
		}

		private static readonly int TotalGCHandles = Enum.GetNames (typeof (GCHandleIndex)).Length;

		public static void RunSmokeAnalysis(IChart source, string[] deviceNames, SmokeDeviceInfo[] devices, SmokeDeviceParameter[] deviceParameters, int[] deviceNetNumbers, double temperature, MessengerProcDelegate messenger)
		{
			int sourceWaveCount = source.GetProperty_SourceWaveCount ();

			SmokeWaveInfo[] variables = new SmokeWaveInfo[sourceWaveCount];
			string[] variableNames = new string[sourceWaveCount];

			// For example, with three source waves this makes seven handles, and the wave data
			// pins occupy slots 4 to 6.
			GCHandle[] handles = new GCHandle[TotalGCHandles + sourceWaveCount];

			for (int i = 0; i < sourceWaveCount; ++i)
			{
				TWave wave = source.GetProperty_SourceWave (i) as TWave;

				// A source wave that is not a TWave leaves its entry at the defaults: a zero data
				// pointer, a zero point count and a null name.
				if (wave != null)
				{
					variables[i].PointCount = wave.PointCount;
					TDataValue[] dataArray = wave.GetDataList ().GetUnderlyingArray ();
					handles[TotalGCHandles + i] = GCHandle.Alloc (dataArray, GCHandleType.Pinned);
					variables[i].Data = handles[TotalGCHandles + i].AddrOfPinnedObject ();
					variableNames[i] = wave.GetProperty_Name ();
				}
			}

			try
			{
				handles[(int) GCHandleIndex.Parameters] = GCHandle.Alloc (deviceParameters, GCHandleType.Pinned);
				handles[(int)GCHandleIndex.DeviceNetNumbers] = GCHandle.Alloc (deviceNetNumbers, GCHandleType.Pinned);

				int deviceParameterCounter = 0;
				int pinNetNumbersCounter = 0;

				// Slices are taken in device order. With ParameterCount values 2 and 3, the first
				// device points at element 0 and the second at element 2. The counts must add up
				// to no more than the array lengths so that every pointer stays inside its array.
				for (int i = 0; i < devices.Length; ++i)
				{
					devices[i].Parameters = Marshal.UnsafeAddrOfPinnedArrayElement (deviceParameters, deviceParameterCounter);
					deviceParameterCounter += devices[i].ParameterCount;

					devices[i].NetNumbers = Marshal.UnsafeAddrOfPinnedArrayElement (deviceNetNumbers, pinNetNumbersCounter);
					pinNetNumbersCounter += devices[i].PinCount;
				}

				// The device records are pinned after their pointer fields are written, so the
				// native side reads the filled-in addresses.
				handles[(int)GCHandleIndex.Variables] = GCHandle.Alloc (variables, GCHandleType.Pinned);
				IntPtr variablesPtr = handles[(int)GCHandleIndex.Variables].AddrOfPinnedObject ();
				handles[(int)GCHandleIndex.Devices] = GCHandle.Alloc (devices, GCHandleType.Pinned);
				IntPtr devicesPtr = handles[(int)GCHandleIndex.Devices].AddrOfPinnedObject ();

				RunSmokeAnalysis (
					variableNames,
					variablesPtr, variableNames.Length,
					deviceNames,
					devicesPtr, devices.Length,
					temperature,
					messenger);
			}
			finally
			{
				// Slots that were never allocated report IsAllocated as false and are skipped, so
				// a failure partway through still frees only the handles that exist.
				foreach (var handle in handles)
				{
					if (handle.IsAllocated)
					{
						handle.Free ();
					}
				}
			}
		}
	}
}
