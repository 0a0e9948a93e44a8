using System;
using System.Runtime.InteropServices;

namespace AldaVik
{
	/// <summary>
	/// Reads the phone's radio list once, builds a RadioDevice for each node by its type, and frees
	/// the native list again. A radio the phone does not have stays null.
	/// </summary>
	public class RadioDeviceManager: IDisposable
	{
		private RadioDevice _wifi;
		private RadioDevice _phone;
		private RadioDevice _bluetooth;

		public RadioDeviceManager()
		{
			IntPtr pDevices = IntPtr.Zero;
			try
			{
				RDD? device = GetDevices(out pDevices);
				while (device != null)
				{
					RadioDevice radio = new RadioDevice(this, Marshal.PtrToStringUni(device.Value.pszDeviceName),
						Marshal.PtrToStringUni(device.Value.pszDisplayName), device.Value.dwState, (int)device.Value.DeviceType);
					switch (radio.Type)
					{
						case DeviceType.WiFi:
							this._wifi = radio;
							break;
						case DeviceType.Phone:
							this._phone = radio;
							break;
						case DeviceType.Bluetooth:
							this._bluetooth = radio;
							break;
					}
					if (device.Value.pNext != IntPtr.Zero)
						device = (RDD)Marshal.PtrToStructure(device.Value.pNext, typeof(RDD));
					else
						device = null;
				}
			}
			finally
			{
				if (pDevices != IntPtr.Zero)
					Win32.FreeDevicesList(pDevices);
			}
		}

		public RadioDevice WiFiDevice
		{
			get
			{
				return this._wifi;
			}
		}

		public RadioDevice PhoneDevice
		{
			get
			{
				return this._phone;
			}
		}

		public RadioDevice BluetoothDevice
		{
			get
			{
				return this._bluetooth;
			}
		}

		/// <summary>
		/// Returns the first node of the native list, or null when the phone gives none. pDevices
		/// is the list's head, which the caller frees with FreeDevicesList.
		/// </summary>
		internal RDD? GetDevices(out IntPtr pDevices)
		{
			pDevices = IntPtr.Zero;
			if (Win32.GetWirelessDevices(ref pDevices, 0) != Win32.S_OK || pDevices == IntPtr.Zero)
				return null;
			return (RDD)Marshal.PtrToStructure(pDevices, typeof(RDD));
		}

		#region IDisposable Members

		public void Dispose()
		{
			foreach (RadioDevice radio in new RadioDevice[] { this._wifi, this._phone, this._bluetooth })
			{
				if (radio != null)
					radio.Dispose();
			}
			this._wifi = null;
			this._phone = null;
			this._bluetooth = null;
		}

		#endregion
	}
}
