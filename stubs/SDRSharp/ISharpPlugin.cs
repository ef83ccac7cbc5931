// Stands in for SDR#'s plug-in interface, with only the members that the plug-in implements.
using System.Windows.Forms;

namespace SDRSharp.Common
{
    public interface ISharpPlugin
    {
        string DisplayName { get; }
        UserControl Gui { get; }
        void Initialize(ISharpControl control);
        void Close();
    }
}
