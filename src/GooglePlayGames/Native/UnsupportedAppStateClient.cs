/*
 * App-state client whose load and update calls both throw NotImplementedException carrying the
 * message given at construction, so callers learn why app state is unavailable.
 */
namespace GooglePlayGames.Native
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;

    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            this.mMessage = Misc.CheckNotNull<string>(message);
        }

        /// <summary>
        /// The listener is never called here; the exception is the only outcome of either method.
        /// </summary>
        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(this.mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(this.mMessage);
        }
    }
}
