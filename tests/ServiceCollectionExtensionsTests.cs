/*
 * Checks that registering the Excel components returns the same collection and leaves it empty.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.Excel.Business.Tests;

public class ServiceCollectionExtensionsTests
{
    [Fact]
    public void RegisterGivesBackTheSameCollectionWithNothingAdded()
    {
        var services = new ServiceCollection();

        Assert.Same(services, services.RegisterExcelBusinessComponents(new ConfigurationBuilder().Build()));
        Assert.Empty(services);
    }
}
