/*
 * Switches the device ringer among on, vibrate and silent through the aygshell sound API, and can
 * save the current setting and reapply it later. Each method fills or reuses an SNDFILEINFO and
 * passes it with SoundEvent.All to SndSetSound or SndGetSound. A method reports success only when
 * that call returns 0. SaveSound and RestoreSound share mOldSoundFileInfo, so RestoreSound
 * reapplies whatever the last SaveSound read.
 */
using System;
using System.Runtime.InteropServices;

namespace AldaVik
{
    public static class DeviceProfile
    {
        /// <summary>
        /// Values go to native code as their integer positions, from On at 0 to None at 3, so their
        /// order must not change.
        /// </summary>
        public enum SoundType
        {
            On,
            File,
            Vibrate, 
            None
        }

        /// <summary>
        /// Passed to native code by position, with All at 0, so the order of these members matters.
        /// </summary>
        private enum SoundEvent
        {
            All,
            RingLine1,
            RingLine2,
            KnownCallerLine1,
            RoamingLine1,
            RingVoip
        }

        /// <summary>
        /// Marshaled by value into the native struct layout, so the field order and the fixed
        /// string sizes must stay as they are.
        /// </summary>
        private struct SNDFILEINFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szPathNameNative;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szDisplayNameNative;
            public SoundType SstType;
        }

        /// <summary>
        /// Before any SaveSound call this holds default values with SstType On, and RestoreSound
        /// would apply those.
        /// </summary>
        private static SNDFILEINFO mOldSoundFileInfo = new SNDFILEINFO();

        [DllImport("aygshell.dll", EntryPoint = "SndSetSound", SetLastError = true)]
        private static extern UInt32 SndSetSound(SoundEvent seSoundEvent, ref SNDFILEINFO pSoundFileInfo, bool fSuppressUI);

        [DllImport("aygshell.dll", EntryPoint = "SndGetSound", SetLastError = true)]
        private static extern UInt32 SndGetSound(SoundEvent seSoundEvent, ref SNDFILEINFO pSoundFileInfo);

        public static bool SetRingerVibrate()
        {
            SNDFILEINFO SoundFileInfo = new SNDFILEINFO();
            SoundFileInfo.SstType = SoundType.Vibrate;
            UInt32 retVal = SndSetSound(SoundEvent.All, ref SoundFileInfo, true);
            if (retVal != 0) return false;
            return true;
        }

        public static bool SetRingerOff()
        {
            SNDFILEINFO SoundFileInfo = new SNDFILEINFO();
            SoundFileInfo.SstType = SoundType.None;
            UInt32 retVal = SndSetSound(SoundEvent.All, ref SoundFileInfo, true);
            if (retVal != 0) return false;
            return true;
        }

        public static bool SetRingerOn() {
            SNDFILEINFO SoundFileInfo = new SNDFILEINFO();
            SoundFileInfo.SstType = SoundType.On;
            UInt32 retVal = SndSetSound(SoundEvent.All, ref SoundFileInfo, true);
            if (retVal != 0) return false;
            return true;
        }

        public static bool SaveSound()
        {
            UInt32 retVal = SndGetSound(SoundEvent.All, ref mOldSoundFileInfo);
            if (retVal != 0) return false;
            return true;
        }

        public static bool RestoreSound()
        {
            UInt32 retVal = SndSetSound(SoundEvent.All, ref mOldSoundFileInfo, true);
            if (retVal != 0) return false;
            return true;
        }

        public static bool GetCurrentSoundType(ref SoundType SoundType)
        {
            SNDFILEINFO SoundFileInfo = new SNDFILEINFO();
            UInt32 retVal = SndGetSound(SoundEvent.All, ref SoundFileInfo);
            // SoundType is written even when the call fails, so callers should check the return
            // value before they use it.
            SoundType = SoundFileInfo.SstType;
            if (retVal != 0) return false;
            return true;
        }
    }
}
