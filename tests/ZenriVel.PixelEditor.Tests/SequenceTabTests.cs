/*
 * Drives the main window through whole sequence tabs: opening, editing with the mouse and keys,
 * saving, closing, zooming the timeline, playing, and using thumbnails. Each test builds a sample
 * sequence on disk with SequenceTests.OpenNew, opens it through the form's openFile, and reaches
 * inner controls, fields and handlers by name through Ui.Get and Ui.Call. Select imitates a
 * left-button drag over the Mega tree row, and Events prints that row's events so edits can be
 * checked as one string. Each test returns the tab's state as it found it, with every tab closed
 * where the test does so.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using OpenTK;
using SelroVoControls;
using Xunit;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// A sequence tab that the main window opens, edited, played and saved.
    /// </summary>
    public class SequenceTabTests
    {
        private const string Wash = SequenceTests.Wash;

        /// <summary>
        /// The sequence is written and disposed first so the form opens it from disk like any user
        /// file; the returned tab is the one the form makes current.
        /// </summary>
        private static PE_SequenceTab_Control Open(Form1 form, out string lms, System.Action<PreviewClass> addProps = null)
        {
            SequenceTests.OpenNew(out lms, addProps).Dispose();
            Ui.Call(form, "openFile", lms);
            return Ui.Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl");
        }

        private static SeqEventCollectionPE Track(PE_SequenceTab_Control tab)
        {
            // The Mega tree row among the tab's grid rows; First throws if the sample sequence has
            // none.
            return Ui.Get<List<SeqEventCollectionBase>>(tab, "m_rows").OfType<SeqEventCollectionPE>().First(r => r.PropOrGroup.Name == "Mega tree");
        }

        /// <summary>Drags over the Mega tree row's cells from one time to another, as the user selects them.</summary>
        private static void Select(PE_SequenceTab_Control tab, int from, int to)
        {
            GLControl grid = Ui.Get<GLControl>(tab, "glControlGrid");
            TimelineControl timeline = Ui.Get<TimelineControl>(tab, "timelineControl");
            // The row's index times the list's item height gives its top; +1 puts the pointer
            // inside the row and not on the line above it.
            int y = Ui.Get<List<SeqEventCollectionBase>>(tab, "m_rows").IndexOf(Track(tab)) * Ui.Get<ListBox>(tab, "ListBoxProps").ItemHeight + 1;
            // The drag starts one pixel after the start time and ends one pixel before the end
            // time, so only the cells between them are picked.
            Ui.Call(tab, "glControlGrid_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, timeline.Centisecond2Pixel(from) + 1, y, 0));
            Ui.Call(tab, "glControlGrid_MouseMove", grid, new MouseEventArgs(MouseButtons.Left, 0, timeline.Centisecond2Pixel(to) - 1, y, 0));
            Ui.Call(tab, "glControlGrid_MouseUp", grid, new MouseEventArgs(MouseButtons.Left, 1, timeline.Centisecond2Pixel(to) - 1, y, 0));
        }

        private static string Events(PE_SequenceTab_Control tab)
        {
            SeqEventCollectionPE track = Track(tab);
            return string.Join(" ", Enumerable.Range(0, track.EventCount).Select(i =>
            {
                int start, end, si, ei;
                string effect;
                track.GetEvent(i, out start, out end, out si, out ei, out effect);
                // Start and end, plus the two intensities only when they differ: an event from 100
                // to 200 going from 0 to 100 prints "100-200/0-100".
                return start + "-" + end + (si == ei ? "" : "/" + si + "-" + ei);
            }));
        }

        private static ToolStripMenuItem Item(object owner, string name)
        {
            return Ui.Get<ToolStripMenuItem>(owner, name);
        }

        [Fact]
        public void MainWindowOpensEditsSavesAndClosesASequence()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms);
                TabPage page = Ui.Get<TabControl>(form, "tabControlSeq").SelectedTab;
                Assert.Equal("sample.lms", page.Text);
                Assert.True(Item(form, "saveToolStripMenuItem").Enabled);
                Assert.False(Item(form, "saveIntensityStripMenuItem").Enabled);   // the licence refuses
                ToolStripMenuItem recent = Ui.Get<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
                Assert.All(recent.DropDownItems.Cast<ToolStripItem>(), item => Assert.False(item.Visible));   // open ones hidden

                // The played effect becomes the current one, which the N key then adds over the
                // selection and marks the tab as changed with "*".
                tab.PlayEffect(Wash);
                Select(tab, 100, 300);
                Assert.True(tab.ProcessKey(Keys.N));
                Assert.Equal("sample.lms *", page.Text);
                Item(form, "saveToolStripMenuItem").PerformClick();
                Assert.Equal("sample.lms", page.Text);
                // Saving clears the "*" and writes the PE file next to the .lms, where the new
                // colorwash effect must appear in some attribute.
                XElement saved = XDocument.Load(System.IO.Path.ChangeExtension(lms, SequenceClass.PEFileExt)).Root;
                Assert.Contains(saved.Descendants(), x => x.Attributes().Any(a => a.Value.Contains("colorwash")));

                Item(form, "closeToolStripMenuItem").PerformClick();
                Assert.Equal(0, Ui.Get<TabControl>(form, "tabControlSeq").TabCount);
                // After closing, the sequence heads the recent-files menu and becomes available
                // there again.
                Assert.Equal(lms, recent.DropDownItems[0].Tag);
                Assert.True(recent.DropDownItems[0].Available);
            });
        }

        [Fact]
        public void ClosingTheFirstOfTwoTabsLeavesTheOtherCurrent()
        {
            Ui.MainWindow(form =>
            {
                string first, second;
                Open(form, out first);
                SequenceTests.OpenNew(out second).Dispose();
                foreach (string ext in new[] { ".lms", SequenceClass.PEFileExt })   // another name: the same one is refused
                    System.IO.File.Move(System.IO.Path.ChangeExtension(second, ext), System.IO.Path.ChangeExtension(first, "2" + ext));
                Ui.Call(form, "openFile", System.IO.Path.ChangeExtension(first, "2.lms"));
                PE_SequenceTab_Control other = Ui.Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl");
                TabControl tabs = Ui.Get<TabControl>(form, "tabControlSeq");
                // The first tab is selected before closing, so the second, opened later, must take
                // over as current, be shown and keep Save enabled.
                tabs.SelectedIndex = 0;
                Item(form, "closeToolStripMenuItem").PerformClick();
                Assert.Same(other, Ui.Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl"));
                Assert.Same(other.Parent, tabs.SelectedTab);
                Assert.True(other.Visible);
                Assert.True(Item(form, "saveToolStripMenuItem").Enabled);
                Item(form, "closeToolStripMenuItem").PerformClick();
                // With the last tab closed there is no current tab and Save is disabled.
                Assert.Null(Ui.Get<PE_SequenceTab_Control>(form, "CurrentSeqTabCtl"));
                Assert.False(Item(form, "saveToolStripMenuItem").Enabled);
            });
        }

        [Fact]
        public void UpdateViewTakesThePropsShownIntoTheFile()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms, preview => TestSetup.AddProp(preview, "Arch 1", "Arch"));
                SequenceClass seq = Ui.Get<SequenceClass>(tab, "m_seq");
                string arch = seq.SeqPropList.Single(p => p.PropName == "Arch 1").PropId;
                // A view named Arches is made from the props shown in the grid, then
                // RefreshPropViews lists it so the combo box can select it.
                seq.PropViews.SetView("Arches", seq.SeqPropList.Where(p => p.ShowInGrid).Select(p => p.PropId).ToList());   // as Add View makes it
                Ui.Call(tab, "RefreshPropViews");
                Ui.Get<ToolStripComboBox>(tab, "toolStripComboBoxPropViews").SelectedItem = "Arches";
                // Opening the drop-down fills it with the props, and clicking Mega tree changes
                // whether it is shown, so Update View stores only Arch 1 in the view.
                Ui.Call(tab, "toolStripDropDownButtonProps_DropDownOpening", null, System.EventArgs.Empty);
                Ui.Get<ToolStripDropDownButton>(tab, "toolStripDropDownButtonProps").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Mega tree").PerformClick();
                Item(tab, "updateViewToolStripMenuItem").PerformClick();
                Item(form, "saveToolStripMenuItem").PerformClick();
                using (SequenceClass again = new SequenceClass(lms))
                {
                    Assert.Equal("", again.Load());
                    Assert.Equal(new[] { arch }, again.PropViews.GetPropIds("Arches"));
                }
            });
        }

        [Fact]
        public void ShortcutKeysAddCopyPasteDeleteAndUndoEffects()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms);
                tab.PlayEffect(Wash);
                Select(tab, 100, 200);
                // U adds the current effect over the selected 100 to 200, from intensity 0 to 100.
                Assert.True(tab.ProcessKey(Keys.U));
                Assert.Equal("100-200/0-100", Events(tab));
                Assert.True(tab.ProcessKey(Keys.Control | Keys.C));
                Assert.StartsWith("100^0/100/0/100/", Clipboard.GetText());

                // Pasting by cell keeps the copied length: the copy from 100 to 200 lands at 300
                // to 400 though only 300 to 350 is selected.
                Select(tab, 300, 350);   // by cell: the two copied cells
                tab.ProcessKey(Keys.Control | Keys.V);
                Assert.Equal("100-200/0-100 300-400/0-100", Events(tab));
                // With stretch to fit on, the paste fills the whole selection, 500 to 900.
                Item(tab, "stretchToFitToolStripMenuItem").PerformClick();
                Select(tab, 500, 900);
                tab.ProcessKey(Keys.Control | Keys.V);
                Assert.Equal("100-200/0-100 300-400/0-100 500-900/0-100", Events(tab));

                // Delete removes the event under the selection still held, 500 to 900, and Ctrl+Z
                // brings it back.
                tab.ProcessKey(Keys.Delete);
                Assert.Equal("100-200/0-100 300-400/0-100", Events(tab));
                tab.ProcessKey(Keys.Control | Keys.Z);
                Assert.Equal("100-200/0-100 300-400/0-100 500-900/0-100", Events(tab));
                Select(tab, 100, 200);
                // Cut removes the event from 100 to 200 and puts it on the clipboard in the same
                // form as the copy.
                tab.ProcessKey(Keys.Control | Keys.X);
                Assert.Equal("300-400/0-100 500-900/0-100", Events(tab));
                Assert.StartsWith("100^0/100/0/100/", Clipboard.GetText());
            });
        }

        [Fact]
        public void TimeLineZoomsByButtonsDragAndClicksAndTheWaveformSizes()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms);
                TimelineControl timeline = Ui.Get<TimelineControl>(tab, "timelineControl");
                HScrollBar scroll = Ui.Get<HScrollBar>(tab, "hScrollBarGrid");
                // A new tab shows 1500 centiseconds; Zoom In moves the end to 1350 and Zoom Out
                // returns it to 1500.
                Assert.Equal(1500, timeline.EndCentisecond - timeline.StartCentisecond);
                Ui.Get<ToolStripButton>(tab, "toolStripButtonZoomIn").PerformClick();
                Assert.Equal(1350, timeline.EndCentisecond);
                Ui.Get<ToolStripButton>(tab, "toolStripButtonZoomOut").PerformClick();
                Assert.Equal(1500, timeline.EndCentisecond);

                int x1 = timeline.Centisecond2Pixel(500), x2 = timeline.Centisecond2Pixel(800);
                // A drag from 500 to 800 zooms to that span, within 5 centiseconds of pixel
                // rounding, and moves the scroll bar to the new start.
                Ui.Call(timeline, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, 5, 0));
                Ui.Call(timeline, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, 5, 0));
                Assert.InRange(timeline.StartCentisecond, 495, 505);
                Assert.InRange(timeline.EndCentisecond, 795, 805);
                Assert.Equal(timeline.StartCentisecond, scroll.Value);

                // A right click zooms out to about 600, twice the 300 span, and a middle click
                // returns to the 1500 view.
                Ui.Call(timeline, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                int span = timeline.EndCentisecond - timeline.StartCentisecond;
                Assert.InRange(span, 590, 610);
                Ui.Call(timeline, "OnMouseUp", new MouseEventArgs(MouseButtons.Middle, 1, 5, 5, 0));
                Assert.Equal(1500, timeline.EndCentisecond - timeline.StartCentisecond);
                // The requested 1500-centisecond span is kept and moved back so it ends at 3000,
                // giving 1500 to 3000.
                timeline.SetVisibleRange(2500, 4000);   // kept inside the 30 s sequence
                Assert.Equal(new[] { 1500, 3000 }, new[] { timeline.StartCentisecond, timeline.EndCentisecond });

                Item(form, "largeToolStripMenuItem").PerformClick();
                // Large sets the waveform height to 3 and Hide sets it to 0, which shrinks the
                // timeline below 30 pixels.
                Assert.Equal(3, tab.WaveformHeight);
                Item(form, "hideToolStripMenuItem").PerformClick();
                Assert.Equal(0, tab.WaveformHeight);
                Assert.True(timeline.Height < 30);
            });
        }

        [Fact]
        public void PlayAllRunsOnTheTimerAndPausesAndStops()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms);
                ToolStripButton play = Ui.Get<ToolStripButton>(tab, "toolStripButtonPlayAll");
                Assert.True(Ui.Pump(() => play.Enabled));   // the intensity data calculated
                Assert.DoesNotContain("calculating", Ui.Get<ToolStripLabel>(tab, "toolStripLabelPreview").Text);

                play.PerformClick();
                // Play must advance the play tick past 4 on its timer.
                Assert.True(Ui.Pump(() => Ui.Get<int>(tab, "m_playTick") > 4));
                ToolStripButton pause = Ui.Get<ToolStripButton>(tab, "toolStripButtonPause");
                pause.PerformClick();
                // After Pause, 200 ms let a pending tick finish; the tick read then must not
                // change over the next second.
                Ui.Pump(() => false, 200);
                int paused = Ui.Get<int>(tab, "m_playTick");
                Ui.Pump(() => false, 1000);
                Assert.Equal(paused, Ui.Get<int>(tab, "m_playTick"));
                pause.PerformClick();   // goes on from where it paused
                Assert.True(Ui.Pump(() => Ui.Get<int>(tab, "m_playTick") > paused));
                // Resuming must go on from the paused tick, with no more than 8 ticks gained by
                // the time it is read.
                Assert.InRange(Ui.Get<int>(tab, "m_playTick"), paused + 1, paused + 8);
                Ui.Get<ToolStripButton>(tab, "toolStripButtonStop").PerformClick();
                Assert.False(Ui.Get<ToolStripButton>(tab, "toolStripButtonStop").Enabled);
            });
        }

        [Fact]
        public void AfterPlayingToTheEndThePreviewPaintsAndPlaysAgain()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms, preview =>
                {
                    // A traditional strobe prop is added beside the sample's props for this test.
                    PropClass flood = TestSetup.AddProp(preview, "Flood", "Arch");   // the Sequence Editor's channel
                    flood.SequenceMethod = PropSequenceMethod.Traditional;
                    flood.StringType = PropStringType.Traditional;
                    flood.TraditionalType = PropTraditionalType.Strobe_string_1_ch;
                    flood.TraditionalColors = "White";
                    flood.Init();
                });
                ToolStripButton play = Ui.Get<ToolStripButton>(tab, "toolStripButtonPlayVisible");
                Assert.True(Ui.Pump(() => play.Enabled));
                // Playing only the last 100 centiseconds lets the play reach the end quickly,
                // which turns Stop off.
                Ui.Get<TimelineControl>(tab, "timelineControl").SetVisibleRange(2900, 3000);
                play.PerformClick();
                Assert.True(Ui.Pump(() => !Ui.Get<ToolStripButton>(tab, "toolStripButtonStop").Enabled));
                GLControl left = Ui.Get<GLControl>(form, "glControl1");
                left.MakeCurrent();
                // The preview is painted on the left GL control, made current first, after the
                // play has ended; Play then must start again and enable Stop.
                tab.PaintPreview(left);
                play.PerformClick();
                Assert.True(Ui.Get<ToolStripButton>(tab, "toolStripButtonStop").Enabled);
            });
        }

        [Fact]
        public void ThumbnailOfASimilarPropPlaysOnTheRightViewAndCopies()
        {
            Ui.MainWindow(form =>
            {
                string lms;
                PE_SequenceTab_Control tab = Open(form, out lms);
                // An event from 0 to 100 is added directly, and the selection at 300 to 400 is
                // left empty.
                Track(tab).Add(0, 100, 100, 100, Wash);
                Select(tab, 300, 400);
                GLControl left = Ui.Get<GLControl>(form, "glControl1");
                // The left view is refreshed before the thumbnail lookup at (10, 10), which must
                // give the wash effect without making it current.
                left.Refresh();
                string thumb = tab.FindThumbnail(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Assert.Equal(Wash, thumb);
                Assert.False(tab.HasCurrentEffect);

                tab.PlayEffect(thumb);
                Assert.True(tab.HasCurrentEffect);
                rgbEffectsMixClass right = Ui.Get<rgbEffectsMixClass>(tab, "m_rightMix");
                // Once played, the right mix advances on the timer past tick 3.
                Assert.True(Ui.Pump(() => right.tick > 3));   // the timer plays it
                tab.ClipboardCopyEffect(thumb);
                // The copy is prefixed with "00^"; pasting it into the selection adds an event
                // from 300 to 400 next to the one from 0 to 100.
                Assert.Equal("00^" + Wash, Clipboard.GetText());
                tab.ProcessKey(Keys.Control | Keys.V);
                Assert.Equal("0-100 300-400", Events(tab));
            });
        }
    }
}
