using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AppControls;
using Xunit;

namespace AppControls.Tests
{
    /// <summary>
    /// The login's update job: AppAutoUpdate.UpdateApplication starts the updater (LoaderDemo's
    /// Window4), which reads "zip~file count~url~folder", the program to restart and its title,
    /// with spaces sent as 'Â'.
    /// </summary>
    public class AppAutoUpdateTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "AppAutoUpdateTests" + Guid.NewGuid().ToString("N"));
        // The updater is looked for beside the program, as LoaderDemo.exe.
        readonly string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoaderDemo.exe");

        public AppAutoUpdateTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            File.Delete(updater);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UpdateApplication_StartsTheUpdaterWithTheArgumentsWindow4Reads()
        {
            var output = Path.Combine(dir, "args.txt");
            File.WriteAllText(updater, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"" + output + ".tmp\"\nmv \"" + output + ".tmp\" \"" + output + "\"\n");
            Process.Start("chmod", "+x \"" + updater + "\"").WaitForExit();

            Assert.True(AppAutoUpdate.UpdateApplication("http://127.0.0.1/app//", "BriroRex", "2.1", "Briro Rex 2.1.zip", "download", "3", "Briro Rex Update"));

            for (int i = 0; i < 100 && !File.Exists(output); i++)
                Thread.Sleep(50);
            var args = File.ReadAllLines(output);
            Assert.Equal(3, args.Length);
            // Window4: Args[0] split on "~" gives zip (spaces from 'Â'), file count, url, folder.
            var parts = args[0].Split(new[] { "~" }, StringSplitOptions.None);
            Assert.Equal("Briro Rex 2.1.zip", parts[0].Replace("Â", " "));
            Assert.Equal(3, Convert.ToInt32(parts[1]));
            Assert.Equal("http://127.0.0.1/app//download//", parts[2] + parts[3] + "//");
            // Args[1] names the process to end and restart, Args[2] the title shown.
            Assert.Equal("BriroRex", args[1].Split('.')[0]);
            Assert.Equal("Briro Rex Update", args[2].Replace("Â", " "));
        }

        [Fact]
        public void UpdateApplication_WithoutTheUpdater_ReturnsFalseSoTheLoginCarriesOn()
        {
            Assert.False(AppAutoUpdate.UpdateApplication("http://127.0.0.1/app//", "BriroRex", "2.1", "update.zip", "download", "3", "Update"));
        }
    }
}
