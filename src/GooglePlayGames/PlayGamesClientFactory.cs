/*
 * Picks the Play Games client for the runtime: a DummyClient inside the Unity editor and an
 * AndroidClient in every built player.
 */
namespace GooglePlayGames
{
    using UnityEngine;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Android;

    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }
}
