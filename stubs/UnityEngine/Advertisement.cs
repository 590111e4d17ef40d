// Stand-in for the ads service (UnityEngine.Advertisements): not the service. No ad is shown;
// the request is logged.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Debug.Log("Advertisement: an ad was asked for (no ads service here, none shown)");
        }
    }
}
