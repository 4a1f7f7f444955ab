/*
 * A small modal prompt for one line of text, with OK and Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor.Controls
{
    public static class InputBox
    {
        /// <summary>
        /// value gets the text typed, also when the prompt is cancelled.
        /// </summary>
        public static DialogResult ShowDialog(string title, string prompt, out string value)
        {
            // Disposing the form at the end of the block also disposes the controls added to it.
            using (Form form = new Form())
            {
                Label label = new Label { Text = prompt, Location = new Point(12, 12), AutoSize = true };
                TextBox textBox = new TextBox { Location = new Point(12, 32), Size = new Size(260, 20) };
                // Each button's DialogResult closes the modal form with that result, so no click
                // handlers are needed.
                Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 64) };
                Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 64) };

                form.Text = title;
                form.ClientSize = new Size(284, 99);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                // The chained assignment sets all three properties to false.
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.Controls.AddRange(new Control[] { label, textBox, buttonOK, buttonCancel });
                // Enter clicks OK and Esc clicks Cancel.
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;

                // Closing the window from its title bar also returns Cancel.
                DialogResult result = form.ShowDialog();
                // The text is read before the using block disposes the text box.
                value = textBox.Text;
                return result;
            }
        }
    }
}
