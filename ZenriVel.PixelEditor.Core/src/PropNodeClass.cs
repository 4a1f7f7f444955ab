/*
 * Holds per-node data of a prop: each PropNodeClass carries its channel addresses, its buffer
 * position and the screen points drawn for it. ChannelStruct formats a channel address as text.
 * Each ScreenPoint keeps an untransformed base position and derives its screen position from the
 * owning prop's offset, rotation and scale, and PropNodeClass.UpdateScreenCoordinates does this
 * for all its points while measuring their bounding box.
 */
using System;
using System.Collections.Generic;

namespace ZenriVel.PixelEditor.Core {
    public struct ChannelStruct {
        public RALLEREXDeviceType devtype; //RALLEREX, DMX, LED...
        public int netnum; //net number for RALLEREX or univ for DMX
        public byte unitnum; //unit id for RALLEREX
        public short circuit; //output number for RALLEREX or channel number for DMX

        public override string ToString() {
            // The enum name leads every form; a DMX channel prints as "DMX-univ 3-channel 12".
            var dev = devtype.ToString();
            switch (devtype) {
                case RALLEREXDeviceType.RALLEREX: //want to output net letters, start at A
                    // A netnum of 0 is the regular network, and netnum n prints as 'A'+n-1. For
                    // example, 1 gives "Aux A".
                    var net = netnum == 0 ? "Regular" : "Aux " + (char)('A' + netnum - 1);
                    // Two hex digits, so unit 10 prints as 0A.
                    var unit = unitnum.ToString("X2"); //hex code
                    return dev + "-" + net + "-unit " + unit + "-circuit " + circuit; //no circuit leading zero
                case RALLEREXDeviceType.DMX:
                    return dev + "-univ " + netnum + "-channel " + circuit;
                default:
                    return dev;
            }
        }
    }

    public class ScreenPoint {
        private double baseX; // X < width/2  * ScaleX
        private double baseY; // Y < height/2 * ScaleY
        public float ScreenX { get; private set; }
        public float ScreenY { get; private set; }
        public float previewBrightness { get; private set; }
        public int BulbIdx { get; set; }

        public ScreenPoint(double x, double y, float brightness = 1.0f) {
            baseX = x;
            baseY = y;
            // Screen position equals the base until UpdateScreenCoordinates runs.
            ScreenX = (float)x;
            ScreenY = (float)y;
            // Capped at 1 but not floored.
            previewBrightness = Math.Min(1.0f, brightness);
        }

        /// <summary>
        /// Changes only the base; ScreenX and ScreenY stay stale until UpdateScreenCoordinates runs
        /// again.
        /// </summary>
        internal void UpdateBase(double x, double y) {
            baseX = x;
            baseY = y;
        }
        internal void UpdateBase(System.Drawing.PointF pt) {
            baseX = pt.X;
            baseY = pt.Y;
        }

        public void UpdateScreenCoordinates(PropClass prop) {
            // Freeform props place points by offset alone, with no rotation or scaling.
            if (prop.IsFreeform) {
                ScreenX = (float)(prop.offsetX + baseX);
                ScreenY = (float)(prop.offsetY + baseY);
                return;
            }
            // Rotates the base by prop.Radians, then scales and offsets: base (1,0) at a quarter
            // turn, scale 10 and offset (5,5) gives rotated (0,1) and screen point (5,15).
            var x = baseX * Math.Cos(prop.Radians) - baseY * Math.Sin(prop.Radians);
            var y = baseY * Math.Cos(prop.Radians) + baseX * Math.Sin(prop.Radians);
            ScreenX = (float)(prop.offsetX + (prop.ScaleX * x));
            ScreenY = (float)(prop.offsetY + (prop.ScaleY * y));
        }
    }
    //class for a group of screenPoints set.
    public class PropNodeClass {

        public readonly List<ScreenPoint> ScreenCoords = new List<ScreenPoint>();

        public PropNodeClass(int StringNumber, int ChanCount, int x, int y) {
            StringNum = StringNumber;
            // Elements start zeroed until SetChannel fills them.
            Channels = new ChannelStruct[ChanCount];
            BufferX = x;
            BufferY = y;
        }

        public int ChannelCount {
            get { return Channels == null ? 0 : Channels.Length; }
        }

        public int BufferX { get; set; }

        public int BufferY { get; set; }

        public ChannelStruct[] Channels { get; private set; }
        public int StringNum { get; private set; }

        public float nodeBoundaryLeft { get; private set; }
        public float nodeBoundaryRight { get; private set; }
        public float nodeBoundaryBottom { get; private set; }
        public float nodeBoundaryTop { get; private set; }

        public void AppendScreenCoord(float x, float y, float brightness = 1.0f) {
            ScreenCoords.Add(new ScreenPoint(x, y, brightness));
        }

        public void UpdateScreenCoordinates(PropClass prop) {
            // With no points the node gets the box from -1 to 1; otherwise the box is seeded
            // inverted so the points set it, each point being moved to screen space before it is
            // measured.
            if (ScreenCoords.Count == 0) {
                nodeBoundaryLeft = -1f;
                nodeBoundaryRight = 1.0f;
                nodeBoundaryBottom = -1f;
                nodeBoundaryTop = 1.0f;
                return;
            }

            nodeBoundaryLeft = 1f;
            nodeBoundaryRight = -1f;
            nodeBoundaryBottom = 1f;
            nodeBoundaryTop = -1f;
            foreach (var pt in ScreenCoords) {
                pt.UpdateScreenCoordinates(prop);
                nodeBoundaryLeft = Math.Min(nodeBoundaryLeft, pt.ScreenX);
                nodeBoundaryRight = Math.Max(nodeBoundaryRight, pt.ScreenX);
                nodeBoundaryBottom = Math.Min(nodeBoundaryBottom, pt.ScreenY);
                nodeBoundaryTop = Math.Max(nodeBoundaryTop, pt.ScreenY);
            }
        }

        //for when we need to do a quick re-assign of channels (after a mass-assign or swap or whatever)
        public void SetChannel(int idx, RALLEREXDeviceType devtype, int netnum, byte unitnum, int circuit) {
            // Assigning through Channels[idx] changes the stored struct in place because an array
            // element is a variable; an idx outside the array throws IndexOutOfRangeException, and
            // a circuit beyond the short range is truncated by the cast.
            Channels[idx].devtype = devtype;
            Channels[idx].netnum = netnum;
            Channels[idx].unitnum = unitnum;
            Channels[idx].circuit = (short)circuit;
        }

    }
}
