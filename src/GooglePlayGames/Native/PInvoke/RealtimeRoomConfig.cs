/*
 * Wraps a native real-time room configuration pointer and frees it through the C wrapper's dispose
 * call when the holder is disposed.
 */
namespace GooglePlayGames.Native.PInvoke
{
    using System;
    using System.Runtime.InteropServices;

    internal class RealtimeRoomConfig : BaseReferenceHolder
    {
        internal RealtimeRoomConfig(IntPtr selfPointer) : base(selfPointer)
        {
        }

        protected override void CallDispose(HandleRef selfPointer)
        {
            Cwrapper.RealTimeRoomConfig.RealTimeRoomConfig_Dispose(selfPointer);
        }

        internal static RealtimeRoomConfig FromPointer(IntPtr selfPointer)
        {
            // A zero pointer means there is no native config, so callers get null rather than a
            // wrapper around an invalid handle.
            if (selfPointer.Equals(IntPtr.Zero))
            {
                return null;
            }
            return new RealtimeRoomConfig(selfPointer);
        }
    }
}
