// Stands in for SDR#'s main window: loads the SDRSharp.Plugin.*.dll plug-ins beside it, shows their panels,
// puts their front controls in a status bar, runs their keyboard shortcuts and closes them on exit.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SDRSharp.Common;

namespace SDRSharp
{
    public class MainForm : Form
    {
        public readonly FlowLayoutPanel StatusBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 46 };
        public readonly FlowLayoutPanel SidePanel = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 200, FlowDirection = FlowDirection.TopDown };
        public readonly List<ISharpPlugin> Plugins = new List<ISharpPlugin>();
        public readonly SharpControl SharpControl;

        [STAThread]
        public static void Main()
        {
            Application.Run(new MainForm());
        }

        public MainForm()
        {
            Text = "SDR# (stand-in)";
            Size = new Size(1100, 600);
            SharpControl = new SharpControl(StatusBar);
            var stateGrid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = SharpControl };
            SharpControl.PropertyChanged += (sender, e) => stateGrid.Refresh();
            Controls.Add(stateGrid);
            Controls.Add(SidePanel);
            Controls.Add(StatusBar);

            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "SDRSharp.Plugin.*.dll"))
            {
                foreach (var type in Assembly.LoadFrom(file).GetTypes())
                {
                    if (typeof(ISharpPlugin).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        var plugin = (ISharpPlugin)Activator.CreateInstance(type);
                        plugin.Initialize(SharpControl);
                        SidePanel.Controls.Add(new Label { Text = plugin.DisplayName, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                        SidePanel.Controls.Add(plugin.Gui);
                        Plugins.Add(plugin);
                    }
                }
            }
            FormClosed += (sender, e) => Plugins.ForEach(plugin => plugin.Close());
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return SharpControl.ProcessShortcut(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
