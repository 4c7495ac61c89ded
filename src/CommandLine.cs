using System.Diagnostics;
using System.Text;
using System.Threading;

namespace BmCom
{
    public class CommandLine
    {
        public void RunCommandLine(string command, string argument, bool useShell, ManualResetEvent m_EventStop)
        {
            try
            {
                Process p = new Process();
                // In the shell branch the window is hidden and the call blocks until exit, without
                // checking the stop event.
                p.StartInfo.CreateNoWindow = true;
                if (useShell == true)
                {
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.StartInfo.RedirectStandardOutput = false;
                    p.StartInfo.RedirectStandardError = false;
                    p.StartInfo.FileName = command;
                    p.StartInfo.Arguments = argument;

                    p.Start();
                    p.WaitForExit();
                }
                else
                {
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardError = false;
                    p.StartInfo.FileName = command;
                    p.StartInfo.Arguments = argument;

                    p.Start();
                    var stdout = p.StandardOutput;
                    var sb = new StringBuilder();
                    var c = new char[1];
                    var stopWatch1 = new Stopwatch();
                    stopWatch1.Start();
                    while (p.HasExited == false)
                    {
                        // Checked once per loop with zero wait, so a stop request is seen between
                        // character reads and kills the process.
                        if ((m_EventStop.WaitOne(0, true)))
                        {
                            p.Kill();
                            p.WaitForExit();
                            return;
                        }

                        // Reads one character at a time so output can be forwarded before the
                        // process writes a newline.
                        if (stdout.Read(c, 0, 1) == 1)
                        {
                            sb.Append(c[0].ToString());
                            // Sends buffered output at most about every 400 ms rather than per
                            // character, to avoid flooding the UI thread.
                            if (stopWatch1.ElapsedMilliseconds > 400)
                            {
                                stopWatch1.Restart();
                                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback , new object[] { sb.ToString(), false });
                                sb.Clear();
                            }
                        }
                    }
                    // Whatever the process wrote after exiting is still in the pipe, so ReadToEnd
                    // picks it up with the last partial buffer.
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback , new object[] {sb.ToString() + stdout.ReadToEnd(), false});
                }
            }
            catch
            {
            }
        }
    }
}
