using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Threading;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using ZenriVel.PixelEditor.Core;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor
{
    public static class SharedOutput
    {
        //--------------------------------Member Data------------------------------------
        private static Random random = new Random();           // used with noise play type
        private static int m_texture = 0;                      // OpenGL texture id
        internal static bool ShowBackgroundImageOnPlayback = PE_Registry.ShowBackgroundImageOnPlayback; // false make it not show
        private static string m_LastBackgroundFile = String.Empty;     // Last filename of the loaded background image

        // Color used to mark the first node of a pixel color string on the Design tab.
        // Currently set to Blue.
        private static List<Color> firstNodeColorList = new List<Color> {Color.Blue}; 
        private static List<Color> selectedColor = new List<Color> { Color.Yellow };   // Color of a Prop bulb when the prop is selected
        private static List<Color> unselectedColor = new List<Color> { Color.White };  // Color of a Prop bulb when the prop is not selected
        //------------------------------------------------------------------------------

        // Set lighting channel with network number, unit number and circuit
        private static void SetLightingChannel(ChannelStruct ch, byte intensity)
        {
            CommClient.SetChannel((int)ch.devtype, ch.netnum, ch.unitnum, ch.circuit, intensity);
        }


        // This method draws the prop bulbs on the Design tab and does not light the lighting channels.
        private static int PropNodePaint(PropNodeClass node, List<Color> colorList, RectangleF sizeAndOffset, PropClass prop)
        {
            

            // An empty color list would make the modulo below divide by zero, so nothing is drawn
            // and 0 is returned.
            if (colorList.Count == 0)
            {
                return 0;
            }

            int i;
            int coordsCount = node.ScreenCoords.Count;
            int bulbCount = 0;
            int shapeCount = 0;

            for (i = 0; i < coordsCount; i++)
            {
                // Brightness below 1 darkens the bulb's color. A brightness of 1 or more uses the
                // color unchanged.
                float ni = node.ScreenCoords[i].previewBrightness;

                Color c = ni < 1 ? ColorUtils.Darken( colorList[i % colorList.Count], ni ) : colorList[i % colorList.Count];


                // Don't paint an empty bulb since PaintBulbShape is expensive
                if (c.R > 0 || c.G > 0 || c.B > 0)
                {

                    float xpos = node.ScreenCoords[i].ScreenX + sizeAndOffset.X;
                    float ypos = node.ScreenCoords[i].ScreenY + sizeAndOffset.Y;

                    shapeCount += VBOhires.DrawBulbShape(xpos, ypos, sizeAndOffset.Size, prop.BulbShape, c, prop.Opacity);
                    bulbCount++;                    
                }
            }

            // The returned count only includes bulbs that were actually drawn, meaning non-black
            // ones. shapeCount is not returned.
            return bulbCount;
        }
        /// <summary>
        /// OpenGL paint setup - called before the bulbs are painted
        /// </summary>
        public static void PaintStart()
        {            
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            // Begin opens a triangle batch that PaintEnd must close with End. Every PaintStart
            // needs a matching PaintEnd.
            GL.Begin(PrimitiveType.Triangles);
        }
        /// <summary>
        /// OpenGL paint cleanup - called after the bulbs are painted
        /// </summary>
        public static void PaintEnd()
        {
            GL.End();
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Delete our texture regardless of changes - only intended to be called on program shutdown
        /// </summary>
        internal static void ClearBackgroundTexture()
        {
            if (m_texture != 0)
            {
                // The id is reset to 0 so that later checks treat the texture as absent and it is
                // never deleted twice.
                GL.DeleteTextures(1, ref m_texture);
                m_texture = 0;
            }
        }

        /// <summary>
        /// Set the background image. Update and reload if needed.
        /// </summary>
        /// <param name="filename"></param>
        internal static void SetBackground(string filename)
        {
            // Do we even need to shuffle things around?
            if (m_LastBackgroundFile == filename)
            {
                // A file name that has not changed skips reloading, even if the earlier load
                // failed.
                return;
            }

            // Delete our old texture, we don't know when it was applied.
            ClearBackgroundTexture();
            
            // If the file is missing or its load throws, m_texture stays 0 and no background is
            // painted. The name is still recorded, so the same file is not retried.
            if (!String.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                try
                {
                    m_texture = OpenGLUtils.LoadTexture(filename);
                }
                catch (Exception)
                {
                     // couldn't load the image. Oh well Don't worry about it.
                    //
                    // Strangely enough, the exception given for certain jpgs is:
                    //      System.ArgumentException: Parameter is not valid.
                }
            }

            // Store the settings we processed so we know if we need to reload
            m_LastBackgroundFile = filename;
        }

        /// <summary>
        /// Paint the preview window.
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="tick">current tick time</param>
        /// <param name="winsize">Size of the window component</param>
        public static void PaintPreview(SequenceClass sequence, int tick, Size winsize, bool sendLightingCommands)
        {
            // A zero-sized window or a sequence with no preview returns before StartBlock, so no
            // lighting block is ever left open.
            if (winsize.Width <= 0 || winsize.Height <= 0 || sequence.Preview == null)
            {
                // Window not yet initialized
                return;
            }

            // The VBO is refreshed for the current window size before any bulb colors are written
            // into it.
            sequence.Preview.UpdateVboIfNeeded(winsize.Width,winsize.Height);

            // btw, StartBlock/SendBlock CAN be called recursively
            if (sendLightingCommands)
            {
                // Every StartBlock here must be paired with the SendBlock at the end of the
                // method. No exception is caught between the two, so a throw skips the SendBlock.
                CommClient.StartBlock();
            }

            // Put us in a state where we can paint the preview
            if (m_texture != 0 && ShowBackgroundImageOnPlayback)
            {
                // The background is drawn before the vertex buffers are painted, so the bulbs land
                // on top of it.
                OpenGLUtils.PaintBackgroundTexture(m_texture, sequence.PlaybackBrightness);
            }

            // Vertex buffer holding the preview bulb colors that we will change.
            VBObase vbo = sequence.Preview.vbo;

            // Loop through all the props in the sequence
            foreach (SequencePropBase seqPropBase in sequence.SeqPropList)
            {
                // Skip this prop while it needs a recalc
                if (seqPropBase.NeedsRecalc())
                {
                    continue;
                }

                // If this is a group then there is nothing to do for the group, we we will handle the contained props below.
                PropClass prop = seqPropBase.PropOrGroup as PropClass;
                if (prop == null)
                {
                    continue;
                }

                // If we can't lock just skip this prop since we will get it on the next go around.
                bool lockTaken = false;
                try
                {
                    // TryEnter does not block: a prop that another thread holds is skipped this
                    // frame and keeps the colors it had in the vertex buffer until a later paint
                    // reaches it.
                    Monitor.TryEnter(seqPropBase, ref lockTaken);
                    if (lockTaken == false)
                    {
                        continue;
                    }

                    // Reset the byte order per prop
                    int byteCounter = 0;

                    // The idea here is to play the prop. It's ugly because of the different 
                    // cases datatype and traditional prop types throw in, but this is the part
                    // that picks a lighting color using the playback data and paints the preview bulbs.
                    switch (prop.StringType)
                    {
                        case PropStringType.Traditional:
                            {
                                // Traditional props need at least one color to play on. Otherwise this is useless.
                                if (prop.TraditionalColorList.Count > 0)
                                {
                                    switch (prop.TraditionalType)
                                    {
                                        case PropTraditionalType.Channel_per_color:
                                            foreach (PropNodeClass node in prop.NodeList)
                                            {
                                                List<Color> colorList = new List<Color>();

                                                for (int i = 0; i < prop.TraditionalColorList.Count; i++)
                                                {
                                                    // Channel per color reads one intensity per traditional color
                                                    // for each node, so node k uses indices k*Count
                                                    // through k*Count+Count-1.
                                                    byte intensity = seqPropBase.GetCompositeIntensity(byteCounter, tick);
                                                    byteCounter++;

                                                    // preview bulbs are not harmony darkeded in gl because that was a pain
                                                    float brightness = intensity / 255f;
                                                    colorList.Add(ColorUtils.Darken(prop.TraditionalColorList[i], brightness));

                                                    // Send individual lighting commands to the lights if need be.
                                                    if (sendLightingCommands)
                                                    {
                                                        SetLightingChannel(node.Channels[i],prop.ApplyDimmingCurve(intensity));
                                                    }
                                                }

                                                // Euromorph was adding extra bulbs, so just recycle the color list an extra time to 
                                                // make sure that buffer is full, then change the bitmapbuffer colors.
                                                int ncount = node.ScreenCoords.Count;
                                                for (int n = 0; n < ncount; n++)
                                                {
                                                    // The color list is indexed modulo its length so
                                                    // that a node with more screen bulbs than colors
                                                    // still gets a color for every bulb. For example, 5
                                                    // bulbs and 2 colors give the pattern 0,1,0,1,0.
                                                    vbo.SetBulbColor(node.ScreenCoords[n].BulbIdx, colorList[n % colorList.Count], prop.Opacity);
                                                }
                                            }
                                            break;

                                        case PropTraditionalType.Multicolor_string_1_ch:
                                            foreach (PropNodeClass node in prop.NodeList)
                                            {
                                                // Build a list of colors from what's playing and use it for every pixel
                                                List<Color> colorList = new List<Color>();

                                                // A multicolor string has one shared channel plus each bulb has it's own color. Read and cache the single channel value.
                                                byte intensity = seqPropBase.GetCompositeIntensity(byteCounter, tick);
                                                byteCounter++;
                                            
                                                // preview bulbs are not harmony darkened in gl because that was a pain
                                                float brightness = intensity / 255f;

                                                for (int i = 0; i < prop.TraditionalColorList.Count; i++)
                                                {
                                                    colorList.Add(ColorUtils.Darken(prop.TraditionalColorList[i], brightness));
                                                }

                                                // Send individual lighting commands to the lights if need be. Just once this time
                                                if (sendLightingCommands)
                                                {
                                                    // Only channel 0 is sent, because a multicolor string has one
                                                    // shared dimming channel per node.
                                                    SetLightingChannel(node.Channels[0],prop.ApplyDimmingCurve(intensity));
                                                }

                                                // Recycle the color list and change the bitmap bulb colors.
                                                int bcount = node.ScreenCoords.Count;
                                                for (int b = 0; b < bcount; b++)
                                                {
                                                    vbo.SetBulbColor(node.ScreenCoords[b].BulbIdx, colorList[b % colorList.Count], prop.Opacity);
                                                }
                                            }
                                            break;

                                        case PropTraditionalType.Strobe_string_1_ch:
                                            foreach (PropNodeClass node in prop.NodeList)
                                            {
                                                // Read the single channel value for this node
                                                byte intensity = seqPropBase.GetCompositeIntensity(byteCounter, tick);
                                                byteCounter++;

                                                // Send individual lighting commands to the lights if need be.
                                                if (sendLightingCommands)
                                                {
                                                    SetLightingChannel(node.Channels[0], prop.ApplyDimmingCurve(intensity));
                                                }

                                                // Change the bitmap bulb colors.
                                                int bcount = node.ScreenCoords.Count;
                                                for (int b = 0; b < bcount; b++)
                                                {
                                                    // If the intensity is full, chance for matrixish sparkle, else black
                                                    Color c = (intensity == 255 && random.Next(7) == 0) ? prop.TraditionalColorList[b % prop.TraditionalColorList.Count] : Color.Black;

                                                    vbo.SetBulbColor(node.ScreenCoords[b].BulbIdx, c, prop.Opacity);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            break;

                        case PropStringType.RGB:
                        case PropStringType.DumbRGB:
                            foreach (PropNodeClass node in prop.NodeList)
                            {
                                // With RGB data type, we don't even have to harmony darken since the user can adjust the colors and choose our the gamma curves are set.
                                Color c = Color.FromArgb(
                                    seqPropBase.GetCompositeIntensity(byteCounter + prop.offsetR, tick),
                                    seqPropBase.GetCompositeIntensity(byteCounter + prop.offsetG, tick),
                                    seqPropBase.GetCompositeIntensity(byteCounter + prop.offsetB, tick)
                                );

                                // Send individual lighting commands to the lights if need be.
                                if (sendLightingCommands)
                                {
                                    SetLightingChannel(node.Channels[prop.offsetR],prop.ApplyDimmingCurve(c.R));
                                    SetLightingChannel(node.Channels[prop.offsetG],prop.ApplyDimmingCurve(c.G));
                                    SetLightingChannel(node.Channels[prop.offsetB],prop.ApplyDimmingCurve(c.B));
                                }

                                // increment after we've read our RGB values
                                byteCounter += 3;

                                // Change the bitmap bulb colors.
                                int bcount = node.ScreenCoords.Count;
                                for (int b = 0; b < bcount; b++)
                                {
                                    vbo.SetBulbColor( node.ScreenCoords[b].BulbIdx, c, prop.Opacity);
                                }
                            }
                            break;
                    }                  
                }
                finally
                {
                    // Exit only runs when TryEnter actually took the lock. Calling Monitor.Exit on
                    // a lock this thread does not hold throws SynchronizationLockException.
                    if (lockTaken)
                    {
                        Monitor.Exit(seqPropBase);
                    }
                }
            } // hit next prop. Loop back to top.

            // Colors are uploaded once, after all props have been processed, and only then are the
            // buffers drawn.
            vbo.SendColorData();
            vbo.PaintBuffers();

            if (sendLightingCommands)
            {
                // Flush any remaing lighting commands
                CommClient.SendBlock();
            }
        }

        /// <summary>
        /// Paints the design view panel with the specified selection state
        /// </summary>
        /// <param name="prop">Prop node</param>
        /// <param name="isSelected">True if paint as selected, false if not.</param>
        public static void PaintDesign(PropClass prop, bool isSelected, RectangleF sizeAndOffset)
        {
            // Pick color based on selection state
            List<Color> color = isSelected ? selectedColor : unselectedColor;
            int counter = 0;
            PropNodeClass firstNodeClass = null;

            foreach (PropNodeClass node in prop.NodeList)
            {
                // If we're unselected and the prop is traditional, 
                // use the actual colors for the underlying prop in the display
                if (!isSelected && prop.StringType == PropStringType.Traditional && prop.TraditionalColorList.Count > 0)
                {
                    // When unselected, traditional props show their own colors. Any other case
                    // uses the single selection color.
                    PropNodePaint(node, prop.TraditionalColorList, sizeAndOffset, prop);
                }
                else 
                {
                    // Just paint it along with our selection state
                    PropNodePaint(node, color, sizeAndOffset, prop);
                }

                // FirstNodeIdx is compared against the node's position in NodeList. If it is out
                // of range, no first node is marked.
                if (counter == prop.FirstNodeIdx)
                {
                    firstNodeClass = node;
                }

                counter++;
            }

            // In case its the first node of a pixel color string
            if (prop.StringType == PropStringType.DumbRGB)
            {
                // The marker is only drawn when the prop has more than one node.
                if (counter > 1)
                {
                    if (firstNodeClass != null)
                    {
                        // Double the size of it
                        RectangleF firstBulbRectangle =
                            new RectangleF(
                                sizeAndOffset.X,
                                sizeAndOffset.Y,
                                sizeAndOffset.Width * 2,
                                sizeAndOffset.Height * 2
                            );

                        PropNodePaint(firstNodeClass,firstNodeColorList, firstBulbRectangle, prop);
                    }
                }
            }
        }

        /// <summary>
        /// Paints a single prop node with the mixed effect color.
        /// </summary>
        private static int PaintPropNodeMix(PropNodeClass node, PropClass prop, Color effectColor, RectangleF sizeAndOffset, bool sendLightingCommands)
        {
            List<Color> lightingColorList = new List<Color>();
            if (prop.StringType == PropStringType.Traditional)
            {
                switch (prop.TraditionalType)
                {
                    case PropTraditionalType.Channel_per_color:
                        for (int channelIdx = 0; channelIdx < prop.TraditionalColorList.Count; channelIdx++)
                        {
                            // Get the traditional color at this channel 
                            Color traditionalColor = prop.TraditionalColorList[channelIdx];
                            
                            // Multiple by the light effect amounts 
                            float colorIntensity = ColorUtils.ApplyEffectColorToTradLight(effectColor, traditionalColor);

                            // Add it to the list of colors to use in the rendering
                            lightingColorList.Add(ColorUtils.Darken(traditionalColor, colorIntensity));

                            // Send the mixed command to the lights if we're supposed to
                            if (sendLightingCommands)
                            {
                                SetLightingChannel(node.Channels[channelIdx], prop.ApplyDimmingCurve(Convert.ToByte(colorIntensity * 255)));
                            }
                        }
                        break;

                    case PropTraditionalType.Multicolor_string_1_ch:
                        {
                            // Pull the brightness out of the mixer value and apply this against all 
                            // the channels. In this mode brightness acts on all the channels, so red
                            // still means red - the brightness just modifies it.
                            float colorIntensity = effectColor.GetBrightness();

                            for (int traditionalColorIdx = 0; traditionalColorIdx < prop.TraditionalColorList.Count; traditionalColorIdx++)
                            {
                                // Apply that value to all the traditional channel colors
                                lightingColorList.Add(ColorUtils.Darken(prop.TraditionalColorList[traditionalColorIdx], colorIntensity));
                            }

                            // Send the mixed command to the lights if we're supposed to
                            if (sendLightingCommands)
                            {
                                SetLightingChannel(node.Channels[0], prop.ApplyDimmingCurve(Convert.ToByte(colorIntensity * 255)));
                            }
                        }
                        break;

                    case PropTraditionalType.Strobe_string_1_ch:
                        // Because noise just passes the picked color through, pick a black - i.e. blank - lightingColor
                        lightingColorList.Add(Color.Black);
                        break;
                }
            }
            // Other than traditional, the command color is what gets mixed into the mixer value
            else
            {
                lightingColorList.Add(effectColor);           
                
                // Send the mixed command to the lights if we're supposed to
                if (sendLightingCommands)
                {
                    // Non-traditional props send the mixed color's R, G and B to the channels at
                    // the prop's color offsets.
                    SetLightingChannel(node.Channels[prop.offsetR], prop.ApplyDimmingCurve(effectColor.R));
                    SetLightingChannel(node.Channels[prop.offsetG], prop.ApplyDimmingCurve(effectColor.G));
                    SetLightingChannel(node.Channels[prop.offsetB], prop.ApplyDimmingCurve(effectColor.B));
                }
            }

            // Paint it visually on the effect and mix tabs if need be
            return PropNodePaint(node, lightingColorList, sizeAndOffset, prop);
        }


        /// <summary>
        /// Paints the mix color that is associated with that keyframe position that we
        /// appear to hover over.
        /// </summary>
        /// <param name="mixer"></param>
        /// <param name="mixIdx"></param>
        /// <param name="sizeAndOffset"></param>
        /// <param name="sendLightingCommands"></param>
        public static void PaintMix(IPropPlayback mixer, MixChannel mixIdx, RectangleF sizeAndOffset, bool sendLightingCommands)
        {
            // Holding the mixer lock for the whole paint stops its mix data from changing partway
            // through a frame.
            lock (mixer)
            {
                // btw, StartBlock/SendBlock CAN be called recursively
                if (sendLightingCommands)
                {
                    CommClient.StartBlock();
                }

                // Initializes the opengl context
                SharedOutput.PaintStart();

                // Is it a group or a single?
                if (mixer.PropOrGroup is PropClass)
                {
                    PropClass prop = (PropClass)mixer.PropOrGroup;
                    int propByteCounter = 0;

                    // For every node (string) contained by the prop, draw it.
                    foreach (PropNodeClass node in prop.NodeList)
                    {
                        Color c = mixer.GetMixedColor(mixIdx, node.BufferX, node.BufferY);
                        // The running total is only kept for a single prop and is not used after
                        // the loop.
                        propByteCounter += PaintPropNodeMix(node, prop, c, sizeAndOffset, sendLightingCommands);
                    }
                }
                else if (mixer.PropOrGroup is PropGroup)
                {
                    PropGroup group = (PropGroup)mixer.PropOrGroup;
                    List<PropClass> props = group.GetPropList();

                    switch (group.Arrangement)
                    {
                        case PropGroupArrangement.Horizontal:
                            // For each prop child, adjust it's coord since they are
                            // on the same bit buffer as their parent and draw it.
                            int horOffset = 0;
                            for (int propIdx = 0; propIdx < props.Count; propIdx++)
                            {
                                foreach (PropNodeClass node in props[propIdx].NodeList)
                                {
                                    // Child props in a horizontal group share one buffer laid out
                                    // side by side. Each child's x is shifted by the widths of the
                                    // children before it. For example, widths 10 and 20 put the
                                    // third child at x+30.
                                    Color c = mixer.GetMixedColor(mixIdx, node.BufferX + horOffset, node.BufferY);
                                    PaintPropNodeMix(node, props[propIdx], c, sizeAndOffset, sendLightingCommands);
                                }

                                horOffset += props[propIdx].BufferWi;
                            }

                            break;
                        case PropGroupArrangement.Vertical:
                            // For each prop child, adjust it's coord since they are
                            // on the same bit buffer as their parent and draw it.
                            int vertOffset = 0;
                            for (int propIdx = 0; propIdx < props.Count; propIdx++)
                            {
                                foreach (PropNodeClass node in props[propIdx].NodeList)
                                {
                                    // Vertical groups stack their children in the same way,
                                    // shifting y by the heights of the children before them.
                                    Color c = mixer.GetMixedColor(mixIdx, node.BufferX, node.BufferY + vertOffset);
                                    PaintPropNodeMix(node, props[propIdx], c, sizeAndOffset, sendLightingCommands);
                                }

                                vertOffset += props[propIdx].BufferHt;
                            }
                            break;
                        case PropGroupArrangement.Preview:
                            // Display uses bulb screen coordinates rathter than the bitmap
                            int multiplier = group.PreviewResMultiplier;

                            //The display bitmap's lower left will be 0,0, which corresponds
                            //to the boundary lower left of the prop group. Thus, we can use
                            //the difference between a bulb's screen coordinates and the prop
                            //group's propBoundaryLeft and propBoundaryBottom to extract the
                            //mix color that belongs to the bulb.
                            for (int propIdx = 0; propIdx < props.Count; propIdx++)
                            {
                                foreach (PropNodeClass node in props[propIdx].NodeList)
                                {
                                    // The first screen coordinate of each node picks its mix
                                    // pixel. For example, ScreenX 12.5, a left boundary of 10 and
                                    // a multiplier of 4 give x = 10.
                                    int xpos = (int)((node.ScreenCoords[0].ScreenX - group.propBoundaryLeft) * multiplier);
                                    int ypos = (int)((node.ScreenCoords[0].ScreenY - group.propBoundaryBottom) * multiplier);
                                    Color c = mixer.GetMixedColor(mixIdx, xpos, ypos);
                                    PaintPropNodeMix(node, props[propIdx], c, sizeAndOffset, sendLightingCommands);
                                }
                            }
                            break;
                    }
                }


                // Finishes up the opengl painting
                SharedOutput.PaintEnd();

                // Send anything that might be left and let the lights light up
                if (sendLightingCommands)
                {
                    CommClient.SendBlock();
                }
            }
        }

        /// <summary>
        /// Sets the orthographic view for doing mix rendering.
        /// </summary>
        /// <param name="PropOrGroup">Mixer object.</param>
        /// <param name="ctrlSize">Size of ctrl being renedered to.</param>
        /// <returns>A rectangle to be passed into PaintDesign and related functions.</returns>
        public static RectangleF SetScaleForEffectPlayback(IPropOrGroup PropOrGroup, Size ctrlSize)
        {
            RectangleF sizeAndOffset = new RectangleF();
            sizeAndOffset.X = 0;
            sizeAndOffset.Y = 0;

            if (PropOrGroup != null)
            {
                // How wide/high will our rectangle be in AU coordinates
                // Proper for ratio
                double l = PropOrGroup.propBoundaryLeft;
                double r = PropOrGroup.propBoundaryRight;
                double b = PropOrGroup.propBoundaryBottom;
                double t = PropOrGroup.propBoundaryTop;
                // The 0.001 floor keeps a zero-size prop from producing a degenerate projection or
                // a zero bulb size.
                double width = Math.Max(0.001, r - l);
                double height = Math.Max(0.001, t - b);

                // The rectangle will always be 15 bulbs, linewidth the full width.
                // Offset left according to the propboundries and up according to bottom.
                double widthOffset = width / 15;
                double heightOffset = height / 15;
                if (width > height)
                {
                    heightOffset += (width - height) / 2;
                }
                else
                {
                    widthOffset += (height - width) / 2;
                }

                // Recycle the margin for use in determining everything else
                sizeAndOffset.Width = (float)(width + (widthOffset * 2d)) * PropOrGroup.EffectBulbSize / ctrlSize.Width;
                sizeAndOffset.Height = (float)(height + (heightOffset * 2d)) * PropOrGroup.EffectBulbSize / ctrlSize.Height;

                // Ortho multiplies into the current matrix, so the caller needs to have reset the
                // projection beforehand.
                GL.Ortho(l - widthOffset,
                                r + widthOffset,
                                b - heightOffset,
                                t + heightOffset,
                                -1,
                                1);
            }


            // If PropOrGroup is null, an empty rectangle is returned and the projection is left
            // unchanged.
            return sizeAndOffset;
        }
    }
}
