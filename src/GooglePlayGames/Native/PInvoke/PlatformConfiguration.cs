/*
 * Abstract base for native platform configuration wrappers; AsHandle hands the held native pointer
 * to interop calls as a HandleRef.
 */
namespace GooglePlayGames.Native.PInvoke
{
    using System;
    using System.Runtime.InteropServices;

    internal abstract class PlatformConfiguration : BaseReferenceHolder
    {
        protected PlatformConfiguration(IntPtr selfPointer) : base(selfPointer)
        {
        }

        internal HandleRef AsHandle()
        {
            return this.SelfPtr();
        }
    }
}
