#pragma warning disable 1591


namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Listener interface for onSateLoaded events.
    /// </summary>
    public interface OnStateLoadedListener
    {
        /// <summary>
        /// Raises the state loaded event.
        /// </summary>
        void OnStateLoaded(bool success, int slot, byte[] data);

        /// <summary>
        /// Raises the state conflict event.
        /// </summary>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

        /// <summary>
        /// Raises the state saved event.
        /// </summary>
        void OnStateSaved(bool success, int slot);
    }
}
