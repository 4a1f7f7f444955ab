/*
 * The Effect Generator: an effect on each side, each edited by its own settings control and bound
 * to one of the mixer's two generators, mixed in the middle. Three views paint the left, mixed and
 * right output on the prop or group picked from the loaded previews. The favourites tree is kept in
 * the settings file under XmlTag: a folder node has no Tag, an effect node holds its mix string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Controls;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public partial class FormEffectGenerator : Form, ISharedObjectCollection
    {
        // Effect types must be registered (rgbEffectsClass.LoadEffectPlugins) before this form is created.
        private readonly rgbEffectsMixClass mixer = new rgbEffectsMixClass();
        private readonly List<IPropOrGroup> m_props = new List<IPropOrGroup>();   // parallel to comboBoxProps' items

        public FormEffectGenerator()
        {
            InitializeComponent();

            effectSettingsLeft.EffectGenerator = mixer.EffectGenerators[0];
            effectSettingsRight.EffectGenerator = mixer.EffectGenerators[1];
            mixer.EffectNone();
            comboBoxMixType.Items.AddRange(Enum.GetValues(typeof(MixType)).Cast<object>().ToArray());
            comboBoxBrightnessMode.Items.AddRange(Enum.GetValues(typeof(MixBrightnessMode)).Cast<object>().ToArray());
            Mixer2UI();
        }

        public string InfoText
        {
            set { labelInfo.Text = value; }
        }

        public bool ShowCancel
        {
            set { buttonCancel.Visible = value; }
        }

        /// <summary>
        /// The mix string of the current effect; setting it loads the effect as 100 ticks long.
        /// </summary>
        public string EffectString
        {
            get { return mixer.Parms2String(); }
            set
            {
                lock (mixer)
                {
                    mixer.String2Parms(value, 0, 100);
                }
                Mixer2UI();
            }
        }

        private void Mixer2UI()
        {
            effectSettingsLeft.UpdateUI();
            effectSettingsRight.UpdateUI();
            comboBoxMixType.SelectedItem = mixer.MixType;
            trackBarMixPercent.Value = mixer.MixPercent;
            trackBarSparkle.Value = mixer.Sparkle.GetValue(0);
            comboBoxBrightnessMode.SelectedItem = mixer.BrightnessMode;
            trackBarBrightness.Value = mixer.BrightnessModeValue;
        }

        /// <summary>
        /// Lists the props and groups of the named previews; the current one stays chosen if listed.
        /// </summary>
        public void LoadPreviews(string[] previewNames)
        {
            IPropOrGroup current = mixer.PropOrGroup;
            comboBoxProps.Items.Clear();
            m_props.Clear();
            foreach (string name in previewNames)
            {
                PreviewClass preview = SharedObjects.previews.FindByName(name);
                foreach (IPropOrGroup p in preview.props.ObjecList().Concat<IPropOrGroup>(preview.propGroups.ObjecList()))
                {
                    m_props.Add(p);
                    comboBoxProps.Items.Add(name + ": " + p.Name);
                }
            }
            if (m_props.Count > 0)
            {
                comboBoxProps.SelectedIndex = Math.Max(0, m_props.IndexOf(current));
            }
        }

        private void comboBoxProps_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxProps.SelectedIndex < 0)
            {
                return;
            }
            // New buffers lose the effects' state, so the effects start again.
            lock (mixer)
            {
                mixer.PropOrGroup = m_props[comboBoxProps.SelectedIndex];
                mixer.Restart();
            }
            trackBarBulbSize.Value = mixer.PropOrGroup.EffectBulbSize;
        }

        /// <summary>
        /// Called from the timer thread: advances the mix on the UI thread, where the settings
        /// panels change the effects, and repaints the three views.
        /// </summary>
        public void DoTick(int actualTick)
        {
            // While the dialog opens or closes it can be visible without a handle.
            if (!IsHandleCreated)
            {
                return;
            }
            BeginInvoke((MethodInvoker)delegate
            {
                mixer.DoTick(actualTick);
                glControlLeft.Invalidate();
                glControlMix.Invalidate();
                glControlRight.Invalidate();
            });
        }

        private void glControl_Paint(object sender, PaintEventArgs e)
        {
            GLControl gl = (GLControl)sender;
            MixChannel channel = gl == glControlLeft ? MixChannel.left : gl == glControlRight ? MixChannel.right : MixChannel.combined;

            gl.MakeCurrent();
            GL.Viewport(gl.ClientSize);
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            RectangleF sizeAndOffset = SharedOutput.SetScaleForEffectPlayback(mixer.PropOrGroup, gl.ClientSize);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            // Only the mixed view drives the lights.
            SharedOutput.PaintMix(mixer, channel, sizeAndOffset, channel == MixChannel.combined);
            gl.SwapBuffers();
        }

        private void comboBoxMixType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            mixer.MixType = (MixType)comboBoxMixType.SelectedItem;
        }

        private void trackBarMixPercent_Scroll(object sender, EventArgs e)
        {
            mixer.MixPercent = trackBarMixPercent.Value;
        }

        private void trackBarSparkle_Scroll(object sender, EventArgs e)
        {
            mixer.Sparkle.SetLockedValue(trackBarSparkle.Value);
        }

        private void comboBoxBrightnessMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            mixer.BrightnessMode = (MixBrightnessMode)comboBoxBrightnessMode.SelectedItem;
        }

        private void trackBarBrightness_Scroll(object sender, EventArgs e)
        {
            mixer.BrightnessModeValue = trackBarBrightness.Value;
        }

        private void buttonSwap_Click(object sender, EventArgs e)
        {
            lock (mixer)
            {
                mixer.SwapEffects();
            }
            Mixer2UI();
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            lock (mixer)
            {
                mixer.Restart();
            }
        }

        private void trackBarBulbSize_Scroll(object sender, EventArgs e)
        {
            if (mixer.PropOrGroup != null)
            {
                mixer.PropOrGroup.EffectBulbSize = trackBarBulbSize.Value;
            }
        }

        #region Favorites

        /// <summary>
        /// The chosen folder, or the folder of the chosen effect; the root when nothing is chosen.
        /// </summary>
        private TreeNode SelectedFolder()
        {
            TreeNode node = treeViewFavorites.SelectedNode ?? treeViewFavorites.Nodes[0];
            return node.Tag == null ? node : node.Parent;
        }

        private void buttonFavSave_Click(object sender, EventArgs e)
        {
            string name;
            if (InputBox.ShowDialog("Save Effect", "Enter name for effect:", out name) != DialogResult.OK || name.Trim().Length == 0)
            {
                return;
            }
            TreeNode node = SelectedFolder().Nodes.Add(name.Trim());
            node.Tag = EffectString;
            node.EnsureVisible();
        }

        private void buttonFavDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewFavorites.SelectedNode;
            if (node != null && node.Parent != null)
            {
                node.Remove();
            }
        }

        private void buttonFavNewFolder_Click(object sender, EventArgs e)
        {
            TreeNode node = SelectedFolder().Nodes.Add("New Folder");
            node.EnsureVisible();
            node.BeginEdit();
        }

        private void buttonFavRename_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewFavorites.SelectedNode;
            if (node != null && node.Parent != null)
            {
                node.BeginEdit();
            }
        }

        private void treeViewFavorites_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = e.Node.Parent == null;
        }

        private void treeViewFavorites_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit was left unchanged.
            if (e.Label != null && e.Label.Trim().Length == 0)
            {
                e.CancelEdit = true;
            }
        }

        private void treeViewFavorites_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                EffectString = (string)e.Node.Tag;
            }
        }

        private void treeViewFavorites_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (((TreeNode)e.Item).Parent != null)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// The folder under the mouse, or null where the dragged node may not go (into its own branch).
        /// </summary>
        private TreeNode DropFolder(DragEventArgs e)
        {
            TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
            TreeNode target = treeViewFavorites.GetNodeAt(treeViewFavorites.PointToClient(new Point(e.X, e.Y)));
            if (node == null)
            {
                return null;
            }
            if (target != null && target.Tag != null)
            {
                target = target.Parent;
            }
            for (TreeNode n = target; n != null; n = n.Parent)
            {
                if (n == node)
                {
                    return null;
                }
            }
            return target;
        }

        private void treeViewFavorites_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DropFolder(e) == null ? DragDropEffects.None : DragDropEffects.Move;
        }

        private void treeViewFavorites_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode folder = DropFolder(e);
            TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
            node.Remove();
            folder.Nodes.Add(node);
            folder.Expand();
        }

        #endregion

        #region ISharedObjectCollection

        public string XmlTag { get { return "EffectFavorites"; } }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XmlTag);
            WriteNodes(writer, treeViewFavorites.Nodes[0].Nodes);
            writer.WriteEndElement();
        }

        private static void WriteNodes(XmlWriter writer, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                writer.WriteStartElement(node.Tag == null ? "Folder" : "Effect");
                writer.WriteAttributeString("Name", node.Text);
                if (node.Tag != null)
                {
                    writer.WriteAttributeString("Parms", (string)node.Tag);
                }
                WriteNodes(writer, node.Nodes);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// The reader is a subtree reader before the XmlTag element; it is read to the element's end.
        /// </summary>
        public void ReadXmlObject(XmlReader reader)
        {
            reader.MoveToContent();
            if (!reader.IsEmptyElement)
            {
                ReadNodes(reader, treeViewFavorites.Nodes[0].Nodes);
            }
        }

        /// <summary>
        /// Reads the child elements of the element the reader stands on, up to its end element.
        /// </summary>
        private static void ReadNodes(XmlReader reader, TreeNodeCollection nodes)
        {
            while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                TreeNode node = nodes.Add(reader.GetAttribute("Name"));
                node.Tag = reader.GetAttribute("Parms");
                if (!reader.IsEmptyElement)
                {
                    ReadNodes(reader, node.Nodes);
                }
            }
        }

        public void ClearCollection()
        {
            treeViewFavorites.Nodes[0].Nodes.Clear();
        }

        public void InitCollection()
        {
            treeViewFavorites.Nodes[0].Expand();
        }

        #endregion
    }
}
