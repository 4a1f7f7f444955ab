/*
 * Shows a fixed, read-only page of formatted help text in a window. The constructor builds a
 * single read-only RichTextBox that fills the form and hooks the Load event. The Load handler then
 * replaces the box's content with a hard-coded RTF document. The only state is the text box field,
 * and the only order that matters is that InitializeComponent runs before Load, so the control
 * exists when its Rtf is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// A window whose only child is one text box. Nothing in the class changes after the text is
    /// loaded, so it keeps no state of its own beyond its controls.
    /// </summary>
    public class FormWelcome : FormBase
    {
        /// <summary>
        /// Container checked in Dispose, and disposed there only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single display surface. InitializeComponent creates it, docks it to fill the client
        /// area and makes it read-only, so the user cannot edit the text but can still select and
        /// copy it. Its content comes later from FormWelcome_Load, not from construction.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;

        /// <summary>
        /// Only builds the controls and wires events. The text box holds an empty string at this
        /// point and gets its content when the Load event fires, before the window is first shown.
        /// </summary>
        public FormWelcome()
        {
            // Must run first: it creates richTextBox1 and subscribes FormWelcome_Load, so without
            // it the Load handler would never run and the field would stay null.
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads, before it is first shown, and fills the box from one RTF
        /// string. Each run of paragraphs starts with \pard, which resets indents and spacing. Because of
        /// that, list paragraphs indented with \fi-360\li720 (a 720-twip, half-inch left margin
        /// with the first line pulled back 360 twips for the bullet) do not carry that indent into
        /// the body text after them. \sb240 puts 12 pt before the title, \sa160 puts 8 pt after
        /// each body paragraph, and \sl252\slmult1 sets line spacing to 252/240, about 1.05 lines.
        /// </summary>
        private void FormWelcome_Load(object sender, EventArgs e)
        {
            // Assigning Rtf parses the whole string and replaces any existing content. If the
            // string is not valid RTF, the setter throws an ArgumentException out of this handler,
            // so edits must keep braces balanced and control words intact. The literal is
            // verbatim, so backslashes reach the parser unchanged and only a double quote would
            // need doubling; quotation marks in the text use \ldblquote, \rdblquote and \rquote
            // instead. RTF ignores the literal's line breaks, so paragraphs end only at \par.
            // Sizes are in half-points: \fs32 is 16 pt, \fs26 is 13 pt and \fs22 is 11 pt. \cf1
            // selects the one color defined in \colortbl, and \cf0 restores the default.
            this.richTextBox1.Rtf = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Calibri Light;}{\f1\froman\fprq2\fcharset0 Times New Roman;}{\f2\fswiss\fprq2\fcharset0 Calibri;}{\f3\froman\fprq2\fcharset2 Symbol;}{\f4\fnil\fcharset2 Symbol;}}
{\colortbl ;\red46\green116\blue181;}
{\stylesheet{\s0 Normal;}{\s1 heading 1;}{\s2 heading 2;}}
{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard\keep\keepn\nowidctlpar\s1\sb240\sl252\slmult1\cf1\f0\fs32 Welcome to the ZenriVel Pixel Editor\f1\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 This document provides some tips on how to get started with the ZenriVel Pixel Editor. It is not an in depth reference. For more detailed information on the Pixel Editor, please reference the PDF Help document available by selecting Help > View Help (PDF) from the menu.\par
\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 There is a lot of information here, do I need to read it all now?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 You can view this message any time by selecting Help > Welcome from the menu. \par
\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 What is the Pixel Editor?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 The ZenriVel Pixel Editor is both a Sequencer and a Previewer (visualization tool) for your light displays. It makes it easy to display complex effects on RGB lights \endash  like CCR trees, other ZenriVel Cosmic Color devices, or elements connected to DMX/E1.31 pixel controllers.\par
A display element (referred to in the Pixel Editor as a prop) can be sequenced using the Sequence Editor or the Pixel Editor, \ul but not both\ulnone . High channel count RGB props are sequenced most efficiently in the Pixel Editor; whereas, the Sequence Editor gives you complete control over every channel. In the end, you must decide which props in your display should be sequenced with the Pixel Editor and which ones with the Sequence Editor.\par
If you already have a sequence for your RGB props in the Sequence Editor, but going forward you would like to sequence them in the Pixel Editor, there is a migration tool in the Pixel Editor that will allow you to move those channels into the Pixel Editor without losing the sequencing work you have already done. If you already have a Visualizer file for your display, you can preserve that work as well by importing the file into a Pixel Editor preview.\par
\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 How do I get started?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 First create a preview (Tools > Manage Previews from the menu) and add some props (display elements) to the preview. You will notice that when you first start the Pixel Editor, there is already a preview created for you named \ldblquote Default\rdblquote . Feel free to use the \ldblquote Default\rdblquote  preview or create your own (\ldblquote 2015 Christmas Display\rdblquote  perhaps). Then add your house background and some props to your preview. You can create just your RGB props in the preview, or you can add non-RGB props too. As you create props, be sure to set Sequence Method the 'Sequence Editor' or 'Pixel Editor' depending on which tool you will use to sequence the element.  Props with a Sequence Method of 'Sequence Editor' are very useful, as you can then use the Pixel Editor to pull over all of the ramps, twinkles, and shimmers in your regular sequence file when displaying the preview. Once you have the preview set up to your satisfaction, click Save.\par
Now that you have a preview, you can test effects using the Effect Generator (Tools > Effect Generator) or start sequencing by opening an LMS or LAS file (File > Open). When opening a sequence for the first time, you will be asked to associate that sequence with a preview \endash  just select the preview you created above. One preview can be shared across multiple sequences. Update the preview once, and the next time you open any sequence associated with that preview, the update will be automatically be applied.\par
\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 How do I create a preview?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 Select Tools > Manage Previews from the menu. Edit an existing preview by double-clicking on the preview name. Create a new preview by clicking the New button. Either of these steps will take you to the Preview Design window.\par
Once in Preview Design, add a prop (display element) to your preview by selecting Prop > New from the menu. You can edit the properties of an existing prop just by double-clicking on it's name in the list on the left. This will open a new window where you define your prop. Props can be created for sequencing in the Pixel Editor, or they can define elements being sequenced using the Sequence Editor. Please note that a sequence for a given prop cannot be done using both editors \endash  you must pick one or the other. When creating your prop, this is set in the Sequence Method field. \par
Next define the type of lights that will be used in this prop. \par
\pard\nowidctlpar\fi-360\li720\sa160\sl252\slmult1\f3\'b7\tab\f2 Choose RGB nodes for RALLEREX cosmic devices and any other pixel strips, nodes, or bulbs. \par
\f3\'b7\tab\f2 Choose Dumb RGB for display elements that have a single red, green, and blue channel. This includes RGB floods and dumb strips and nodes. \par
\f3\'b7\tab\f2 Choose Traditional for everything else. You can use this setting to model single strings of LEDs or incandescents by setting the drop down to \ldblquote Channel per color\rdblquote  and then put a checkmark next to the color of the lights. Superstrings (bundles of several different color strings) work the same way, just select all of the colors in your superstring. For multicolor strings (a single string with various light colors), set the drop down to \ldblquote Multicolor string 1 ch\rdblquote , then check all of the colors in your string. For strobes, set the strop down to \ldblquote Strobe string 1 ch\rdblquote , then check one or more colors for the strobes on that string.\par
\pard\nowidctlpar\sa160\sl252\slmult1 Next define the shape of the prop in the middle section of the window. Use a predefined shape if there is one there that meets your requirements. Any shape can be resized and rotated, so you are not limited to the traditional orientation of the shape. Consider using a horizontal matrix for net lights and flood lights. If a predefined shape does not meet your needs, then you can click on the \ldblquote Custom\rdblquote  tab to create a custom shape using a grid. There is a help button on that tab that explains the process of creating a custom shape. From the custom grid, you can cut and paste to and from Excel if necessary to assist in the creation of your custom prop.\par
The final part of prop definition is to define the prop\rquote s unit id(s) and channel numbers in the right section of the window. Take care to enter this information accurately or your lights will not come on! The number box at the top right defines how many channels are in each DMX universe or the maximum circuit number if RALLEREX is selected. For DMX, you can leave this at the default value of 512, unless you have a controllers that does not allow an RGB pixel to cross universe boundaries. In this case, set the DMX universe size to 510 (170 pixels per universe).\par
Once you are done defining your prop click the Save button.\par
Your new prop will now appear on the preview window. The \ldblquote active prop\rdblquote  in the preview is shown in yellow and has 4 red \ldblquote handles\rdblquote  at the corners (lines just have 2 handles) for resizing and 1 red handle to the right for rotating. You can select multiple props using shift-Click in the graphical window, or Ctrl-click or Shift-click on the list of props on the left. The active prop(s) can be dragged around the preview window using the mouse. If you have multiple props selected, you can align them in many ways using the Format menu.\par
The Pixel Editor also allows you to create groups of props. This enables you to apply effects to the entire group. For example, if you have 4 arches in row, you could put them in a group. A spiral effect applied to the group will be different than the same spiral effect applied to each prop individually. There are different ways to group props. In the arch example above, you would likely put them in a \ldblquote horizontal stack\rdblquote . There is also a \ldblquote preview group\rdblquote  which applies effects according to the way the props are laid out in the preview. You can put all of your RGB elements in a single preview group and then apply effects to that group and your entire display will move together.\par
\pard\nowidctlpar\f1\fs24\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 How do I use the sequence grid?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 Before using the Pixel Editor sequence grid, you must have an existing LAS/LMS file created using the Sequence Editor. Items that the Pixel Editor will use from this file include the timing grids and any beat channels you may have created.\par
The first time you open the LMS/LAS file, you will be asked to pick a preview to associate with this sequence. That is why it is important to create your preview first! \par
By default, props that have a Sequence Method of Pixel Editor and any prop groups will be listed down the left hand side of the grid. You can change which props are displayed by clicking the Props button. You can save the current list of props so they can be called up later by clicking on the 'Prop View' button above the sequence grid, then selecting 'Add View' from the menu. Once you do this, the name of the prop view will be added to the Prop Views drop down above the grid.\par
Timing grids are stored in the LMS/LAS file. If you have multiple timing grids defined, they can be selected using the timing grid drop down. By default the timing marks are locked. However, for freeform grids you can unlock them by clicking on the 'Timing Grid' button above the sequence grid, then selecting 'Lock Timings' from the menu. Once done, timing marks can be dragged left or right using the cursor. You can also add and remove timing marks by right-clicking within the grid and selecting Timing Mark > Add (or Delete) from the pop-up menu. If you make changes to the timing marks, when you save the Pixel Editor sequence, your LMS/LAS file will be updated also.\par
To change the zoom level for timing, you can use the same buttons that are used in the Sequence Editor. Alternatively, you can drag your mouse across the yellow timeline (and waveform if displayed). The grid will zoom into the selected region. To zoom out, right-click on the yellow timeline or waveform. You can also zoom out to the default level (15 seconds) by clicking the mouse wheel while cursor is in the timeline/waveform area.\par
You can play back your sequence several ways. \par
\pard\nowidctlpar\fi-360\li720\sa160\sl252\slmult1\f3\'b7\tab\f2 One way is by click on any of the 4 play buttons above the upper left corner of the sequence grid. Note that when opening your sequence the preview is calculated in memory, which can take some time. A spinner will be displayed and the play buttons disabled until the calculations are complete. Once complete, a green checkmark is displayed next to the preview name. Any changes to the sequence will cause the preview for the affected props to be recalculated; the play buttons will be again temporarily disabled until the calculation is complete.\par
\f3\'b7\tab\f2 You can also play back while viewing the sequence grid. To do this, right-click on a prop name and select one of the choices from the pop-up menu. As a shortcut, you can double-click on a prop name to play the visible portion of the sequence. Double-click again if you want to stop prematurely. In this mode, the selected prop will play back in the upper-right window.\par
\pard\nowidctlpar\sa160\sl252\slmult1 In either of these playback modes, you can choose how the display preview shown. Choose from one of the following 3 options by selecting Tools > Preview Playback from the menu:\par
\pard{\pntext\f4\'B7\tab}{\*\pn\pnlvlblt\pnf4\pnindent0{\pntxtb\'B7}}\nowidctlpar\fi-360\li720\sa160\sl252\slmult1 The preview can be hidden entirely.\par
{\pntext\f4\'B7\tab}The preview can be displayed in the left window on the main screen (default).\par
{\pntext\f4\'B7\tab}The preview can be displayed in a separate window - useful if you have multiple monitors.\par
\pard\nowidctlpar\sa160\sl252\slmult1 When you click on an effect in the grid, the upper-left window will display thumbnails of effects used in the sequence on similar props. You can click on any of the thumbnails to play it back on the right-hand window. Note that this also changes the text below the Effect button. This means the effect is ready to be placed in the grid. Select some blank cells in the grid and right-click to turn the cells on, ramp up, or ramp down (or use the equivalent shortcut keys). The effect that is playing on the right side will be used to populate the selected cells.\par
Just to the left of the Effect button is a small blue button with a question mark on it. Click it to display a list of available shortcut keys which will make navigating the grid faster.\par
\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 How do I use the effect generator?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 The effect generator is the tool used to create and modify effects. It can be opened in several ways:\par
\pard\nowidctlpar\fi-360\li720\sa160\sl252\slmult1\f3\'b7\tab\f2 Select Tools > Effect Generator from the menu. Use this method when you just want to explore the available effects or you want to create a library of effects before you start sequencing.\par
\f3\'b7\tab\f2 With a sequence open, click the Effect button located in the center, above the grid (or use the shortcut key E). After building your effect and click OK to close the Effect Generator window, the effect will be saved in a temporary area and described with text just below the Effect button. Any cells you subsequently turn on (or ramp up or ramp down) in the grid will use this effect.\par
\f3\'b7\tab\f2 Double-click an effect on the grid. This will select the entire effect and then open the Effect Generator preset to this effect. If you make changes and click OK, the changes will be saved back to the selected effect on the grid. This is the fastest way to modify existing effects in your sequence.\par
\f3\'b7\tab\f2 Select a range of cells containing one or more effects on the grid, right-click in the selected area, and choose Modify from the pop-up menu (or shortcut key shift-M). In this case, the new effect will overwrite the existing effects in the selection. However, the shape (on, ramp up, or ramp down) of the existing effects will be preserved.\par
\f3\'b7\tab\f2 Select an empty set of cells and use one of these shortcut keys: shift-N (on), shift-U (ramp up), or shift-D (ramp down). The Effect Generator will open allowing you to choose a new effect. When closed, the new effect will be applied to the selected cells.\par
\pard\nowidctlpar\sa160\sl252\slmult1 OK, so how do I create the effect I want? The Effect Generator window has 3 parts. The left and right sides can each independently generate an effect. The result of those 2 effects is mixed in the middle. This middle portion is what gets saved to the grid when you click OK to close the Effect Generator window.\par
Start with the left side. Choose an effect type from the drop down list. Choose the colors for the effect by clicking the checkboxes next to the desired colors. Not all effects use every chosen color. For example, the Color Wash effect only uses the first selected color. The Butterfly effect doesn\rquote t use any. If you haven\rquote t selected any checkboxes, the default color will be white. Below the palette selection will be a set of buttons, sliders, and such that are specific to the type of effect you have chosen in the drop down. Each time you select a different effect type, these buttons, sliders, and such will change. Feel free to experiment with all of the options. That is part of the fun of the Pixel Editor \endash  seeing all of the different effects you can make!\par
You can use just the left side of the window to create your effects. But for even more creative possibilities, you can create a second effect on the right and see the mixed result in the middle. Controls below the middle window adjust how the left and right sides are mixed. You can select the type of mixing with the drop down, then control the strength (more left or more right) using the slider. You can also adjust the brightness of the result using the Brightness Mode drop down. For some mix types you may want to swap the left and right effects. This is easily accomplished using the \ldblquote <>\rdblquote  button.\par
If you create an effect and want to save it for later use, you can save it to the Favorite Effects area (bottom center). Click a folder in the favorites tree where the effect should be saved (the first time click on \ldblquote Favorites\rdblquote ), then click Save. Your tree of favorite effects can be organized by using the Delete, New Folder, and Rename buttons. You can move effects from one folder to another simply by dragging the effect to the new folder. You can even drag entire branches of the tree if you need to move them.\par
The Effect Generator has a bulb size setting that is separate from the preview bulb size. To change the bulb size on the Effect Generator move the slider next to the Restart button.\par
OK, I\rquote ve created some effects, but I need more colors. The palette is fixed at 6 entries (buttons), but each palette button can be set to a color of your choosing. Simply click on the color (not the checkbox), and a color selector will open allowing you to choose a custom color. \par
For some effects, color order is important. Color order can be changed by dragging a color to a new location. To start dragging, you need to click on a gray section of the square you want to move. You then need to drop it on top of another color square. When you do, the colors will rearrange.\par
There are 2 palette modes. By default, the Effect Generator will use simple mode. In this mode, each of the 6 colors stays the same during the course of an effect. In the second mode you can specify a start and end color for each palette square. In this mode, each palette square contains two color entries: the one on the left is the start color, the one on the right is the end color. These can be set separately. So for example, if you are doing a Color Wash effect, you can start off blue and transition to white by setting the left color to blue and the right one to white (in the same color square).\par
Palettes can be saved for later reuse. Click the small star with a down arrow next to it and choose Save Palette from the menu. Similarly, call up a saved palette by selecting Load Palette from the same menu.\par
\par
\pard\keep\keepn\nowidctlpar\s2\sb40\sl252\slmult1\cf1\f0\fs26 Can I control real lights from the Pixel Editor?\par
\pard\nowidctlpar\sa160\sl252\slmult1\cf0\f2\fs22 Yes, the Pixel Editor can control lights! It can control lights on DMX networks (via DMX dongle or E1.31) and also RALLEREX ENHANCED networks via an RALLEREX dongle. It cannot connect to unenhanced RALLEREX networks at this time. Before trying to control your lights, make sure these steps are done first:\par
\pard{\pntext\f4\'B7\tab}{\*\pn\pnlvlblt\pnf4\pnindent0{\pntxtb\'B7}}\nowidctlpar\fi-360\li720\sa160\sl252\slmult1 Connect RALLEREX or DMX dongles to the computer where Pixel Editor is running.\par
{\pntext\f4\'B7\tab}Make sure your light controllers are initialized correctly with the correct unit ids (for the RALLEREX protocol) and DMX universes (for the DMX protocol). RALLEREX controllers \ul must \ulnone have the latest firmware which understands the RALLEREX ENHANCED protocol. See the ZenriVel Firmware Updates web page for more information.\par
{\pntext\f4\'B7\tab}Define the RALLEREX and DMX lighting networks in the ZenriVel Network Configuration tool. For RALLEREX networks, make sure the 'Enhanced RALLEREX Network' checkbox is checked.\par
{\pntext\f4\'B7\tab}Connect your light controllers to the dongles (or network in the case of E1.31 devices).\par
{\pntext\f4\'B7\tab}Start the ZenriVel Control Panel if you haven't already done so. You should see the light bulb icon in the Windows notification area (lower right corner of your screen).\par
{\pntext\f4\'B7\tab}Make sure the props you have created in your Pixel Editor preview have the correct network, unit ids, and circuit numbers defined (they must match the hardware settings).\par
\pard\nowidctlpar\sa160\sl252\slmult1 Now you are ready to control lights! In the Pixel Editor, select Tools > Control Lights from the menu. Now, there should now be a check mark next to the Control Lights menu item; and whenever you play a sequence or create an effect with the effect generator the associated lights should turn on. Let there be light!\par
\par
}";
        }

        /// <summary>
        /// Builds the control tree. SuspendLayout defers layout while properties are set, and
        /// ResumeLayout(false) turns it back on without forcing an immediate layout pass. Dock Fill
        /// makes the text box track the client area on every resize, so its Location and Size
        /// (equal to the 419 by 331 ClientSize) only shape the first layout. AutoScaleMode Font
        /// with 6 by 13 dimensions scales the form when the system font differs from that design
        /// size. The Load subscription at the end is what later triggers the content fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(419, 331);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // FormWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 331);
            this.Controls.Add(this.richTextBox1);
            this.Name = "FormWelcome";
            this.Text = "Welcome";
            this.Load += new System.EventHandler(this.FormWelcome_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// With disposing true, meaning an explicit Dispose call rather than finalization, it
        /// releases the components container when one exists. It then calls base.Dispose, which
        /// disposes the form and, through its Controls collection, richTextBox1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skipped on the finalizer path, where other managed objects must not be touched, and
            // whenever no container exists.
            if (disposing && (components != null))
            {
                // Releases whatever is registered in the container. richTextBox1 is not registered
                // there; it is owned through Controls and released by the base call.
                components.Dispose();
            }
            // Runs on both paths, so the base form always releases its own resources and window
            // handle.
            base.Dispose(disposing);
        }
    }
}
