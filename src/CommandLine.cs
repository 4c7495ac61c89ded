using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BmCom
{
    public class CommandLine
    {
        public void RunCommandLine(string command, string argument, bool useShell, ManualResetEvent m_EventStop)
        {
            Process p = new Process();
            try
            {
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
                    Task<int> read = null;
                    var stopWatch1 = new Stopwatch();
                    stopWatch1.Start();
                    while (p.HasExited == false)
                    {
                        // Checked once per loop with zero wait, so a stop request is seen between
                        // character reads, or while a read waits, and kills the process.
                        if ((m_EventStop.WaitOne(0, true)))
                        {
                            p.Kill();
                            p.WaitForExit();
                            return;
                        }

                        // Reads one character at a time so output can be forwarded before the
                        // process writes a newline. The read is waited for 10 ms at a time, so a
                        // silent process doesn't keep the stop request from being seen.
                        if (read == null) { read = stdout.ReadAsync(c, 0, 1); }
                        if (!read.Wait(10)) { continue; }
                        if (read.Result == 1)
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
                        read = null;
                    }
                    // A read still waiting when the process exited gives its character first.
                    if (read != null && read.Result == 1) { sb.Append(c[0].ToString()); }
                    // Whatever the process wrote after exiting is still in the pipe, so ReadToEnd
                    // picks it up with the last partial buffer.
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback , new object[] {sb.ToString() + stdout.ReadToEnd(), false});
                }
            }
            catch (Exception ex)
            {
                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, new object[] { command + ": " + ex.Message + "\r\n", false });
            }
            finally
            {
                p.Dispose();
            }
        }
    }
}
