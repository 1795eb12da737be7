namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using System;

    /// <summary>
    /// A client for fetching OAuth and ID Tokens.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Gets the email address of the player currently signed in.
        /// </summary>
        /// <value>The email address of the player currently signed in.</value>
        string GetEmail();

        /// <summary>
        /// Asynchronously obtains the email address for the signed in user if available,
        /// if the <a href="http://developer.android.com/reference/com/google/android/gms/auth/api/Auth.html#CREDENTIALS_API">Auth.CREDENTIALS_API</a>
        /// is available and enabled on Android.
        /// </summary>
        /// <param name="callback">Callback to be notified when the email address is available.
        /// The email address will be passed as the second parameter.</param>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Gets the OAuth access token.
        /// </summary>
        /// <value>The OAuth access token.</value>
        string GetAccessToken();

        /// <summary>
        /// Gets the OpenID Connect ID token.
        /// 
        /// <para>This request is asynchronous as there may need to be a network request or
        /// disk access necessary in order to obtain a valid ID Token.  To receive a valid
        /// ID token, the specified serverClientId must be the Web Application client ID
        /// in the Google API console.
        /// 
        /// </para>
        /// </summary>
        /// <param name="serverClientId">The Google API web application client ID.</param>
        /// <param name="idTokenCallback">Callback is called when the ID token is retrieved.</param>
        /// <seealso cref="https://github.com/playgameservices/play-games-plugin-for-unity#requesting-server-side-access-for-a-player"/>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the Rationale that is shown when an OAuth permissions screen is displayed.
        /// </summary>
        /// <param name="rationale">Rationale.</param>
        void SetRationale(string rationale);
    }
}
