// Stand-in for the game-services plugin's logger: not the plugin. Writes through Debug.Log.
namespace GooglePlayGames.OurUtils
{
    using UnityEngine;

    public class Logger
    {
        public static void d(string msg)
        {
            Debug.Log("[Play Games] " + msg);
        }
    }
}
