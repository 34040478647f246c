// Stand-in for Syncfusion.Licensing (not served here): takes the app's call, checks no key and makes none.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
