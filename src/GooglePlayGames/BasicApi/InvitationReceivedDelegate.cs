using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// An invitation reveived delegate.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
