/*
 * Checks how SystemProperties turns command-line switches into the debug flag and the debugFinder
 * property, and the order in which getProperty looks up a value, resetting all it changes.
 */
using System;
using SELTANIA.Vision.Util;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void RegisterAppArgsSetsTheDebugFlagAndTheDebugFinderProperty()
    {
        try
        {
            // The switch matches in upper case and the unknown argument leaves debugFinder at its
            // default.
            SystemProperties.registerAppArgs(new[] { "-DEBUG", "other" });
            Assert.True(SystemProperties.getDebug());
            Assert.Equal("0", SystemProperties.getProperty("debugFinder", "0"));

            SystemProperties.registerAppArgs(new[] { "-debugfinder" });
            Assert.Equal("1", SystemProperties.getProperty("debugFinder", "0"));
        }
        finally
        {
            SystemProperties.setDebug(false);
            SystemProperties.setProperty("debugFinder", "0");
        }
    }

    [Fact]
    public void GetPropertyPrefersTheEnvironmentThenThePropertyThenTheDefault()
    {
        string name = "qrSettingsTest";
        Assert.Equal("default", SystemProperties.getProperty(name, "default"));

        SystemProperties.setProperty(name, "property");
        Assert.Equal("property", SystemProperties.getProperty(name, "default"));

        // An environment variable of the same name now wins over the property set above.
        Environment.SetEnvironmentVariable(name, "environment");
        try
        {
            Assert.Equal("environment", SystemProperties.getProperty(name, "default"));
        }
        finally
        {
            Environment.SetEnvironmentVariable(name, null);
        }
    }
}
