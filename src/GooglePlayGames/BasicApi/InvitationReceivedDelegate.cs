#if (UNITY_ANDROID || UNITY_IOS || (UNITY_WP8 && !UNITY_EDITOR)) || UNITY_WEBGL

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate which is called when a new multiplayer invitation is received.
    /// </summary>
    /// <param name="invitation">Invitation.</param>
    /// <param name="shouldAutoAccept">Whether the invitation should be accepted without asking the user.</param>
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
#endif
