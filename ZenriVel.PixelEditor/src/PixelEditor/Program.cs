/*
 * Starts the editor only if a class registered under a fixed ProgId can be resolved, first through
 * COM and, where the runtime has no COM support, by scanning the editor's non-GAC referenced
 * assemblies for a matching ProgIdAttribute. When a type is found, MainStart configures WinForms
 * and runs Form1 on this STA thread; otherwise a message box names the missing prerequisite. A
 * COMException thrown during the lookup is caught and reported the same way, with its message
 * appended.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    //----------------------------------------

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Type seqType;
                try
                {
                    // Returns null rather than throwing for an unregistered ProgId, which leads to
                    // the error box below.
                    seqType = Type.GetTypeFromProgID("WellaVex.Sequence");
                }
                catch (NotImplementedException)
                {
                    // No COM here (Mono): the class is looked up by its ProgId among the editor's
                    // own referenced assemblies.
                    seqType = typeof(Program).Assembly.GetReferencedAssemblies().Select(Assembly.Load)
                        .Where(a => !a.GlobalAssemblyCache).SelectMany(a => a.GetTypes())
                        .FirstOrDefault(t => (Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute)) as ProgIdAttribute)?.Value == "WellaVex.Sequence");
                }
                if (seqType != null)
                {
                    MainStart();
                    return;
                }

                MessageBox.Show(
                    "An error occurred while trying to start the Pixel Editor.\r\n" +
                    "The Lumetra Show Studio must be installed on this \r\n" +
                    "computer in order for the Pixel Editor to run.\r\n" +
                    "If it is missing, please install it first.",
                    "Error");
            }
            catch (COMException ex)
            {
                MessageBox.Show(
                    "An error occurred while trying to start the Pixel Editor.\r\n" +
                    "The Lumetra Show Studio must be installed on this \r\n" +
                    "computer in order for the Pixel Editor to run.\r\n" +
                    "If it is missing, please install it first.\r\n\r\n" +
                    ex.Message,
                    "Error");
            }
        }
        static void MainStart()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so both setup calls come before Form1 is
            // built.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
