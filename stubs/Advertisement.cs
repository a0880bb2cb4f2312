// Stand-in for the ad service (UnityEngine.Advertisements), which can't be had here: it is not the
// real service. It shows no ad and grants no reward; it only prints which ad the game asked for.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => System.Console.WriteLine("[ad service] asked for ad: " + placementId);
    }
}
