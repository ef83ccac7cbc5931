// Stands in for SDR#'s settings helpers: name=value lines in SDRSharp.settings beside the running program.
using System;
using System.IO;
using System.Linq;

namespace SDRSharp.Radio
{
    public enum DetectorType
    {
        NFM,
        AM,
        LSB,
        USB,
        WFM,
        DSB,
        CW,
        RAW
    }

    public static class Utils
    {
        private static readonly string _settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SDRSharp.settings");

        private static string[] ReadSettings()
        {
            return File.Exists(_settingsFile) ? File.ReadAllLines(_settingsFile) : new string[0];
        }

        public static bool GetBooleanSetting(string name, bool defaultValue)
        {
            bool value;
            var line = ReadSettings().LastOrDefault(l => l.StartsWith(name + "="));
            return line != null && bool.TryParse(line.Substring(name.Length + 1), out value) ? value : defaultValue;
        }

        public static void SaveSetting(string name, object value)
        {
            var lines = ReadSettings().Where(l => !l.StartsWith(name + "=")).ToList();
            lines.Add(name + "=" + value);
            File.WriteAllLines(_settingsFile, lines);
        }
    }
}
