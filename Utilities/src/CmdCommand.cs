using System.Diagnostics;

namespace Utilities
{
    /// <summary>
    /// Runs a command line through the Windows command interpreter.
    /// </summary>
    public static class CmdCommand
    {
        /// <summary>
        /// Runs the command, waits for it and returns what it wrote (output, then errors).
        /// </summary>
        public static string RunCmdCommand(string command, bool showWindow)
        {
            var startInfo = new ProcessStartInfo("cmd.exe", "/c " + command)
            {
                UseShellExecute = false,
                CreateNoWindow = !showWindow,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd();
                var errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output + errors;
            }
        }
    }
}
