/*
 * Sets up each deriving test: reads the configuration, then switches the process into a new
 * temporary folder holding copies of the build's data files, so relative paths such as Sample
 * resolve there. Dispose moves back and deletes that folder. Parallel tests are off because the
 * working directory and App settings are shared by the whole process.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads App.config as App.Main does and works in a fresh folder holding a copy of the data files.
/// </summary>
public abstract class Fixture : IDisposable
{
    protected const string Sample = "data/RMCF-F_2-s_2-v_4-a_4.dat";

    private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    protected Fixture()
    {
        App.ReadConfiguration();
        Directory.CreateDirectory(Path.Combine(dir, "data"));
        foreach (string path in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
            File.Copy(path, Path.Combine(dir, "data", Path.GetFileName(path)));
        Environment.CurrentDirectory = dir;
    }

    public void Dispose()
    {
        // The working directory leaves the folder first, so the process is not left inside a
        // deleted directory.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Directory.Delete(dir, true);
    }

    // Stands for another App.config value.
    protected static void SetSetting(string field, object value) =>
        typeof(App).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

    /// <summary>
    /// Sample is a relative path, so this reads the copy in the temporary folder.
    /// </summary>
    protected static Network ReadSample() => new Network(new CPLEXNetwork(Sample));

    protected static Network.FlowIndex Index(int i) => new Network.FlowIndex { i = i, j = -1 };
}
