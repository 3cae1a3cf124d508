using System.Windows.Forms;

namespace GeekDeleg
{
    /// <summary>
    /// Sets a label's text from any thread, through the label's own thread when needed. A null
    /// label, as CloneState.NewState leaves them, is skipped.
    /// </summary>
    public static class LabelDelegate
    {
        private delegate void AssigneTextCallback(Label label, string text);

        public static void AssigneText(Label label, string text)
        {
            if (label == null)
                return;
            if (label.InvokeRequired)
                label.Invoke(new AssigneTextCallback(AssigneText), label, text);
            else
                label.Text = text;
        }
    }
}
