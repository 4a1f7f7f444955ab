/*
 * Reads and writes per-user editor settings under a Settings subkey of HKEY_CURRENT_USER, and
 * hands out the subkey used to store window positions. Getters open the key read-only and fall
 * back to a default when the key or the value is missing. Setters create the key first, so a value
 * written once is found by the next read.
 */
using System;
using Microsoft.Win32;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor
{
    class PE_Registry
    {
        private static string SettingsKey => LorsaRex.PEKeyName("Settings");
        private static string WindowLocationKey => LorsaRex.PEKeyName("Windows");

        /// <summary>
        /// Each access opens a new handle that this class does not dispose, so the caller must
        /// dispose it. The writing form creates the subkey if needed, while the reading form
        /// returns null when the subkey does not exist.
        /// </summary>
        internal static RegistryKey WindowLocationKeyForWriting => Registry.CurrentUser.CreateSubKey(WindowLocationKey);

        internal static RegistryKey WindowLocationKeyForReading => Registry.CurrentUser.OpenSubKey(WindowLocationKey);

        internal static bool ForcePlaybackRefresh
        {
            get
            {
                bool retval = false;
                using (var key = Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (key != null)
                    {
                        // The setter stores an integer 1 or 0. Any nonzero value counts as true,
                        // and an absent value counts as false.
                        int? regVal = (int?)key.GetValue("ForcePlaybackRefresh");
                        retval = regVal != null && regVal != 0;
                    }
                }
                return retval;
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    int val = (value) ? 1 : 0;
                    key.SetValue("ForcePlaybackRefresh", val);
                }
            }
        }

        //show background on playback
        internal static bool ShowBackgroundImageOnPlayback
        {
            get
            {
                bool retval = false;
                using (var key = Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (key != null)
                    {
                        // Uses the same 1/0 integer encoding as ForcePlaybackRefresh.
                        int? regVal = (int?)key.GetValue("ShowBackgroundImageOnPlayback");
                        retval = regVal != null && regVal != 0;
                    }
                }
                return retval;
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    int val = (value) ? 1 : 0;
                    key.SetValue("ShowBackgroundImageOnPlayback", val);
                }
            }
        }

        //PlaybackLocation
        internal static PlaybackLocationEnum PlaybackLocation
        {
            get
            {
                using (var key = Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (key != null)
                    {
                        // The value is stored as the enum member's name, so a missing, empty or
                        // unparseable string falls back to MainWindow.
                        string val = (string)key.GetValue("PlaybackLocation");
                        if (!string.IsNullOrEmpty(val))
                        {
                            if (Enum.TryParse(val, out PlaybackLocationEnum retval))
                            {
                                return retval;
                            }
                        }
                    }
                    return PlaybackLocationEnum.MainWindow;
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    // ToString writes the member name, for example MainWindow, which the getter's
                    // TryParse reads back.
                    key.SetValue("PlaybackLocation", value.ToString());
                }
            }
        }
    }
}
