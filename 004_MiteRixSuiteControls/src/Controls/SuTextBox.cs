using System.Windows.Controls;

namespace MiteRixSuiteControls.Controls
{
    /// <summary>
    /// The suite's text box, used by the installer window for its report.
    /// </summary>
    public class SuTextBox : TextBox
    {
    }
}
