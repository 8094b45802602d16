// Stand-in for the Play Games native library, which can't be had here: the one call the plugin makes.
namespace GooglePlayGames.Native.Cwrapper
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    internal static class RealTimeRoomConfig
    {
        internal static readonly List<IntPtr> Released = new List<IntPtr>();

        // Releases the config memory that the pointer holds (made with Marshal.AllocHGlobal).
        internal static void RealTimeRoomConfig_Dispose(HandleRef self)
        {
            Marshal.FreeHGlobal(self.Handle);
            Released.Add(self.Handle);
        }
    }
}
