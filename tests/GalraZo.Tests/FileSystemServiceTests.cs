/*
 * Checks that OpenEverything launches Apps/everything.exe beside the test binaries, using a stub
 * script placed there that creates a marker file when it runs.
 */
using System;
using System.IO;
using System.Threading;
using GalraZo.Services;
using Xunit;

namespace GalraZo.Tests
{
    public class FileSystemServiceTests
    {
        [Fact]
        public void OpenEverything_StartsTheUtilityFromAppsBesideTheProgram()
        {
            string apps = Path.Combine(AppContext.BaseDirectory, "Apps");
            string utility = Path.Combine(apps, "everything.exe");
            string marker = Path.Combine(apps, "started");
            Directory.CreateDirectory(apps);
            try
            {
                File.WriteAllText(utility, $"#!/bin/sh\ntouch '{marker}'\n");
                File.SetUnixFileMode(utility, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
                FileSystemService.OpenEverything();
                // The launched process runs on its own, so this polls up to 100 times at 100 ms,
                // about ten seconds, before asserting.
                for (int i = 0; i < 100 && !File.Exists(marker); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(marker));
            }
            finally
            {
                // Removes the whole Apps folder, stub and marker included, even when the assertion
                // fails.
                Directory.Delete(apps, true);
            }
        }
    }
}
