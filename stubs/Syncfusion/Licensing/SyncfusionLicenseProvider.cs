// Stand-in for Syncfusion.Licensing, which is not served here: registering takes the key and
// grants nothing, as no key is a licence to this replacement.
namespace Syncfusion.Licensing;

public static class SyncfusionLicenseProvider
{
    public static void RegisterLicense(string licenseKey)
    {
    }
}
