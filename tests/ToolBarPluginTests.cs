using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp.Radio;
using Xunit;

namespace SDRSharp.Plugin.SelbeTec.Tests
{
    // Each test starts the stand-in host, which loads the plug-in from the build output as SDR# does.
    public class ToolBarPluginTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and leaves the
        /// plug-in to start from its default settings.
        /// </summary>
        public ToolBarPluginTests()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SDRSharp.settings"));
        }

        /// <summary>
        /// The form is shown because a WinForms control reports Visible as true only while its
        /// parents are displayed, so the label visibility asserts need a visible window.
        /// </summary>
        private static MainForm StartHost()
        {
            var host = new MainForm();
            host.Show();
            return host;
        }

        /// <summary>
        /// Single throws unless exactly one plug-in is loaded and exactly one checkbox carries the
        /// text, so a duplicate or renamed box fails the test here.
        /// </summary>
        private static CheckBox Box(MainForm host, string text)
        {
            return host.Plugins.Single().Gui.Controls.OfType<CheckBox>().Single(box => box.Text == text);
        }

        /// <summary>
        /// Returns only the labels in the host status bar, in the order the plug-in registered them
        /// as front controls.
        /// </summary>
        private static Label[] InfoBar(MainForm host)
        {
            return host.StatusBar.Controls.OfType<Label>().ToArray();
        }

        /// <summary>
        /// Pumps queued window messages, such as WinForms timer ticks, until the condition holds or
        /// five seconds pass. It never fails on its own; the assert that follows reports a timeout.
        /// </summary>
        private static void WaitForTimer(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Asserts that every key has a registered shortcut, so a key the plug-in never registered
        /// fails here rather than passing silently.
        /// </summary>
        private static void Press(MainForm host, params Keys[] keys)
        {
            foreach (var key in keys)
            {
                Assert.True(host.SharpControl.ProcessShortcut(key));
            }
        }

        [Fact]
        public void HostLoadsThePluginAndShowsItsPanel()
        {
            using (var host = StartHost())
            {
                var plugin = host.Plugins.Single();
                Assert.Equal("PRIBELOR InfoBar and Shortcuts", plugin.DisplayName);
                Assert.Contains(host.SidePanel.Controls.OfType<Label>(), label => label.Text == plugin.DisplayName);
                Assert.Same(host.SidePanel, plugin.Gui.Parent);
                // The panel's first control carries the display name as a title, followed by the
                // two checkboxes in that order.
                Assert.Equal(new[] { "PRIBELOR InfoBar and Shortcuts", "Enable InfoBar", "Enable Shortcuts" },
                    plugin.Gui.Controls.Cast<Control>().Select(control => control.Text));
            }
        }

        /// <summary>
        /// The labels are checked only after WaitForTimer, so the plug-in may refresh them later
        /// instead of at the moment the values change.
        /// </summary>
        [Fact]
        public void InfoBarFollowsModeBandwidthAndLevels()
        {
            using (var host = StartHost())
            {
                host.SharpControl.DetectorType = DetectorType.AM;
                host.SharpControl.FilterBandwidth = 10000;
                host.SharpControl.VisualFloor = -80;
                host.SharpControl.VisualPeak = -30.5f;
                // The level labels use one decimal place, and SNR is peak minus floor: -30.5 -
                // (-80) = 49.5.
                var texts = new[] { "AM", "BW: 10000Hz", "F: -80.0dBFS", "P: -30.5dBFS", "SNR: 49.5dB" };
                WaitForTimer(() => InfoBar(host).Select(label => label.Text).SequenceEqual(texts));
                Assert.Equal(texts, InfoBar(host).Select(label => label.Text));
            }
        }

        [Fact]
        public void InfoBarSwitchHidesAndShowsTheLabels()
        {
            using (var host = StartHost())
            {
                Box(host, "Enable InfoBar").Checked = false;
                Assert.All(InfoBar(host), label => Assert.False(label.Visible));
                Box(host, "Enable InfoBar").Checked = true;
                // The labels change visibility as soon as the box changes, with no timer wait, and
                // all five come back.
                Assert.Equal(5, InfoBar(host).Count(label => label.Visible));
            }
        }

        /// <summary>
        /// With the settings file gone, both boxes start checked. Closing the first host fires
        /// FormClosed, which calls the plug-in's Close, and the next host must read the saved false
        /// values. The labels must start hidden.
        /// </summary>
        [Fact]
        public void CheckBoxesAreSavedOnCloseAndReadOnTheNextStart()
        {
            var host = StartHost();
            Assert.True(Box(host, "Enable InfoBar").Checked);
            Assert.True(Box(host, "Enable Shortcuts").Checked);
            Box(host, "Enable InfoBar").Checked = false;
            Box(host, "Enable Shortcuts").Checked = false;
            host.Close();
            using (host = StartHost())
            {
                Assert.False(Box(host, "Enable InfoBar").Checked);
                Assert.False(Box(host, "Enable Shortcuts").Checked);
                Assert.All(InfoBar(host), label => Assert.False(label.Visible));
            }
        }

        [Fact]
        public void PanelAndLabelsTakeTheHostTheme()
        {
            using (var host = StartHost())
            {
                var panel = host.Plugins.Single().Gui;
                // The panel and every status-bar label must match the host colours. With Dark
                // these are Gainsboro on (30, 30, 30); with Light, Black on White.
                Action takesTheTheme = () => Assert.All(InfoBar(host).Cast<Control>().Concat(new[] { panel }), control =>
                {
                    Assert.Equal(host.SharpControl.ThemeForeColor, control.ForeColor);
                    Assert.Equal(host.SharpControl.ThemeBackColor, control.BackColor);
                });
                takesTheTheme();
                // ThemeName raises PropertyChanged, and the check follows with no wait, so the
                // plug-in has to recolour during that event.
                host.SharpControl.ThemeName = Theme.Light;
                takesTheTheme();
            }
        }

        [Fact]
        public void BandwidthKeysStepAndScaleTheFilter()
        {
            using (var host = StartHost())
            {
                host.SharpControl.FilterBandwidth = 10000;
                // Ctrl+Up and Ctrl+Down step the bandwidth by 1 Hz. Ctrl+Add and Ctrl+Subtract
                // scale it.
                Press(host, Keys.Up | Keys.Control);
                Assert.Equal(10001, host.SharpControl.FilterBandwidth);
                Press(host, Keys.Add | Keys.Control);
                Assert.Equal(10501, host.SharpControl.FilterBandwidth);
                // The expected values fit scaling by 1.05 and rounding: 10001 × 1.05 = 10501.05,
                // giving 10501. Dividing gives 10501 / 1.05 ≈ 10000.95, so 10001, then 10001 /
                // 1.05 ≈ 9524.76, so 9525.
                Press(host, Keys.Subtract | Keys.Control, Keys.Subtract | Keys.Control);
                Assert.Equal(9525, host.SharpControl.FilterBandwidth);
                Press(host, Keys.Down | Keys.Control);
                Assert.Equal(9524, host.SharpControl.FilterBandwidth);
            }
        }

        [Fact]
        public void ZoomKeysStepTheZoom()
        {
            using (var host = StartHost())
            {
                Press(host, Keys.Up | Keys.Alt, Keys.Up | Keys.Alt);
                Assert.Equal(2, host.SharpControl.Zoom);
                Press(host, Keys.Down | Keys.Alt);
                Assert.Equal(1, host.SharpControl.Zoom);
            }
        }

        [Fact]
        public void TuningKeysStepAndCentreTheView()
        {
            using (var host = StartHost())
            {
                var control = host.SharpControl;
                control.StepSize = 1000;
                Press(host, Keys.Right | Keys.Control, Keys.Right | Keys.Control);
                Assert.Equal(100002000, control.Frequency);
                Assert.Equal(100000000, control.CenterFrequency);
                // Alt+Enter centres the view on the tuned frequency.
                Press(host, Keys.Enter | Keys.Alt);
                Assert.Equal(100002000, control.CenterFrequency);
                // Ctrl+Enter centres the view as well.
                Press(host, Keys.Left | Keys.Control, Keys.Enter | Keys.Control);
                Assert.Equal(100001000, control.Frequency);
                Assert.Equal(100001000, control.CenterFrequency);
                // After centring, the plug-in puts the tuning style back to Free.
                Assert.Equal(TuningStyle.Free, control.TuningStyle);
            }
        }

        [Fact]
        public void StepKeyCyclesAndClampsTheStepSize()
        {
            using (var host = StartHost())
            {
                // 12500 is not in the cycle; the first press drops it to 5000. After that the
                // presses go 5000, 1000, 500, 100 and wrap back to 5000.
                host.SharpControl.StepSize = 12500;
                foreach (var expected in new[] { 5000, 1000, 500, 100, 5000 })
                {
                    Press(host, Keys.S);
                    Assert.Equal(expected, host.SharpControl.StepSize);
                }
                // A step below the smallest value in the cycle rises to 100 rather than wrapping
                // to 5000.
                host.SharpControl.StepSize = 10;
                Press(host, Keys.S);
                Assert.Equal(100, host.SharpControl.StepSize);
            }
        }

        [Fact]
        public void ModeKeysCycleAndPickTheMode()
        {
            using (var host = StartHost())
            {
                var control = host.SharpControl;
                foreach (var expected in new[] { DetectorType.AM, DetectorType.LSB, DetectorType.USB, DetectorType.WFM,
                    DetectorType.DSB, DetectorType.CW, DetectorType.RAW, DetectorType.NFM })
                {
                    Press(host, Keys.M);
                    Assert.Equal(expected, control.DetectorType);
                }
                // Each letter picks one mode directly, whatever the current mode is: A is AM, F is
                // NFM, W is WFM, C is CW, D is DSB, L is LSB, U is USB and R is RAW.
                var keys = new[] { Keys.A, Keys.F, Keys.W, Keys.C, Keys.D, Keys.L, Keys.U, Keys.R };
                var modes = new[] { DetectorType.AM, DetectorType.NFM, DetectorType.WFM, DetectorType.CW,
                    DetectorType.DSB, DetectorType.LSB, DetectorType.USB, DetectorType.RAW };
                for (var i = 0; i < keys.Length; i++)
                {
                    Press(host, keys[i]);
                    Assert.Equal(modes[i], control.DetectorType);
                }
            }
        }

        [Fact]
        public void SquelchKeyToggles()
        {
            using (var host = StartHost())
            {
                Press(host, Keys.Q);
                Assert.True(host.SharpControl.SquelchEnabled);
                Press(host, Keys.Q);
                Assert.False(host.SharpControl.SquelchEnabled);
            }
        }

        [Fact]
        public void ShortcutsOffLeaveTheHostUnchanged()
        {
            using (var host = StartHost())
            {
                var control = host.SharpControl;
                control.StepSize = 1000;
                Box(host, "Enable Shortcuts").Checked = false;
                // Joins every value a shortcut can change, so a single string comparison catches
                // any change.
                Func<string> state = () => string.Join(" ", control.Frequency, control.CenterFrequency, control.DetectorType,
                    control.FilterBandwidth, control.StepSize, control.Zoom, control.SquelchEnabled);
                var before = state();
                // Press still asserts that each key is registered. Turning the box off must
                // therefore leave the shortcuts in place and make their actions do nothing.
                Press(host, Keys.Up | Keys.Control, Keys.Down | Keys.Control, Keys.Add | Keys.Control, Keys.Subtract | Keys.Control,
                    Keys.Up | Keys.Alt, Keys.Down | Keys.Alt, Keys.Right | Keys.Control, Keys.Left | Keys.Control, Keys.Enter | Keys.Alt,
                    Keys.Enter | Keys.Control, Keys.S, Keys.M, Keys.Q, Keys.A, Keys.F, Keys.W, Keys.C, Keys.D, Keys.L, Keys.U, Keys.R);
                Assert.Equal(before, state());
            }
        }
    }
}
