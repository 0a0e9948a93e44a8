/*
 * Wraps a wireless radio (WiFi, phone or Bluetooth) as a RadioDevice built from a native device
 * record, and switches it through system calls imported by ordinal. ChangeState asks its manager
 * for a fresh native list. It walks the linked RDD nodes until one has this device's type number,
 * calls ChangeRadioState on that node's address, and frees the list on every path. Errors come
 * back as text rather than exceptions, and an empty string means no error was seen.
 */
using System;
using System.Runtime.InteropServices;

namespace AldaVik
{
	//Device Types
	internal enum RADIODEVTYPE
	{
		RADIODEVICES_MANAGED		= 1,
		RADIODEVICES_PHONE			= 2,
		RADIODEVICES_BLUETOOTH		= 3
	};
	
	//Change State Save Action
	internal enum SAVEACTION
	{
		RADIODEVICES_DONT_SAVE = 0,
		RADIODEVICES_PRE_SAVE,
		RADIODEVICES_POST_SAVE
	}
	
	/// <summary>
	/// Mirrors a native list node field by field, so the field order must not change; pNext holds
	/// the next node's address, or zero at the end.
	/// </summary>
	internal struct RDD
	{
		public IntPtr				pszDeviceName;
		public IntPtr				pszDisplayName;
		public int					dwState;
		public int					dwDesired;
		public RADIODEVTYPE			DeviceType;
		public IntPtr				pNext;
	} ;
	
	public enum DeviceType
	{
		WiFi			= 1,
		Phone			= 2,
		Bluetooth		= 3,
		Unknown			= 4
	}
		
	public enum Status
	{
		Disabled		= 0,
		Enabled			= 1,
		Unknown			= 2
	}
	
	internal class Win32
	{
		internal const int S_OK = 0;
		
		[DllImport("ossvcs.dll", EntryPoint = "#276")]
		internal static extern int GetWirelessDevices(ref IntPtr pDevices, int dwFlags);
		
		[DllImport("ossvcs.dll", EntryPoint = "#280")]
		internal static extern int FreeDevicesList(IntPtr pDevices);
		
		[DllImport("ossvcs.dll", EntryPoint = "#273")]
		internal static extern int ChangeRadioState(IntPtr pDevices, int dwState, SAVEACTION sa);
	}
	
	public class RadioDevice: IDisposable
	{
		private RadioDeviceManager	_manager;
		private string				_deviceName;
		private string				_displayName;
		private Status				_status;
		private DeviceType			_type;
		
		public string DeviceName
		{
			get
			{
				return this._deviceName;
			}
			
			internal set
			{
				this._deviceName = value;
			}
		}
		
		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			
			internal set
			{
				this._displayName = value;
			}
		}
		
		public Status Status
		{
			get
			{
				return this._status;
			}
			
			internal set
			{
				this._status = value;
			}
		}
		
		public DeviceType Type
		{
			get
			{
				return this._type;
			}
			
			internal set
			{
				this._type = value;
			}
		}
		
		/// <summary>
		/// Native state 0 and 1 map to Disabled and Enabled, type 1 to 3 map to WiFi, Phone and
		/// Bluetooth, and any other value becomes Unknown.
		/// </summary>
		internal RadioDevice(RadioDeviceManager manager, string deviceName, string displayName, int status, int type)
		{
			this._manager	= manager;
			this._deviceName = deviceName;
			this._displayName = displayName;
			switch (status)
			{
				case 0:
					this._status = Status.Disabled;
					break;
				case 1:
					this._status = Status.Enabled;
					break;
				default:
					this._status = Status.Unknown;
					break;
			}
			
			switch (type)
			{
				case 1:
					this._type = DeviceType.WiFi;
					break;
				case 2:
					this._type = DeviceType.Phone;
					break;
				case 3:
					this._type = DeviceType.Bluetooth;
					break;
				default:
					this._type = DeviceType.Unknown;
					break;
			}
		}
		
		public string ChangeState(bool enable)
		{
			string retVal = "";
			IntPtr pDevices = (IntPtr)0;
			int result = 0;
			
			try
			{
				//Obtain a list of radio devices
				RDD? device = this._manager.GetDevices(out pDevices);
				// current tracks the unmanaged address of the node copied into device, because
				// ChangeRadioState needs that address and not the managed copy.
				IntPtr current = pDevices;
				while (device != null)
				{
					//Check the device type
					if ((int)device.Value.DeviceType == (int)this._type)
					{
						// _status is not updated here, so Status keeps the value read when this
						// object was built.
						result = Win32.ChangeRadioState(current, enable?1:0, SAVEACTION.RADIODEVICES_PRE_SAVE);
						if (result != Win32.S_OK)
						{
							retVal = "Device already in desired state or error while changing state!";
						}
						break;
					}
					else
					{
						if (device.Value.pNext != IntPtr.Zero)
						{
							current = device.Value.pNext;
							device = (RDD)Marshal.PtrToStructure(device.Value.pNext, typeof(RDD));
						}
						else
						{
							device = null;
						}
					}
				}
			}
			catch (Exception exp)
			{
				// Any exception becomes its message, so the caller sees a failed change; the
				// finally block still frees the list.
				return exp.Message;
			}
			finally
			{
				//Free device list memory
				if (pDevices != IntPtr.Zero)
				{
					Win32.FreeDevicesList(pDevices);
				}
			}
			return retVal;
		}
		
		#region IDisposable Members
		
		public void Dispose()
		{
			this._manager = null;
		}
		
		#endregion
	}
}
