/*
 * Builds a plugin side panel whose two check boxes switch on a status-bar readout of radio values
 * and a set of keyboard shortcuts. The constructor reads both check box states from settings,
 * creates five labels and registers them with the host's status bar, then registers every shortcut
 * with the host. Mode and bandwidth text follow the host's PropertyChanged event, while SNR, floor
 * and peak text are polled by a timer. Each shortcut reads shortcutsCheckBox when it fires, and
 * SaveSettings writes both states back under the same keys the constructor read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp.Radio;

namespace SDRSharp.Plugin.SelbeTec
{
    public partial class ControlPanel: UserControl
    {
        public ControlPanel(ISharpControl control)
        {
            // The host reference is stored first because every later step, including theme
            // colours, label registration and shortcuts, goes through it.
            _control = control;
            InitializeComponent();
            // Both settings default to true when no value is stored. Setting Checked here can
            // raise infobarCheckBox_CheckedChanged before the info labels exist, which is why that
            // handler checks for null.
            infobarCheckBox.Checked = Utils.GetBooleanSetting("plugin.PRIBELOR.ToolBar", true);
            shortcutsCheckBox.Checked = Utils.GetBooleanSetting("plugin.PRIBELOR.Shortcuts", true);

            // The timer drives refreshInfoTimer_Tick, which keeps the SNR, floor and peak labels
            // current, since those values are read by polling rather than from PropertyChanged.
            this.refreshInfoTimer.Enabled = true;

            this.ForeColor = _control.ThemeForeColor;
            this.BackColor = _control.ThemeBackColor;

            // These labels are not placed on this panel; AddToolBarInfo hands each one to the
            // host's status bar.
            infomode = new Label();
            infobw = new Label();
            infosnr = new Label();
            infofloor = new Label();
            infosignal = new Label();

            infomode.BackColor = _control.ThemeBackColor;
            infobw.BackColor = _control.ThemeBackColor;
            infosnr.BackColor = _control.ThemeBackColor;
            infofloor.BackColor = _control.ThemeBackColor;
            infosignal.BackColor = _control.ThemeBackColor;

            infomode.ForeColor = _control.ThemeForeColor;
            infobw.ForeColor = _control.ThemeForeColor;
            infosnr.ForeColor = _control.ThemeForeColor;
            infofloor.ForeColor = _control.ThemeForeColor;
            infosignal.ForeColor = _control.ThemeForeColor;

            // The starting text uses the same formats the update paths use later, so the labels
            // show values before the first event or timer tick. The last argument is the label
            // width in pixels.
            AddToolBarInfo(_control.DetectorType.ToString(), infomode, 100);
            AddToolBarInfo("BW: " + _control.FilterBandwidth.ToString() + "Hz", infobw, 220);
            AddToolBarInfo("F: " + _control.VisualFloor.ToString("0.0") + " dBFS", infofloor, 160);
            AddToolBarInfo("P: " + _control.VisualPeak.ToString("0.0") + " dBFS", infosignal, 160);
            AddToolBarInfo("SNR: " + _control.VisualSNR.ToString("0.0") + " dB", infosnr, 180);
            // Kept subscribed for the panel's lifetime, so mode, bandwidth and theme changes made
            // anywhere in the host reach the labels.
            _control.PropertyChanged += _control_PropertyChanged;

            // Each shortcut checks shortcutsCheckBox when the key is pressed, so unchecking the
            // box silences all of them without unregistering anything.
            _control.RegisterKeyboardShortcut(Keys.Up | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    _control.FilterBandwidth = _control.FilterBandwidth + 1;
                }
            });
            _control.RegisterKeyboardShortcut(Keys.Down | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    _control.FilterBandwidth = _control.FilterBandwidth - 1;
                }
            });

            _control.RegisterKeyboardShortcut(Keys.Subtract | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                   // Shrinks the bandwidth by about 5 percent, rounded to whole hertz: 10000
                   // becomes round(9523.8) = 9524.
                   _control.FilterBandwidth = (int)Math.Round(_control.FilterBandwidth / 1.05);



                }



            });
            _control.RegisterKeyboardShortcut(Keys.Add | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    // Widens the bandwidth by 5 percent: 10000 becomes 10500.
                    _control.FilterBandwidth = (int)Math.Round(_control.FilterBandwidth * 1.05);



                }



            });

            _control.RegisterKeyboardShortcut(Keys.Up | Keys.Alt, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    _control.Zoom++;
                    
                }


                
            });
            _control.RegisterKeyboardShortcut(Keys.Down | Keys.Alt, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    _control.Zoom--;

                }



            });

            _control.RegisterKeyboardShortcut(Keys.Right | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    // Moves the tuned frequency up by one StepSize; Ctrl+Left below moves it down
                    // by the same amount.
                    _control.Frequency = _control.Frequency + _control.StepSize;

                }

            });
            _control.RegisterKeyboardShortcut(Keys.Left | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    _control.Frequency = _control.Frequency - _control.StepSize;

                }

            });


            _control.RegisterKeyboardShortcut(Keys.Enter | Keys.Alt, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    // Center is assigned and then Free, so the style ends as Free after a passing
                    // assignment of Center.
                    _control.TuningStyle = TuningStyle.Center;
                    _control.TuningStyle = TuningStyle.Free;

                }

            });
            _control.RegisterKeyboardShortcut(Keys.Enter | Keys.Control, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    _control.TuningStyle = TuningStyle.Center;
                    _control.TuningStyle = TuningStyle.Free;

                }

            });

            _control.RegisterKeyboardShortcut(Keys.S, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    // Cycles the step through 5000, 1000, 500, 100 and back to 5000. Steps above
                    // 5000 drop to 5000 and steps below 100 rise to 100. A step between 100 and
                    // 5000 that is not on the list, such as 2500, matches no branch and stays
                    // unchanged.
                    if (_control.StepSize > 5000 )

                    { _control.StepSize = 5000 ; }

                    else if (_control.StepSize == 5000)

                    { _control.StepSize = 1000; }

                    else if (_control.StepSize == 1000)

                    { _control.StepSize = 500; }

                    else if (_control.StepSize == 500)

                    { _control.StepSize = 100; }

                    else if (_control.StepSize == 100)

                    { _control.StepSize = 5000; }

                    else if (_control.StepSize < 100)

                    { _control.StepSize = 100; }

                }

            });
            _control.RegisterKeyboardShortcut(Keys.M, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    // Cycles NFM, AM, LSB, USB, WFM, DSB, CW, RAW and back to NFM. A detector type
                    // outside this list is left unchanged.
                    if ( _control.DetectorType == DetectorType.NFM )

                    { _control.DetectorType = DetectorType.AM; }

                    else if (_control.DetectorType == DetectorType.AM )

                    { _control.DetectorType = DetectorType.LSB; }

                    else if (_control.DetectorType == DetectorType.LSB )

                    { _control.DetectorType = DetectorType.USB; }

                    else if (_control.DetectorType == DetectorType.USB)

                    { _control.DetectorType = DetectorType.WFM; }

                    else if (_control.DetectorType == DetectorType.WFM )

                    { _control.DetectorType = DetectorType.DSB; }

                    else if (_control.DetectorType == DetectorType.DSB )

                    { _control.DetectorType = DetectorType.CW; }

                    else if (_control.DetectorType == DetectorType.CW)

                    { _control.DetectorType = DetectorType.RAW; }

                    else if (_control.DetectorType == DetectorType.RAW)

                    { _control.DetectorType = DetectorType.NFM; }

                    
                }

            });

            _control.RegisterKeyboardShortcut(Keys.Q, () =>
            {
                if (shortcutsCheckBox.Checked)
                {

                  // Toggles squelch on or off from its current state.
                  _control.SquelchEnabled = !_control.SquelchEnabled;
                  

                }

            });


            // The single-letter keys A, F, W, C, D, L, U and R each jump straight to one detector
            // type, unlike M, which steps through the cycle.
            _control.RegisterKeyboardShortcut(Keys.A, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.AM;
                    }


                }

            });

            _control.RegisterKeyboardShortcut(Keys.F, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.NFM;
                    }


                }

            });

            _control.RegisterKeyboardShortcut(Keys.W, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.WFM;
                    }


                }

            });


            _control.RegisterKeyboardShortcut(Keys.C, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.CW;
                    }


                }

            });

            _control.RegisterKeyboardShortcut(Keys.D, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.DSB;
                    }


                }

            });

            _control.RegisterKeyboardShortcut(Keys.L, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.LSB;
                    }


                }

            });
            _control.RegisterKeyboardShortcut(Keys.U, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.USB;
                    }


                }

            });

            _control.RegisterKeyboardShortcut(Keys.R, () =>
            {
                if (shortcutsCheckBox.Checked)
                {
                    {
                        _control.DetectorType = DetectorType.RAW;
                    }


                }

            });



        }

        /// <summary>
        /// Runs on every host property change, not only the three handled cases, so the label
        /// colours are reapplied each time whatever property changed.
        /// </summary>
        private void _control_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
                     
            infomode.BackColor = _control.ThemeBackColor;
            infobw.BackColor = _control.ThemeBackColor;
            infosnr.BackColor = _control.ThemeBackColor;
            infofloor.BackColor = _control.ThemeBackColor;
            infosignal.BackColor = _control.ThemeBackColor;

            infomode.ForeColor = _control.ThemeForeColor;
            infobw.ForeColor = _control.ThemeForeColor;
            infosnr.ForeColor = _control.ThemeForeColor;
            infofloor.ForeColor = _control.ThemeForeColor;
            infosignal.ForeColor = _control.ThemeForeColor;

            switch (e.PropertyName)
            {
                // A theme change also recolours the panel itself, matching what the constructor
                // did at start-up.
                case "ThemeName":
                          this.ForeColor = _control.ThemeForeColor;
                          this.BackColor = _control.ThemeBackColor;
                          break;
                case "DetectorType":
                    infomode.Text = _control.DetectorType.ToString();
                    break;
                case "FilterBandwidth":
                    infobw.Text = "BW: " + _control.FilterBandwidth.ToString() + "Hz";
                    break;

            }
                 
        }
        /// <summary>
        /// Sets size, font and alignment, then registers the label with the host's status bar.
        /// Visibility is taken from infobarCheckBox at the time of the call, and later changes go
        /// through infobarCheckBox_CheckedChanged.
        /// </summary>
        public void AddToolBarInfo(string text, Label label, int width)
        {
            label.Anchor = AnchorStyles.None;
            label.Height = 40;
            label.Width = width;
            label.Text = text;
            label.Font = new System.Drawing.Font("Segoe UI", 18F);
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Visible = infobarCheckBox.Checked;
            label.BorderStyle = BorderStyle.None;

            _control.RegisterFrontControl(label, PluginPosition.StatusBar);
        }

        /// <summary>
        /// Uses the same keys the constructor reads, so the states survive a restart.
        /// </summary>
        public void SaveSettings()
        {
            Utils.SaveSetting("plugin.PRIBELOR.ToolBar", infobarCheckBox.Checked);
            Utils.SaveSetting("plugin.PRIBELOR.Shortcuts", shortcutsCheckBox.Checked);
        }

        private void infobarCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // All five labels must exist first, because the event can fire while the constructor
            // is still setting Checked from settings.
            if (infomode != null && infobw != null && infosnr != null && infosignal != null && infofloor != null)
            {
                // The chained assignment gives all five labels the check box's state in one
                // statement.
                infomode.Visible = infobw.Visible = infosignal.Visible = infofloor.Visible = infosnr.Visible = infobarCheckBox.Checked;
            }
        }

        private void shortcutsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            shortcutsCheckBox.Enabled = !shortcutsCheckBox.Enabled;
            
        }

        private void refreshInfoTimer_Tick(object sender, EventArgs e)
        {
            // The guard skips ticks that arrive before the labels are created. Only infosnr is
            // tested, and the other two labels are created in the same constructor block.
            if (infosnr != null)
            {
                // Refreshes the polled values with one decimal place, e.g. an SNR of 23.456 shows
                // as "SNR: 23.5dB".
                infosnr.Text = "SNR: " + _control.VisualSNR.ToString("0.0") + "dB";
                infofloor.Text = "F: " + _control.VisualFloor.ToString("0.0") + "dBFS";
                infosignal.Text = "P: " + _control.VisualPeak.ToString("0.0") + "dBFS";

            }


        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
      
        }

        private void PRIBELOR_Click(object sender, EventArgs e)
        {

        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }
    }
}
