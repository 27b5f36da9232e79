/*
 * Registers the Syncfusion license when Excel business components are added, and returns the same
 * collection so registration calls can be chained.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Syncfusion.Licensing;

namespace GALREVAN.Excel.Business;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection RegisterExcelBusinessComponents(this IServiceCollection services, IConfiguration configuration)
    {
        SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

        return services;
    }
}
