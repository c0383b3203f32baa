namespace System.Windows.Forms
{
    /// <summary>
    /// Represents a Windows control that displays a frame around a group of controls with an optional caption.
    /// </summary>
    public class ElraRenGroupBox : GroupBox
    {
    }
}
