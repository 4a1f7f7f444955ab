/*
 * Models one light-display prop: its shape settings and string wiring become a flat list of nodes,
 * each holding output channel assignments and screen coordinates centered on zero. Init clears the
 * nodes, parses ChannelGrid into per-string start entries, then dispatches on Shape to one builder
 * that creates nodes, assigns their channels through SetNodeChannels, sets the buffer grid size
 * and appends coordinates. Offset, scale and rotation are shared state that every move, scale or
 * rotate call writes before calling UpdateScreenCoordinates, which refreshes each node and the
 * prop's bounding box. Freeform line shapes keep their own control points, and UpdateLineCoords
 * spaces the bulbs along them. Helpers build an HTML channel map, apply a dimming table and turn
 * color names into per-node channel counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
    #region PropClass

    /// <summary>
    /// Acts as a one-member group: PropCount is 1 and GetPropList returns a list holding only this
    /// prop. Sorting goes by Name through CompareTo.
    /// </summary>
    public class PropClass : SharedObjectBase, IComparable<PropClass>, IPropOrGroup
    {
        /// <summary>
        /// Every name here has a case in Init's switch. Init also accepts "Line-Horizontal" and
        /// "Line-Vertical", which are not listed here, and rewrites them to matrix shapes. The
        /// array is static and not readonly, so its contents can be changed at run time.
        /// </summary>
        public static string[] PredefinedShapes = 
            { 
              "Arch", "Bulbs", "Candycane-Left", "Candycane-Right", "Fan", "Firestick",
              "Lines-Closed Shape", "Lines-Connected", "Lines-Unconnected", 
              "Matrix-Horizontal", "Matrix-Vertical", 
              "Spokes", "Star", "Tree 90", "Tree 180", "Tree 270", 
              "Tree 360 wedges", "Tree 360 up&over", 
              "Window Frame", "Wreath" };

        /// <summary>
        /// Changes go through StringType, which recomputes the per-color channel offsets.
        /// </summary>
        private PropStringType _StringType = PropStringType.Traditional;
        /// <summary>
        /// Read by UpdateRgbOffsets through IndexOf. With this default the letters 'R', 'G' and 'B'
        /// sit at positions 0, 1 and 2.
        /// </summary>
        private string _RgbOrder = "RGB order";
        /// <summary>
        /// Both scales start at 1. The property setters clamp them to at least 0.001.
        /// </summary>
        private float _ScaleX = 1.0f;
        private float _ScaleY = 1.0f;


        /// <summary>
        /// These four values form the snapshot taken by SaveLocationState. HasMoved, HasScaled and
        /// the GetSaved methods compare against it or return it.
        /// </summary>
        private float saveScaleX;
        private float saveScaleY;
        private float saveOffsetX;
        private float saveOffsetY;
        /// <summary>
        /// Init clears this list and one shape builder refills it. The list object itself is never
        /// replaced, so references handed out by NodeList stay valid.
        /// </summary>
        private readonly List<PropNodeClass> m_NodeList = new List<PropNodeClass>();
        /// <summary>
        /// Only InitCustom writes this, as the index of the node with the smallest grid value. Init
        /// does not clear it, so other shapes keep the previous value.
        /// </summary>
        private int m_FirstNodeIdx = 0;

        /// <summary>
        /// ResetAll clears this and adds this prop, so it always holds exactly that one entry.
        /// </summary>
        private List<PropClass> m_PropList = new List<PropClass>();
        /// <summary>
        /// Holds one entry per ';'-separated ChannelGrid entry. It stays null until a non-empty
        /// ChannelGrid is parsed, and is left unchanged when ChannelGrid is empty.
        /// </summary>
        private ChannelStruct[] arStringStart;
        /// <summary>
        /// Filled only by the TraditionalColors setter. Its count is the channels per node for
        /// traditional strings with the default TraditionalType.
        /// </summary>
        private List<Color> _TraditionalColorList = new List<Color>();
        private string m_TraditionalColors = null;
        /// <summary>
        /// Set by SetStringStartStyle, or by InitCustom for traditional strings. SetNodeChannels
        /// reads it to choose how arStringStart is indexed.
        /// </summary>
        private PropClass.StringStartStyles StringStartStyle;
        private string m_DimmingCurveName = DimmingCurveCollection.DefaultCurveName;
        /// <summary>
        /// A lookup table indexed by the input byte in ApplyDimmingCurve. The DimmingCurveName
        /// setter replaces it.
        /// </summary>
        private byte[] m_DimmingCurve = DimmingCurveCollection.LinearCurve;
        /// <summary>
        /// These are the freeform control points, written and read as "point" elements by the XML
        /// collection methods. InitLines trims them or seeds them on a circle.
        /// </summary>
        private readonly List<PointF> m_LinePoints = new List<PointF>();
        /// <summary>
        /// Set by InitLines and read by UpdateLineCoords to decide how the points are joined.
        /// </summary>
        private PropLineType m_LineType;

        /// <summary>
        /// Calls ResetAll after the base constructor. At that point Shape is still null, so
        /// ResetSize stops right after setting both scales to 1.
        /// </summary>
        public PropClass()
            : base(null)
        {
            ResetAll();   
        }

        /// <summary>
        /// Same as the parameterless constructor, but the id is passed to the base.
        /// </summary>
        public PropClass(string newid)
            : base(newid)
        {
            ResetAll();   
        }

        public PropSequenceMethod SequenceMethod { get; set; }

        public PropTraditionalType TraditionalType { get; set; }

        public PropShapeType ShapeType { get; set; }

        /// <summary>
        /// ResetAll sets this to 255.
        /// </summary>
        public byte Opacity { get; set; }

        public string Shape { get; set; }

        /// <summary>
        /// The three Parm values mean different things per shape builder. In the matrix and tree
        /// builders, Parm1 is the string count, Parm2 the bulbs per string and Parm3 the extra
        /// folds per string. Wreath, spokes, star and frame each read them in their own way.
        /// </summary>
        public int Parm1 { get; set; }

        public int Parm2 { get; set; }

        public int Parm3 { get; set; }

        // Left,Right,Top,Bottom + CCW,CW for modifier
        public string StartLocation { get; set; } 

        /// <summary>
        /// PopulateStringStartList uses this to choose how each ChannelGrid entry is parsed. It
        /// applies to every entry, overwriting the device type of each parsed start.
        /// </summary>
        public RALLEREXDeviceType DeviceType { get; set; }

        public bool IndividualChannels { get; set; }

        public bool SeparateIds { get; set; }

        /// <summary>
        /// ResetAll sets both to 10. ResetSize uses their ratio to shrink the shorter axis of a
        /// custom shape.
        /// </summary>
        public int CustomWidth { get; set; }

        public int CustomHeight { get; set; }

        /// <summary>
        /// Rows are separated by ';' and cells by ','. InitCustom treats the first text row as the
        /// top row.
        /// </summary>
        public string CustomGrid { get; set; }

        /// <summary>
        /// Each ';' entry holds comma fields read by PopulateStringStartList: network, then unit or
        /// universe, then circuit.
        /// </summary>
        public string ChannelGrid { get; set; }

        public string Comment { get; set; }

        public PropBulbShapes BulbShape { get; set; }

        /// <summary>
        /// This is the wrap size for channel numbering in SetNodeChannels: a channel past it moves
        /// to the next unit or universe. ResetAll sets it to 512.
        /// </summary>
        public int MaxChannels { get; set; }
        
        /// <summary>
        /// This is an alias for MaxChannels and is excluded from XML, so the value is serialized
        /// only once.
        /// </summary>
        [XmlIgnore]
        public int DmxChannels
        {
            get
            {
                return MaxChannels;
            }

            set
            {
                MaxChannels = value;
            }
        }

        public PropStringType StringType
        {
            get { return _StringType; }
            // Setting this recomputes offsetR/G/B, since the offsets depend on both StringType and
            // RgbOrder.
            set { _StringType = value; UpdateRgbOffsets(); }
        }

        public string RgbOrder
        {
            get { return _RgbOrder; }
            // For RGB strings, the position of each letter in this string becomes that color's
            // channel offset.
            set { _RgbOrder = value; UpdateRgbOffsets(); }
        }

        // convenience properties
        [XmlIgnore]
        public int offsetR { get; private set; }

        [XmlIgnore]
        public int offsetG { get; private set; }

        [XmlIgnore]
        public int offsetB { get; private set; }

        /// <summary>
        /// For RGB strings, the offsets come from the letter positions in RgbOrder. For example,
        /// "GRB" gives R=1, G=0, B=2, and a missing letter gives -1 from IndexOf. DumbRGB is fixed
        /// at 0, 1, 2, and every other type collapses all three to 0.
        /// </summary>
        void UpdateRgbOffsets()
        {
            switch (StringType)
            {
                case PropStringType.RGB:
                    offsetR = RgbOrder.IndexOf('R');
                    offsetG = RgbOrder.IndexOf('G');
                    offsetB = RgbOrder.IndexOf('B');
                    break;
                case PropStringType.DumbRGB:
                    offsetR = 0;
                    offsetG = 1;
                    offsetB = 2;
                    break;
                default:
                    offsetR = offsetG = offsetB = 0;
                    break;
            }
        }

        // Current offset, set during operation
        public float offsetX { get; private set; }

        /// <summary>
        /// Like offsetX, this is written by the move methods, and each write is followed by
        /// UpdateScreenCoordinates.
        /// </summary>
        public float offsetY { get; private set; }
 
        public float ScaleX
        {
            get { return _ScaleX; }
            // The clamp keeps the scale positive. For example, a ChangeScale that would drive it
            // to -0.2 leaves 0.001 instead.
            private set { _ScaleX = Math.Max(0.001f, value); }
        }

        public float ScaleY
        {
            get { return _ScaleY; }
            private set { _ScaleY = Math.Max(0.001f, value); }
        }

        /// <summary>
        /// Takes the snapshot that HasMoved, HasScaled, GetSavedOffset and GetSavedScale work from.
        /// Nothing else updates the saved fields.
        /// </summary>
        public void SaveLocationState()
        {
            saveOffsetX = offsetX;
            saveOffsetY = offsetY;
            saveScaleX = ScaleX;
            saveScaleY = ScaleY;
        }

        public PointF GetSavedScale()
        {
            return new PointF(saveScaleX,saveScaleY);
        }

        public PointF GetScale()
        {
            return new PointF(ScaleX, ScaleY);
        } 

        /// <summary>
        /// Goes through the clamping setters, so a zero or negative component becomes 0.001 before
        /// the nodes are refreshed.
        /// </summary>
        public void SetScale(PointF newScale)
        {
            ScaleX = newScale.X;
            ScaleY = newScale.Y;
            UpdateScreenCoordinates();
        }

        public PointF GetSavedOffset()
        {
            return new PointF(saveOffsetX, saveOffsetY);
        }

        public PointF GetOffset()
        {
            return new PointF(offsetX, offsetY);
        }

        /// <summary>
        /// Replaces the offset outright. AddOffset, MoveX and MoveY add to it instead.
        /// </summary>
        public void SetOffset(PointF newOffset)
        {
            offsetX = newOffset.X;
            offsetY = newOffset.Y;
            UpdateScreenCoordinates();
        }

        /// <summary>
        /// Uses exact float comparison, so any change at all since the snapshot counts as a move.
        /// </summary>
        public bool HasMoved()
        {
            return ((offsetX != saveOffsetX) || (offsetY != saveOffsetY));
        }

        public bool HasScaled()
        {
            return ((ScaleX != saveScaleX) || (ScaleY != saveScaleY));
        }

        public double Radians { get; private set; } // this is measured clockwise

        /// <summary>
        /// Converts the clockwise radians to degrees and negates them. For example, Radians = π/2
        /// gives -90.
        /// </summary>
        public double RotationInDegrees
        {
            get { return -180.0 * Radians / Math.PI; }
        }

        /// <summary>
        /// ResetAll sets this to PreviewBulbSizeDefault (2). EffectBulbSize gets
        /// EffectBulbSizeDefault (1).
        /// </summary>
        public int PreviewBulbSize { get; set; }

        public const int PreviewBulbSizeDefault = 2;
        public const int EffectBulbSizeDefault = 1;

        /// <summary>
        /// This is a static, writable field. ResetAll copies it into CustomBulbColor for each new
        /// prop.
        /// </summary>
        public static Color DefaultCustomBulbColor = Color.FromArgb(255,255,128);

        public int EffectBulbSize { get; set; }

        public const int MaxBulbSize = 100;

        public bool IsGroupable
        {
            get
            {
                return true;
            }
        }

        // Flattened version of Groups and Props used for display and sequence engine.
        public List<PropNodeClass> NodeList
        {
            // Returns the live list, so callers see Init's clear and rebuild. Entries are in
            // channel order as each builder added them.
            get
            {
                return m_NodeList;
            }
        }

        public int NodeCount
        {
            get
            {
                return m_NodeList.Count;
            }
        }

        public int FirstNodeIdx
        {
            get
            {
                return m_FirstNodeIdx;
            }
        }

        /// <summary>
        /// Returns the one-item list built by ResetAll, which holds this prop; it matches PropCount
        /// of 1.
        /// </summary>
        public List<PropClass> GetPropList()
        {
            return m_PropList;
        }

        public int PropCount { get { return 1; } }

        /// <summary>
        /// Stamped in UTC at the start of each Init, before the node list is rebuilt.
        /// </summary>
        [XmlIgnore]
        public DateTime  LastInitTime { get; private set; }
       
        /// <summary>
        /// Returns to the origin without touching scale or rotation, then refreshes the nodes and
        /// bounds.
        /// </summary>
        public void ResetPosition() 
        { 
            offsetX = 0;
            offsetY = 0;
            UpdateScreenCoordinates();
        }

        /// <summary>
        /// This is the live list. Each assignment to TraditionalColors clears and refills it.
        /// </summary>
        public List<Color> TraditionalColorList { get { return _TraditionalColorList; } }

        /// <summary>
        /// Restores the default aspect for the shape. For a custom grid with CustomWidth 20 and
        /// CustomHeight 10, ScaleY becomes 10/20 = 0.5 and ScaleX stays 1. Arch and Fan get half
        /// height, and any shape whose name contains "Tree" gets half width. Equal custom sides
        /// keep 1 by 1.
        /// </summary>
        public void ResetSize() 
        { 
            ScaleX = 1;
            ScaleY = 1;
            if (string.IsNullOrEmpty(Shape)) return; // not a predefined shape, nothing to reset
            if (ShapeType == PropShapeType.Custom)
            {
                if (CustomWidth < CustomHeight)
                {
                    ScaleX = CustomWidth / (float)CustomHeight;
                }
                else if (CustomHeight < CustomWidth)
                {
                    ScaleY = CustomHeight / (float)CustomWidth;
                }
            }
            else if (Shape == "Arch" || Shape == "Fan")
            {
                ScaleY = 0.5f;
            }
            else if (Shape.Contains("Tree"))
            {
                ScaleX = 0.5f;
            }
            UpdateScreenCoordinates();
        }

        /// <summary>
        /// Puts the prop into its starting state. ResetSize runs before CustomWidth and
        /// CustomHeight get their defaults, but in a new prop Shape is null, so ResetSize exits
        /// after setting both scales to 1. The color offsets are set directly to 0, 1, 2 rather
        /// than through UpdateRgbOffsets.
        /// </summary>
        private void ResetAll() 
        {
            Radians = 0;
            offsetX = 0;
            offsetY = 0;
            offsetR = 0;
            offsetG = 1;
            offsetB = 2;
            
            ResetSize();
    
            PreviewBulbSize = PreviewBulbSizeDefault;
            EffectBulbSize = EffectBulbSizeDefault;
            BulbShape = PropBulbShapes.Standard;

            CustomBulbColor = DefaultCustomBulbColor;
            

            Opacity = 255;
            MaxChannels = 512;

            CustomWidth = 10;
            CustomHeight = 10;

            m_PropList.Clear();
            m_PropList.Add(this);
        }


        /// <summary>
        /// Shape builders set BufferHt and BufferWi through SetBufferSize. ChannelLayoutHtml sizes
        /// its cell grid from them.
        /// </summary>
        [XmlIgnore]
        public int BufferHt { get; private set; }

        [XmlIgnore]
        public int BufferWi { get; private set; }

        public PropGroupArrangement Arrangement { get { return PropGroupArrangement.none; } }

        /// <summary>
        /// Parses ChannelGrid into arStringStart. Each entry must have at least three comma fields;
        /// a shorter entry makes parts[2] throw IndexOutOfRangeException. Devices other than
        /// RALLEREX and DMX keep netnum and unitnum at 0.
        /// </summary>
        private void PopulateStringStartList()
        {
            // No starting info available
            if (string.IsNullOrEmpty(ChannelGrid)) return;

            string[] entries = ChannelGrid.Split(new char[] { ';' });

            arStringStart = new ChannelStruct[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split(new char[] { ',' });
                arStringStart[i].devtype = DeviceType;
                // The third field is the circuit. An empty field gives 0, and a non-numeric one
                // throws from Convert.ToInt16.
                arStringStart[i].circuit = string.IsNullOrEmpty(parts[2]) ? (short)0 : Convert.ToInt16(parts[2]);
                switch (DeviceType)
                {
                    case RALLEREXDeviceType.RALLEREX:
                        // "Regular" maps to network 0. Otherwise the low four bits of the last
                        // character are used, so a name ending in '2' (0x32) gives 2.
                        arStringStart[i].netnum = parts[0] == "Regular" ? 0 : parts[0].ToCharArray(parts[0].Length - 1, 1)[0] & 0x0F;
                        // The RALLEREX unit is written in hexadecimal.
                        arStringStart[i].unitnum = Convert.ToByte(parts[1], 16);
                        break;
                    case RALLEREXDeviceType.DMX:
                        // For DMX the second field is the decimal universe, kept in netnum, and
                        // the unit is unused.
                        arStringStart[i].netnum = Convert.ToInt32(parts[1]);
                        arStringStart[i].unitnum = 0;
                        break;
                    // all other devices, unitnum and netnum unused, default to 0
                }
            }
        }
       
        // Called when one of the defining properties changes
        // Must call UpdateScreenCoordinates at some point after updating this object to reflect
        // changes in the drawn object.
        public override void Init()
        {
            LastInitTime = DateTime.UtcNow;
            // Every builder appends to the node list, so it is cleared first to keep nodes from an
            // earlier Init from remaining.
            m_NodeList.Clear();

            // Must run before the builders, because SetStringStartStyle and SetNodeChannels read
            // arStringStart while nodes are created.
            PopulateStringStartList();
            if (ShapeType == PropShapeType.Custom) InitCustom();
            else
            {
                // The numbers passed to InitVMatrix select a layout: 0 is a plain matrix, 1 and -1
                // are left and right candycanes, and 178 is a fan. "Tree 180" passes 179 so it
                // does not hit the 180 special cases, the half-step shift and the mirrored second
                // point, which only "Tree 360 up&over" uses.
                switch (Shape)
                {
                    case "Arch":
                        InitArch();
                        break;

                    case "Candycane-Left":
                        InitVMatrix(1);
                        break;
                    case "Candycane-Right":
                        InitVMatrix(-1);
                        break;

                    case "Fan":
                        InitVMatrix(178);
                        break;

                    case "Firestick":
                        InitVLine();
                        break;

                    case "Lines-Closed Shape":
                        // Drawn lines take their bulb count from Parm2, while Bulbs takes it from
                        // Parm1.
                        InitLines(PropLineType.Closed, Parm2);
                        break;
                    case "Lines-Connected":
                        InitLines(PropLineType.Connected, Parm2);
                        break;
                    case "Lines-Unconnected":
                        InitLines(PropLineType.Unconnected, Parm2);
                        break;
                    case "Bulbs":
                        InitLines(PropLineType.Points, Parm1);
                        break;

                    case "Matrix-Horizontal":
                        InitHMatrix();
                        break;
                    case "Matrix-Vertical":
                        InitVMatrix(0);
                        break;

                    case "Spokes":
                        InitWreath(true);
                        break;

                    case "Star":
                        InitStar();
                        break;

                    case "Tree 90":
                        InitVMatrix(90);
                        break;

                    case "Tree 180":
                        InitVMatrix(179);
                        break;

                    case "Tree 270":
                        InitVMatrix(270);
                        break;

                    case "Tree 360 wedges":
                        InitVMatrix(360);
                        break;

                    case "Tree 360 up&over":
                        InitVMatrix(180);
                        break;

                    case "Window Frame":
                        InitFrame();
                        break;

                    case "Wreath":
                        InitWreath(false);
                        break;

                    // These items are converted to the matrix shapes
                    case "Line-Horizontal":
                        // Rewrites Shape and the parameters, so the next Init goes straight to the
                        // matrix case. For example, Parm1 2 and Parm2 50 become one string (Parm1
                        // 1, Parm3 0) of 100 bulbs.
                        Shape = "Matrix-Horizontal";
                        Parm2 = Parm1 * Parm2;
                        Parm1 = 1;
                        Parm3 = 0;
                        InitHMatrix();
                        break;

                    case "Line-Vertical":
                        Shape = "Matrix-Vertical";
                        Parm2 = Parm1 * Parm2;
                        Parm1 = 1;
                        Parm3 = 0;
                        InitVMatrix(0);
                        break;

                    default:
                        // A null or unknown Shape reaches this throw with the node list already
                        // cleared.
                        throw new Exception("Invalid shape passed to PropClass.Init()");
                }
            }

            // Bounds are refreshed before OnUpdate fires, so handlers see the new nodes and box.
            UpdateScreenCoordinates();
            OnPropUpdate(EventArgs.Empty);
        }

        /// <summary>
        /// Adds to the current offset and refreshes the nodes, so repeated calls accumulate.
        /// </summary>
        public void AddOffset(float dx, float dy)
        {
            offsetX += dx;
            offsetY += dy;
            UpdateScreenCoordinates();
        }

        private void SetBufferSize(int NewWi, int NewHt)
        {
            BufferHt = NewHt;
            BufferWi = NewWi;
        }

        /// <summary>
        /// Creates plain nodes with no coordinates and returns how many bulbs each node carries.
        /// RGB makes one node per pixel: 2 strings of 50 give 100 nodes, and the method returns 1.
        /// Other types make one node per string: 2 nodes, returning 50. Callers use the return
        /// value as the inner loop count when appending coordinates.
        /// </summary>
        private int CreateNodes(int NumStrings, int NodesPerString)
        {
            int chPerNode = ChannelsPerNode();
            if (StringType == PropStringType.RGB)
            {
                for (int i = 0; i < NumStrings; i++)
                {
                    for (int j = 0; j < NodesPerString; j++)
                    {
                        PropNodeClass node = new PropNodeClass(i, chPerNode, 0, 0);
                        // The loop counter j is the node's position along its string, which
                        // SetNodeChannels uses to step past the channels of earlier pixels.
                        SetNodeChannels(node, j);
                        m_NodeList.Add(node);
                    }
                }

                // move "down" to the next column
                return 1;
            }
            else
            {
                for (int i = 0; i < NumStrings; i++)
                {
                    PropNodeClass node = new PropNodeClass(i, chPerNode, 0, 0);
                    SetNodeChannels(node, 0);
                    m_NodeList.Add(node);
                }

                // keep going to the right
                return NodesPerString;
            }
        }

        /// <summary>
        /// Assigns a device and circuit to each of the node's channels. Without string data, every
        /// channel gets device None, net 0, unit 0 and circuit 1. With one entry per channel, the
        /// node reads perNode consecutive entries starting at perNode times its string number.
        /// Otherwise the string's single start entry is advanced by nodeNum times perNode channels.
        /// </summary>
        private void SetNodeChannels(PropNodeClass node, int nodeNum)
        {
            int perNode = node.ChannelCount;
            if (arStringStart == null)
            {
                // No string info
                for (int i = 0; i < perNode; i++)
                {
                    node.SetChannel(i, RALLEREXDeviceType.None, 0, 0, 1);
                }
                return;
            }

            if (StringStartStyle == StringStartStyles.EntryPerChannel)
            {
                // For example, three channels per node on string 2 uses entries 6, 7 and 8.
                int start = perNode * node.StringNum;
                for (int i = 0; i < perNode; i++)
                {
                    node.SetChannel(i, arStringStart[start].devtype, arStringStart[start].netnum, arStringStart[start].unitnum, arStringStart[start].circuit);
                    start++;
                }
                return;
            }

            // Use the prop's starting defintion for all the nodes
            RALLEREXDeviceType devtype = arStringStart[node.StringNum].devtype;
            // arStringStart is indexed by string number here, so it needs an entry for each string
            // the builder creates.
            int netnum = arStringStart[node.StringNum].netnum;
            byte unitnum = arStringStart[node.StringNum].unitnum;
            int nodeOffset = nodeNum * perNode;
            // This is the 1-based circuit of this node's first channel on its string. For device
            // types other than RALLEREX and DMX, the switch below makes no SetChannel call.
            int chOffset = arStringStart[node.StringNum].circuit + nodeOffset;

            switch (devtype)
            {
                case RALLEREXDeviceType.RALLEREX:
                    // Worked example with MaxChannels 512, unit 1, circuit 1, three channels per
                    // node and nodeNum 171: the offset is 1 + 513 - 1 = 513, so the first channel
                    // lands on unit 513/512 + 1 = 2, circuit 513 % 512 + 1 = 2.
                    chOffset += ((unitnum - 1) * MaxChannels) - 1; // to convert from 1-based counting to 0-based
                    for (int i = 0; i < perNode; i++)
                    {
                        node.SetChannel(i, devtype, netnum, (byte)((chOffset / MaxChannels) + 1), chOffset % MaxChannels + 1);
                        chOffset++;
                    }
                    break;
                case RALLEREXDeviceType.DMX:
                    // For DMX the net number is the universe. Channels past MaxChannels move into
                    // the next universe, in the same way as RALLEREX units do above.
                    chOffset += ((netnum - 1) * MaxChannels) - 1; // to convert from 1-based counting to 0-based
                    for (int i = 0; i < perNode; i++)
                    {
                        // For example, universe 1, circuit 510, three channels per node: node 0
                        // gets channels 510 to 512, and node 1 starts at offset 512, which is
                        // universe 2, channel 1.
                        node.SetChannel(i, devtype, chOffset / MaxChannels + 1, 0, chOffset % MaxChannels + 1);
                        chOffset++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Non-traditional strings always use three channels. A traditional string with a
        /// non-default TraditionalType uses one. Otherwise each listed color is its own channel,
        /// which gives 0 when no colors are set.
        /// </summary>
        public int ChannelsPerNode()
        {
            if (StringType != PropStringType.Traditional) return 3;
            if (TraditionalType != default(PropTraditionalType)) return 1;

             return TraditionalColorList.Count;
        }

        public int TotalChannels()
        {
            // Assumes every node has the same channel count, which holds because each builder
            // passes ChannelsPerNode to every node it creates.
            return ChannelsPerNode() * m_NodeList.Count;
        }

        /// <summary>
        /// Counts screen coordinates rather than nodes. A traditional string node holds many, and
        /// "Tree 360 up&amp;over" adds two per step.
        /// </summary>
        public int TotalBulbs()
        {
            int total = 0;
            foreach (PropNodeClass node in m_NodeList)
            {
                total += node.ScreenCoords.Count;
            }
            return total;
        }


        /// <summary>
        /// channelindex is 0-based -- output shown here is 1-based
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string ChannelString(int index)
        {
            int perNode = ChannelsPerNode();
            // A zero channel count would make the divisions below fail, so an empty string is
            // returned instead.
            if (perNode == 0 || index < 0 || m_NodeList.Count == 0) return string.Empty;
            // An index past the end clamps to the last node. For example, with three channels per
            // node and two nodes, index 7 gives node min(2, 1) = 1 and offset 1.
            int nodenum = Math.Min(index / perNode, m_NodeList.Count - 1); // the 0-based index of the node we're describing
            int offset = index % perNode;  // 0-based offset of this node
            return SequenceClass.Channel2String(m_NodeList[nodenum].Channels[offset]);
        }
        
        /// <summary>
        /// Selects whether ChannelGrid has one start entry per string, with channels counted on
        /// from it, or one entry per individual channel.
        /// </summary>
        private enum StringStartStyles
        {
            EntryPerString,
            EntryPerChannel
        }

        /// <summary>
        /// For example, 4 RGB strings at three channels each with 12 ChannelGrid entries selects
        /// EntryPerChannel. With 4 entries, or any other count, it stays EntryPerString.
        /// </summary>
        private void SetStringStartStyle(int numStrings, int chPerNode)
        {
            StringStartStyle = PropClass.StringStartStyles.EntryPerString;
            if (arStringStart != null)
            {
                if ((numStrings * chPerNode) == arStringStart.Length)
                {
                    StringStartStyle = PropClass.StringStartStyles.EntryPerChannel;
                }
            }
        }

        /// <summary>
        /// Lays strings out in vertical columns, bent into candycanes, a fan or a tree cone
        /// depending on degrees. Each string folds into Parm3+1 columns: Parm1 4, Parm2 100, Parm3
        /// 1 gives 8 columns of 50 bulbs, 100 per string. Integer division drops any remainder, so
        /// Parm2 101 still gives 50 per column.
        /// </summary>
        private void InitVMatrix(int degrees)
        {
            if (Parm1 < 1) return; // bad values
            int numStrings = Parm3 + 1;  // user input was just "lead strings" and we need the total count for calculation purposes
            int arSize = Parm1 * numStrings;
            int nodesPerString = Parm2 / numStrings;
            int totalNodes = nodesPerString * numStrings;
            int chPerNode = ChannelsPerNode();

            // Uses Parm1, the real string count, not the column count.
            SetStringStartStyle(Parm1, chPerNode);

            // Converts the spread to radians and centers it on zero. For "Tree 90" with 8 columns,
            // the spread is π/2, the first column sits at -π/4, and the columns are π/14 apart.
            double radians = (degrees / 360.0) * (2.0 * Math.PI);

            double myStart = -radians / 2.0;
            double deltaRadian = ((arSize < 2) ? radians : (radians / (arSize - 1)));
            if ((degrees == 180) || (degrees == 360))
                myStart += (deltaRadian / 2.0); // try to make clock-hand pointing up be in between the two vertical lines

            // StartLocation must be non-null here, since EndsWith and StartsWith are called on it.
            bool LeftStart = StartLocation.EndsWith("Left");
            bool TopStart = StartLocation.StartsWith("Top");

            // For candycanes, the first 0.75 of each column is straight and the rest bends into
            // the hook. cutoffRadians is π × 0.25 + 0.75, about 1.535, and baseRadians divides it
            // evenly over the column's bulbs.
            double cutoffPer = 0.75; // assuming handle is down
            double cutoffRadians = (Math.PI * (1 - cutoffPer)) + cutoffPer;
            double baseRadians = cutoffRadians / nodesPerString;

            if (StringType == PropStringType.RGB)
            {
                // For RGB, each column is one buffer column and each bulb one buffer row.
                this.SetBufferSize(arSize, nodesPerString);
                for (int i = 0; i < arSize; i++) // column
                {
                    // idx is the string the column belongs to, and offset is which fold of that
                    // string it is.
                    int idx = i / numStrings;
                    int offset = i % numStrings;
                    // offset calculations
                    int circuit = (LeftStart ? i : arSize - i - 1);
                    float offsetX = (circuit + 0.5f) / arSize;
                    // == binds tighter than ^, so this is LeftStart XOR (degrees == -1). A
                    // right-hand cane from the left therefore counts columns from the far end.
                    double scaleX = baseRadians * (LeftStart ^ degrees == -1 ? arSize - i - 1 : i);
                    double scaleY = (1 - cutoffPer) - scaleX;

                    for (int j = 0; j < nodesPerString; j++)
                    {
                        // Output offset calculations
                        int opNode = TopStart == (offset % 2 == 0) ? nodesPerString - j - 1 : j;
                        float outOff = (opNode + 0.5f) / nodesPerString;
                        PropNodeClass node = new PropNodeClass(idx, chPerNode, circuit, opNode);
                        // The channel position counts earlier folds of the same string. For
                        // example, 50 bulbs per column, fold 1 and bulb 3 give node 53.
                        SetNodeChannels(node, (offset * nodesPerString) + j);
                        m_NodeList.Add(node);

                        if (degrees == 0)
                        {
                            // Centers the grid on zero, so x and y each fall between -0.5 and 0.5.
                            node.AppendScreenCoord(offsetX - 0.5f, outOff - 0.5f, 1);
                        }
                        else if (degrees == -1 || degrees == 1) // Candycanes
                        {
                            double curRadians = outOff * cutoffRadians;
                            double delta = (curRadians - cutoffPer) / (1 - cutoffPer);
                            double x = curRadians < cutoffPer ? scaleY : (Math.Cos(delta) * scaleY);
                            double y = (curRadians < cutoffPer ? curRadians : (Math.Sin(delta) * scaleY + cutoffPer)) - 0.5;
                            // Multiplying by degrees (±1) mirrors the cane for the left and right
                            // variants.
                            node.AppendScreenCoord((float)x * degrees, (float)y, 1.0f);
                        }
                        else if (degrees == 178) // Fans
                        {
                            // Each column is a ray at angle π(circuit + 0.5)/columns, so the rays
                            // spread across a half circle with none lying flat. Distance along the
                            // ray grows with outOff.
                            double iRadians = Math.PI * (0.5 + circuit) / arSize; // i/arraysize is the ray out of 180
                            float scaleXAdj = -outOff / 2.0f * (float)Math.Cos(iRadians);
                            float scaleYAdj = (outOff * (float)(Math.Sin(iRadians))) - 0.5f;
                            node.AppendScreenCoord(scaleXAdj, scaleYAdj, 1.0f);
                        }

                        else // trees 
                        {

                            // x shrinks as outOff rises, which tapers the column toward the top.
                            // The third value, cos/3 + 0.666, runs from about 0.33 to 1.0.
                            double rotateRadians = myStart + (circuit * deltaRadian);
                            node.AppendScreenCoord(
                                (float)((1.0f - outOff) * Math.Sin(rotateRadians) * 0.5f),
                                (float)(outOff - 0.5f),
                                (float)((Math.Cos(rotateRadians) / 3.0) + .666));
                            // For this layout, each bulb also gets a mirrored point rotated by π,
                            // so the string appears on both sides.
                            if (degrees == 180)
                            {
                                // second "cane" for overtop trees
                                node.AppendScreenCoord(
                                    (float)((1.0f - outOff) * Math.Sin(rotateRadians + Math.PI) * 0.5f),
                                    (float)(outOff - 0.5f),
                                    (float)((Math.Cos(rotateRadians + Math.PI) / 3.0) + .666));
                            }

                        }
                    }
                }
            }
            else // Single color
            {
                // Single-color strings become one node per string, each holding every bulb's
                // coordinate, on a buffer of Parm1 by 1.
                SetBufferSize(Parm1, 1);

                // Keep track of bulbs traveling up/down all the strands. Once we've been up and back, bump over 1 and go again
                int bulbIndex = 0;
                for (int i = 0; i < Parm1; i++) // column
                {
                    int currPercent = 0;
                    int direction = 1; // starting up -- number of bulbs we're incrementing each time
                    int circuit = (LeftStart ? i : Parm1 - i - 1);
                    PropNodeClass node = new PropNodeClass(i, chPerNode, circuit, 0);
                    SetNodeChannels(node, 0);
                    m_NodeList.Add(node);

                    for (int Count = 0; Count < totalNodes; Count++)
                    {
                        float outOff = (currPercent + 0.5f) / nodesPerString;
                        // This is the column this bulb sits in, counted from the starting side
                        // across all columns.
                        float bulbPos = LeftStart ? bulbIndex : arSize - bulbIndex - 1;
                        float offsetX = (bulbPos + 0.5f) / arSize;
                        if (degrees == 0)
                        {
                            node.AppendScreenCoord(offsetX - 0.5f, outOff - 0.5f, 1);
                        }
                        else if ((degrees == -1) || (degrees == 1)) // Candycanes
                        {
                            // when left starting, the mini-offset goes down to 0 at the track right, else goes up to 100% at the track right. Scale Y similar
                            double scaleX = baseRadians * (LeftStart ^ degrees == -1 ? arSize - bulbIndex - 1 : bulbIndex);
                            double scaleY = (1 - cutoffPer) - scaleX;

                            // Apply sinx and cosx here
                            double curRadians = outOff * cutoffRadians;
                            double delta = (curRadians - cutoffPer) / (1 - cutoffPer);
                            double x = curRadians < cutoffPer ? scaleY : (Math.Cos(delta) * scaleY);
                            double y = (curRadians < cutoffPer ? curRadians : (Math.Sin(delta) * scaleY + cutoffPer)) - 0.5;
                            node.AppendScreenCoord((float)x * degrees, (float)y, 1.0f);
                        }
                        else if (degrees == 178) // Fans
                        {
                            double iRadians = Math.PI * (0.5 + bulbPos) / arSize; // i/arraysize is the ray out of 180
                            float scaleXAdj = -outOff / 2.0f * (float)Math.Cos(iRadians);
                            float scaleYAdj = (outOff * (float)(Math.Sin(iRadians))) - 0.5f;
                            node.AppendScreenCoord(scaleXAdj, scaleYAdj, 1.0f);
                        }
                        else // trees 
                        {
                            double rotateRadians = myStart + (bulbPos * deltaRadian);
                            node.AppendScreenCoord(
                                (float)((1.0f - outOff) * Math.Sin(rotateRadians) * 0.5f),
                                (float)(outOff - 0.5f),
                                (float)((Math.Cos(rotateRadians) / 3.0) + .666));
                            if (degrees == 180)
                            {
                                // second point for overtop trees
                                node.AppendScreenCoord(
                                    (float)((1.0f - outOff) * Math.Sin(rotateRadians + Math.PI) * 0.5f),
                                    (float)(outOff - 0.5f),
                                    (float)((Math.Cos(rotateRadians + Math.PI) / 3.0) + .666));
                            }
                        }

                        // The row bounces at each end and bulbIndex moves to the next column. With
                        // 3 rows, the rows visited are 0,1,2, then 2,1,0, then 0,1,2, each pass in
                        // a new column.
                        currPercent += direction;
                        if ((currPercent < 0) || (currPercent >= nodesPerString))
                        {
                            direction = -direction;
                            currPercent += direction;
                            bulbIndex++;
                        }
                    } // end one string

                } // end all the other strings
            }

        }

        /// <summary>
        /// The horizontal counterpart of the matrix builder: the same parameter meanings, but folds
        /// become rows, with x along the row and y from the row index.
        /// </summary>
        private void InitHMatrix()
        {
            if (Parm1 < 1) return; // bad starting info
            int numStrings = Parm3 + 1; // conversion as described in "InitVMatrix"
            int arSize = Parm1 * numStrings;
            int nodesPerString = Parm2 / numStrings;
            int totalNodes = nodesPerString * numStrings;
            int chPerNode = ChannelsPerNode();

            SetStringStartStyle(Parm1, chPerNode);

            bool LeftStart = StartLocation.EndsWith("Left");
            bool BottomStart = StartLocation.StartsWith("Bottom");

            if (StringType == PropStringType.RGB)
            {
                // The RGB buffer is nodesPerString wide and one row per fold high.
                this.SetBufferSize(nodesPerString, arSize);
                for (int i = 0; i < arSize; i++) // column
                {
                    int idx = i / numStrings;
                    int offset = i % numStrings;
                    for (int j = 0; j < nodesPerString; j++)
                    {
                        // Output offset calculations
                        int opNode = LeftStart != (offset % 2 == 0) ? nodesPerString - j - 1 : j;
                        // Rows count upward from the bottom, so a top start flips the row index.
                        int opString = BottomStart ? i : arSize - i - 1;
                        PropNodeClass node = new PropNodeClass(idx, chPerNode, opNode, opString);
                        SetNodeChannels(node, (offset * nodesPerString) + j);
                        m_NodeList.Add(node);
                        node.AppendScreenCoord((opNode + 0.5f) / nodesPerString - 0.5f,
                        (opString + 0.5f) / arSize - 0.5f, 1);
                    }
                }
            }
            else
            {
                // Single-color strings become one node per string, each holding every bulb's
                // coordinate, on a buffer 1 wide and Parm1 high.
                this.SetBufferSize(1, Parm1);

                // Keep track of bulbs traveling up/down all the strands. Once we've been up and back, bump over 1 and go again
                int bulbIndex = 0;
                for (int i = 0; i < Parm1; i++) // column
                {
                    int currPercent = 0;
                    int direction = 1; // starting up -- number of bulbs we're incrementing each time
                    int circuit = (BottomStart ? i : Parm1 - i - 1);
                    PropNodeClass node = new PropNodeClass(i, chPerNode, 0, circuit);
                    SetNodeChannels(node, 0);
                    m_NodeList.Add(node);

                    for (int Count = 0; Count < totalNodes; Count++)
                    {
                        float offsetX = (currPercent + 0.5f) / nodesPerString;
                        // bulbIndex carries across strings, so each string continues on the rows
                        // after the previous one.
                        float offsetY = ((BottomStart ? bulbIndex : arSize - bulbIndex - 1) + 0.5f) / arSize;
                        node.AppendScreenCoord(offsetX - 0.5f, offsetY - 0.5f, 1);
                        currPercent += direction;
                        if ((currPercent < 0) || (currPercent >= nodesPerString))
                        {
                            direction = -direction;
                            currPercent += direction;
                            bulbIndex++;
                        }
                    }
                }
            }
        }

        #region vline
        /// <summary>
        /// Places every bulb on the vertical center line, spaced evenly over the full height. Five
        /// bulbs from the bottom land at y = -0.5, -0.25, 0, 0.25 and 0.5. A top start walks the
        /// same positions in reverse, and a single bulb sits at 0.
        /// </summary>
        private void InitVLine()
        {
            if (Parm1 < 1) return; // bad starting info
            int chPerNode = ChannelsPerNode();
            SetStringStartStyle(Parm1, chPerNode);

            // The return is the bulbs per node: 1 for RGB and Parm2 otherwise. The node count then
            // becomes the buffer height.
            int newWidth = CreateNodes(Parm1, Parm2);
            int newHeight = m_NodeList.Count;
            int totalCount = Parm1 * Parm2;

            this.SetBufferSize(1, newHeight);
            bool bottomStart = StartLocation.StartsWith("Bottom");

            // When set to start at the top, make all buffer y's into the reverse
            int bulbIdx = bottomStart ? 0 : totalCount - 1;  //Backwards if we are at the top
            int bulbIdxInc = bottomStart ? 1 : -1; // right or left

            for (int i = 0; i < newHeight; i++)
            {
                // Buffer rows are reversed for a top start to match the reversed positions.
                m_NodeList[i].BufferY = bottomStart ? i : newHeight - i - 1;
                for (int j = 0; j < newWidth; j++)
                {
                    float offset = (totalCount == 1) ? 0.0f : (bulbIdx / (float)(totalCount - 1)) - 0.5f;
                    m_NodeList[i].AppendScreenCoord(0, offset, 1);
                    bulbIdx += bulbIdxInc;
                }
            }
        }
        #endregion vline

        #region linedots
        /// <summary>
        /// The Points type used by Bulbs also returns numSegments, one point per bulb.
        /// </summary>
        public static int LinePointsRequired(PropLineType lineType, int numSegments)
        {
            // 5 unconnected segments needs 10 points to start
            // 5 connected segments needs 6 points to start
            // 5 closed segments neews 5 points to start
            switch (lineType)
            {
                case PropLineType.Connected: return numSegments + 1;
                case PropLineType.Unconnected: return numSegments * 2;
            }
            return numSegments; // closed
        }

        /// <summary>
        /// Only the list's own bounds check applies here.
        /// </summary>
        public PointF GetLinePoint(int idx)
        {
            return m_LinePoints[idx];
        }

        public void AddLinePoint(float x, float y)
        {
            m_LinePoints.Add(new PointF(x, y));
        }

        public int LinePointCount { get { return m_LinePoints.Count; } }

        /// <summary>
        /// Floats are written with the current culture's ToString, and ReadXmlCollections parses
        /// them back with the current culture.
        /// </summary>
        public override void WriteXmlCollections(XmlWriter writer)
        {
            foreach (PointF p in m_LinePoints)
            {
                writer.WriteStartElement("point");
                writer.WriteAttributeString("x", p.X.ToString());
                writer.WriteAttributeString("y", p.Y.ToString());
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Appends to any existing points rather than replacing them. IsStartElement moves past
        /// whitespace, elements not named "point" are passed over by Read, and the loop ends at the
        /// first node that is not a start element.
        /// </summary>
        public override void ReadXmlCollections(XmlReader reader)
        {
            while (reader.IsStartElement())
            {
                switch (reader.Name)
                {
                    case "point":
                        AddLinePoint(Convert.ToSingle(reader.GetAttribute("x")),
                            Convert.ToSingle(reader.GetAttribute("y")));
                        break;
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the freeform shapes. The scale and rotation are reset because bulbs are placed
        /// straight from the control points. The guard checks Parm2 even for Bulbs, whose bulb
        /// count comes from Parm1.
        /// </summary>
        private void InitLines(PropLineType lineType, int nodesPerString)
        {
            int numStrings = 1;

            if (Parm2 < 1) return; // bad values
            m_LineType = lineType;

            // lines have special properties
            ScaleX = 1;
            ScaleY = 1;
            Radians = 0;

            int chPerNode = ChannelsPerNode();
            SetStringStartStyle(numStrings, chPerNode);

            // With one string, RGB gets one node per bulb, while other types get one node that
            // receives every bulb's coordinate below.
            CreateNodes(numStrings, nodesPerString);

            if ((StartLocation == "Top") || (StartLocation == "Bottom"))
            {
                // A vertical start stacks the nodes in one column, and anything else lays them in
                // one row.
                this.SetBufferSize(1, m_NodeList.Count);
            }
            else
            {
                this.SetBufferSize(m_NodeList.Count, 1);
            }

            // Parm1 is the segment count. Extra saved points are dropped, and only the missing
            // indices get new points, so existing points keep their places.
            int pointCount = LinePointsRequired(lineType, Parm1);
            if (m_LinePoints.Count > pointCount)
            {
                m_LinePoints.RemoveRange(pointCount, m_LinePoints.Count - pointCount);
            }

            // Grab segment count points
            double radiansPerSegment = 2 * Math.PI / pointCount;
            double radius = 0.5;
            // New points sit on a circle of radius 0.5 at the angle of their index. A closed shape
            // with 4 segments gets (0, 0.5), (0.5, 0), (0, -0.5) and (-0.5, 0).
            for (int i = m_LinePoints.Count; i < pointCount; i++)
            {
                double angle = radiansPerSegment * i;
                float x = (float)(radius * Math.Sin(angle));
                float y = (float)(radius * Math.Cos(angle)); // using rotation of -y so it looks right
                m_LinePoints.Add(new PointF(x, y));
            }

            // our location state is imaginary circle, with points going around it
            if (m_NodeList.Count == 1)
            {
                // create dots for every bulb in this arrangement
                for (int i = 0; i < nodesPerString; i++)
                {
                    // These start at the origin as slots. UpdateLineCoords fills in their
                    // positions with UpdateBase.
                    m_NodeList[0].AppendScreenCoord(0, 0, 1);
                }
            }
            else  // 1 node per string
            {
                int numNodes = m_NodeList.Count;
                // "Top" and "Bottom" number the nodes vertically, and "Right" and "CCW" number
                // them right to left. Every other value, including "Left" and "CW", numbers them
                // left to right.
                switch (StartLocation)
                {
                    case "Top":
                        for (int i = 0; i < numNodes; i++) m_NodeList[i].BufferY = numNodes - i - 1;
                        break;
                    case "Bottom":
                        for (int i = 0; i < numNodes; i++) m_NodeList[i].BufferY = i;
                        break;
                    case "Right":
                    case "CCW":
                        for (int i = 0; i < numNodes; i++) m_NodeList[i].BufferX = numNodes - i - 1;
                        break;
                    default:
                        for (int i = 0; i < numNodes; i++) m_NodeList[i].BufferX = i;
                        break;
                }

                for (int i = 0; i < numNodes; i++)
                {
                    m_NodeList[i].AppendScreenCoord(0, 0, 1);
                }
            }

            // Positions the new slots on the current control points and refreshes the bounds.
            UpdateLineCoords();
        }

        static double GetDistance(PointF point1, PointF point2)
        {
            // distance formula
            double dx = point2.X - point1.X;
            double dy = point2.Y - point1.Y;
            return Math.Sqrt((dx * dx) + (dy * dy));
        }

        // Given a line (p1 and p2), draws up to spacing number of dots and puts at index
        void DrawLine(PointF p1, PointF p2,
            double spacing, ref double spacingRemainder, ref int bulbIndex)
        {
            // Places bulbs from the carried remainder onward, one every spacing. With length 1,
            // spacing 0.4 and remainder 0, bulbs land at 0, 0.4 and 0.8, and the remainder becomes
            // 0.2, so the next segment's first bulb sits 0.2 along it. Each bulb uses the next
            // coordinate slot or node, so one must exist for it.
            double length = GetDistance(p1, p2);

            double start = spacingRemainder;  // where the first point is on this line (could be in the middle)
            // The test is strict, so a bulb exactly at a segment's end is left to the next
            // segment, where it starts at remainder 0.
            for (; start < length;
                start += spacing)
            {
                double pointDist = start / length;
                double x = p1.X + ((p2.X - p1.X) * pointDist);
                double y = p1.Y + ((p2.Y - p1.Y) * pointDist);
                if (m_NodeList.Count == 1)
                {
                    // 1 node per string -- each bulb is a new node in the same string
                    m_NodeList[0].ScreenCoords[bulbIndex].UpdateBase(x, y);
                }
                else
                {
                    // 1 string per node -- one bulb in each of several strings
                    m_NodeList[bulbIndex].ScreenCoords[0].UpdateBase(x, y);
                }
                bulbIndex++;
            }
            spacingRemainder = start - length;
        }
          
        /// <summary>
        /// Only the upper bound of idx is checked; an index at or past the end is ignored.
        /// </summary>
        public void MoveLinePoint(int idx, float dx, float dy)
        {
            if (idx < m_LinePoints.Count)
            {
                float newX = m_LinePoints[idx].X + dx;
                float newY = m_LinePoints[idx].Y + dy;
                m_LinePoints[idx] = new PointF(newX, newY);
                UpdateLineCoords();
            }
        }

        /// <summary>
        /// Replaces the point outright, with the same upper-bound check as MoveLinePoint, then
        /// re-spaces the bulbs.
        /// </summary>
        public void UpdateLinePoint(int idx, PointF pt)
        {
            if (idx < m_LinePoints.Count)
            {
                m_LinePoints[idx] = pt;
                UpdateLineCoords();
            }
        }

        /// <summary>
        /// Rotates the control points by the difference between the new and current Radians, around
        /// a center shifted into prop-relative terms. With a change of π/2, a point one unit right
        /// of the center moves to (0, 1) relative to it. The points themselves change, so later
        /// offsets and scales act on the rotated shape.
        /// </summary>
        void RotateLineCoords(double centerX, double centerY, double newRadians)
        {
            // radians that we're moving from current measure to the new one
            double deltaRadians = newRadians - Radians;
            Radians = newRadians;

            // centerX/Y refer to the screen, but we want to change the lineCoords, which are relative to this prop's offset
            centerX -= offsetX;
            centerY -= offsetY;

            // Rotate clockwise
            for (int i = 0; i < m_LinePoints.Count; i++)
            {
                double x = m_LinePoints[i].X - centerX;
                double y = m_LinePoints[i].Y - centerY;
                double newX = x * Math.Cos(deltaRadians) - y * Math.Sin(deltaRadians);
                double newY = y * Math.Cos(deltaRadians) + x * Math.Sin(deltaRadians);
                m_LinePoints[i] = new PointF((float)(newX + centerX), (float)(newY + centerY));
            }

            UpdateLineCoords();
        }

        /// <summary>
        /// Measures the total drawn length for the line type, derives an even spacing from Parm2,
        /// then walks the segments with DrawLine. The spacing remainder is carried across segments,
        /// including the gaps between unconnected pairs.
        /// </summary>
        private void UpdateLineCoords()
        {
            // Clockwise, i is the start point, and we draw the line going to the next one, then the next etc.

            // evenly space in between start and end. Offsets are relative to the prop, but we are going
            // to use these for now and update the screen using the scaling/offset facility at the end.
            int startIdx = 0;
            int max = m_LinePoints.Count - 1;

            // figure out how many total points we have for our line
            double totalLineLength = 0;
            switch (m_LineType)
            {
                case PropLineType.Closed:
                    for (int i = 0; i < max; i++)
                    {
                        totalLineLength += GetDistance(m_LinePoints[i], m_LinePoints[i + 1]);
                    }
                    totalLineLength += GetDistance(m_LinePoints[max], m_LinePoints[0]);
                    break;
                case PropLineType.Connected:
                    for (int i = 0; i < max; i++)
                    {
                        totalLineLength += GetDistance(m_LinePoints[i], m_LinePoints[i + 1]);
                    }
                    break;
                case PropLineType.Unconnected:
                    for (int i = 0; i < max; i += 2)
                    {
                        totalLineLength += GetDistance(m_LinePoints[i], m_LinePoints[i + 1]);
                    }
                    break;
            }

            // Division length count, modified for shapes where we wrap end and start at a single place.
            double spacing;
            // A spacing longer than the whole line leaves a single bulb at the first point.
            if (Parm2 <= 1)
            {
                spacing = totalLineLength + 1;
            }
            else if (m_LineType == PropLineType.Closed)
            {
                // they're all evenly space on a fixed shape (circle)
                spacing = (totalLineLength / Parm2 * 1.000001);
            }
            else
            {
                // Drawn lines, we want to subtract out the extra space at the end.
                spacing = (totalLineLength / (Parm2 - 1) * 0.99999);
            }

            double spacingRemainder = 0; // allows for accurate reconnecting at the next end point

            switch (m_LineType)
            {
                case PropLineType.Closed:
                    for (int i = 0; i < max; i++)
                    {
                        DrawLine(m_LinePoints[i], m_LinePoints[i + 1], spacing, ref spacingRemainder, ref startIdx);
                    }
                    DrawLine(m_LinePoints[max], m_LinePoints[0], spacing, ref spacingRemainder, ref startIdx);
                    break;
                case PropLineType.Connected:
                    for (int i = 0; i < max; i++)
                    {
                        DrawLine(m_LinePoints[i], m_LinePoints[i + 1], spacing, ref spacingRemainder, ref startIdx);
                    }
                    break;
                case PropLineType.Unconnected:
                    for (int i = 0; i < max; i += 2)
                    {
                        DrawLine(m_LinePoints[i], m_LinePoints[i + 1], spacing, ref spacingRemainder, ref startIdx);
                    }
                    break;
                case PropLineType.Points:
                    // just swap in the points in the start list
                    int linePointIdx = 0;
                    // Bulbs do no spacing: the points are copied one-for-one into the coordinates
                    // in node order, so there must be at least as many points as coordinates.
                    for (int i = 0; i < m_NodeList.Count; i++)
                    {
                        for (int j = 0; j < m_NodeList[i].ScreenCoords.Count; j++)
                        {
                            m_NodeList[i].ScreenCoords[j].UpdateBase(m_LinePoints[linePointIdx]);
                            linePointIdx++;
                        }
                    }
                    break;
            }

            UpdateScreenCoordinates();
        }

        #endregion linedots

        /// <summary>
        /// Spreads all bulbs evenly over a half circle. Fraction 0 gives (-0.5, -0.5), fraction 0.5
        /// gives the top (0, 0.5), and fraction 1 gives (0.5, -0.5). Only "Right" reverses the
        /// order; any other StartLocation, including null, starts at the left.
        /// </summary>
        private void InitArch()
        {
            int totalCount = Parm1 * Parm2;
            if (totalCount < 1) return; // bad values
            int chPerNode = ChannelsPerNode();
            SetStringStartStyle(Parm1, chPerNode);

            // CreateNodes returns the bulbs per node: 1 for RGB and Parm2 otherwise.
            int nodesPerString = CreateNodes(Parm1, Parm2);
            int numStrings = m_NodeList.Count;
            this.SetBufferSize(numStrings, 1);

            bool LeftStart = StartLocation != "Right";

            // When set to start at the right, make all buffer X's into the reverse.
            // This allows for the same x and y calculations to be used regardless of starting position
            int arcIdx = LeftStart ? 0 : totalCount - 1;  //Backwards if we are at the right
            int arcIdxInc = LeftStart ? 1 : -1; // right or left

            for (int i = 0; i < numStrings; i++)
            {
                // Buffer columns are reversed for a right start, matching the reversed arc index.
                m_NodeList[i].BufferX = LeftStart ? i : numStrings - i - 1;
                for (int j = 0; j < nodesPerString; j++)
                {
                    float per = (totalCount == 1) ? 0.0f : (float)arcIdx / (totalCount - 1);
                    double radians = Math.PI * per;
                    float xOff = (float)(-0.5 * Math.Cos(radians));
                    float yOff = (float)(Math.Sin(radians) - 0.5);

                    m_NodeList[i].AppendScreenCoord(xOff, yOff, 1);
                    arcIdx += arcIdxInc;
                }
            }
        }

        /// <summary>
        /// Spokes use Parm2 bulbs per ray and Parm1 rays. Wreaths use Parm3 rings 0.02 apart, with
        /// Parm2/Parm3 positions per string. Parm1 2, Parm2 30, Parm3 3 gives 20 positions around
        /// rings at radius 0.5, 0.48 and 0.46. The start angle is 0 for a top start, π/2 for right,
        /// π for bottom and 3π/2 for left.
        /// </summary>
        private void InitWreath(bool isSpoke)
        {
            // input values are backwards for wreaths.
            int strandsPerInnerLoop;
            int innerLoops;
            int totalCount;
            if (isSpoke)
            {
                strandsPerInnerLoop = Parm2;
                innerLoops = 1;
                totalCount = Parm1; // total count of inner loops
            }
            else
            {
                strandsPerInnerLoop = Parm3;
                // Guards the division when Parm3 is 0. The bad-value check below then returns.
                innerLoops = strandsPerInnerLoop > 0 ? Parm2 / strandsPerInnerLoop : 0;
                totalCount = Parm1 * innerLoops;
            }
            if ((Parm1 < 1) || (strandsPerInnerLoop < 1)) return; // bad values

            int totalPerString = strandsPerInnerLoop * innerLoops;
            int chPerNode = ChannelsPerNode();
            double startRadians = 0;
            if (StartLocation.StartsWith("Right")) startRadians = Math.PI / 2.0;
            if (StartLocation.StartsWith("Bottom")) startRadians = Math.PI;
            if (StartLocation.StartsWith("Left")) startRadians = 3.0 * Math.PI / 2.0;

            SetStringStartStyle(Parm1, chPerNode);
            bool ClockwiseStart = StartLocation.EndsWith("-CW");
            bool OutsideStart = StartLocation.Contains("-Outside-");

            if (StringType == PropStringType.RGB)
            {
                SetBufferSize(totalCount, strandsPerInnerLoop);
                for (int i = 0; i < totalCount; i++) // column
                {
                    int idx = i / innerLoops; // wildly out of order bulbs, so set them all in 1
                    int offset = i % innerLoops; // every string has its own every circumference of the innerloop
                    for (int j = 0; j < strandsPerInnerLoop; j++)
                    {
                        // j is the ring offset we're working on.
                        int opNode = OutsideStart == (offset % 2 == 0) ? strandsPerInnerLoop - j - 1 : j;
                        double scale;
                        if (isSpoke)
                        {
                            // Spoke bulbs step out evenly. With 5 bulbs, they sit at radii 0.1,
                            // 0.2, 0.3, 0.4 and 0.5.
                            scale = 0.5 * (opNode + 1) / strandsPerInnerLoop;
                        }
                        else
                        {
                            scale = 0.5 - (0.02 * (strandsPerInnerLoop - opNode - 1));
                        }
                        // Going counterclockwise, position i maps to totalCount - i, so position 0
                        // gives a full turn and lands back on the start angle.
                        double radians = startRadians + (2.0 * Math.PI) * (ClockwiseStart ? i : totalCount - i) / totalCount;

                        PropNodeClass node = new PropNodeClass(idx, chPerNode, ClockwiseStart ? i : totalCount - i - 1, opNode);
                        SetNodeChannels(node, (offset * strandsPerInnerLoop) + j);
                        m_NodeList.Add(node);

                        float x = (float)(scale * Math.Sin(radians));
                        // Sine for x and cosine for y put angle 0 straight up and increase it
                        // clockwise.
                        float y = (float)(scale * Math.Cos(radians)); // using rotation of -y so it looks right
                        node.AppendScreenCoord(x, y, 1);
                    }
                }
            }
            else
            {
                // Single-color strings become one node per string, each holding every bulb's
                // coordinate, on a buffer of Parm1 by 1.
                SetBufferSize(Parm1, 1);

                // Keep track of bulbs traveling up/down all the strands. Once we've been up and back, bump over 1 and go again
                int bulbIndex = 0;
                for (int i = 0; i < Parm1; i++) // column
                {
                    int currBulb = 0;
                    int direction = 1; // starting up -- number of bulbs we're incrementing each time
                    int circuit = ClockwiseStart ? i : Parm1 - i - 1;

                    PropNodeClass node = new PropNodeClass(i, chPerNode, circuit, 0);
                    SetNodeChannels(node, 0);
                    m_NodeList.Add(node);

                    for (int Count = 0; Count < totalPerString; Count++)
                    {
                        // move opposite direction as we go clockwise
                        double currRadians = ClockwiseStart ? bulbIndex : totalCount - bulbIndex - 1;
                        double radians = startRadians + (2.0 * Math.PI) * (currRadians) / totalCount;
                        double scale;

                        if (isSpoke)
                        {
                            scale = 0.5 * (currBulb + 1) / strandsPerInnerLoop;
                        }
                        else
                        {
                            scale = 0.5 - (0.02 * (currBulb));
                        }


                        float x = (float)(scale * Math.Sin(radians));
                        float y = (float)(scale * Math.Cos(radians));
                        node.AppendScreenCoord(x, y, 1);

                        currBulb += direction;
                        // The bulb bounces between the innermost and outermost ring, and bulbIndex
                        // moves to the next angular position at each end.
                        if ((currBulb < 0) || (currBulb >= strandsPerInnerLoop))
                        {
                            direction = -direction;
                            currBulb += direction;
                            bulbIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the star outline, whose corners alternate between the outer radius 0.5 and an
        /// inner radius of about 0.191. Parm3 is the point count, raised to at least 2 and written
        /// back, so a 2-point star has 4 corners.
        /// </summary>
        private void InitStar()
        {
            if (Parm1 < 1 ) return; // bad values
            if (Parm3 < 2) Parm3 = 2; 
            int chPerNode = ChannelsPerNode();
            SetStringStartStyle(Parm1, chPerNode);

            int nodesPerString = CreateNodes(Parm1, Parm2);

            int totalCount = Parm1 * Parm2 ;
            int numStrings = m_NodeList.Count;

            this.SetBufferSize(numStrings, 1);

            int numPoints = Parm3 * 2;     // 2-point star gets an X
            double pointStep = 1.0 / numPoints;

            double distFromCenterOuter = 0.5;

            // want to make it fit inside the same square as the other shapes, so figure out where the 
            // shorter points sit if the longer sides are up against a bounding box. Calculation is actually same for 
            // a 6-pointed star or a 5-pointed star (edges end up at the same spot)
            double distFromCenterInner = distFromCenterOuter / 2.618034;

            //Where we actually start looking
            double baseOffset = StartLocation.StartsWith("Bottom") ? 0.5 : 0.0;

            // start filling right at the starting location. For star, the "corner" section is the 50% section from one start point to the next
            double step = 1.0 / totalCount;
            // A counterclockwise start makes both the step and the buffer numbering run backwards.
            int direction = 1; // index across the star

            if (StartLocation.EndsWith("CCW"))
            {
                step *= -1;
                direction = -1; // index across the star
            }

            int currIndex = (direction < 0) ? numStrings - 1 : 0;
            for (int i = 0; i < numStrings; i++)
            {
                m_NodeList[i].BufferX = currIndex;  // different X unless we change the height of this thing!
                m_NodeList[i].BufferY = 0;
                currIndex += direction;

                for (int j = 0; j < nodesPerString; j++)
                {
                    // Picks the corner just behind the current fraction and interpolates toward
                    // the next one. With Parm3 5 (10 corners) and fraction 0.25, corner 2 (outer)
                    // and corner 3 (inner) are used, halfway between them.
                    int firstPoint = (int)(numPoints * baseOffset) % numPoints;
                    int secondPoint = (firstPoint + 1) % numPoints;

                    // how far between the two we are.
                    double firstCornerOffset = (double)firstPoint / (double)numPoints;
                    double secondCornerOffset = (double)secondPoint / (double)numPoints;

                    double pastFirstCorner = baseOffset - firstCornerOffset;

                    double onLineBetween = pastFirstCorner / pointStep;

                    double firstRadius = firstPoint % 2 == 0 ? distFromCenterOuter : distFromCenterInner;
                    double xAtLeft = firstRadius * Math.Sin((firstCornerOffset) * 2.0 * Math.PI);
                    double yAtLeft = firstRadius * Math.Cos((firstCornerOffset) * 2.0 * Math.PI);

                    double secondRadius = secondPoint % 2 == 0 ? distFromCenterOuter : distFromCenterInner;
                    double xAtRight = secondRadius * Math.Sin((secondCornerOffset) * 2.0 * Math.PI);
                    double yAtRight = secondRadius * Math.Cos((secondCornerOffset) * 2.0 * Math.PI);

                    double x = ((xAtRight - xAtLeft) * (onLineBetween)) + xAtLeft;
                    double y = ((yAtRight - yAtLeft) * (onLineBetween)) + yAtLeft;

                    m_NodeList[i].AppendScreenCoord((float)x, (float)y, 1);
                    baseOffset += step;
                    // Wraps the fraction into 0..1. A counterclockwise step from 0 becomes 0.99
                    // rather than going negative.
                    if (baseOffset >= 1.0)
                        baseOffset -= 1.0;

                    if (baseOffset < 0.0)
                        baseOffset += 1.0;
                }
            }
        }




        /// <summary>
        /// Walks one string around the edge of a grid that is max(Parm1, Parm3)+2 cells wide and
        /// Parm2 rows high, turning whenever the next step would leave the grid. With Parm1 = Parm3
        /// = 4 and Parm2 = 3, the grid is 6 by 3, whose 14 edge cells match the 4 + 6 + 4 bulbs, so
        /// the walk makes exactly one lap.
        /// </summary>
        private void InitFrame()
        {
            SetStringStartStyle(1, ChannelsPerNode());

            // A single RGB string returns 1 bulb per node across many nodes. Other types return
            // the whole count on one node.
            int nodesPerString = CreateNodes(1, Parm1 + (2 * Parm2) + Parm3);

            int totalCount = m_NodeList.Count;

            int gridWidth = Math.Max(Parm1, Parm3) + 2;
            this.SetBufferSize(totalCount, 1);

            bool LeftStart = StartLocation.Contains("Left");
            // Rows count upward from the bottom, so a bottom start is row 0.
            bool BottomStart = StartLocation.StartsWith("Bottom");
            bool CounterClockwiseStart = StartLocation.EndsWith("CCW");

            const int GoingUp = 0;
            const int GoingRight = 1;
            const int GoingDown = 2;
            const int GoingLeft = 3;
            // The x and y step of each direction: GoingUp moves y by +1 and GoingRight moves x by
            // +1, each times inc.
            int[] ddX = { 0, 1, 0, -1 };
            int[] ddY = { 1, 0, -1, 0 };



            int direction = GoingUp;
            int xPos = LeftStart ? 0 : gridWidth - 1;
            int yPos = BottomStart ? 0 : Parm2 - 1;

            // Counterclockwise negates every step, so GoingUp moves down. Adding 3 instead of 1
            // when turning steps the direction backwards, so "Top Left-CCW" goes down the left
            // side and then turns to head right.
            int inc = (CounterClockwiseStart ? -1 : 1);
            int incOffset = (CounterClockwiseStart ? 3 : 1);
            // StartLocation values not listed keep GoingUp and the corner chosen above.
            switch (StartLocation)
            {
                case "Top Left-CW":             // headed clockwise, going right
                    direction = GoingRight;
                    xPos += Parm3 - Parm1;
                    break;
                case "Top Right-CW":            // going down
                    direction = GoingDown;
                    break;
                case "Bottom Left-CW":          // going up
                    direction = GoingUp;
                    break;
                case "Bottom Right-CW":          // going left
                    direction = GoingLeft;
                    xPos += Parm3 - Parm1;
                    break;
                case "Top Left-CCW":             // headed counter clockwise, going down
                    direction = GoingUp;
                    break;
                case "Top Right-CCW":            // going left
                    direction = GoingRight;
                    xPos += Parm1 - Parm3;
                    break;
                case "Bottom Left-CCW":          // going right
                    direction = GoingLeft;
                    xPos += Parm1 - Parm3;
                    break;
                case "Bottom Right-CCW":          // going up
                    direction = GoingDown;
                    break;
            }



            // When winding counter-clockwise, make all buffer X's into the reverse
            // This allows for the same x and y calculations to be used regardless of starting position
            int stringNum = (inc < 0) ? totalCount - 1 : 0;  //Backwards if counter-clockwise
            for (int i = 0; i < totalCount; i++)
            {
                m_NodeList[i].BufferX = stringNum;  // different X unless we change the height of this thing!
                m_NodeList[i].BufferY = 0;
                stringNum += inc;

                for (int j = 0; j < nodesPerString; j++)
                {
                    // Grid cells map to centers between -0.5 and 0.5 on each axis, so wide rows
                    // come out narrower when Parm2 is small.
                    m_NodeList[i].AppendScreenCoord((xPos + 0.5f) / gridWidth - 0.5f, (yPos + 0.5f) / Parm2 - 0.5f, 1);

                    int newX = xPos + (ddX[direction] * inc);
                    int newY = yPos + (ddY[direction] * inc);
                    // Only one turn is tried per step, so each move leaves a grid edge by at most
                    // a corner.
                    if ((newX < 0) || (newX >= gridWidth) || (newY < 0) || (newY >= Parm2))
                    {
                        direction = (direction + incOffset) % 4;
                        newX = xPos + (ddX[direction] * inc);
                        newY = yPos + (ddY[direction] * inc);
                    }

                    xPos = newX;
                    yPos = newY;
                }
            }
        }

        /// <summary>
        /// Builds nodes from grid cells holding node numbers. RGB values pack the string and
        /// channel: 2005 gives string index 2 and channel index 4. Other values are the string
        /// number with channel 0. Empty, "0" and non-numeric cells are skipped. Repeated values
        /// share one node, which gains one coordinate per cell.
        /// </summary>
        private void InitCustom()
        {
            if (string.IsNullOrEmpty(CustomGrid)) return;
            string[] rows = CustomGrid.Split(new char[] { ';' });
            int y = rows.Length;
            int x = 1;
            int chPerNode = ChannelsPerNode();
            int i;

            if (StringType == PropStringType.Traditional)
            {
                // Traditional grids always index ChannelGrid per channel. RGB grids keep whatever
                // StringStartStyle was already set, since SetStringStartStyle is not called here.
                StringStartStyle = StringStartStyles.EntryPerChannel;
            }

            var nodeDic = new Dictionary<int, PropNodeClass>();
            int minimum = Int32.MaxValue;
            for (int rowIdx = 0; rowIdx < rows.Length; rowIdx++)
            {
                string[] cols = rows[rowIdx].Split(new char[] { ',' });
                // The widest row sets the grid width, so shorter rows leave empty cells at the
                // right.
                if (cols.Length > x) x = cols.Length;
                for (int colIdx = 0; colIdx < cols.Length; colIdx++)
                {
                    string colval = cols[colIdx];
                    if ((string.IsNullOrEmpty(colval)) || (colval == "0")) continue;
                    if (!int.TryParse(colval, out i)) continue;
                    int col;
                    int channel;
                    if (StringType == PropStringType.RGB)
                    {
                        // - RGB is u,c,ch where c and ch don't fit -- assume the entries are the countable channel
                        col = i / 1000 + 1;
                        channel = i % 1000;
                    }
                    else
                    {
                        col = i;
                        channel = 1;
                    }
                    if (col > 0) col--;
                    if (channel > 0) channel--;

                    PropNodeClass node;
                    // Rows are flipped so the first text row is the top (highest) row.
                    int rowVal = rows.Length - rowIdx - 1;
                    if (!nodeDic.TryGetValue(i, out node))
                    {
                        // Records which node holds the smallest value seen so far. FirstNodeIdx
                        // reports it.
                        if (i < minimum)
                        {
                            m_FirstNodeIdx = m_NodeList.Count;
                            minimum = i;
                        }

                        node = new PropNodeClass(col, chPerNode, colIdx, rowVal);
                        SetNodeChannels(node, channel);
                        m_NodeList.Add(node);
                        nodeDic.Add(i, node);
                    }
                    node.AppendScreenCoord((colIdx + 0.5f) / x - 0.5f, (rowVal + 0.5f) / y - 0.5f, 1);
                }
            }

            // and fix our dimensions
            SetBufferSize(x, y);
        }

        /// <summary>
        /// Takes a 1-based node number and describes only the node's first channel. A RALLEREX unit
        /// 26 prints as "u1A".
        /// </summary>
        private string ChannelInfo(int displayedNodeNum)
        {
            int i = displayedNodeNum - 1;
            string rep = string.Empty;
            if (m_NodeList[i].ChannelCount > 0)
            {
                if (DeviceType == RALLEREXDeviceType.RALLEREX)
                {
                    // RALLEREX units are shown as two hex digits. Other devices show the
                    // network/universe number instead.
                    rep = "<br>u" + m_NodeList[i].Channels[0].unitnum.ToString("X2") +
                    "c" + m_NodeList[i].Channels[0].circuit.ToString();
                }
                else
                {
                    rep = "<br>u" + m_NodeList[i].Channels[0].netnum.ToString() +
                    "c" + m_NodeList[i].Channels[0].circuit.ToString();
                }
            }
            return rep;
        }

        /// <summary>
        /// Builds a read-only HTML summary and a grid of the node numbers placed by BufferX and
        /// BufferY. Node numbers are stored 1-based so 0 can mark an empty cell, and a later node
        /// at the same cell replaces an earlier one.
        /// </summary>
        public string ChannelLayoutHtml()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("<html><head><style type='text/css'>body, td, p { font: 8pt arial; }</style></head>");
            s.AppendLine("<body><table border=0>");
            s.AppendLine("<tr><td>Name:</td><td>" + Name + "</td></tr>");
            s.AppendLine("<tr><td>Shape:</td><td>" + Shape + "</td></tr>");
            string stringType = StringType.ToString();
            if (StringType == PropStringType.RGB) stringType += " (" + RgbOrder.ToString().Replace("_", " ") + ")";
            if (StringType == PropStringType.Traditional) stringType += " (" + TraditionalType.ToString().Replace("_", " ") + " - " + TraditionalColors + ")";
            s.AppendLine("<tr><td>String Type:</td><td>" + stringType + "</td></tr>");
            s.AppendLine("<tr><td>Start Location:</td><td>" + StartLocation + "</td></tr>");
            s.AppendLine("<tr><td>Network:</td><td>" + DeviceType + "</td></tr>");
            s.Append("<tr><td>Total nodes:</td><td>");
            s.Append(m_NodeList.Count);
            s.Append("</td></tr>");
            s.Append("<tr><td>Dimensions:</td><td>");
            s.Append(BufferWi);
            s.Append(" (w) x ");
            s.Append(BufferHt);
            s.Append(" (h)</td></tr>");

            s.AppendLine("</table><p>Node numbers starting with 1 followed by string number:</p><table border=1>");

            if (BufferWi > 0 && BufferHt > 0)
            {
                int[,] NodeNum = new int[BufferWi, BufferHt];
                int i;
                for (i = 0; i < m_NodeList.Count; i++)
                {
                    if (m_NodeList[i] != null) NodeNum[m_NodeList[i].BufferX, m_NodeList[i].BufferY] = i + 1;
                }
          
                // Prints from the top row down, since buffer rows count upward.
                for (int y = BufferHt - 1; y >= 0; y--)
                {
                    s.AppendLine("<tr>");
                    for (int x = 0; x < BufferWi; x++)
                    {
                        int N = NodeNum[x, y];
                        if (N == 0)
                            s.AppendLine("<td></td>");
                        else
                        {
                            int stringNum = m_NodeList[N - 1].StringNum + 1;
                            // Odd and even string numbers get different background colors, so
                            // neighbouring strings can be told apart.
                            string color = ((stringNum % 2) == 1) ? "#ADD8E6" : "#90EE90";
                            s.AppendFormat("<td bgcolor='" + color + "'>n{0}s{1}{2}</td>",
                            N, stringNum, ChannelInfo(N));
                        }
                    }
                    s.AppendLine("</tr>");
                }
            }
            else // no buffer defined, bad parms
            {
                s.AppendLine("<tr><td>Error - invalid width or height</td></tr>");
            }
            s.AppendLine("</table></body></html>");
            return s.ToString();
        }

        #region Prop Display Calculations

        [XmlIgnore]
        public float propBoundaryLeft { get; private set; }

        [XmlIgnore]
        public float propBoundaryRight { get; private set; }

        [XmlIgnore]
        public float propBoundaryBottom { get; private set; }

        [XmlIgnore]
        public float propBoundaryTop { get; private set; }

        public float propBoundaryWidth
        {
            get { return propBoundaryRight - propBoundaryLeft; }
        }

        public float propBoundaryHeight
        {
            get { return propBoundaryTop - propBoundaryBottom; }
        }

        // Called anytime properties are changed
        private void UpdateScreenCoordinates()
        {
            // Refreshes every node and rebuilds the prop's bounding box from their bounds. An
            // empty prop gets a default box from -1 to 1.
            if (m_NodeList.Count == 0)
            {
                // optimization for blank screens, since we can initially call without results
                propBoundaryLeft = -1;
                propBoundaryRight = 1;
                propBoundaryBottom = -1;
                propBoundaryTop = 1;
                return;
            }
            // Seeded inside out (left 1, right -1), so the first node's bounds take over and later
            // nodes only widen the box.
            propBoundaryLeft = 1.0f;
            propBoundaryRight = -1.0f;
            propBoundaryBottom = 1.0f;
            propBoundaryTop = -1.0f;

            foreach (PropNodeClass node in m_NodeList)
            {
                node.UpdateScreenCoordinates(this);
                propBoundaryLeft = Math.Min(propBoundaryLeft, node.nodeBoundaryLeft);
                propBoundaryRight = Math.Max(propBoundaryRight, node.nodeBoundaryRight);
                propBoundaryBottom = Math.Min(propBoundaryBottom, node.nodeBoundaryBottom);
                propBoundaryTop = Math.Max(propBoundaryTop, node.nodeBoundaryTop);
            }
        }

        /// <summary>
        /// Rotates about the middle of the current bounding box.
        /// </summary>
        public void RotateTo(double newRadians)
        {
            // default to rotating from the center
            RotateTo((propBoundaryLeft + propBoundaryRight) / 2.0, (propBoundaryBottom + propBoundaryTop) / 2.0, newRadians);
        }

        /// <summary>
        /// Freeform shapes rotate their control points in place. Other shapes only store the angle
        /// and let the node refresh apply it.
        /// </summary>
        public void RotateTo(double centerX, double centerY, double newRadians)
        {
            if (IsFreeform)
            {
                RotateLineCoords(centerX, centerY, newRadians);
                return;
            }
            Radians = newRadians;
            UpdateScreenCoordinates();
        }

        public void RotateDelta(double deltaRadians)
        {
            RotateTo(Radians + deltaRadians);
        }

        /// <summary>
        /// Freeform shapes ignore this, since their size comes from the control points.
        /// </summary>
        public void ScaleTo(float newScaleX, float newScaleY)
        {
            if (IsFreeform) return;
            ScaleX = newScaleX;
            ScaleY = newScaleY;
            UpdateScreenCoordinates();
        }

        /// <summary>
        /// Converts a change in screen size into a change of scale relative to the current box.
        /// With width 0.5 at ScaleX 1, a delta of 0.1 adds 0.1 × 1 / 0.5 = 0.2, giving 1.2. A
        /// zero-width axis is left unchanged.
        /// </summary>
        public void ChangeScale(float deltaScaleX, float deltaScaleY)
        {
            if (IsFreeform) return; // use bulb dragging instead
            if (propBoundaryWidth > 0)
            {
                ScaleX += ((deltaScaleX * ScaleX) / (float)Math.Max(0.0001, propBoundaryWidth));
            }
            if (propBoundaryHeight > 0)
            {
                ScaleY += ((deltaScaleY * ScaleY) / (float)Math.Max(0.0001, propBoundaryHeight));
            }
            UpdateScreenCoordinates();
        }

        /// <summary>
        /// The argument is stored as the X scale, not as a measured width.
        /// </summary>
        public void SetWidth(float newWidth)
        {
            if (IsFreeform) return; // use bulb dragging instead
            ScaleX = newWidth;
            UpdateScreenCoordinates();
        }

        public void SetHeight(float newHeight)
        {
            if (IsFreeform) return; // use bulb dragging instead
            ScaleY = newHeight;
            UpdateScreenCoordinates();
        }

        public void MoveX(float deltaX)
        {
            offsetX += deltaX;
            UpdateScreenCoordinates();
        }

        public void MoveToX(float newX)
        {
            offsetX = newX;
            UpdateScreenCoordinates();
        }

        public void MoveY(float deltaY)
        {
            offsetY += deltaY;
            UpdateScreenCoordinates();
        }

        public void MoveToY(float newY)
        {
            offsetY = newY;
            UpdateScreenCoordinates();
        }

        /// <summary>
        /// Pads boxes narrower or shorter than 0.06 equally on both sides to 0.06. A box 0.02 wide
        /// grows by 0.02 on each side, so tiny props can still be hit.
        /// </summary>
        public bool InsideBoundingBox(float x, float y)
        {
            float left = propBoundaryLeft;
            float right = propBoundaryRight;
            float bottom = propBoundaryBottom;
            float top = propBoundaryTop;

            const float minWidthForClickTest = 0.06f;

            float width = minWidthForClickTest - (right - left);
            if (width > 0)
            {
                left -= (width / 2);
                right += (width / 2);
            }

            float height = minWidthForClickTest - (top - bottom);
            if (height > 0)
            {
                bottom -= (height / 2);
                top += (height / 2);
            }

            return left <= x && x <= right && bottom <= y && y <= top;
        }

        #endregion Prop Display Calculations

        #region UI Aid functions

        public float CenterX
        {
            get { return (propBoundaryLeft + propBoundaryRight) / 2; }
        }

        public float CenterY
        {
            get { return (propBoundaryTop + propBoundaryBottom) / 2; }
        }

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive. A null other throws.
        /// </summary>
        public int CompareTo(PropClass other)
        {
            return Name.CompareTo(other.Name);
        }

        #endregion UI Aid functions

        public string DimmingCurveName
        {
            get
            {
                return m_DimmingCurveName;
            }
            // Loading the named table on each set keeps the table and its name in step.
            set
            {
                m_DimmingCurveName = value;
                m_DimmingCurve = DimmingCurveCollection.GetCurve(m_DimmingCurveName);
            }
        }

        /// <summary>
        /// The input byte indexes the table directly, so the table must have an entry for every
        /// value passed in.
        /// </summary>
        public byte ApplyDimmingCurve(byte value)
        {
            return m_DimmingCurve[value];
        }

        public string TraditionalColors
        {
            get { return m_TraditionalColors; }
            // Splits on ',' without trimming, so "Red, Blue" looks up " Blue". "Green" maps to
            // Lime. "Custom" copies CustomBulbColor as it is now, and later changes to it do not
            // reach the list. Other names go to Color.FromName. The number of entries becomes the
            // channels per node.
            set
            {
                m_TraditionalColors = value;
                TraditionalColorList.Clear();
                if (!string.IsNullOrEmpty(TraditionalColors))
                {
                    var colors = TraditionalColors.Split(new char[] { ',' });
                    foreach (var colorName in colors)
                    {
                        if (colorName == "Green")
                        {
                            TraditionalColorList.Add(Color.Lime); // web green color
                        }
                        else if (colorName == "Custom")
                        {
                            TraditionalColorList.Add(CustomBulbColor);
                        }
                        else
                        {
                            TraditionalColorList.Add(Color.FromName(colorName));
                        }
                    }
                }
            }
        }

        public event EventHandler OnUpdate;
        /// <summary>
        /// Copies the handler to a local before the null check, so a handler removed between the
        /// check and the call is still invoked safely on the copy.
        /// </summary>
        protected virtual void OnPropUpdate(EventArgs e)
        {
            EventHandler handler = OnUpdate;
            if (handler != null) handler(this, e);
        }

        // If we don't know where the start location is, guess it if we can
        public void SetLineStartCorner()
        {
            // 2 or more points
            if (LinePointCount >= 2)
            {
                int finalIdx = LinePointCount - 1;
                // If the distance is higher vertically (smaller difference in x values), then use x locations
                float dx = m_LinePoints[finalIdx].X - m_LinePoints[0].X;
                float dy = m_LinePoints[finalIdx].Y - m_LinePoints[0].Y;
                // Compares the first and last points. From (0, 0) to (0.2, -0.5), the vertical
                // change is larger and negative, so the start is "Top".
                if (Math.Abs(dy) > Math.Abs(dx))
                {
                    // goes along a vertical axis -- use Y
                    StartLocation = dy >= 0 ? "Bottom" : "Top";
                }
                else
                {
                    StartLocation = dx >= 0 ? "Left" : "Right";
                }
            }
            else
            {
                // With fewer than two points there is no direction, so the start defaults to
                // "Left".
                StartLocation = "Left";
            }
        }

        /// <summary>
        /// "Lines-..." shapes and "Bulbs" are the ones placed by control points. A null Shape
        /// throws here.
        /// </summary>
        public bool IsFreeform { get { return Shape.StartsWith("Lines") || Shape == "Bulbs"; } }

        /// <summary>
        /// The explicit interface members return the base id and Name unchanged.
        /// </summary>
        string IPropOrGroup.id
        {
            get { return base.id; }
        }

        string IPropOrGroup.Name
        {
            get { return base.Name; }
        }

        public Color CustomBulbColor { get; set; }
    }

    #endregion PropClass
}
