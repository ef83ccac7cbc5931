// Stands in for SDR#'s control interface, with only the members that the plug-in calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SDRSharp.Radio;

namespace SDRSharp.Common
{
    public enum PluginPosition
    {
        StatusBar
    }

    public enum TuningStyle
    {
        Free,
        Center
    }

    public interface ISharpControl : INotifyPropertyChanged
    {
        Color ThemeForeColor { get; }
        Color ThemeBackColor { get; }
        DetectorType DetectorType { get; set; }
        int FilterBandwidth { get; set; }
        float VisualFloor { get; }
        float VisualPeak { get; }
        float VisualSNR { get; }
        int Zoom { get; set; }
        long Frequency { get; set; }
        int StepSize { get; set; }
        TuningStyle TuningStyle { set; }
        bool SquelchEnabled { get; set; }
        void RegisterKeyboardShortcut(Keys keys, Action action);
        void RegisterFrontControl(Control control, PluginPosition position);
    }
}
