using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using ZenriVel.DotNetShared;
using System.Xml.Linq;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Handles importing a RALLEREX Visualizer into a preview.
    /// </summary>
    public class VisualizerImport
    {
        /// <summary>
        /// Editor canvas size in twips from the Background element; every imported point is scaled
        /// against these, so they must be set before any fixture is converted.
        /// </summary>
        float importWidth;
        float importHeight;

        /// <summary>
        /// Loads a RALLEREX Visualizer file into the app as a preview.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string LoadVisFile(string filename, string previewName)
        {
            //Parse into an xml document
            XDocument vis;

            // DTDs are ignored and no resolver is set, so the file never pulls in external
            // entities or documents while loading.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(filename, settings))
                vis = XDocument.Load(reader);

            //get the background picture and editor size.
            XElement bkGroundData = vis.Root.Element("Background");
            // Without the background there is no editor size to scale points against, so the whole
            // import stops and this text is returned as the error.
            if (bkGroundData == null) return "No background element";

            // A missing width or height attribute throws here instead of being treated as zero.
            importWidth = Convert.ToSingle(bkGroundData.Attribute("EditorWidthTwips").Value);
            importHeight = Convert.ToSingle(bkGroundData.Attribute("EditorHeightTwips").Value);

            //Image.  Try to resolve the name.
            XAttribute picNameAtt = bkGroundData.Attribute("PicFileName");
            // An absent picture name leaves the preview with an empty background file rather than
            // a path.
            string picName = picNameAtt == null ? string.Empty : RALLEREXPath.ResolveFilePath(picNameAtt.Value, enumRALLEREXPathID.BACKGROUNDFOLDER);

            List<XElement> items; //Scene Objects

            XElement items_element = vis.Root.Element("Items");

            // A file with no Items element still imports its fixtures; they just end up in no
            // group.
            if (items_element == null)
                items = new List<XElement>();
            else
                items = items_element.Elements("Item").ToList();

            PreviewClass newPreview = new PreviewClass();
            newPreview.Name = previewName;
            newPreview.BackgroundFile = picName;
            // Intensity is divided by 5 with integer division, e.g. 100 becomes 20 and 47 becomes
            // 9.
            newPreview.Brightness = Convert.ToInt32(bkGroundData.Attribute("PicIntensity").Value) / 5;

            var propGroupDictionary = new Dictionary<int, PropGroup>();

            // Groups are built before any fixture so fixtures can look up their group by the item
            // ID.
            foreach (XElement item in items)
            {
                int objectCount = item.Elements("AssignedObject").Count();
                string name = GetAttr(item, "Name", string.Empty);
                int id = Convert.ToInt32(GetAttr(item, "ID", "0"));

                // See if the prop group we are introducing actually has props in it.  Skip it if not.
                if (!string.IsNullOrEmpty(name) && id > 0 && objectCount > 0)
                {
                    // Create a prop group for it
                    var propGroup = new PropGroup();

                    // Set it's name from value read in and add it to lookup dictionary for later use
                    propGroup.Name = name;
                    propGroup.Arrangement = PropGroupArrangement.Preview;

                    propGroupDictionary.Add(id, propGroup);
                }
            }

            var drawObjects = vis.Root.Element("DrawObjects");
            // A zero editor size would make point scaling divide by zero, so fixtures are skipped
            // entirely in that case.
            if (drawObjects != null && importWidth > 0.0f && importHeight > 0.0f)
            {
                var drawObjectNodes = drawObjects.Elements("DrawObject").ToList();

                foreach (var dobj in drawObjectNodes)
                {
                    string devname = GetAttr(dobj, "ID", string.Empty);
                    // An AssignedItem of 0 never matches a group, because groups are only made for
                    // IDs above 0.
                    int assigned = Convert.ToInt32(GetAttr(dobj, "AssignedItem", "0"));

                    // Unknown fixture types and fixtures failing their own checks come back null
                    // and are dropped silently.
                    PropClass pe = ImportFixture(dobj);
                    if (pe != null)
                    {
                        // Names are made unique before adding, so two fixtures sharing a name both
                        // survive.
                        pe.Name = newPreview.props.CreateUniqueName(pe.Name);
                        newPreview.props.Add(pe);

                        PropGroup propGroup;
                        if (propGroupDictionary.TryGetValue(assigned, out propGroup))
                            propGroup.AddProp(pe);
                    }
                }
            }

            // Finally, we want to add any populated prop groups to the new preview
            foreach (PropGroup pg in propGroupDictionary.Values)
            {
                // Groups whose fixtures were all dropped stay empty and are left out of the
                // preview.
                if (pg.PropCount > 0)
                {
                    pg.Name = newPreview.propGroups.CreateUniqueName(pg.Name);
                    newPreview.propGroups.Add(pg);
                }
            }

            // The preview is only registered once everything converted; any parse error earlier
            // throws and adds nothing.
            newPreview.UpdatePropGroupBoundaries();
            SharedObjects.previews.Add(newPreview);
            // An empty string signals success; any other return is an error message.
            return string.Empty;
        }


        /// <summary>
        /// Returns the default when the attribute is missing, but an empty attribute value is
        /// returned as is and may fail later conversion.
        /// </summary>
        private string GetAttr(XElement elem, string attrName, string defaultValue)
        {
            string value = defaultValue;

            XAttribute battr = elem.Attribute(attrName);
            if (battr != null)
                value = battr.Value;

            return value;
        }


        /// <summary>
        /// Maps editor coordinates to the -1..1 range with Y flipped, e.g. X 0 gives -1, X at full
        /// width gives 1, Y 0 gives 1.
        /// </summary>
        private void GetPointData(XElement point, out int ptType, out int visX, out int visY, out float peX, out float peY)
        {
            ptType = Convert.ToInt32(point.Attribute("Type").Value);
            visX = Convert.ToInt32(point.Attribute("X").Value);
            visY = Convert.ToInt32(point.Attribute("Y").Value);

            peX = (visX / importWidth) * 2.0f - 1.0f;
            peY = 1.0f - (visY / importHeight) * 2.0f;
        }

        /// <summary>
        /// Create a PixelEditor Prop from a rallerex visual fixture.
        /// </summary>
        /// <param name="fixture">Fixture To Convert</param>
        /// <returns></returns>
        private PropClass ImportFixture(XElement fixture)
        {
            int fixType = Convert.ToInt32(GetAttr(fixture, "Fixture_Type", "0"));

            // Fixture_Type 1 to 5 are handled; anything else, including a missing type, yields
            // null.
            switch (fixType)
            {
                case 1: return ConvertString(fixture);      //Predefined String

                case 2: return ConvertBulbOrFlood(fixture, true);    //SingleBulb

                case 3: return ConvertBulbOrFlood(fixture, false);     //Predefined Bulb

                case 4: return ConvertCCR(fixture);

                case 5: return ConvertDMX(fixture);

                default: break;
            }

            return null;
        }

        /// <summary>
        /// Builds an RGB pixel prop addressed by DMX universe and channel range.
        /// </summary>
        private PropClass ConvertDMX(XElement fixture)
        {
            int bulbSize = Convert.ToInt32(GetAttr(fixture, "BulbSize", "0"));
            XElement[] points = fixture.Descendants("DrawPoint").ToArray();
            XElement dmxInfo = fixture.Element("DMX");

            // A fixture without points, with a non-positive bulb size or without DMX data is not
            // imported.
            if (points.Length == 0 || bulbSize <= 0 || dmxInfo == null)
                return null;

            PropClass peProp = StartProp(fixture);
            if (peProp == null) return null;

            peProp.SequenceMethod = PropSequenceMethod.PixelEditor;
            peProp.StringType = PropStringType.RGB;
            peProp.BulbShape = PropBulbShapes.Circle;
            // Bulb size is capped at 100 for both preview and effect.
            peProp.PreviewBulbSize = peProp.EffectBulbSize = Math.Min(PropClass.MaxBulbSize, bulbSize);


            LoadBulbs(peProp, points);

            //Chasm uses a totally different numbering starting system than RALLEREX visualizer.  We have to correct for that here.
            string universe = GetAttr(dmxInfo, "Universe", "1");
            int pixel = Convert.ToInt32(GetAttr(dmxInfo, "Physical_Pixel_Number", "1"));
            int chanStart = Pixel2Channel(pixel);
            // Three channels per point, e.g. pixel 2 with 10 points gives channels 4 to 33.
            int chanEnd = chanStart + (peProp.LinePointCount * 3) - 1;

            peProp.IndividualChannels = true;
            peProp.SeparateIds = false;
            peProp.MaxChannels = 512;
            peProp.DeviceType = RALLEREXDeviceType.DMX;

            peProp.ChannelGrid = string.Format("Regular,{0},{1},{2},", universe, chanStart, chanEnd);
            // Init runs last, after points and channel grid are both set.
            peProp.Init();

            return peProp;
        }

        /// <summary>
        /// Same as the DMX case but addressed by RALLEREX network, unit and channel range.
        /// </summary>
        private PropClass ConvertCCR(XElement fixture)
        {
            int bulbSize = Convert.ToInt32(GetAttr(fixture, "BulbSize", "0"));
            XElement[] points = fixture.Descendants("DrawPoint").ToArray();
            XElement ccrInfo = fixture.Element("CCR");

            if (points.Length == 0 || bulbSize <= 0 || ccrInfo == null)
                return null;

            PropClass peProp = StartProp(fixture);
            if (peProp == null) return null;

            peProp.SequenceMethod = PropSequenceMethod.PixelEditor;
            peProp.StringType = PropStringType.RGB;
            peProp.BulbShape = PropBulbShapes.Circle;
            peProp.PreviewBulbSize = peProp.EffectBulbSize = Math.Min(PropClass.MaxBulbSize, bulbSize);


            LoadBulbs(peProp, points);

            //Chasm uses a totally different numbering starting system than RALLEREX visualizer.  We have to correct for that here.

            int network = Convert.ToInt32(GetAttr(ccrInfo, "Network", "0"));
            int unit = Convert.ToInt32(GetAttr(ccrInfo, "Base_Unit", "1"));
            int pixel = Convert.ToInt32(GetAttr(ccrInfo, "Physical_Pixel_Number", "1"));

            int chanStart = Pixel2Channel(pixel);
            int chanEnd = chanStart + (peProp.LinePointCount * 3) - 1;

            peProp.IndividualChannels = true;
            peProp.SeparateIds = false;
            peProp.MaxChannels = 512;
            peProp.DeviceType = RALLEREXDeviceType.RALLEREX;
            // Unit is written as two hex digits, e.g. unit 10 becomes 0A.
            peProp.ChannelGrid = string.Format("{0},{1:X2},{2},{3},", Network2RallerexName(network), unit, chanStart, chanEnd);
            peProp.Init();

            return peProp;
        }

        private PropClass ConvertBulbOrFlood(XElement fixture, bool useOpacity)
        {
            //This handles the import of bulbs and flood lights as they are pretty much identical in structure.

            int bulbSize = Convert.ToInt32(GetAttr(fixture, "BulbSize", "0"));
            // Channel_Type 1 means single-color traditional; any other positive value is treated
            // as DumbRGB.
            int channelType = Convert.ToInt32(GetAttr(fixture, "Channel_Type", "0"));
            XElement[] points = fixture.Descendants("DrawPoint").ToArray();

            if (points.Length == 0 || channelType <= 0 || bulbSize <= 0)
                return null;


            //Checks to see that there are the correct number and type of points. Bulbs and floods only use Circle draw points.
            int cCount = points.Where(pt => pt.Attribute("Type").Value == "16").Count();

            // Bulbs and floods need at least one point of type 16, but all points are still loaded
            // below.
            if (cCount == 0)
                return null;

            //SingleBulb & Flood

            PropClass peProp = StartProp(fixture);

            if (peProp == null) return null;

            peProp.SequenceMethod = PropSequenceMethod.Traditional;
            peProp.StringType = channelType == 1 ? PropStringType.Traditional : PropStringType.DumbRGB;

            if (useOpacity)
            {
                /*** We import a Single User Flood as a full on "bulb", but then set it's opacity accordingly.  So a 4% bulb will be quite hard to see and a 35% bulb will be quite visible, etc...
						The shape of the bulb is set to 'bulb' and the opacity is calculated from the percentage value.
				*/
                int floodOpacity = Convert.ToInt32(GetAttr(fixture, "Max_Opacity", "100"));

                // Percent to 0-255, e.g. 35 gives 89; values above 100 wrap when cast to byte.
                peProp.Opacity = (byte)(255 * floodOpacity / 100);
                peProp.BulbShape = PropBulbShapes.OldBulb;
                // Floods draw at double the file bulb size, still capped at 100.
                peProp.PreviewBulbSize = peProp.EffectBulbSize = Math.Min(PropClass.MaxBulbSize, bulbSize * 2);
            }
            else
            {
                int bulbShape = Convert.ToInt32(GetAttr(fixture, "BulbShape", "0"));
                // File shapes 0 and 1 both become Circle; from 2 on the shape maps to enum value
                // minus 2.
                peProp.BulbShape = bulbShape < 2 ? PropBulbShapes.Circle : (PropBulbShapes)(bulbShape - 2);

                peProp.PreviewBulbSize = peProp.EffectBulbSize = Math.Min(PropClass.MaxBulbSize, bulbSize);
            }

            LoadBulbs(peProp, points);
            // Points are loaded before channels so the prop already has its bulbs when the channel
            // grid is set.
            ConvertChannels(peProp, fixture);

            peProp.Init();

            return peProp;
        }

        private PropClass ConvertString(XElement fixture)
        {
            // Previous point in editor units, used to measure each segment's length.
            int lx = 0, ly = 0;
            // Previous point in preview units; unconnected lines start each segment here.
            float lastXpe = 0f, lastYpe = 0f;
            double lineLength = 0;

            int bulbSize = Convert.ToInt32(GetAttr(fixture, "BulbSize", "0"));
            int bulbShape = Convert.ToInt32(GetAttr(fixture, "BulbShape", "0"));
            int bulbSpacing = Convert.ToInt32(GetAttr(fixture, "BulbSpacing", "0"));
            int channelType = Convert.ToInt32(GetAttr(fixture, "Channel_Type", "0"));
            XElement[] points = fixture.Descendants("DrawPoint").ToArray();

            // A string needs points, a positive channel type and a positive bulb size.
            if (points.Length == 0 || channelType <= 0 || bulbSize <= 0)
                return null;

            //Checks to see that there are the correct number and type of points.
            int hotPts = points.Where(pt => pt.Attribute("Type").Value == "6").Count();
            int colPts = points.Where(pt => pt.Attribute("Type").Value == "2").Count();

            // At least one type 6 and one type 2 point are required; with exactly one type 6 the
            // points form one connected line.
            if (hotPts == 0 || colPts == 0)
                return null;

            PropClass peProp = StartProp(fixture);

            if (peProp == null) return null;

            peProp.SequenceMethod = PropSequenceMethod.Traditional;
            peProp.StringType = channelType == 1 ? PropStringType.Traditional : PropStringType.DumbRGB;
            peProp.BulbShape = bulbShape < 2 ? PropBulbShapes.Circle : (PropBulbShapes)(bulbShape - 2);

            // Strings draw at double the bulb size, capped at 100.
            peProp.PreviewBulbSize = peProp.EffectBulbSize = Math.Min(PropClass.MaxBulbSize, bulbSize * 2);

            if (hotPts == 1)
            {
                //Single connected line string.	We assume the points are in the correct order.

                peProp.Shape = "Lines-Connected";

                foreach (XElement point in points)
                {
                    //Convert and store all of the points.

                    int type;
                    int x;
                    int y;
                    float xpe;
                    float ype;

                    GetPointData(point, out type, out x, out y, out xpe, out ype);

                    peProp.AddLinePoint(xpe, ype);

                    // Only segments ending in a type 2 point add to the length; other points just
                    // move the start.
                    if (type == 2)
                    {
                        // Differences are held as long so squaring large coordinates does not
                        // overflow an int.
                        long dx = x - lx;
                        long dy = y - ly;
                        lineLength += Math.Sqrt(dx * dx + dy * dy);
                    }

                    lx = x; ly = y;
                }

                // A connected line of N points has N - 1 segments.
                peProp.Parm1 = peProp.LinePointCount - 1;
            }
            else
            {
                peProp.Shape = "Lines-Unconnected";

                /* RALLEREX visualizer saves these only as individual lines, so each line starts at the previous point.*/

                foreach (XElement point in points)
                {
                    //Convert and store all of the points.

                    int type;
                    int x;
                    int y;

                    float xpe;
                    float ype;

                    GetPointData(point, out type, out x, out y, out xpe, out ype);

                    // Each type 2 point closes a segment from the previous point, so two points
                    // are added per segment.
                    if (type == 2) //Only add the 'hot' points
                    {
                        peProp.AddLinePoint(lastXpe, lastYpe);
                        peProp.AddLinePoint(xpe, ype);

                        long dx = x - lx;
                        long dy = y - ly;
                        lineLength += Math.Sqrt(dx * dx + dy * dy);
                    }

                    lx = x; ly = y; lastXpe = xpe; lastYpe = ype;
                }

                // Two points per segment, so half the point count gives the segment count.
                peProp.Parm1 = peProp.LinePointCount / 2;
            }

            // Bulb count from total length, size and spacing; the divisor is never zero because
            // bulb size is positive here.
            int nodesPerLine = (int)((lineLength / 15.00317624 + bulbSpacing) / (bulbSize * 1.927105298 + bulbSpacing));	//This is about what RALLEREX uses and it seems to work well.

            peProp.Parm2 = nodesPerLine;

            ConvertChannels(peProp, fixture);
            peProp.Init();

            return peProp;
        }

        /// <summary>
        /// Returns a prop shell based with the same prop name, shape scale and location info.
        /// </summary>
        /// <param name="fixture"></param>
        /// <returns></returns>
        private PropClass StartProp(XElement fixture)
        {
            string propName = GetAttr(fixture, "Name", string.Empty);
            // A fixture without a name is not imported, which is why every converter checks for
            // null.
            if (string.IsNullOrEmpty(propName)) return null;

            return new PropClass
            {
                Name = propName,
                Comment = GetAttr(fixture, "Comment", string.Empty),
                ShapeType = PropShapeType.Predefined,
                StartLocation = "n/a"
            }; //Start out with an empty Prop.
        }

        /// <summary>
        /// Convert our 1 base to theirs
        /// </summary>
        /// <param name="pixel"></param>
        /// <returns></returns>
        private int Pixel2Channel(int pixel)
        {
            // One-based pixel to its first one-based RGB channel, e.g. pixel 1 gives 1, pixel 3
            // gives 7.
            return ((pixel - 1) * 3) + 1;
        }



        /// <summary>
        /// Loads a set of points into the Pixel Editor prop.
        /// </summary>
        /// <param name="peProp"></param>
        /// <param name="points"></param>
        private void LoadBulbs(PropClass peProp, XElement[] points)
        {
            // Sets the shape and replaces Parm1 and Parm2; strings overwrite Shape and Parm values
            // after using this.
            peProp.Shape = "Bulbs";

            foreach (XElement point in points)
            {
                //Get the axis bounded point.

                int type;
                int x;
                int y;

                float xpe;
                float ype;

                GetPointData(point, out type, out x, out y, out xpe, out ype);

                peProp.AddLinePoint(xpe, ype);
            }

            // Bulbs shape: one node per point, one per line.
            peProp.Parm1 = peProp.LinePointCount;
            peProp.Parm2 = 1;
        }

        /// <summary>
        /// Builds the channel grid and color list from the fixture's Channel elements, one entry
        /// each.
        /// </summary>
        private void ConvertChannels(PropClass peProp, XElement fixture)
        {
            //Parse the massive railway they call an 'object definition' into something we can use as virtual channels.

            var channelNodes = fixture.Descendants("Channel");
            List<string> grid = new List<string>();
            List<string> strings = new List<string>();

            peProp.IndividualChannels = true;
            peProp.SeparateIds = false;
            peProp.MaxChannels = 512;
            peProp.DeviceType = RALLEREXDeviceType.None;

            foreach (var listItem in channelNodes)
            {
                //Assume a linear relationship between the first string defined in 'Node Channels' and the rest of the defined strings.  RALLEREX software evenly divides the virutal string across
                // all the physical strings when you scale the bulbs.  So, if you had 2 physical strings with 100 channels each, the virtual string would show 100 points, with the first 50 on one
                // physical unit and the second 50 on the other physical unit.

                if ((peProp.StringType == PropStringType.DumbRGB) && grid.Count > 0)
                    continue;//We only need the info for the first RALLEREX string in the case of a unipix string

                int deviceType = Convert.ToInt32(GetAttr(listItem, "DeviceType", "0"));
                // Channels with device type 0 add neither a grid entry nor a color.
                if (deviceType == 0)
                    continue;

                int network;

                int controller, channel;

                network = Convert.ToInt32(GetAttr(listItem, "Network", "0"));
                controller = Convert.ToInt32(GetAttr(listItem, "Controller", "1"));
                channel = Convert.ToInt32(GetAttr(listItem, "Channel", "1"));

                Color color = ColorUtils.FromRallerexColor(Convert.ToInt32(GetAttr(listItem, "Color", "16777215")));
                int subType = Convert.ToInt32(GetAttr(listItem, "Sub_Type", "0"));
                int subParm = Convert.ToInt32(GetAttr(listItem, "Sub_Parm", "0"));

                // The first recognised channel fixes the device type for the whole prop; later
                // channels use its format.
                if (peProp.DeviceType == RALLEREXDeviceType.None)
                {
                    switch (deviceType)
                    {
                        case (int)BelmeVan.enumDeviceType.DEVICE_TYPE_RALLEREX:
                            peProp.DeviceType = RALLEREXDeviceType.RALLEREX;
                            break;

                        case (int)BelmeVan.enumDeviceType.DEVICE_TYPE_DMX_UNIVERSE:
                            peProp.DeviceType = RALLEREXDeviceType.DMX;
                            break;
                    }
                }

                // When the device type is still None no grid entry is written, but a color is
                // still added.
                switch (peProp.DeviceType)
                {
                    case RALLEREXDeviceType.RALLEREX:
                        grid.Add(String.Format("{0},{1:X2},{2},{3},", Network2RallerexName(network), controller, channel, channel));
                        break;

                    case RALLEREXDeviceType.DMX:
                        grid.Add(String.Format("Regular,{0},{1},{2},", network, channel, channel));
                        break;
                }



                // The first set of tests uses loose ranges for the named colors.
                if (color.R >= 128 && color.G < 40 && color.B < 40)
                    strings.Add("Red");
                else if (color.R < 40 && color.G >= 128 && color.B < 40)
                    strings.Add("Green");
                else if (color.R < 40 && color.G < 40 && color.B >= 128)
                    strings.Add("Blue");
                else if (color.R > 250 && color.G > 250 && color.B > 250)
                    strings.Add("White");
                else if (color.R > 250 && color.G > 250 && color.B < 50)
                    strings.Add("Yellow");
                else if (color.R > 100 && color.R < 160 && color.G < 60 && color.B > 100 && color.B < 160)
                    strings.Add("Purple");
                else if (color.R > 250 && color.G > 130 && color.G < 180 && color.B < 50)
                    strings.Add("Orange");
                else if (!strings.Contains("Custom"))
                {
                    strings.Add("Custom");
                    peProp.CustomBulbColor = color;
                }
                //This next section is a tolerance to cover the final possibility.  Now that we added a way for Visualizer to save a string with > 1 single non-magenta color,
                // it's not a big deal to support custom colors this way.
                else if (color.R > 100 && color.G < 10 && color.B < 10) //Red
                    strings.Add("Red");
                else if (color.R < 10 && color.G > 100 && color.B < 10) //Green
                    strings.Add("Green");
                else if (color.R < 10 && color.G < 10 && color.B > 100) //Blue
                    strings.Add("Blue");
                else if (color.R > 100 && color.G > 100 && color.B < 10)//Yellow
                    strings.Add("Yellow");
                else
                    strings.Add("White");//No more ways to categorize it, just add it.
            }

            // Colors and grid entries are listed in channel order, but a color can have no
            // matching grid entry.
            peProp.TraditionalColors = string.Join(",", strings.ToArray());
            peProp.ChannelGrid = string.Join(";", grid.ToArray());
        }

        private string Network2RallerexName(int network)
        {
            // Network 0 is Regular and 1 upward are Aux A, Aux B and so on, e.g. 2 gives Aux B.
            if (network == 0)
                return "Regular";

            return "Aux " + (char)('A' + network - 1);
        }

    }
}
