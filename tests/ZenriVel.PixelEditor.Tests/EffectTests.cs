/*
 * Tests that each built-in effect, selected by a string of the form name:palette:settings, renders
 * moving frames into a small effect buffer and writes back the same string. Other tests cover the
 * picture effect drawn through a prop's mixer, settings that are missing or not recognised,
 * unknown effect names, palette colours blended over time, xLights import, movie playback from an
 * AVI, and loading effects from a plug-in DLL. In each generator test, String2Parms or
 * LoadXlights3Parms sets the effect before Render or Parms2String is called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// Each built-in effect renders a moving picture and keeps its settings in its string.
    /// </summary>
    public class EffectTests
    {
        /// <summary>
        /// Palette field shared by the effect strings; every round trip expects it back unchanged
        /// between the name and the settings.
        /// </summary>
        private const string Palette = "FFFF0000,FF0000FF,1,FF0000FF,FF00FF00,1,1";

        /// <summary>
        /// Renders one tick, then copies the buffer row by row: index i maps to x = i % width and y
        /// = i / width, so with width 24, i = 25 is pixel (1, 1). Copying with ToArray lets a later
        /// render reuse the buffer without changing this frame.
        /// </summary>
        private static Color[] Frame(rgbEffectsClass gen, long tick)
        {
            gen.Render(tick);
            rgbArrayClass buffer = gen.buffer;
            return Enumerable.Range(0, buffer.width * buffer.height).Select(i => buffer.GetColor(i % buffer.width, i / buffer.width)).ToArray();
        }

        [Theory]
        [InlineData("colorwash", "fade,full,none,3")]
        [InlineData("bars", "3,down,1,0")]
        [InlineData("butterfly", "2,3,4")]
        [InlineData("curtain", "left,close,5,1")]
        [InlineData("fire", "80,1")]
        [InlineData("fireworks", "20,40,3,60")]
        [InlineData("garland", "2,5")]
        [InlineData("meteors", "20,10,up")]
        [InlineData("pinwheel", "5,20,40,0,1,12")]
        [InlineData("snowflakes", "30,2,12")]
        [InlineData("spirals", "3,10,40,-1,1,0,12")]
        [InlineData("text", "Hi,Arial,12,left,10")]
        [InlineData("countdown", "10,Arial,12,none,10")]
        [InlineData("picture", "{picture},left,10")]
        public void EffectRendersMovingFramesAndRoundTripsItsSettings(string name, string parms)
        {
            TestSetup.Settings();
            // Effect strings use ':' and ',' as separators, and a Windows path contains ':', so
            // the picture path is escaped before it goes in.
            if (parms.Contains("{picture}"))
            {
                string file = Path.Combine(TestSetup.TempFolder(), "picture.png");
                using (Bitmap bmp = new Bitmap(8, 8))
                {
                    // Red rises with x (0 to 210), green falls with y (255 to 45) and blue stays
                    // 90, so no pixel is black and no two columns or rows match.
                    for (int x = 0; x < 8; x++) for (int y = 0; y < 8; y++) bmp.SetPixel(x, y, Color.FromArgb(x * 30, 255 - y * 30, 90));
                    bmp.Save(file);
                }
                parms = parms.Replace("{picture}", Uri.EscapeDataString(file));
            }
            string effect = name + ":" + Palette + ":" + parms;
            using (rgbEffectsClass gen = new rgbEffectsClass(new EffectBufferClass(24, 16)))
            {
                // Parms2String must give back the exact input, so the parser and writer agree on
                // field order and number formatting for every effect listed.
                gen.String2Parms(effect, 0, 100);
                Assert.Equal(name, gen.CurrentEffectName);
                Assert.Equal(effect, gen.Parms2String());

                // Two ticks apart, the later frame must have a lit pixel and must differ from the
                // earlier one, which shows the effect moves.
                Color[] early = Frame(gen, 5), later = Frame(gen, 12);
                Assert.Contains(later, c => c.R + c.G + c.B > 0);
                Assert.NotEqual(early, later);
            }
        }

        [Fact]
        public void PictureStandsUprightOnAProp()
        {
            TestSetup.Settings();
            string file = Path.Combine(TestSetup.TempFolder(), "upright.png");
            using (Bitmap bmp = new Bitmap(1, 2))
            {
                bmp.SetPixel(0, 0, Color.Blue);
                bmp.SetPixel(0, 1, Color.Lime);
                bmp.Save(file);
            }
            // A vertical matrix prop of Parm1 1 and Parm2 2 starting Bottom Left; Init must run
            // before the mixer reads its nodes.
            PropClass prop = new PropClass { Name = "Matrix", Shape = "Matrix-Vertical", Parm1 = 1, Parm2 = 2, StringType = PropStringType.RGB, StartLocation = "Bottom Left" };
            prop.Init();
            using (rgbEffectsMixClass mixer = new rgbEffectsMixClass(prop))
            {
                mixer.String2Parms("Mix_Average|0|0|full|0|picture::" + Uri.EscapeDataString(file) + ",none,10|none::", 0, 100);
                // The mix is rendered at tick 0 before any colour is read.
                mixer.DoTick(0);
                // The previews and the output read a node's colour at its BufferY; the higher appears higher.
                Assert.Equal(Color.Blue.ToArgb(), mixer.GetMixedColor(MixChannel.left, 0, 1).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), mixer.GetMixedColor(MixChannel.left, 0, 0).ToArgb());
            }
        }

        [Fact]
        public void UnknownSettingsFieldsKeepTheirDefaults()
        {
            TestSetup.Settings();
            using (rgbEffectsClass gen = new rgbEffectsClass(new EffectBufferClass(4, 4)))
            {
                // Only "4" is read: "sideways" is not a direction, so it stays "up", and the two
                // fields that are not given come back as 0.
                gen.String2Parms("bars:" + Palette + ":4,sideways", 0, 10);
                Assert.Equal("bars:" + Palette + ":4,up,0,0", gen.Parms2String());
            }
        }

        [Fact]
        public void UnknownEffectNameFallsBackToNone()
        {
            TestSetup.Settings();
            using (rgbEffectsClass gen = new rgbEffectsClass(new EffectBufferClass(4, 4)))
            {
                // An unknown name leaves the generator on its none effect instead of throwing.
                gen.String2Parms("sparkler:" + Palette + ":1", 0, 10);
                Assert.True(gen.IsNone());
                // Assert.Throws matches the exact type, so the too-short "bars:1" must raise a
                // plain Exception and not a subclass.
                Assert.Throws<Exception>(() => gen.String2Parms("bars:1", 0, 10));
            }
        }

        [Fact]
        public void PaletteStartEndColoursBlendOverTheEffect()
        {
            EffectBufferClass buffer = new EffectBufferClass(1, 1);
            buffer.String2Palette("FF000000,FFFFFFFF,1,FFFF0000,FFFF0000,0,1");
            Assert.Equal(1, buffer.ColorCount);
            Assert.True(buffer.StartEndColors);
            // Halfway through ticks 10 to 20, grey 127 comes from blending the string's black and
            // white: 255 / 2 truncates to 127.
            buffer.StartEffect(10, 20);
            buffer.AbsoluteTick = 15;
            Assert.Equal(Color.FromArgb(127, 127, 127).ToArgb(), buffer.PaletteColor(0).ToArgb());
            Assert.Equal("FF000000,FFFFFFFF,1,FFFF0000,FFFF0000,0,1", buffer.Palette2String());
        }

        [Fact]
        public void XLightsImportPicksTheEffectAndReadsItsKeys()
        {
            TestSetup.Settings();
            // Six green palette buttons with only the first box checked, so after ClearPalette the
            // import leaves one colour.
            var parms = Enumerable.Range(1, 6).SelectMany(i => new[] {
                Tuple.Create("BUTTON_Palette" + i, "#00FF00"), Tuple.Create("CHECKBOX_Palette" + i, i == 1 ? "1" : "0") })
                .ToDictionary(t => t.Item1, t => t.Item2);
            // A Text effect whose count is in seconds must load as countdown, with the line "30"
            // as its first setting.
            parms["CHOICE_Text_Count1"] = "seconds";
            parms["TEXTCTRL_Text_Line1"] = "30";
            using (rgbEffectsClass gen = new rgbEffectsClass(new EffectBufferClass(4, 4)))
            {
                gen.buffer.ClearPalette();
                gen.LoadXlights3Parms("Text", parms);
                Assert.Equal("countdown", gen.CurrentEffectName);
                Assert.StartsWith("30,", gen.CurrentEffectObj.Parms2String());
                Assert.Equal(1, gen.buffer.ColorCount);
            }
        }

        [Fact]
        public void MoviePlaysTheFramesOfAnAviWrittenByAviWriter()
        {
            TestSetup.Settings();
            string file = Path.Combine(TestSetup.TempFolder(), "frames.avi");
            using (rgbArrayClass rgb = new rgbArrayClass())
            using (RiffLib.AviWriter avi = new RiffLib.AviWriter(file))
            {
                rgb.InitBuffer(2, 2);
                avi.FramesPerSecond = 20;
                avi.EmitIndex1 = true;
                RiffLib.IAviVideoStream stream = avi.AddVideoStream(2, 2, RiffLib.BitsPerPixel.Bpp32);
                // Frame f lights pixel (f % 2, 1) with (200, f, 50) on a cleared buffer: frame 2
                // lights (0, 1) and frame 1 lights (1, 1).
                for (byte frame = 0; frame < 3; frame++)
                {
                    rgb.Clear();
                    rgb.SetRGB(frame % 2, 1, 200, frame, 50);
                    byte[] data = rgb.GetBytes(true);
                    stream.WriteFrame(true, data, 0, data.Length);
                }
                avi.Close();
            }
            using (rgbEffectsClass gen = new rgbEffectsClass(new EffectBufferClass(2, 2)))
            {
                gen.String2Parms("movie::" + EffectFactory.MovieParms(file, false, true), 0, 3);
                // Rendering tick 2 and then tick 1 shows frames 2 and 1, each with only its own
                // pixel lit, even though the ticks go backwards.
                gen.Render(2);
                Assert.Equal(Color.FromArgb(200, 2, 50).ToArgb(), gen.buffer.GetColor(0, 1).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), gen.buffer.GetColor(1, 1).ToArgb());
                gen.Render(1);
                Assert.Equal(Color.FromArgb(200, 1, 50).ToArgb(), gen.buffer.GetColor(1, 1).ToArgb());
            }
        }

        [Fact]
        public void PluginDllEffectsRegisterUnderTheirPrefix()
        {
            string folder = TestSetup.TempFolder();
            // The test assembly itself, copied as a plug-in, carries SampleBlinkEffect for the
            // loader to find.
            File.Copy(typeof(EffectTests).Assembly.Location, Path.Combine(folder, "SamplePlugin.dll"));
            Assert.Equal("", rgbEffectsClass.LoadEffectPlugins(folder));
            Assert.Contains("Ze-sampleblink", rgbEffectsClass.GetEffectNames());
        }
    }

    /// <summary>
    /// An effect of a plug-in DLL: the buffer in the first colour on even ticks.
    /// </summary>
    public class SampleBlinkEffect : EffectBaseClass
    {
        /// <summary>
        /// Clears the buffer on every tick and lights pixel (0, 0) with palette colour 0 only on
        /// even ticks, so odd ticks stay black.
        /// </summary>
        public override void Render()
        {
            buffer.Clear();
            if (buffer.Tick % 2 == 0) buffer.SetPixel(0, 0, buffer.PaletteColor(0));
        }
    }
}
