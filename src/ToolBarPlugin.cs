/*
 * Exposes the panel to the host as a plugin. Initialize stores the host reference, Gui creates one
 * ControlPanel on first access and returns that same panel afterwards, and Close saves the panel's
 * check box settings if the panel was created.
 */
using SDRSharp.Common;
using System.Windows.Forms;

namespace SDRSharp.Plugin.SelbeTec
{
    public class ToolBarPlugin : ISharpPlugin
    {
        private const string _displayName = "PRIBELOR InfoBar and Shortcuts";
        private ISharpControl _control;
        private ControlPanel _panel;

        public string DisplayName
        {
            get { return _displayName; }
        }

        public UserControl Gui
        {
            get
            {
               
                     
                        // Creating the panel lazily means Initialize must have run first, since
                        // the constructor needs a host reference.
                        if (_panel == null)
                        {

                            _panel = new ControlPanel(_control);
                        }

                        return _panel;
               
               
            }
        }

        public void Close()
        {
            // When Gui was never read there is no panel, so nothing is saved.
            if (_panel != null)
            {
                _panel.SaveSettings();
            }
        }

        public void Initialize(ISharpControl control)
        {
            _control = control;

        }

    }
}
