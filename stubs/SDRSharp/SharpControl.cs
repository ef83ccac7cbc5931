// Stands in for SDR#'s receiver state behind ISharpControl: plain values that a person sets in the host window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp.Radio;

namespace SDRSharp
{
    public enum Theme
    {
        Dark,
        Light
    }

    public class SharpControl : ISharpControl
    {
        private readonly Control _statusBar;
        private readonly Dictionary<Keys, Action> _shortcuts = new Dictionary<Keys, Action>();
        private long _frequency = 100000000;
        private long _centerFrequency = 100000000;
        private DetectorType _detectorType = DetectorType.NFM;
        private int _filterBandwidth = 12500;
        private int _stepSize = 5000;
        private int _zoom;
        private bool _squelchEnabled;
        private TuningStyle _tuningStyle = TuningStyle.Free;
        private float _visualFloor = -90;
        private float _visualPeak = -40;
        private Theme _themeName = Theme.Dark;

        public event PropertyChangedEventHandler PropertyChanged;

        public SharpControl(Control statusBar)
        {
            _statusBar = statusBar;
        }

        public long Frequency { get { return _frequency; } set { Set(ref _frequency, value); } }
        public long CenterFrequency { get { return _centerFrequency; } set { Set(ref _centerFrequency, value); } }
        public DetectorType DetectorType { get { return _detectorType; } set { Set(ref _detectorType, value); } }
        public int FilterBandwidth { get { return _filterBandwidth; } set { Set(ref _filterBandwidth, value); } }
        public int StepSize { get { return _stepSize; } set { Set(ref _stepSize, value); } }
        public int Zoom { get { return _zoom; } set { Set(ref _zoom, value); } }
        public bool SquelchEnabled { get { return _squelchEnabled; } set { Set(ref _squelchEnabled, value); } }
        public float VisualFloor { get { return _visualFloor; } set { Set(ref _visualFloor, value); } }
        public float VisualPeak { get { return _visualPeak; } set { Set(ref _visualPeak, value); } }
        public float VisualSNR { get { return _visualPeak - _visualFloor; } }
        public Theme ThemeName { get { return _themeName; } set { Set(ref _themeName, value); } }
        public Color ThemeForeColor { get { return _themeName == Theme.Dark ? Color.Gainsboro : Color.Black; } }
        public Color ThemeBackColor { get { return _themeName == Theme.Dark ? Color.FromArgb(30, 30, 30) : Color.White; } }

        public TuningStyle TuningStyle
        {
            get { return _tuningStyle; }
            set
            {
                Set(ref _tuningStyle, value);
                if (value == TuningStyle.Center)
                {
                    CenterFrequency = Frequency;
                }
            }
        }

        public void RegisterKeyboardShortcut(Keys keys, Action action)
        {
            _shortcuts[keys] = action;
        }

        public void RegisterFrontControl(Control control, PluginPosition position)
        {
            _statusBar.Controls.Add(control);
        }

        public bool ProcessShortcut(Keys keys)
        {
            Action action;
            if (!_shortcuts.TryGetValue(keys, out action))
            {
                return false;
            }
            action();
            return true;
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
