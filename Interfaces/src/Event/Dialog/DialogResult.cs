namespace Interfaces.Event.Dialog
{
    /// <summary>
    /// OK closes an information dialog; Accept and Decline answer a question.
    /// </summary>
    public enum DialogResult
    {
        OK, Accept, Decline
    }

    /// <summary>
    /// Signature of the handler that receives a dialog result.
    /// </summary>
    public delegate void DialogResultEventHandler(object sender, DialogEventArgs args);
}
