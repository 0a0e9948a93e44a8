/*
 * Lists the phone's running processes through the toolhelp calls in toolhelp.dll and wraps each
 * one as a DeviceProcess that holds its id and program file name. GetProcesses takes one process
 * snapshot and walks it with Process32First and then Process32Next until a call returns false.
 * Once the snapshot is open, it is closed on every path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AldaVik
{
	/// <summary>
	/// A running program as the phone lists it through toolhelp: its process id and the file name
	/// of its program, for example "G-TriggerService.exe".
	/// </summary>
	public class DeviceProcess
	{
		/// <summary>
		/// Flag that asks CreateToolhelp32Snapshot for the process list.
		/// </summary>
		private const uint TH32CS_SNAPPROCESS = 0x00000002;
		/// <summary>
		/// Handle value -1, which marks a failed snapshot; GetProcesses also treats IntPtr.Zero as
		/// a failure.
		/// </summary>
		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		/// <summary>
		/// Field order and sizes must match the native entry, because it is filled in place through
		/// ref; szExeFile is marshaled as an inline UTF-16 character buffer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct PROCESSENTRY32
		{
			public uint dwSize;
			public uint cntUsage;
			public uint th32ProcessID;
			public uint th32DefaultHeapID;
			public uint th32ModuleID;
			public uint cntThreads;
			public uint th32ParentProcessID;
			public int pcPriClassBase;
			public uint dwFlags;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szExeFile;
			public uint th32MemoryBase;
			public uint th32AccessKey;
		}

		[DllImport("toolhelp.dll")]
		private static extern IntPtr CreateToolhelp32Snapshot(uint flags, uint processId);

		[DllImport("toolhelp.dll")]
		private static extern bool Process32First(IntPtr snapshot, ref PROCESSENTRY32 entry);

		[DllImport("toolhelp.dll")]
		private static extern bool Process32Next(IntPtr snapshot, ref PROCESSENTRY32 entry);

		[DllImport("toolhelp.dll")]
		private static extern bool CloseToolhelp32Snapshot(IntPtr snapshot);

		private IntPtr _handle;
		private string _processName;

		private DeviceProcess(IntPtr handle, string processName)
		{
			this._handle = handle;
			this._processName = processName;
		}

		/// <summary>
		/// The process id, which is also what Process.GetProcessById takes.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				return this._handle;
			}
		}

		public string ProcessName
		{
			get
			{
				return this._processName;
			}
		}

		public override string ToString()
		{
			return this._processName;
		}

		public static DeviceProcess[] GetProcesses()
		{
			List<DeviceProcess> processes = new List<DeviceProcess>();
			IntPtr snapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);
			if (snapshot == IntPtr.Zero || snapshot == INVALID_HANDLE_VALUE)
				throw new Exception("Cannot list the running processes!");
			try
			{
				PROCESSENTRY32 entry = new PROCESSENTRY32();
				// The native walk reads dwSize from the entry, so it is set before the first call;
				// the same entry is then refilled for every process.
				entry.dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32));
				bool more = Process32First(snapshot, ref entry);
				while (more)
				{
					// The process id is kept as the Handle; a program that runs more than once
					// gives one object per process.
					processes.Add(new DeviceProcess(new IntPtr((int)entry.th32ProcessID), entry.szExeFile));
					more = Process32Next(snapshot, ref entry);
				}
			}
			finally
			{
				// Runs even if building an entry throws, so the snapshot handle is released.
				CloseToolhelp32Snapshot(snapshot);
			}
			return processes.ToArray();
		}
	}
}
