/*
 * Gives name-based control of the radios. Each method builds a RadioDeviceManager, picks the
 * Bluetooth, WiFi or phone device by the lowercased name, acts on it, and logs any failure through
 * AldaVik.addToLog. It then disposes the manager before returning. Any other name, or a device the
 * manager does not provide, logs "Radio not found!" and returns false.
 */
using System;

namespace AldaVik
{
	public static class RadioControl
	{

		public static bool RadioPower (string radioName, bool powerOn)
		{
			bool retVal = false;
			RadioDeviceManager manager = new RadioDeviceManager();
			RadioDevice device = null;
			// A null radioName throws here, because ToLower is called on it.
			switch (radioName.ToLower())
			{
				case "bluetooth":
					device = manager.BluetoothDevice;
					break;
				case "wifi":
					device = manager.WiFiDevice;
					break;
				case "phone":
					device = manager.PhoneDevice;
					break;
				default:
					break;
			}
			
			if (device != null)
			{
				string result = device.ChangeState(powerOn);
				
				// ChangeState reports success with an empty string, and any other text is a
				// failure message.
				if (result != "")
				{
					AldaVik.addToLog("Error while changing Radio state (" + powerOn + ")\n" + result);
				}
				else
				{
					retVal = true;
				}
			}
			else
			{
				AldaVik.addToLog("Error while changing Radio state (" + powerOn + ")\nRadio not found!");
			}
			device = null;
			manager.Dispose();
			return retVal;
		}

		public static bool RadioState (string radioName)
		{
		    RadioDeviceManager manager = new RadioDeviceManager();
			RadioDevice device = null;
			bool retVal = false;
			switch (radioName.ToLower())
			{
				case "bluetooth":
					device = manager.BluetoothDevice;
					break;
				case "wifi":
					device = manager.WiFiDevice;
					break;
				case "phone":
					device = manager.PhoneDevice;
					break;
				default:
					break;
			}
			
			if (device != null)
			{
				// False covers disabled, Unknown and not found alike; only the log tells them
				// apart.
				retVal =  (device.Status == Status.Enabled );
			}
			else
			{
				AldaVik.addToLog("Error while getting Radio state (" + radioName + ")\nRadio not found!");
			}
			device = null;
			manager.Dispose();
			return retVal;
		}

		public static bool RadioToggle(string radioName)
		{
			bool retVal = false;
			RadioDeviceManager manager = new RadioDeviceManager();
			RadioDevice device = null;
			switch (radioName.ToLower())
			{
				case "bluetooth":
					device = manager.BluetoothDevice;
					break;
				case "wifi":
					device = manager.WiFiDevice;
					break;
				case "phone":
					device = manager.PhoneDevice;
					break;
				default:
					break;
			}
			
			if (device != null)
			{
				// The target is the opposite of the status read when the manager listed the
				// device: Enabled turns it off, while Disabled or Unknown turns it on.
				string result = device.ChangeState(!(device.Status == Status.Enabled));
				if (result != "")
				{
					AldaVik.addToLog("Error while toggling Radio state (" + radioName + ")\n" + result);
				}
				else
				{
					retVal = true;
				}
			}
			else
			{
				AldaVik.addToLog("Error while toggling Radio state (" + radioName + ")\nRadio not found!");
			}
			device = null;
			manager.Dispose();
			return retVal;
		}

	}
}
