namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// The migration list, asking which props' channel data to remove from the Sequence Editor.
    /// </summary>
    public class FormSEChannelDelete : FormSEChannelMigration
    {
        public FormSEChannelDelete()
        {
            Text = "Remove Channel Data From Sequence Editor";
            labelPrompt.Text = "Check the props whose channel data is to be removed from the Sequence Editor sequence:";
        }
    }
}
