using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Shows a prop's channel layout.
    /// </summary>
    public partial class FormPropLayout : Form
    {
        /// <summary>
        /// The layout page, set before the form is shown.
        /// </summary>
        public string html;

        public FormPropLayout()
        {
            InitializeComponent();
        }

        private void FormPropLayout_Load(object sender, EventArgs e)
        {
            // Mono has no HTML view, so the page is shown as text: a table row a line, its cells
            // split by tabs.
            string text = Regex.Replace(html, "\r?\n|<head>.*?</head>", "");
            text = Regex.Replace(text, "</td>", "\t");
            text = Regex.Replace(text, "</tr>|</p>|</table>", "\r\n");
            textBoxLayout.Text = Regex.Replace(text, "<[^>]*>", "");
            textBoxLayout.Select(0, 0);
        }
    }
}
