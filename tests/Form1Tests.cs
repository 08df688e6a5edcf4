namespace GenericHIDSimpleDemo
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    // Drives the real Form1 under Xvfb against the device stand-in in stubs/.
    public class Form1Tests
    {
        private static readonly string Device = Path.Combine(Path.GetTempPath(), "VID_04D8&PID_003F");

        // Starts the program afresh with these devices present.
        private static Form1 Start(params string[] devices)
        {
            Environment.SetEnvironmentVariable("HID_DEVICES", string.Join(":", devices));
            typeof(Form1).GetField("MatchFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        private static void Wait(int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        private static void Click(Form1 form, string name)
        {
            ((Button) form.Controls[name]).PerformClick();
        }

        private static string Label(Form1 form)
        {
            return form.Controls["StateLabel"].Text;
        }

        // The state byte of each report the device received.
        private static string States(string device)
        {
            string[] reports = File.ReadAllLines(device);
            Assert.All(reports, r => Assert.Matches("^[0-9]+ 00 80 0[01]( 00){62}$", r));
            return string.Concat(reports.Select(r => r[r.IndexOf(' ') + 8]));
        }

        [Fact]
        public void StartAndQuitKeepWindowPosition()
        {
            File.WriteAllText("iousb.ini", "10\n20\n");
            Form1 form = Start();
            Assert.Equal(new Point(10, 20), form.Location);
            form.Location = new Point(30, 40);
            Click(form, "button1");
            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "30", "40" }, File.ReadAllLines("iousb.ini"));

            File.WriteAllText("iousb.ini", "x");
            form = Start();
            Assert.Equal(new Point(100, 100), form.Location);
            form.Close();
        }

        [Fact]
        public void ConnectsToMatchingDeviceOnly()
        {
            string other = Path.Combine(Path.GetTempPath(), "vid_04d8&pid_0040");
            File.WriteAllText(other, "");
            File.WriteAllText(Device, "");
            Form1 form = Start(other, Device);
            Assert.Equal("接続", Label(form));
            Assert.Equal("0", States(Device));
            Assert.Empty(File.ReadAllLines(other));
            form.Close();

            File.Delete(Device);
            form = Start(Device);
            Assert.Equal("未接続", Label(form));
            Click(form, "Connect_btn");
            Assert.Equal("未接続", Label(form));
            Assert.False(File.Exists(Device));

            // Plugged in later: the next click connects and switches the output on.
            File.WriteAllText(Device, "");
            Click(form, "Connect_btn");
            Assert.Equal("出力中", Label(form));
            Assert.Equal("01", States(Device));
            form.Close();
        }

        [Fact]
        public void TimedOutputSwitchesOffWhenItsTimeRunsOut()
        {
            File.WriteAllText(Device, "");
            Form1 form = Start(Device);
            Click(form, "ToggleLED_btn");
            Wait(1500);
            Assert.Equal("01", States(Device));

            Click(form, "Connect_btn");
            Wait(1500);
            string[] reports = File.ReadAllLines(Device);
            Assert.Equal("0110", States(Device));
            Assert.InRange(long.Parse(reports[3].Split(' ')[0]) - long.Parse(reports[2].Split(' ')[0]), 950, 1400);
            Assert.Equal("接続", Label(form));
            form.Close();
        }

        [Fact]
        public void ContinuousOutputStaysOn()
        {
            File.WriteAllText(Device, "");
            Form1 form = Start(Device);
            Click(form, "Connect_btn");
            Click(form, "GetPushbuttonState_btn");
            Wait(1500);
            Assert.Equal("011", States(Device));
            Assert.Equal("出力中", Label(form));
            form.Close();
        }
    }
}
