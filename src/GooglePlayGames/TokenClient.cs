/*
 * An internal contract for account details: the email, read directly or through a status callback,
 * an access token, an ID token for a server client id, and a rationale.
 */
namespace GooglePlayGames
{
    using System;
    using UnityEngine;
    using GooglePlayGames.BasicApi;
    using Types = GooglePlayGames.Native.Cwrapper.Types;

    internal interface TokenClient
    {
        string GetEmail();

        void GetEmail(Action<CommonStatusCodes, string> callback);

        string GetAccessToken();

        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
