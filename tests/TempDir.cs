/*
 * Creates a uniquely named directory under the system temp path, makes it the process's current
 * directory, and offers Write to put files under it. Dispose restores the previous directory
 * before deleting the tree, and an IOException on delete is ignored. The current directory is
 * process-wide, so tests running at the same time would see each other's change.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Runs a test in a fresh working directory and restores the previous one.
    /// </summary>
    public sealed class TempDir : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "depot-test-" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(Path);
            Directory.SetCurrentDirectory(Path);
        }

        public string Write(string relative, string text)
        {
            var full = System.IO.Path.Combine(Path, relative);
            // Creates the parent directories so nested relative paths can be written.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(full));
            File.WriteAllText(full, text);
            return full;
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
