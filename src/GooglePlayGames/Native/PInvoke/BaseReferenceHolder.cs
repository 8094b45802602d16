/*
 * Keeps a native pointer together with its holder object and hands it to the subclass's
 * CallDispose on the first Dispose only; later calls do nothing.
 */
namespace GooglePlayGames.Native.PInvoke
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds a native pointer and releases it through CallDispose once, on the first Dispose.
    /// </summary>
    internal abstract class BaseReferenceHolder : IDisposable
    {
        private readonly HandleRef mSelfPointer;
        private bool mDisposed;

        protected BaseReferenceHolder(IntPtr pointer)
        {
            // Pairing the pointer with this object keeps the holder from being collected while a
            // native call uses it.
            this.mSelfPointer = new HandleRef(this, pointer);
        }

        protected abstract void CallDispose(HandleRef selfPointer);

        internal HandleRef SelfPtr()
        {
            return this.mSelfPointer;
        }

        public void Dispose()
        {
            if (!this.mDisposed)
            {
                // The flag is set before the release, so a CallDispose that throws is not run
                // again by a later Dispose.
                this.mDisposed = true;
                this.CallDispose(this.mSelfPointer);
            }
        }
    }
}
