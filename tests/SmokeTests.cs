using System;
using System.IO;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Compute()
    {
        App.ReadConfiguration();
        App.f1 = new Form1();
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Console.WriteLine(string.Join(";", App.Paths) + " " + System.Globalization.CultureInfo.CurrentCulture.Name);
        Network.AreNetworkFlowsFeasible();
        Console.WriteLine(File.ReadAllText("data/RMCF-F_2-s_2-v_4-a_4.log"));
        Assert.True(Network.TotalResult);
    }
}
