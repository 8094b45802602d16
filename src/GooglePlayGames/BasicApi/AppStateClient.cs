namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Cloud save: loads and updates the state kept in a slot.
    /// </summary>
    public interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
