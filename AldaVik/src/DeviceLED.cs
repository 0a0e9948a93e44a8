/*
 * Drives notification LEDs through the native NLed calls: SetLedStatus sends one LED index with an
 * off, on or blink value, and Vibrate uses it to keep the LED chosen by the VibrateLED setting on
 * for a given time.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace AldaVik
{
	[StructLayout(LayoutKind.Sequential)]
	internal class NLED_SETTINGS_INFO{
		public uint LedNum;
		public uint OffOnBlink;
		public int TotalCycleTime;
		public int OnTime;
		public int OffTime;
		public int MetaCycleOn;
		public int MetaCycleOff;
	}
	
	[StructLayout(LayoutKind.Sequential)]
	internal class NLED_COUNT_INFO
	{
		public int cLeds;
	}

	public class DeviceLED
	{
		private const int NLED_COUNT_INFO_ID = 0;
		private const int NLED_SETTINGS_INFO_ID = 2;
		public enum Status
		{
			OFF,
			ON,
			BLINK
		}

		private int _ledCount;
		public uint vibrateLedNum;

		[DllImport("coredll.dll")]
		private static extern bool NLedGetDeviceInfo(uint nID, NLED_COUNT_INFO pOutput);

		[DllImport("coredll.dll")]
		private static extern bool NLedSetDevice(uint nID, NLED_SETTINGS_INFO pOutput);



		public DeviceLED()
		{
			vibrateLedNum = (uint)AldaVik.getInt(AldaVik.GetValue("VibrateLED"));
        }

		public void SetLedStatus(DeviceLED.Status status, uint ledNum)
		{
			NLED_SETTINGS_INFO s = new NLED_SETTINGS_INFO();
			// The enum order sets the native value (OFF 0, ON 1, BLINK 2), and all timing fields
			// stay 0.
			s.OffOnBlink = (uint)status;
			s.LedNum = ledNum;
			NLedSetDevice(NLED_SETTINGS_INFO_ID, s);
		}
		public void Vibrate(int millisecondsTimeout)
		{

			if (millisecondsTimeout == 0)
				return;
			SetLedStatus(Status.ON, vibrateLedNum);
			// Blocks the calling thread for the whole pulse, so a caller on the UI thread freezes
			// until the LED is switched off again.
			Thread.Sleep(millisecondsTimeout);
			SetLedStatus(Status.OFF, vibrateLedNum);
		}
		private int GetLedCount()
		{
			int count=0;
			NLED_COUNT_INFO i = new NLED_COUNT_INFO();
			// count stays 0 when the native call reports failure.
			if(NLedGetDeviceInfo(NLED_COUNT_INFO_ID,i))
			{
				count=i.cLeds;
            }

			return count;
        }

    }
}
