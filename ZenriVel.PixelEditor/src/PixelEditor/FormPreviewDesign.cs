/*
 * Edits the layout of a preview's props on an OpenGL canvas. The list box picks props or groups.
 * Mouse drags on the canvas move, scale, rotate or reshape the selection, and menu and key
 * commands align, space, resize, rotate and reset it. Hit testing works by colour: Paint draws
 * every handle in pure red with its own red intensity, and MouseDown and MouseMove read the single
 * pixel under the cursor to learn which handle it is. Each edit pushes the prior state onto an
 * undo manager, and each undo handler pushes the current state back before restoring it, so the
 * same handler serves as its redo. SetPreview supplies the preview that Paint and the list code
 * read, and Save copies the name, background and brightness back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using ZenriVel.DotNetShared;
using OpenTK;
using System.Drawing;
using OpenTK.Graphics.OpenGL;

namespace ZenriVel.PixelEditor
{
    public partial class FormPreviewDesign : FormBase
    {
        /// <summary>
        /// The preview being edited. SetPreview assigns it once and throws on a second call; Paint,
        /// the list and every command read props and groups from it.
        /// </summary>
        private Core.PreviewClass m_preview;
        /// <summary>
        /// Set by the GL control's Load event. Paint returns early until then, because GL calls
        /// need the control's context to exist.
        /// </summary>
        private bool m_glLoaded;
        /// <summary>
        /// Holds the undo and redo operations. Its two status events switch the toolbar undo and
        /// redo buttons on and off.
        /// </summary>
        private Core.UndoRedoManager m_UndoRedo = new Core.UndoRedoManager();

        /// <summary>
        /// GL texture name of the background image, or zero when none is loaded. Paint draws a
        /// background only when it is nonzero, and closing or Clear deletes it.
        /// </summary>
        int m_texture;
        /// <summary>
        /// Path of the background image. It is kept separate from the preview so it only reaches
        /// the preview when Save is clicked.
        /// </summary>
        string m_backgroundFile;
        /// <summary>
        /// Cursor loaded from an embedded resource. MouseMove shows it while the pointer is over
        /// the rotate handle.
        /// </summary>
        Cursor m_rotateCursor;

        /// <summary>
        /// Rotate-handle state for one prop, in GL coordinates from -1 to +1. Because it is a
        /// struct, assigning it or passing it to Push takes a full snapshot of its fields, and
        /// rotateStateSave and the undo entries depend on that.
        /// </summary>
        struct RotateStruct
        {
            /// <summary>
            /// Null means no single prop is set up for rotation. IsValid tests this, and the draw
            /// and rotate code do nothing while it is null.
            /// </summary>
            public Core.PropClass prop;
            public float centerX, centerY;
            /// <summary>
            /// Current handle position. DrawRotateHandle draws it here and Rotate moves it.
            /// </summary>
            public float handleX, handleY;
            /// <summary>
            /// Handle position when the current rotation began. Undo rotates back to it, and
            /// UpdateStartPosition advances it after each finished rotation.
            /// </summary>
            public float startX, startY;
            /// <summary>
            /// The prop's angle captured by Init. Rotate adds the handle's angle around the centre
            /// to it.
            /// </summary>
            public double startRadians;

            /// <summary>
            /// Example: a box with left -0.2, right 0.2, bottom 0.1 and top 0.3 gives centre (0,
            /// 0.2) and puts the handle at (0.25, 0.2), at angle 0 from the centre. Passing null
            /// only clears prop; the other fields keep their old values.
            /// </summary>
            public void Init(Core.PropClass rotateProp)
            {
                prop = rotateProp;
                if (prop != null)
                {
                    centerX = (rotateProp.propBoundaryLeft + rotateProp.propBoundaryRight) / 2;
                    centerY = (rotateProp.propBoundaryBottom + rotateProp.propBoundaryTop) / 2;
                    startX = handleX = rotateProp.propBoundaryRight + rotateMargin;
                    startY = handleY = centerY;
                    startRadians = rotateProp.Radians;
                }
            }

            /// <summary>
            /// Keeps the handle attached to a prop that was moved, not rotated. It shifts the
            /// centre, start and handle by how far the box centre moved, so the angle and radius
            /// stay the same.
            /// </summary>
            public void UpdateLocation()
            {
                if (!IsValid())
                    return;
                float newCenterX = (prop.propBoundaryLeft + prop.propBoundaryRight) / 2;
                float newCenterY = (prop.propBoundaryBottom + prop.propBoundaryTop) / 2;
                // Example: if the box centre goes from (0, 0.2) to (0.1, 0.2), then the centre,
                // start and handle all shift right by 0.1.
                float deltaCenterX = newCenterX - centerX;
                float deltaCenterY = newCenterY - centerY;

                centerX += deltaCenterX;
                centerY += deltaCenterY;
                startX += deltaCenterX;
                startY += deltaCenterY;
                handleX += deltaCenterX;
                handleY += deltaCenterY;
            }

            public bool IsValid()
            {
                return prop != null;
            }

            /// <summary>
            /// Returns the handle's distance and angle from the centre. Atan2 gives radians between
            /// -π and π, with 0 pointing right and positive angles going up.
            /// </summary>
            public void GetRadiusAndAngle(out double radius, out double angle)
            {
                double deltaX = handleX - centerX;
                double deltaY = handleY - centerY;
                radius = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
                angle = Math.Atan2(deltaY, deltaX);
            }

            /// <summary>
            /// Called after a rotation has been pushed for undo, so the next rotation's undo state
            /// starts from where this one ended.
            /// </summary>
            public void UpdateStartPosition()
            {
                startX = handleX;
                startY = handleY;
            }

            /// <summary>
            /// Sets the prop's angle to the handle's absolute angle around the stored centre plus
            /// startRadians. Init places the handle at angle 0, so with startRadians 0.5, dragging
            /// the handle straight above the centre (π/2) gives 0.5 + 1.571 = 2.071 radians.
            /// </summary>
            public void Rotate(float newX, float newY)
            {
                if (!IsValid())
                    return;
                handleX = newX;
                handleY = newY;
                double deltaX = handleX - centerX;
                double deltaY = handleY - centerY;
                double abs = Math.Atan2(deltaY, deltaX);
                double radians = abs + startRadians;
                // Rotates around the centre saved by Init or UpdateLocation, not around a centre
                // recomputed from the rotated box.
                prop.RotateTo(centerX, centerY, radians);
            }

            /// <summary>
            /// Turns the handle around the centre by deltaAngle at its current radius, then applies
            /// the new position through Rotate(float, float). Ctrl+Left and Ctrl+Right use this
            /// with ±π/50.
            /// </summary>
            public void Rotate(double deltaAngle)
            {
                double radius, angle;
                GetRadiusAndAngle(out radius, out angle);
                double newAngle = angle + deltaAngle;
                float newX = centerX + (float)(radius * Math.Cos(newAngle));
                float newY = centerY + (float)(radius * Math.Sin(newAngle));
                Rotate(newX, newY);
            }

            /// <summary>
            /// Restores a snapshot. It copies the prop, start, centre and start angle, then moves
            /// the handle to the snapshot's start point. That rotates the prop back to the angle
            /// the start point stood for.
            /// </summary>
            public void Undo(RotateStruct oldState)
            {
                prop = oldState.prop;
                startX = oldState.startX;
                startY = oldState.startY;
                centerX = oldState.centerX;
                centerY = oldState.centerY;
                startRadians = oldState.startRadians;
                // handleX and handleY are not copied from the snapshot; Rotate sets them to the
                // start point.
                Rotate(startX, startY);
            }
        }
        /// <summary>
        /// The live rotate state for the single selected prop. InitRotation rebuilds it from the
        /// list selection, and moves and scales call UpdateLocation or InitRotation to keep it
        /// aligned.
        /// </summary>
        RotateStruct rotateState = new RotateStruct();
        /// <summary>
        /// Snapshot of rotateState taken on mouse down. MouseUp pushes it with move and scale
        /// edits, so undoing those also puts the rotate handle back.
        /// </summary>
        RotateStruct rotateStateSave;

        /*
         * used to keep track of regular rotations that are around the center. this was implemented to
         * not have to keep track of x,y,x1,y1 and to not have to calculate centerX and centerY for every undo
         */

        class PropRotateSave
        {
            Core.PropClass prop;
            double radians;

            /// <summary>
            /// Captures the prop and its angle at the moment the edit starts.
            /// </summary>
            public PropRotateSave(Core.PropClass newProp)
            {
                prop = newProp;
                radians = newProp.Radians;
            }

            /// <summary>
            /// Swaps the two angles: it rotates the prop to the saved angle and keeps the angle it
            /// had before. Calling it again reverses the first call, which lets UndoKeyRotate reuse
            /// the same object for redo.
            /// </summary>
            public void UndoRotate()
            {
                double tempRadians = prop.Radians;
                prop.RotateTo(radians);
                radians = tempRadians;
            }

        }

        /// <summary>
        /// A prop paired with a point, used as undo state for either its offset (RestorePoint) or
        /// its scale (RestoreScale). The operation it is pushed with decides which.
        /// </summary>
        struct PropPoint
        {
            public Core.PropClass prop;
            public PointF point;

            public PropPoint(Core.PropClass newProp, PointF newPoint)
            {
                prop = newProp;
                point = newPoint;
            }

            /// <summary>
            /// Puts back the scale that was saved when the edit started.
            /// </summary>
            public void RestoreScale()
            {
                prop.SetScale(point);
            }

            /// <summary>
            /// Puts back the offset that was saved when the edit started.
            /// </summary>
            public void RestorePoint()
            {
                prop.SetOffset(point);
            }
        }

        /// <summary>
        /// Undo state for one freeform line point: its index and its position before the edit.
        /// </summary>
        struct PropLinePoint
        {
            public Core.PropClass prop;
            public int lineIdx;
            public PointF point;

            public PropLinePoint(Core.PropClass newProp, int idx, PointF newPoint)
            {
                prop = newProp;
                lineIdx = idx;
                point = newPoint;
            }

            /// <summary>
            /// Writes the saved position back into the line point at lineIdx.
            /// </summary>
            public void RestorePoint()
            {
                prop.UpdateLinePoint(lineIdx, point);
            }
        }

        /// <summary>
        /// Distance in GL units from the right edge of the box to the rotate handle.
        /// DrawRotateHandle also shortens the connecting line by this amount.
        /// </summary>
        const float rotateMargin = 0.05f;
        /// <summary>
        /// Red value of the rotate handle, also used as its drag-action code. It must differ from
        /// the corner values 251 to 254, stay above handleFreeform, and be greater than 150 to
        /// count as a hit.
        /// </summary>
        const byte rotateHandleRed = 250;
        /// <summary>
        /// Red value of freeform line point 0. Point i is drawn with 248 - i, so the drag code gets
        /// the index back as 248 minus the red read: red 245 means point 3. A hit needs red above
        /// 150, so only indices 0 to 97 can be grabbed.
        /// </summary>
        const byte handleFreeform = 248;
        /// <summary>
        /// Position of the freeform point grabbed on mouse down. MouseUp pushes it as that point's
        /// undo state.
        /// </summary>
        PointF linePointSave = new PointF();

        /// <summary>
        /// True while code itself is changing the bulb controls or rotating. The Scroll and
        /// SelectionChangeCommitted handlers check it and then skip writing values to the props.
        /// </summary>
        bool m_processingSelectionChange;

        /// <summary>
        /// Loads the rotate cursor, fills the shape combo from the enum and sets the two value
        /// labels from the track bars' initial positions. The undo manager's events then keep Undo
        /// and Redo enabled only while each has something to do.
        /// </summary>
        public FormPreviewDesign()
        {
            InitializeComponent();
            // Save sets OK itself once the name is there: Mono closes a dialog as soon as the
            // button sets its DialogResult, even when the Click handler puts None back.
            buttonSave.DialogResult = DialogResult.None;
            m_rotateCursor = new Cursor(GetType(), "rotate.cur");
            PopulateComboFromEnum(typeof(ZenriVel.DotNetShared.PropBulbShapes), comboBoxBulbShape);
            // Shape index 1 is the same default that listBoxProps_SelectedIndexChanged uses when
            // no prop is selected.
            comboBoxBulbShape.SelectedIndex = 1;
            labelBulbSizeValue.Text = trackBarBulbSize.Value.ToString();
            SetTransparencyLabel();

            m_UndoRedo.UndoStackStatusChanged += m_UndoRedo_UndoStackStatusChanged;
            m_UndoRedo.RedoStackStatusChanged += m_UndoRedo_RedoStackStatusChanged;
        }

        /// <summary>
        /// Deletes the background texture while the control's GL context is still alive, then
        /// resets the name to zero so it is not deleted twice.
        /// </summary>
        private void FormPreviewDesignDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_texture != 0)
            {
                GL.DeleteTextures(1, ref m_texture);
                m_texture = 0;
            }
            // for more pain then you ever wanted, see: http://www.opentk.com/node/2404
            // this doesn't help either
            GC.Collect();
            // Blocks until finalizers queued by the collection above have run.
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// hasItems comes from the undo manager and tells whether a redo is available.
        /// </summary>
        void m_UndoRedo_RedoStackStatusChanged(bool hasItems)
        {
            toolStripButtonRedo.Enabled = hasItems;
        }

        /// <summary>
        /// hasItems comes from the undo manager and tells whether an undo is available.
        /// </summary>
        void m_UndoRedo_UndoStackStatusChanged(bool hasItems)
        {
            toolStripButtonUndo.Enabled = hasItems;
        }

        /// <summary>
        /// Puts the preview's name into the title and loads its state. A second call throws rather
        /// than replacing the preview.
        /// </summary>
        public void SetPreview(Core.PreviewClass preview)
        {
            if (m_preview != null)
                throw new Exception("SetPreview can only be called once");
            Text = "Preview Design - " + preview.Name;
            InitPreview(preview);
        }

        /// <summary>
        /// Copies the preview's fields into the controls and the form's own background path.
        /// Nothing goes back into the preview until Save.
        /// </summary>
        void InitPreview(Core.PreviewClass preview)
        {
            m_preview = preview;
            // The form's SaveLocationID takes the preview's id in place of the "FormBase" value
            // the designer set.
            SaveLocationID = m_preview.id;
            textBoxName.Text = m_preview.Name;
            m_backgroundFile = m_preview.BackgroundFile;
            // The brightness must lie within the track bar's 0 to 20 range, or setting Value
            // throws.
            trackBarDesignBrightness.Value = m_preview.Brightness;
            LoadListOfPropsOrGroups();
        }

        /// <summary>
        /// Rebuilds the list from either the groups or the props, following whichever List menu
        /// item is checked, and leaves nothing selected. The list is sorted, so items appear in the
        /// order of their text.
        /// </summary>
        void LoadListOfPropsOrGroups()
        {
            // Items, not DataSource: Mono's bound list selects item 0 again on ClearSelected.
            listBoxProps.Items.Clear();
            if (groupsToolStripMenuItem.Checked)
            {
                // In group view the list holds groups, so the prop-only code paths either cast the
                // items or flatten them with SelectedItems.
                listBoxProps.Items.AddRange(m_preview.propGroups.ObjecList().ToArray());
            }
            else
            {
                listBoxProps.Items.AddRange(m_preview.props.ObjecList().ToArray());
            }
            // Clearing the selection raises SelectedIndexChanged, which resets the bulb controls
            // and the rotate state.
            listBoxProps.ClearSelected();
        }

        /// <summary>
        /// Requires a name. Then it writes the name, background path and brightness into the
        /// preview, updates group boundaries, raises the change event and sets the result to OK,
        /// which closes the dialog. With an empty name the result stays None and the form stays
        /// open.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Length == 0)
            {
                MessageBox.Show("A preview name is required!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxName.Focus();
                return;
            }
            m_preview.Name = textBoxName.Text;
            m_preview.BackgroundFile = m_backgroundFile;
            m_preview.Brightness = trackBarDesignBrightness.Value;

            // Group boundaries follow their member props, so they are recomputed after this
            // session's moves and scales.
            m_preview.UpdatePropGroupBoundaries();
            m_preview.onPropsChanged(EventArgs.Empty);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Draws a resize handle at the corner of the prop. redIntensity changes the red channel so the
        /// mouse down handling can distinguish which corner the mouse is over.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="sizeX"></param>
        /// <param name="sizeY"></param>
        /// <param name="redIntensity">> 150 to distinguish it from the shapes</param>
        void DrawResizeHandle(float x, float y, float sizeX, float sizeY, byte redIntensity)
        {
            // Emits only the four vertices of one quad, so the caller must already be inside
            // GL.Begin(Quads). With x 0.5 and sizeX 0.01 the quad spans 0.49 to 0.51.
            GL.Color3(redIntensity, (byte)0, (byte)0);
            GL.Vertex2(x - sizeX, y - sizeY);
            GL.Vertex2(x + sizeX, y - sizeY);
            GL.Vertex2(x + sizeX, y + sizeY);
            GL.Vertex2(x - sizeX, y + sizeY);
        }

        /// <summary>
        /// Gives rotateState a prop only when exactly one list item is selected and it is a prop. A
        /// selected group or several items clear it through Init(null).
        /// </summary>
        void InitRotation()
        {
            // In group view SelectedItem is a group, so the as-cast gives null and the rotate
            // handle is cleared.
            if (listBoxProps.SelectedItems.Count == 1)
            {
                Core.PropClass prop = listBoxProps.SelectedItem as Core.PropClass;
                rotateState.Init(prop);
            }
            else
                rotateState.Init(null);
        }

        /// <summary>
        /// Flattens the list selection into props. Each selected item contributes its GetPropList,
        /// so in group view this returns the members of the selected groups, and a prop in two
        /// selected groups appears twice.
        /// </summary>
        List<Core.PropClass> SelectedItems()
        {
            List<Core.PropClass> results = new List<Core.PropClass>();
            foreach (Core.IPropOrGroup item in listBoxProps.SelectedItems)
                foreach (Core.PropClass prop in item.GetPropList())
                    results.Add(prop);
            return results;
        }

        /// <summary>
        /// Draws a line toward the centre and a six-sided handle around rotateState's handle point,
        /// all in rotateHandleRed so the pixel hit test recognises them. sizeX and sizeY are the
        /// half-sizes Paint uses for the resize handles.
        /// </summary>
        void DrawRotateHandle(float sizeX, float sizeY)
        {
            if (!rotateState.IsValid())
                return;
            // draw a line from the center of the prop to the rotate handle
            double radius, angle;
            rotateState.GetRadiusAndAngle(out radius, out angle);
            // The line starts rotateMargin short of the handle along the same angle. Max keeps it
            // starting at the centre when the handle is nearer than rotateMargin.
            double handleLineRadius = Math.Max(0, radius - rotateMargin);
            float handleLineX = rotateState.centerX + (float)(handleLineRadius * Math.Cos(angle));
            float handleLineY = rotateState.centerY + (float)(handleLineRadius * Math.Sin(angle));

            GL.Color3(rotateHandleRed, (byte)0, (byte)0);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex2(rotateState.handleX, rotateState.handleY);
            GL.Vertex2(handleLineX, handleLineY);
            GL.End();

            // draw the handle
            GL.Begin(PrimitiveType.Quads);
            // The first quad is the upper half of the hexagon and the second the lower half. Both
            // share the horizontal edge through the handle point.
            GL.Vertex2(rotateState.handleX - sizeX, rotateState.handleY);
            GL.Vertex2(rotateState.handleX - sizeX / 2, rotateState.handleY + sizeY);
            GL.Vertex2(rotateState.handleX + sizeX / 2, rotateState.handleY + sizeY);
            GL.Vertex2(rotateState.handleX + sizeX, rotateState.handleY);

            GL.Vertex2(rotateState.handleX - sizeX, rotateState.handleY);
            GL.Vertex2(rotateState.handleX - sizeX / 2, rotateState.handleY - sizeY);
            GL.Vertex2(rotateState.handleX + sizeX / 2, rotateState.handleY - sizeY);
            GL.Vertex2(rotateState.handleX + sizeX, rotateState.handleY);
            GL.End();
        }

        #region Paint/Load/Resize

        //  This event is raised when the control needs to be painted.

        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            // The GL context does not exist before Load, so painting earlier would fail.
            if (!m_glLoaded)
                return;

            GLControl glControl1 = (GLControl)sender;
            glControl1.MakeCurrent();

            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // The brightness is passed as a fraction of the track bar maximum: 14 out of 20 gives
            // 0.7.
            if (m_texture != 0)
                OpenGLUtils.PaintBackgroundTexture(m_texture, (float)trackBarDesignBrightness.Value / (float)trackBarDesignBrightness.Maximum);

            // Only props are drawn, never groups. Selection is matched by name, so in group view
            // every member of a selected group is highlighted.
            List<Core.PropClass> propList = m_preview.props.ObjecList();
            HashSet<string> selectedNames = new HashSet<string>();
            foreach (Core.PropClass prop in SelectedItems())
                selectedNames.Add(prop.Name);

            SharedOutput.PaintStart();
            List<Core.PropClass> selectedPropList = new List<Core.PropClass>();
            foreach (Core.PropClass prop in propList)
            {
                bool isSelected = selectedNames.Contains(prop.Name);
                // The bulb size in pixels is divided by the control's pixel width and height, so
                // bulbs keep their pixel size when the control is resized.
                RectangleF rect = new RectangleF(
                    0, 0, (float)prop.PreviewBulbSize / (float)glControl1.Width, (float)prop.PreviewBulbSize / (float)glControl1.Height);
                SharedOutput.PaintDesign(prop, isSelected, rect);

                // Props whose box has zero width and height get no resize handles, and so no
                // rotate handle either.
                if (isSelected)
                {
                    // it is selected. also draw any resize markers
                    // don't draw the re-size indicator(s) for bulbs
                    if (prop.propBoundaryWidth > 0 || prop.propBoundaryHeight > 0)
                        selectedPropList.Add(prop);
                }
            }
            SharedOutput.PaintEnd();

            // A half-size of 9/width GL units is 4.5 pixels, because the 2-unit GL range spans the
            // whole control. Each handle square is therefore about 9 pixels across.
            float xResize = (float)9 / glControl1.Width;
            float yResize = (float)9 / glControl1.Height;

            // One Begin/End pair covers every handle, because DrawResizeHandle only emits
            // vertices.
            GL.Begin(PrimitiveType.Quads);
            foreach (Core.PropClass prop in selectedPropList)
            {
                // A freeform prop gets one handle per line point, each with its own red value.
                // Line points are stored relative to the prop, so the offset is added before
                // drawing.
                if (prop.IsFreeform)
                {
                    float offsetX = prop.offsetX;
                    float offsetY = prop.offsetY;
                    for (int i = 0; i < prop.LinePointCount; i++)
                    {
                        PointF pt = prop.GetLinePoint(i);

                        DrawResizeHandle(
                            pt.X + offsetX,
                            pt.Y + offsetY,
                            xResize, yResize,
                            (byte)(handleFreeform - i));
                    }
                }
                else
                {
                    // Corner codes: 254 bottom-left, 252 top-left, 251 bottom-right and 253
                    // top-right. MouseMove maps them to cursors and scale directions, and
                    // MouseDown stores them as the drag action.
                    DrawResizeHandle(prop.propBoundaryLeft, prop.propBoundaryBottom, xResize, yResize, 254);
                    DrawResizeHandle(prop.propBoundaryLeft, prop.propBoundaryTop, xResize, yResize, 252);
                    DrawResizeHandle(prop.propBoundaryRight, prop.propBoundaryBottom, xResize, yResize, 251);
                    DrawResizeHandle(prop.propBoundaryRight, prop.propBoundaryTop, xResize, yResize, 253);
                }
            }
            GL.End();

            // The rotate handle appears only when exactly one sizeable prop is selected and it is
            // the prop rotateState tracks.
            if (selectedPropList.Count == 1 && (selectedPropList[0] == rotateState.prop))
            {
                DrawRotateHandle(xResize, yResize);
            }

            // Every handle has been drawn by now, which the pixel hit tests in MouseDown and
            // MouseMove rely on.
            glControl1.SwapBuffers();
        }

        /// <summary>
        /// Stores width over height in the preview: a 569×504 control gives about 1.129. It is
        /// skipped before SetPreview and while either size is zero, which avoids a division by
        /// zero.
        /// </summary>
        void SetAspectRatio()
        {
            if ((m_preview != null) && glControl1.Visible && glControl1.Width > 0 && glControl1.Height > 0)
            {
                m_preview.AspectRatio = (double)glControl1.Width / (double)glControl1.Height;
            }
        }

        /// <summary>
        /// The viewport has to match the new size before the aspect ratio and the repaint use it.
        /// </summary>
        private void glControl1_Resize(object sender, EventArgs e)
        {
            GLControl glControl1 = (GLControl)sender;
            OpenGLUtils.SetupViewport(glControl1);
            SetAspectRatio();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Marks GL as ready, sets the viewport and aspect ratio, and loads the background if its
        /// file exists.
        /// </summary>
        private void glControl1_Load(object sender, EventArgs e)
        {
            GLControl glControl1 = (GLControl)sender;
            m_glLoaded = true;

            glControl1.MakeCurrent();

            GL.ClearColor(Color.Black);

            OpenGLUtils.SetupViewport(glControl1);
            SetAspectRatio();

            if (!string.IsNullOrEmpty(m_backgroundFile) && File.Exists(m_backgroundFile))
            {
                try
                {
                    // A load that throws is ignored. m_texture stays zero and no background is
                    // drawn.
                    m_texture = OpenGLUtils.LoadTexture(m_backgroundFile);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region Background Processing

        /// <summary>
        /// Replaces the background with the chosen image. GL ignores a texture name of zero, so
        /// deleting works whether or not one was loaded.
        /// </summary>
        private void buttonBackSet_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { CheckFileExists = true, Filter = "Image Files (*.bmp, *.jpg, *.png)|*.bmp;*.jpg;*.png" };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            m_backgroundFile = dialog.FileName;
            GL.DeleteTextures(1, ref m_texture);
            m_texture = OpenGLUtils.LoadTexture(m_backgroundFile);
            glControl1.Invalidate();
        }

        /// <summary>
        /// Removes the background. The empty path reaches the preview only if Save is clicked.
        /// </summary>
        private void buttonBackClear_Click(object sender, EventArgs e)
        {
            GL.DeleteTextures(1, ref m_texture);
            m_texture = 0;
            m_backgroundFile = string.Empty;
            glControl1.Invalidate();
        }

        /// <summary>
        /// Brightness is read only in Paint, so a repaint is all a change needs.
        /// </summary>
        private void trackBarDesignBrightness_Scroll(object sender, EventArgs e)
        {
            glControl1.Invalidate();
        }
        #endregion

        #region Calculate Width/Height of Pixel Area

        /// <summary>
        /// Loads the bulb shape, size and opacity of the first selected prop into the controls.
        /// When nothing or a group is selected it shows shape 1, size 2 and opacity 255, which is
        /// 0% transparency. It then rebuilds the rotate state.
        /// </summary>
        private void listBoxProps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // our control updating sliders looks like a scroll to winforms. this flag prevents
            // sending our updates back to the property and creating an infinite loop
            m_processingSelectionChange = true;
            int shapeIndex = 1;
            int size = 2;
            byte opacity = 255;
            Core.PropClass prop = listBoxProps.SelectedItem as Core.PropClass;
            if (prop != null)
            {
                shapeIndex = (int)prop.BulbShape;
                size = prop.PreviewBulbSize;
                opacity = prop.Opacity;
            }
            comboBoxBulbShape.SelectedIndex = shapeIndex;
            trackBarBulbSize.Value = size;
            // Set through the property, so opacity 255 becomes track value 0.
            OpacityTrackbarValue = opacity;
            InitRotation();
            m_processingSelectionChange = false;
            glControl1.Invalidate();
        }

        /// <summary>
        /// Maps the 0 to 15 track to opacity in steps of 16: 0 gives 255 and 15 gives 15. The
        /// setter inverts this with integer division, so opacity 200 becomes (255 - 200) / 16 = 3,
        /// which reads back as 207.
        /// </summary>
        private byte OpacityTrackbarValue
        {
            get { return (byte)(255 - (trackBarTransparency.Value * 16)); }
            set { trackBarTransparency.Value = (255 - value) / 16; }
        }

        /// <summary>
        /// Among props whose bounding box contains the point, picks the one whose centre is nearest
        /// by squared distance and adds it to the list selection by exact name. It returns null
        /// when no box contains the point or the name is not in the list, as happens in group view.
        /// </summary>
        private Core.PropClass SelectClosestProp(float x, float y)
        {
            // Starts at the largest float so the first candidate always wins.
            double minDist = Single.MaxValue;
            Core.PropClass closestProp = null;
            foreach (var prop in m_preview.props.ObjecList())
            {
                if (!prop.InsideBoundingBox(x, y))
                    continue;
                double deltaX = x - prop.CenterX;
                double deltaY = y - prop.CenterY;
                double dist = deltaX * deltaX + deltaY * deltaY;
                if (dist < minDist)
                {
                    minDist = dist;
                    closestProp = prop;
                }
            }
            if (closestProp != null)
            {
                int idx = listBoxProps.FindStringExact(closestProp.Name);
                if (idx != -1)
                {
                    // Adds to the current selection rather than replacing it; callers that need a
                    // fresh selection clear it first.
                    listBoxProps.SetSelected(idx, true);
                    listBoxProps.Focus();
                    glControl1.Invalidate();
                }
                else
                    closestProp = null;
            }
            return closestProp;
        }

        /// <summary>
        /// Props being dragged between MouseDown and MouseUp. MouseUp and MouseLeave empty it, and
        /// MouseMove then ignores motion.
        /// </summary>
        List<Core.PropClass> dragProps = new List<Core.PropClass>();
        /// <summary>
        /// Last mouse position in pixels. MouseMove derives its deltas from it.
        /// </summary>
        Point m_lastMouseLocation;
        /// <summary>
        /// Current drag mode: 0 nothing, 1 move, rotateHandleRed rotate, 251 to 254 corner scale,
        /// and handleFreeform minus an index for a line point. Apart from 0 and 1, it is the red
        /// value read under the cursor.
        /// </summary>
        byte m_dragAction = 0;

        /// <summary>
        /// Starts a drag with the left button only. Shift-click adds the nearest prop to the
        /// selection. Otherwise a handle, a selected box or the nearest prop decides what the
        /// following MouseMoves will do.
        /// </summary>
        private void glControl1_MouseDown(object sender, MouseEventArgs e)
        {
            int[] viewport = new int[4];
            byte[] pixel = new byte[3];

            if (e.Button != MouseButtons.Left)
                return;

            GLControl glControl1 = (GLControl)sender;

            // Mouse location is relative to client control and y coordinate is inverted in openGL
            // we then convert it to -1.0 -> +1.0 as the mouse moves over
            // full client control
            // Why 2.0f? There is -1 <-> +1 around the center of the control resulting in two steps
            // to cross the half way point of the control
            float x = (float)e.X / glControl1.Width * 2.0f - 1.0f;
            // A click at pixel (0, 0) gives (-1, +1), the top-left corner of GL space. The centre
            // pixel gives about (0, 0).
            float y = 1.0f - ((float)e.Y / glControl1.Height) * 2.0f;

            m_dragAction = 0; // drag nothing
            if (ModifierKeys.HasFlag(Keys.Shift))
            {
                // select closest prop
                SelectClosestProp(x, y);
                InitRotation();
            }
            else
            {
                dragProps.Clear();
                bool clickedOnSizeableProp = false;
                foreach (Core.PropClass prop in SelectedItems())
                {
                    dragProps.Add(prop);
                    // Records the pre-drag offset and scale that HasMoved, HasScaled and the
                    // saved-state getters compare against on MouseUp.
                    prop.SaveLocationState();
                    if (prop.InsideBoundingBox(x, y))
                        clickedOnSizeableProp = true;
                }

                // Snapshot before any change, so move and scale undos also restore the rotate
                // handle.
                rotateStateSave = rotateState;

                // get values for mouse selection
                glControl1.MakeCurrent();
                GL.GetInteger(GetPName.Viewport, viewport);
                // This reads the back buffer, which keeps the frame last painted (Mesa reads the
                // front buffer as black). The handles must already be painted for a hit test to find them.
                GL.ReadBuffer(ReadBufferMode.Back);
                // GL rows count from the bottom, so on a 504-pixel-high viewport mouse y 10 reads
                // row 494.
                GL.ReadPixels(e.X, viewport[3] - e.Y, 1, 1,
                    PixelFormat.Rgb, PixelType.UnsignedByte, pixel);

                // Only a pure red above 150 is a handle. Handles are drawn only for selected
                // props, so an empty selection skips this branch.
                if (dragProps.Count > 0 && pixel[0] > 150 && pixel[1] == 0 && pixel[2] == 0)
                {
                    m_dragAction = pixel[0];
                    // A freeform pick needs exactly one selected freeform prop. The rotate and
                    // corner codes are above 248 and never enter this branch.
                    if (m_dragAction <= handleFreeform && dragProps.Count == 1 && dragProps[0].IsFreeform)
                    {
                        int lineIdx = handleFreeform - m_dragAction;
                        if (lineIdx < dragProps[0].LinePointCount)
                            linePointSave = dragProps[0].GetLinePoint(lineIdx);
                    }
                    // re-size
                }
                else if (clickedOnSizeableProp)
                {
                    // drag all, even though they could only click one
                    m_dragAction = 1;
                    // Every selected prop moves, not only the one under the cursor.
                    Cursor = Cursors.Hand;
                }
                else
                {
                    // The selected props' saved states are dropped here, and the new selection's
                    // nearest prop becomes the only one dragged.
                    dragProps.Clear();
                    // they didn't click on one of the grabbers, so we just move the one most central
                    // to the click (don't re-size it)
                    listBoxProps.ClearSelected();

                    // select closest bounding box
                    Core.PropClass prop = SelectClosestProp(x, y);
                    if (prop != null)
                    {
                        dragProps.Add(prop);
                        prop.SaveLocationState();
                        m_dragAction = 1;
                        Cursor = Cursors.Hand;
                    }
                    // The selection changed, so the rotate state and its snapshot are rebuilt to
                    // match.
                    InitRotation();
                    rotateStateSave = rotateState;
                }
            }

            m_lastMouseLocation = e.Location;
        }

        /// <summary>
        /// Turns a finished drag into undo entries. Moves and scales push each prop's pre-drag
        /// offset or scale plus the rotate snapshot in one transaction, and only if something
        /// changed. A rotate or line-point drag pushes a single entry.
        /// </summary>
        private void glControl1_MouseUp(object sender, MouseEventArgs e)
        {
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoScale = null;
            Core.UndoRedoOperation<PropLinePoint> undoLinePointMove = null;
            switch (m_dragAction)
            {
                case 1:
                    {
                        // dragAction == 1 is moving the prop. some of them may have moved, but the others might not have.
                        // see if there is anything to save for undo/redo
                        bool hasMoved = false;
                        foreach (var prop in dragProps)
                            hasMoved |= prop.HasMoved();
                        if (hasMoved)
                        {
                            using (m_UndoRedo.StartTransaction("move"))
                            {
                                foreach (var prop in dragProps)
                                    m_UndoRedo.Push(undoMove ?? (undoMove = oldOffset => { UndoMove(oldOffset); }),
                                        new PropPoint(prop, prop.GetSavedOffset()),
                                        "move");
                                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)),
                                    rotateStateSave,
                                    "rotate");
                            }
                        }
                    }
                    break;

                // The pushed state still holds the start position from before the drag, so undoing
                // rotates back to it. The start is then advanced for the next drag.
                case rotateHandleRed:
                    {
                        if (rotateState.IsValid())
                        {
                            m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)),
                                rotateState,
                                "rotate");
                            rotateState.UpdateStartPosition();
                        }
                    }
                    break;

                case 251:
                case 252:
                case 253:
                case 254:
                    {
                        bool hasScaled = false;
                        foreach (var prop in dragProps)
                            hasScaled |= prop.HasScaled();
                        // something changed with a re-size, add it to the undo queue
                        if (hasScaled)
                        {
                            using (m_UndoRedo.StartTransaction("scale"))
                            {
                                foreach (var prop in dragProps)
                                    m_UndoRedo.Push(undoScale ?? (undoScale = oldScale => { UndoScale(oldScale); }),
                                        new PropPoint(prop, prop.GetSavedScale()),
                                        "scale");
                                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)),
                                    rotateStateSave,
                                    "rotate");
                            }
                        }
                    }
                    break;

                // Line-point drag. The index check stops an out-of-range index from being pushed.
                default:
                    // last drag action is freeform
                    if (m_dragAction <= handleFreeform && dragProps.Count == 1)
                    {
                        int lineIdx = handleFreeform - m_dragAction;
                        if (lineIdx < dragProps[0].LinePointCount)
                        {
                            m_UndoRedo.Push(undoLinePointMove ?? (undoLinePointMove = oldPoint => { UndoLinePointMove(oldPoint); }),
                                new PropLinePoint(dragProps[0], lineIdx, linePointSave),
                                "move");
                        }
                    }
                    break;
            }

            // Ends the drag; MouseMove ignores motion until the next MouseDown.
            dragProps.Clear();
        }

        private void glControl1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control ends any drag, so MouseMove has nothing left to change.
            dragProps.Clear();
        }

        /// <summary>
        /// Scales each dragged prop by the same deltas, then rebuilds the rotate state so its
        /// handle follows the new box.
        /// </summary>
        private void ScaleDragProps(float dx, float dy)
        {
            foreach (var prop in dragProps)
                prop.ChangeScale(dx, dy);
            InitRotation();
        }

        private void glControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // With no button pressed only the cursor changes, chosen from the pixel under the
            // pointer.
            if (e.Button == 0)
            {
                int[] viewport = new int[4];
                byte[] pixel = new byte[3];

                glControl1.MakeCurrent();
                GL.GetInteger(GetPName.Viewport, viewport);
                GL.ReadBuffer(ReadBufferMode.Back);
                GL.ReadPixels(e.X, viewport[3] - e.Y, 1, 1,
                    PixelFormat.Rgb, PixelType.UnsignedByte, pixel);
                // 251 and 252 lie on one diagonal and 253 and 254 on the other. Any other handle
                // red, such as a line point, shows SizeAll.
                if (pixel[0] > 150 && pixel[1] == 0 && pixel[2] == 0)
                {
                    switch (pixel[0])
                    {
                        case rotateHandleRed:
                            Cursor = m_rotateCursor;
                            break;

                        case 251:
                            Cursor = Cursors.SizeNWSE;
                            break;
                        case 252:
                            Cursor = Cursors.SizeNWSE;
                            break;

                        case 253:
                            Cursor = Cursors.SizeNESW;
                            break;
                        case 254:
                            Cursor = Cursors.SizeNESW;
                            break;

                        default:
                            Cursor = Cursors.SizeAll;
                            break;
                    }
                }
                else
                {
                    Cursor = Cursors.Default;
                }
                return;
            }

            if (dragProps.Count == 0)
                return;

            // Deltas are scaled by 4 per control size: 10 pixels across a 500-pixel control gives
            // 0.08. The move code halves that to 0.04, which matches 10 pixels in the 2-unit GL
            // range. Pixel y grows downward, so dy is negated for moves.
            float dx = (float)(e.X - m_lastMouseLocation.X) / ((GLControl)sender).Width * 4;
            float dy = (float)(e.Y - m_lastMouseLocation.Y) / ((GLControl)sender).Height * 4;
            // The absolute GL position, used only by the rotate handle.
            float newX = (float)e.X / ((GLControl)sender).Width * 2.0f - 1.0f;
            float newY = 1.0f - ((float)e.Y / ((GLControl)sender).Height) * 2.0f;
            m_lastMouseLocation = e.Location;

            switch (m_dragAction)
            {
                case 1:
                    foreach (var prop in dragProps)
                        // make up for the fact that x ranges -1 to 1 screen displays (2 > 0) displays
                        prop.AddOffset(dx / 2.0f, -dy / 2.0f);
                    // Moves leave the angle alone, so the handle just follows the prop's new
                    // centre.
                    rotateState.UpdateLocation();
                    break;

                case rotateHandleRed:
                    // Rotation applies only to the prop rotateState tracks.
                    if (dragProps.Count == 1 && dragProps[0] == rotateState.prop)
                        rotateState.Rotate(newX, newY);
                    break;

                // The signs are chosen per corner so that dragging a corner away from the opposite
                // corner gives positive values. For 251, the bottom-right handle, moving right and
                // down makes dx and dy both positive.
                case 251:
                    ScaleDragProps(dx, dy);
                    break;

                case 252:
                    ScaleDragProps(-dx, -dy);
                    break;

                case 253:
                    ScaleDragProps(dx, -dy);
                    break;

                case 254:
                    ScaleDragProps(-dx, dy);
                    break;

                default:
                    // The line point moves by the same halved, y-negated delta as a whole-prop
                    // move.
                    if (m_dragAction <= handleFreeform && dragProps.Count == 1)
                    {
                        int lineIdx = handleFreeform - m_dragAction;
                        dragProps[0].MoveLinePoint(lineIdx, dx / 2.0f, -dy / 2.0f);
                    }
                    // A moved point changes the box, so the rotate state is rebuilt.
                    InitRotation();
                    break;
            }
            glControl1.Invalidate();
        }
        #endregion

        #region Prop Management

        /// <summary>
        /// Shows a warning and returns false when nothing is selected.
        /// </summary>
        private bool CheckSelectionAny()
        {
            if (listBoxProps.SelectedItems.Count == 0)
            {
                MessageBox.Show("Nothing is selected", "Props", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a warning and returns false unless exactly one item is selected.
        /// </summary>
        private bool CheckSelectionSingle()
        {
            if (listBoxProps.SelectedItems.Count != 1)
            {
                MessageBox.Show("Please select 1 prop", "Props", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the prop dialog with defaults and rejects a name already in use, because selection
        /// and deletion look props up by name. On success it adds the prop, reloads the list,
        /// selects the new prop and raises the change event.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormPropDialog d = new FormPropDialog();
            d.SetDefaults();
            if (d.ShowDialog(this) != DialogResult.OK)
                return;
            if (m_preview.props.FindByName(d.PropName) != null)
            {
                MessageBox.Show("Unable to add \"" + d.PropName + "\" (names must be unique)",
                    "Props", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Core.PropClass prop = new Core.PropClass();
            d.Form2Object(prop);
            m_preview.props.Add(prop);
            LoadListOfPropsOrGroups();
            // Setting a ListBox's Text selects the item whose text matches it.
            listBoxProps.Text = prop.Name;
            InitRotation();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Edits the prop in place through the dialog, then reloads the list, because the list is
        /// sorted by name and the name may have changed.
        /// </summary>
        private void ModifyProp(Core.PropClass prop)
        {
            if (prop == null) return;
            FormPropDialog d = new FormPropDialog();
            d.Object2Form(prop);
            if (d.ShowDialog(this) != DialogResult.OK)
                return;
            d.Form2Object(prop);
            LoadListOfPropsOrGroups();
            listBoxProps.Text = prop.Name;
            InitRotation();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A double-click on blank space does nothing. Otherwise it opens the prop or group editor
        /// according to the exact type of the single selected item.
        /// </summary>
        private void listBoxProps_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int idx = listBoxProps.IndexFromPoint(e.Location);
            if (idx == -1)
                return;
            if (!CheckSelectionSingle())
                return;
            if (listBoxProps.SelectedItem.GetType() == typeof(Core.PropClass))
            {
                ModifyProp((Core.PropClass)listBoxProps.SelectedItem);
            }
            else if (listBoxProps.SelectedItem.GetType() == typeof(Core.PropGroup))
            {
                ModifyGroup((Core.PropGroup)listBoxProps.SelectedItem);
            }
        }

        /// <summary>
        /// The Prop menu is hidden in group view, so the item here is expected to be a prop.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
                return;
            Core.PropClass prop = (Core.PropClass)listBoxProps.SelectedItem;
            ModifyProp(prop);
        }

        /// <summary>
        /// Confirms and then removes each selected item by name from the groups or the props,
        /// according to its type. The message names a single item in quotes, or gives a count such
        /// as "3 props". If removal throws, the message is shown and the list is still reloaded.
        /// </summary>
        private void DeletePropsOrGroups()
        {
            if (!CheckSelectionAny())
                return;
            int count = listBoxProps.SelectedItems.Count;
            string type = groupsToolStripMenuItem.Checked ? "Groups" : "Props";
            string message;
            if (count > 1)
                message = count + " " + type.ToLower();
            else
                message = "\"" + listBoxProps.SelectedItem.ToString() + "\"";
            if (MessageBox.Show("Are you sure you want to delete " + message + "?", type,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // Removal acts on the preview's collections, not on the list box, so iterating
                // SelectedItems here is not disturbed; the list is rebuilt afterwards.
                foreach (var item in listBoxProps.SelectedItems)
                {
                    if (item.GetType() == typeof(Core.PropGroup))
                        m_preview.propGroups.RemoveName(item.ToString());
                    else
                        m_preview.props.RemoveName(item.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, type, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            LoadListOfPropsOrGroups();
            InitRotation();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeletePropsOrGroups();
        }

        /// <summary>
        /// Copies the selected prop once per name the copy dialog returns. Each copy is shifted
        /// 0.03 further right and down than the one before: the first by 0.03 and the third by
        /// 0.09.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
                return;
            string srcName = listBoxProps.SelectedItem.ToString();
            FormPropCopy dlg = new FormPropCopy();
            dlg.SourceName = srcName;
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                return;

            List<string> newNames = dlg.GetNewNames();
            if (newNames.Count == 0)
                return;

            float moveAmount = 0;
            try
            {
                foreach (var newName in newNames)
                {
                    Core.PropClass newProp = m_preview.props.CopyName(srcName, newName);
                    moveAmount += 0.03f;
                    // move the edge down and right (instead of down and left) so the scale handles are adjacent to the prop
                    newProp.AddOffset(moveAmount, -moveAmount);
                }
                LoadListOfPropsOrGroups();
                // Selects the first copy by name.
                listBoxProps.Text = newNames[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Props", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            InitRotation();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Shows the channel layout of the single selected prop, which it looks up by the list
        /// item's text.
        /// </summary>
        private void buttonLayout_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
                return;
            string name = listBoxProps.SelectedItem.ToString();
            FormPropLayout dlg = new FormPropLayout();
            Core.PropClass prop = m_preview.props.FindByName(name);
            dlg.html = prop.ChannelLayoutHtml();
            dlg.ShowDialog();
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
                return;
            FormPropTestLights dlg = new FormPropTestLights();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Writes the size to every prop in the selection. The track bar is disabled in group view.
        /// </summary>
        private void trackBarBulbSize_Scroll(object sender, EventArgs e)
        {
            if (listBoxProps.SelectedItems.Count == 0 || m_processingSelectionChange)
                return;
            foreach (Core.PropClass prop in SelectedItems())
                prop.PreviewBulbSize = trackBarBulbSize.Value;
            glControl1.Invalidate();
        }

        /// <summary>
        /// The selected index is cast straight to the enum, so index n means enum value n.
        /// </summary>
        private void comboBoxBulbShape_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (listBoxProps.SelectedItems.Count == 0 || m_processingSelectionChange)
                return;
            foreach (Core.PropClass prop in SelectedItems())
                prop.BulbShape = (ZenriVel.DotNetShared.PropBulbShapes)comboBoxBulbShape.SelectedIndex;
            glControl1.Invalidate();
        }

        /// <summary>
        /// Converts the track value to opacity once, then writes it to every selected prop.
        /// </summary>
        private void trackBarTransparency_Scroll(object sender, EventArgs e)
        {
            if (listBoxProps.SelectedItems.Count == 0 || m_processingSelectionChange)
                return;
            byte newOpacity = OpacityTrackbarValue;
            foreach (Core.PropClass prop in SelectedItems())
                prop.Opacity = newOpacity;
            glControl1.Invalidate();
        }
        #endregion

        #region Undo Processing

        /// <summary>
        /// Pushes the same PropRotateSave before swapping it, so the redo entry holds the other
        /// angle. Example: saved 0 with the prop at 0.3; undo rotates to 0 and keeps 0.3, and redo
        /// rotates back to 0.3.
        /// </summary>
        private void UndoKeyRotate(PropRotateSave propstate)
        {
            // we redo this rotate (without radians change), then the little PropRotateSave function inverts it
            m_UndoRedo.Push(new Core.UndoRedoOperation<PropRotateSave>(state => { UndoKeyRotate(state); }), propstate, "rotate");
            propstate.UndoRotate();
        }

        /// <summary>
        /// If the snapshot is for the prop rotateState tracks, the current rotateState is pushed as
        /// the redo. For any other prop its current angle is pushed instead. The snapshot is then
        /// restored, which rotates that prop back.
        /// </summary>
        private void UndoRotateState(RotateStruct oldState)
        {
            if (oldState.prop == rotateState.prop)
                m_UndoRedo.Push(new Core.UndoRedoOperation<RotateStruct>(state => { UndoRotateState(state); }), rotateState, "rotate");
            else
                m_UndoRedo.Push(new Core.UndoRedoOperation<PropRotateSave>(state => { UndoKeyRotate(state); }),
                    new PropRotateSave(oldState.prop),
                    "rotate");
            rotateState.Undo(oldState);
        }

        /// <summary>
        /// Pushes the point's current position as the redo, then restores the saved one.
        /// </summary>
        private void UndoLinePointMove(PropLinePoint linePoint)
        {
            m_UndoRedo.Push(new Core.UndoRedoOperation<PropLinePoint>(oldPoint => { UndoLinePointMove(oldPoint); }),
                new PropLinePoint(linePoint.prop, linePoint.lineIdx, linePoint.prop.GetLinePoint(linePoint.lineIdx)),
                "move");
            linePoint.RestorePoint();
        }

        /// <summary>
        /// Pushes the prop's current offset as the redo, then restores the saved offset.
        /// </summary>
        private void UndoMove(PropPoint pt)
        {
            m_UndoRedo.Push(new Core.UndoRedoOperation<PropPoint>(oldOffset => { UndoMove(oldOffset); }),
                new PropPoint(pt.prop, pt.prop.GetOffset()),
                "move");
            pt.RestorePoint();
        }

        /// <summary>
        /// Pushes the prop's current scale as the redo, then restores the saved scale.
        /// </summary>
        private void UndoScale(PropPoint pt)
        {
            m_UndoRedo.Push(new Core.UndoRedoOperation<PropPoint>(oldScale => { UndoScale(oldScale); }),
                new PropPoint(pt.prop, pt.prop.GetScale()),
                "scale");
            pt.RestoreScale();
        }

        #endregion

        #region Key handling for arrow keys

        /// <summary>
        /// This method is called by the PreProcessMessage function when a key is pressed... For some reason the KeyDown event is
        /// not sent to this form control
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Editing keys act only while the list or the canvas has focus, so the name box keeps
            // its own arrow and Delete handling.
            if (listBoxProps.Focused || glControl1.Focused)
            {
                if (ProcessKey(keyData))
                    return true;
                // fall through and process anything in here that we didn't process
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Adds deltaRadians to the selection's angle. A single prop turns through its rotate
        /// handle with one undo entry. Several props each turn through RotateDelta inside one
        /// transaction. It does nothing in group view or with an empty selection.
        /// </summary>
        private void Rotate(double deltaRadians)
        {
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropRotateSave> undoKeyRotate = null;
            if (listBoxProps.SelectedItems.Count == 0 || groupsToolStripMenuItem.Checked)
                return;
            if (listBoxProps.SelectedItems.Count == 1)
            {
                rotateState.Rotate(deltaRadians);
                // Pushed after rotating: the entry still holds the old start position, which undo
                // returns to. The start is then moved to the new position.
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                rotateState.UpdateStartPosition();
            }
            else
            {
                using (m_UndoRedo.StartTransaction("rotate"))
                {
                    foreach (Core.PropClass item in SelectedItems())
                    {
                        m_UndoRedo.Push(undoKeyRotate ?? (undoKeyRotate = state => { UndoKeyRotate(state); }), new PropRotateSave(item), "rotate");
                        item.RotateDelta(deltaRadians);
                    }
                }
                InitRotation();
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Sets every selected prop to the same absolute angle inside one transaction. Each prop's
        /// earlier angle is kept for undo.
        /// </summary>
        private void RotateTo(double newRadians)
        {
            Core.UndoRedoOperation<PropRotateSave> undoKeyRotate = null;
            if (listBoxProps.SelectedItems.Count == 0 || groupsToolStripMenuItem.Checked)
                return;
            using (m_UndoRedo.StartTransaction("rotate"))
            {
                foreach (Core.PropClass item in SelectedItems())
                {
                    m_UndoRedo.Push(undoKeyRotate ?? (undoKeyRotate = state => { UndoKeyRotate(state); }), new PropRotateSave(item), "rotate");
                    item.RotateTo(newRadians);
                }
            }
            InitRotation();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Moves the selection by whole pixels. xMove is 2/width per step, so on a 500-pixel-wide
        /// control one arrow press moves 0.004 GL units. The rotate snapshot goes into the same
        /// transaction.
        /// </summary>
        private void MoveSelectedItems(float xFactor, float yFactor)
        {
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            // Why 2.0f? There is -1 <-> +1 around the center of the control resulting in two steps
            // to cross the half way point of the control
            float xMove = 2.0f / glControl1.Width * xFactor;
            float yMove = 2.0f / glControl1.Height * yFactor;
            using (m_UndoRedo.StartTransaction("move"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (Core.PropClass item in SelectedItems())
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(item, item.GetOffset()),
                        "move");
                    item.AddOffset(xMove, yMove);
                }
            }
            // Moving only shifts the centre, so the handle is moved instead of being rebuilt.
            rotateState.UpdateLocation();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Changes the scale of every selected prop by incr in both directions (±0.01 per
        /// Ctrl+Up/Down). The earlier scales and the rotate state are pushed first.
        /// </summary>
        private void ScaleSelectedItems(float incr)
        {
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoScale = null;
            using (m_UndoRedo.StartTransaction("rotate"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in SelectedItems())
                {
                    m_UndoRedo.Push(undoScale ?? (undoScale = oldScale => { UndoScale(oldScale); }),
                        new PropPoint(prop, prop.GetScale()),
                        "scale");
                    prop.ChangeScale(incr, incr);
                }
            }
            InitRotation();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Returns true when the key was handled, which makes ProcessCmdKey stop further
        /// processing; unknown keys return false.
        /// </summary>
        protected bool ProcessKey(Keys keyData)
        {
            switch (keyData)
            {
                // delete key
                case Keys.Delete:
                    DeletePropsOrGroups();
                    break;

                case Keys.Left:
                    MoveSelectedItems(-1, 0);
                    break;

                case Keys.Up:
                    MoveSelectedItems(0, 1);
                    break;

                case Keys.Right:
                    MoveSelectedItems(1, 0);
                    break;

                case Keys.Down:
                    MoveSelectedItems(0, -1);
                    break;

                case Keys.Control | Keys.A:
                    SelectAll();
                    break;

                case Keys.Control | Keys.Down:
                    ScaleSelectedItems(-0.01f);
                    break;

                case Keys.Control | Keys.Up:
                    ScaleSelectedItems(0.01f);
                    break;

                case Keys.Control | Keys.Left:
                    // π/50 radians is 3.6° per key press.
                    Rotate(Math.PI / 50.0);
                    break;

                case Keys.Control | Keys.Right:
                    Rotate(-Math.PI / 50.0);
                    break;

                case Keys.Control | Keys.D0:
                case Keys.Control | Keys.NumPad0:
                    RotateTo(0);
                    break;

                case Keys.Control | Keys.Z:
                    undo();
                    break;

                case Keys.Control | Keys.Y:
                    redo();
                    break;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing when the undo stack is empty; otherwise repaints after undoing.
        /// </summary>
        void undo()
        {
            if (m_UndoRedo.HasUndoOperations)
            {
                m_UndoRedo.Undo();
                glControl1.Invalidate();
            }
        }

        /// <summary>
        /// Does nothing when the redo stack is empty; otherwise repaints after redoing.
        /// </summary>
        void redo()
        {
            if (m_UndoRedo.HasRedoOperations)
            {
                m_UndoRedo.Redo();
                glControl1.Invalidate();
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate hold off redrawing the list until every item is selected.
        /// </summary>
        private void SelectAll()
        {
            listBoxProps.BeginUpdate();
            for (int i = 0; i < listBoxProps.Items.Count; i++)
                listBoxProps.SetSelected(i, true);
            listBoxProps.EndUpdate();
            glControl1.Invalidate();
        }

        private void toolStripMenuItemRotateZero_Click(object sender, EventArgs e)
        {
            // rotate is applied to all of them, so it looks like it needs to be selected
            m_processingSelectionChange = true;
            RotateTo(0);
            m_processingSelectionChange = false;
        }

        private void toolStripMenuItemRotateRight_Click(object sender, EventArgs e)
        {
            m_processingSelectionChange = true;
            // Sets the absolute angle -π/2, not an increment.
            RotateTo(-Math.PI / 2);
            m_processingSelectionChange = false;
        }

        private void toolStripMenuItemRotateLeft_Click(object sender, EventArgs e)
        {
            m_processingSelectionChange = true;
            // Sets the absolute angle +π/2, not an increment.
            RotateTo(Math.PI / 2);
            m_processingSelectionChange = false;
        }

        /// <summary>
        /// Resets position, size or both for each selected prop inside one transaction, keeping the
        /// earlier values for undo. Reset positions are staggered so props don't land on top of
        /// each other, and the selection is cleared afterwards.
        /// </summary>
        private void ResetProps(bool resetPosition, bool resetSize)
        {
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            Core.UndoRedoOperation<PropPoint> undoScale = null;
            if (!CheckSelectionAny())
                return;
            float moveAmount = 0;
            using (m_UndoRedo.StartTransaction("reset"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (Core.PropClass prop in SelectedItems())
                {
                    if (resetPosition)
                    {
                        m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                            new PropPoint(prop, prop.GetOffset()),
                            "move");
                        prop.ResetPosition();
                        // Staggering: the third prop ends up 0.09 right and 0.09 down from its
                        // reset position.
                        moveAmount += 0.03f;
                        // move the edge down and right (instead of down and left) so the scale handles are adjacent to the prop
                        prop.AddOffset(moveAmount, -moveAmount);
                    }

                    if (resetSize)
                    {
                        m_UndoRedo.Push(undoScale ?? (undoScale = oldScale => { UndoScale(oldScale); }),
                            new PropPoint(prop, prop.GetScale()),
                            "scale");
                        prop.ResetSize();
                    }
                }
            }
            listBoxProps.ClearSelected();
            InitRotation();
            glControl1.Invalidate();
        }

        private void toolStripMenuItemResetPosition_Click(object sender, EventArgs e)
        {
            ResetProps(true, false);
        }

        private void toolStripMenuItemResetSize_Click(object sender, EventArgs e)
        {
            ResetProps(false, true);
        }

        private void toolStripMenuItemResetBoth_Click(object sender, EventArgs e)
        {
            ResetProps(true, true);
        }
        #endregion

        #region Align, Same Size and Spacing
        /// <summary>
        /// Moves every selected prop so its left edge matches the leftmost one. With lefts -0.5 and
        /// -0.2, the second prop moves by -0.3.
        /// </summary>
        private void toolStripMenuItemAlignLefts_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float minLeft = float.MaxValue;
            var propList = SelectedItems();
            foreach (var prop in propList)
                minLeft = Math.Min(minLeft, prop.propBoundaryLeft);
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Align Left"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(prop, prop.GetOffset()),
                        "move");
                    float moveX = minLeft - prop.propBoundaryLeft;
                    prop.MoveX(moveX);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Moves every centre to the average centre X: centres 0.1 and 0.5 both end up at 0.3.
        /// </summary>
        private void toolStripMenuItemAlignCenters_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float middle = 0;
            var propList = SelectedItems();
            foreach (var prop in propList)
                middle += prop.CenterX;
            float middleAvg = middle / propList.Count;
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Align Center"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(prop, prop.GetOffset()),
                        "move");
                    float moveX = middleAvg - prop.CenterX;
                    prop.MoveX(moveX);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Moves every selected prop so its right edge matches the rightmost one.
        /// </summary>
        private void toolStripMenuItemAlignRights_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float maxRight = float.MinValue;
            var propList = SelectedItems();
            foreach (var prop in propList)
                maxRight = Math.Max(maxRight, prop.propBoundaryRight);
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Align Right"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(prop, prop.GetOffset()),
                        "move");
                    float moveX = maxRight - prop.propBoundaryRight;
                    prop.MoveX(moveX);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// GL y grows upward, so the top edge with the largest value is the target for all.
        /// </summary>
        private void toolStripMenuItemAlignTops_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float maxTop = float.MinValue;
            var propList = SelectedItems();
            foreach (var prop in propList)
                maxTop = Math.Max(maxTop, prop.propBoundaryTop);
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Align Top"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(prop, prop.GetOffset()),
                        "move");
                    float moveY = maxTop - prop.propBoundaryTop;
                    prop.MoveY(moveY);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Moves every centre to the average centre Y of the selection.
        /// </summary>
        private void toolStripMenuItemAlignMiddles_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float middle = 0;
            var propList = SelectedItems();
            foreach (var prop in propList)
                middle += prop.CenterY;
            float middleAvg = middle / propList.Count;
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Align Middle"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(prop, prop.GetOffset()),
                        "move");
                    float moveY = middleAvg - prop.CenterY;
                    prop.MoveY(moveY);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// The lowest bottom edge, the smallest y, is the target for all.
        /// </summary>
        private void toolStripMenuItemAlignBottoms_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float minBottom = float.MaxValue;
            var propList = SelectedItems();
            foreach (var prop in propList)
                minBottom = Math.Min(minBottom, prop.propBoundaryBottom);
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Align Bottom"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(prop, prop.GetOffset()),
                        "move");
                    float moveY = minBottom - prop.propBoundaryBottom;
                    prop.MoveY(moveY);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Sets every selected prop's ScaleX to the smallest in the selection. If any prop is
        /// freeform it refuses with a message before changing anything.
        /// </summary>
        private void toolStripMenuItemSameWidth_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float minWidth = float.MaxValue;
            bool hasFreeform = false;
            var propList = SelectedItems();
            foreach (var prop in propList)
            {
                minWidth = Math.Min(minWidth, prop.ScaleX);
                if (prop.IsFreeform)
                    hasFreeform = true;
            }
            if (hasFreeform)
            {
                MessageBox.Show(this, "Cannot scale line or bulb props", "Error");
                return;
            }
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoScale = null;
            using (m_UndoRedo.StartTransaction("Same Width"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoScale ?? (undoScale = oldScale => { UndoScale(oldScale); }),
                        new PropPoint(prop, prop.GetScale()),
                        "scale");
                    prop.SetWidth(minWidth);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Same as SameWidth, using ScaleY and SetHeight.
        /// </summary>
        private void toolStripMenuItemSameHeight_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;

            float minHeight = float.MaxValue;
            bool hasFreeform = false;
            var propList = SelectedItems();
            foreach (var prop in propList)
            {
                minHeight = Math.Min(minHeight, prop.ScaleY);
                if (prop.IsFreeform)
                    hasFreeform = true;
            }
            if (hasFreeform)
            {
                MessageBox.Show(this, "Cannot scale line or bulb props", "Error");
                return;
            }
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoScale = null;
            using (m_UndoRedo.StartTransaction("Same Height"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoScale ?? (undoScale = oldScale => { UndoScale(oldScale); }),
                        new PropPoint(prop, prop.GetScale()),
                        "scale");
                    prop.SetHeight(minHeight);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Applies both the smallest ScaleX and the smallest ScaleY through ScaleTo. The freeform
        /// check works as in the width and height commands.
        /// </summary>
        private void toolStripMenuItemSameSize_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;
            float minWidth = float.MaxValue;
            float minHeight = float.MaxValue;
            bool hasFreeform = false;
            var propList = SelectedItems();
            foreach (var prop in propList)
            {
                minWidth = Math.Min(minWidth, prop.ScaleX);
                minHeight = Math.Min(minHeight, prop.ScaleY);
                if (prop.IsFreeform)
                    hasFreeform = true;
            }
            if (hasFreeform)
            {
                MessageBox.Show(this, "Cannot scale line or bulb props", "Error");
                return;
            }
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoScale = null;
            using (m_UndoRedo.StartTransaction("Same Size"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                foreach (var prop in propList)
                {
                    m_UndoRedo.Push(undoScale ?? (undoScale = oldScale => { UndoScale(oldScale); }),
                        new PropPoint(prop, prop.GetScale()),
                        "scale");
                    prop.ScaleTo(minWidth, minHeight);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Needs at least three selected items. Props are sorted by centre X, and the gap is (span
        /// minus total width) / (count - 1). The first prop stays put. Example: boxes [0,0.1],
        /// [0.15,0.35] and [0.9,1.0] give span 1.0, widths 0.4 and gap 0.3, so the second moves to
        /// [0.4,0.6] and the third stays at 0.9.
        /// </summary>
        private void toolStripMenuItemHSpacingEqual_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;
            if (listBoxProps.SelectedItems.Count < 3)
                return;
            var propList = listBoxProps.SelectedItems.OfType<Core.PropClass>().OrderBy(p => p.CenterX).ToList();
            float rangeStart = propList.Select(p => p.propBoundaryLeft).Min();
            float rangeEnd = propList.Select(p => p.propBoundaryRight).Max();
            float rangeTotal = rangeEnd - rangeStart;
            float propsTotal = propList.Select(p => p.propBoundaryWidth).Sum();
            float spaceTotal = rangeTotal - propsTotal;
            float propSpacing = spaceTotal / (propList.Count() - 1);
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Equal Spacing"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                for (int i = 1; i < propList.Count(); i++)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(propList[i], propList[i].GetOffset()),
                        "move");
                    // Placing from the previous prop's already-moved right edge makes the gaps add
                    // up exactly to the span.
                    float moveX = (propList[i - 1].propBoundaryRight + propSpacing) - propList[i].propBoundaryLeft;
                    propList[i].MoveX(moveX);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Needs at least two selected items. Sorted by centre X, each prop after the first is
        /// moved so its left edge touches the previous right edge.
        /// </summary>
        private void toolStripMenuItemHSpacingRemove_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;
            if (listBoxProps.SelectedItems.Count < 2)
                return;
            var propList = listBoxProps.SelectedItems.OfType<Core.PropClass>().OrderBy(p => p.CenterX).ToList();
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Remove Spacing"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                for (int i = 1; i < propList.Count; i++)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(propList[i], propList[i].GetOffset()),
                        "move");
                    float moveX = (propList[i - 1].propBoundaryRight) - propList[i].propBoundaryLeft;
                    propList[i].MoveX(moveX);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Same as horizontal equal spacing, but sorted from top to bottom by descending centre Y.
        /// Each prop is placed the gap below the previous one's bottom edge.
        /// </summary>
        private void toolStripMenuItemVSpacingEqual_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;
            if (listBoxProps.SelectedItems.Count < 3)
                return;
            var propList = listBoxProps.SelectedItems.OfType<Core.PropClass>().OrderByDescending(p => p.CenterY).ToList();
            float rangeStart = propList.Select(p => p.propBoundaryBottom).Min();
            float rangeEnd = propList.Select(p => p.propBoundaryTop).Max();
            float rangeTotal = rangeEnd - rangeStart;
            float propsTotal = propList.Select(p => p.propBoundaryHeight).Sum();
            float spaceTotal = rangeTotal - propsTotal;
            float propSpacing = spaceTotal / (propList.Count() - 1);
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Equal Spacing"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                for (int i = 1; i < propList.Count(); i++)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(propList[i], propList[i].GetOffset()),
                        "move");
                    float moveY = (propList[i - 1].propBoundaryBottom - propSpacing) - propList[i].propBoundaryTop;
                    propList[i].MoveY(moveY);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Sorted from top to bottom, each prop after the first is moved so its top edge touches
        /// the previous bottom edge.
        /// </summary>
        private void toolStripMenuItemVSpacingRemove_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
                return;
            if (listBoxProps.SelectedItems.Count < 2)
                return;
            var propList = listBoxProps.SelectedItems.OfType<Core.PropClass>().OrderByDescending(p => p.CenterY).ToList();
            Core.UndoRedoOperation<RotateStruct> undoRotate = null;
            Core.UndoRedoOperation<PropPoint> undoMove = null;
            using (m_UndoRedo.StartTransaction("Remove Spacing"))
            {
                m_UndoRedo.Push(undoRotate ?? (undoRotate = oldState => UndoRotateState(oldState)), rotateState, "rotate");
                for (int i = 1; i < propList.Count; i++)
                {
                    m_UndoRedo.Push(undoMove ?? (undoMove = state => { UndoMove(state); }),
                        new PropPoint(propList[i], propList[i].GetOffset()),
                        "move");
                    float moveY = (propList[i - 1].propBoundaryBottom) - propList[i].propBoundaryTop;
                    propList[i].MoveY(moveY);
                }
            }
            glControl1.Invalidate();
        }
        #endregion

        #region Toolbar Items

        /// <summary>
        /// Switches to prop view: shows the Prop and Format menus, hides Group, enables the size
        /// track bar and reloads the list with props.
        /// </summary>
        private void propsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            propsToolStripMenuItem.Checked = true;
            groupsToolStripMenuItem.Checked = false;
            toolStripDropDownButtonProp.Visible = true;
            toolStripDropDownButtonFormat.Visible = true;
            toolStripDropDownButtonGroup.Visible = false;
            trackBarBulbSize.Enabled = true;
            toolStrip1.PerformLayout(); // else Mono leaves List under Prop
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Switches to group view: shows only the Group menu, disables the size track bar and
        /// reloads the list with groups.
        /// </summary>
        private void groupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            propsToolStripMenuItem.Checked = false;
            groupsToolStripMenuItem.Checked = true;
            toolStripDropDownButtonProp.Visible = false;
            toolStripDropDownButtonFormat.Visible = false;
            toolStripDropDownButtonGroup.Visible = true;
            trackBarBulbSize.Enabled = false;  // grayed out
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Adds a new group built from the dialog when OK is clicked, then reloads the list and
        /// raises the change event.
        /// </summary>
        private void ShowGroupDialog(FormPropGroup d)
        {
            d.StartPosition = FormStartPosition.CenterParent;
            if (d.ShowDialog(this) != DialogResult.OK)
                return;

            Core.PropGroup group = new Core.PropGroup();
            d.Form2Object(group);
            m_preview.propGroups.Add(group);
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Opens the group dialog with the selected groupable props checked. It warns if some
        /// selected props are not groupable, then adds the remaining groupable props unchecked.
        /// </summary>
        private void createGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPropGroup d = new FormPropGroup();
            int added = 0;
            foreach (Core.PropClass prop in listBoxProps.SelectedItems)
            {
                if (prop.IsGroupable)
                {
                    d.AddItem(prop, true);
                    added += 1;
                }
            }
            if (added != listBoxProps.SelectedItems.Count)
                MessageBox.Show(this, "Props added to a group must have a string type of RGB and be sequenced using the Pixel Editor. One or more of the items you selected do not meet this criteria.", "Warning");

            for (int i = 0; i < listBoxProps.Items.Count; i++)
            {
                // The menu exists only in prop view, where every list item is a prop.
                Core.PropClass item = (Core.PropClass)listBoxProps.Items[i];
                if (item.IsGroupable && !listBoxProps.GetSelected(i))
                    d.AddItem(item, false);
            }
            ShowGroupDialog(d);
        }

        /// <summary>
        /// Offers every groupable prop, all unchecked, for a new group.
        /// </summary>
        private void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPropGroup d = new FormPropGroup();
            foreach (Core.PropClass item in m_preview.props.ObjecList())
            {
                if (item.IsGroupable)
                    d.AddItem(item, false);
            }
            ShowGroupDialog(d);
        }

        /// <summary>
        /// Fills the dialog with the group's groupable members checked and the other groupable
        /// props unchecked. On OK it writes the dialog back into the same group object.
        /// </summary>
        private void ModifyGroup(Core.PropGroup group)
        {
            if (group == null) return;
            FormPropGroup d = new FormPropGroup();
            d.Object2Form(group);
            var groupList = group.GetPropList();

            // add the items in the group
            foreach (Core.PropClass prop in groupList)
                if (prop.IsGroupable)
                    d.AddItem(prop, true);

            // add items that aren't currently in the group
            foreach (Core.PropClass prop in m_preview.props.ObjecList())
            {
                if (prop.IsGroupable && !groupList.Contains(prop))
                    d.AddItem(prop, false);
            }

            d.StartPosition = FormStartPosition.CenterParent;
            if (d.ShowDialog(this) != DialogResult.OK)
                return;
            d.Form2Object(group);
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Works on exactly one selected item, which in group view is a group.
        /// </summary>
        private void modifyGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
                return;
            ModifyGroup((Core.PropGroup)listBoxProps.SelectedItem);
        }

        private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePropsOrGroups();
        }

        /// <summary>
        /// Shows transparency as 1 - opacity/255: track 0 gives 0%, track 8 (opacity 127) gives 50%
        /// and track 15 (opacity 15) gives 94%.
        /// </summary>
        private void SetTransparencyLabel()
        {
            double val = 1.0 - ((double)OpacityTrackbarValue / 255);
            labelBulbTransparencyValue.Text = val.ToString("0%");
        }

        /// <summary>
        /// ValueChanged also fires when code sets Value, so the label follows selection changes
        /// too.
        /// </summary>
        private void trackBarBulbSize_ValueChanged(object sender, EventArgs e)
        {
            labelBulbSizeValue.Text = trackBarBulbSize.Value.ToString();
        }

        /// <summary>
        /// Recomputes the percentage from the track value through OpacityTrackbarValue.
        /// </summary>
        private void trackBarTransparency_ValueChanged(object sender, EventArgs e)
        {
            SetTransparencyLabel();
        }

        /// <summary>
        /// Same action as Ctrl+Z.
        /// </summary>
        private void toolStripButtonUndo_Click(object sender, EventArgs e)
        {
            undo();
        }

        /// <summary>
        /// Same action as Ctrl+Y.
        /// </summary>
        private void toolStripButtonRedo_Click(object sender, EventArgs e)
        {
            redo();
        }

        #endregion
    }
}
