using Xunit;
namespace winreg.Tests;
public class SmokeTests
{
    [Fact]
    public void AppAssemblyLoads() => Assert.NotNull(typeof(winreg.Helpers.DAO.LoginModel).Assembly);
}
