/*
 * Runs stubs/radio.py as a child process for one test. Its link path and image file live in a new
 * temporary directory, and Dispose kills the process and deletes that directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace IDO211846.Tests
{
    /// <summary>
    /// One stubs/radio.py stand-in, serving on Link from Image, killed on Dispose.
    /// </summary>
    sealed class Radio : IDisposable
    {
        public readonly string Link, Image;
        readonly string dir;
        readonly Process process;

        public Radio(string name, byte[] image)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory until stubs/radio.py is found. TrimEnd matters
            // because GetDirectoryName on a path ending in '/' would only drop the slash.
            while (!File.Exists(Path.Combine(root, "stubs", "radio.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            dir = Path.Combine(Path.GetTempPath(), "IDO211846-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Link = Path.Combine(dir, name);
            Image = Path.Combine(dir, name + ".img");
            if (image != null)
                File.WriteAllBytes(Image, image);
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "radio.py") + "\" " + Link + " " + Image) { UseShellExecute = false });
            // Waits up to 100 × 50 ms for the link path to appear; the constructor returns after
            // that even if the path is still missing.
            for (int i = 0; i < 100 && !File.Exists(Link); i++)
                Thread.Sleep(50);
        }

        /// <summary>Stops the stand-in, so that nothing answers on its link.</summary>
        public void Silence()
        {
            // SIGSTOP suspends the process without ending it, so Dispose can still kill it.
            Process.Start("kill", "-STOP " + process.Id).WaitForExit(5000);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit(5000);
            Directory.Delete(dir, true);
        }
    }
}
