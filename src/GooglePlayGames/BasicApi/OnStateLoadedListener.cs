namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Handed in by the plugin's caller to hear of loaded state.
    /// </summary>
    public interface OnStateLoadedListener
    {
    }
}
