/*
 * Holds a preview's props, prop groups and prop views, saves and loads them as XML, and builds a
 * vertex buffer of bulb shapes to draw them. Prop changes go through onPropsChanged, which marks
 * the buffer stale and stamps the change time. UpdateVboIfNeeded rebuilds and uploads the buffer
 * when the window size differs from the last build or the stale flag is set. Loading the XML
 * collections ends by raising that event. UserInfo and UserWarnings return text reports of bulb
 * and channel totals and of channels mapped to more than one prop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ZenriVel.DotNetShared;
using RiffLib;


namespace ZenriVel.PixelEditor.Core
{
	public class PreviewClass : SharedObjectBase, IComparable<PreviewClass>
	{
		public readonly SharedObjectCollection<PropClass> props = new SharedObjectCollection<PropClass>();
		public readonly SharedObjectCollection<PropGroup> propGroups = new SharedObjectCollection<PropGroup>();
		public readonly PropViewCollection propViews = new PropViewCollection();
		public readonly VBObase vbo = new VBOhires();  // used to display preview effect bulbs

        public PreviewClass() :base(null)
		{
            // Both constructors set the same defaults: brightness 20 and aspect ratio 1.
            Brightness = 20;
			AspectRatio = 1;
		}

		public PreviewClass(string newid) :base(newid)
		{ 
            Brightness = 20;
			AspectRatio = 1;
		}

		public string BackgroundFile { get; set; }
		public int Brightness { get; set; }
		public double AspectRatio { get; set; }


		[XmlIgnore]
		public DateTime LastChangeTime { get; private set; }

		public event EventHandler PropsChanged;

		public virtual void onPropsChanged(EventArgs e)
		{
			// Setting the flag makes the next UpdateVboIfNeeded rebuild even if the window size
			// has not changed.
			VboNeedsUpdating = true;
			LastChangeTime = DateTime.UtcNow;

			// Copying the delegate to a local first means a handler removed between the null check
			// and the call cannot cause a null invocation.
			EventHandler handler = PropsChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		public override void WriteXmlCollections(XmlWriter writer)
		{
			// Props and groups are written as sibling elements, while views are wrapped in a
			// PropViews element; ReadXmlCollections dispatches on these same names.
			props.WriteXml(writer);
			propGroups.WriteXml(writer);

			writer.WriteStartElement("PropViews");
			propViews.WriteXml(writer);
			writer.WriteEndElement();
		}

		public override void ReadXmlCollections(XmlReader reader)
		{
			// Elements with any other name match no case and are skipped by the Read below.
			while (reader.IsStartElement())
			{
				switch (reader.Name)
				{
					case "PropClass":
                        using (XmlReader child = reader.ReadSubtree())  // the using will automatically dispose of the child reader object when processed
						{
							props.ReturnNewXmlObject(child);
						}
				    break;
					case "PropGroup":
						propGroups.ReadXmlObject(reader);
					    break;
					case "PropViews":
                        using (XmlReader child = reader.ReadSubtree()) // the using will automatically dispose of the child reader object when processed
						{
							propViews.ReadXml(child);
						}
				    break;

				}
				// After a subtree reader is disposed, the outer reader sits on that element's end
				// tag, so this Read moves to the next sibling.
				reader.Read();
			}
		    onPropsChanged(EventArgs.Empty);
		}

		/// <summary>
		/// recomputes the boundaries of all prop groups
		/// </summary>
		public void UpdatePropGroupBoundaries()
		{
			foreach (PropGroup pg in propGroups.ObjecList())
			{
				pg.UpdateBoundaries();
			}
		}

		/// <summary>
		/// return list of parent groups, with smallest group first
		/// </summary>
		public List<PropGroup> GetParentGroups(PropClass prop)
		{
			// For a prop in groups of 12, 3 and 40 props, the result is ordered 3, 12, 40.
			return propGroups.ObjecList().Where(grp => grp.Contains(prop)).OrderBy(grp => grp.PropCount).ToList();
		}


		/// <summary>
		/// This creates or updates the VBO bulb definitions for each prop in a preview.
		/// </summary>
		public void UpdateVBO(int WindowWidth, int WindowHeight)
		{
			vbo.StartBulbDefinition();
			foreach (PropClass prop in props.ObjecList())
			{
				foreach (PropNodeClass node in prop.NodeList)
				{
					foreach (ScreenPoint pt in node.ScreenCoords)
					{
						// Bulb size is turned into a fraction of the window, e.g. size 4 in an
						// 800-pixel-wide window gives 0.005. Each screen point keeps the returned
						// index in BulbIdx.
						pt.BulbIdx = vbo.AddBulbShape(pt.ScreenX, pt.ScreenY, ((float)prop.PreviewBulbSize) / WindowWidth, ((float)prop.PreviewBulbSize) / WindowHeight,
							prop.BulbShape);
					}
				}
			}

			vbo.EndBulbDefinition();

			LastVboWidth = WindowWidth;
			LastVboHeight = WindowHeight;
			VboNeedsUpdating = false;
		}

		bool VboNeedsUpdating = true;
		/// <summary>
		/// Starting at -1 means no real window size matches, so the first call always rebuilds.
		/// </summary>
		int LastVboWidth = -1;
		int LastVboHeight = -1;
		public void UpdateVboIfNeeded(int WindowWidth, int WindowHeight)
		{
			if ((WindowWidth != LastVboWidth) || (WindowHeight != LastVboHeight) || VboNeedsUpdating)
			{
				UpdateVBO(WindowWidth, WindowHeight);
				// The vertex data is uploaded only after a rebuild.
				vbo.SendVertexData();
			}
		}

		public string UserInfo()
		{
			int RGBstrings = 0;
			int BWstrings = 0;
			int RGBchannels = 0;
			int BWchannels = 0;
			int TotalChannels = 0;
			int TotalBulbs = 0;

			foreach (PropClass prop in props.ObjecList())
			{
				int thisChannels = prop.TotalChannels();
				TotalBulbs += prop.TotalBulbs();
				TotalChannels += thisChannels;
				// Every string type other than RGB is counted as non-RGB.
				if (prop.StringType == PropStringType.RGB)
				{
					RGBstrings++;
					RGBchannels += thisChannels;
				}
				else
				{
					BWstrings++;
					BWchannels += thisChannels;
				}
			}

			// Integer division: 10 RGB channels give 3 pixels.
			int RGBpixels = RGBchannels/3;

			StringBuilder sb = new StringBuilder();
			sb.AppendLine(Name);
			sb.AppendLine();
			sb.AppendLine("Number of Props: " + props.Count);
			sb.AppendLine("Number of Bulbs: " + TotalBulbs);
			sb.AppendLine("Number of Channels: " + TotalChannels);
			sb.AppendLine("Number of Prop Groups: " + propGroups.Count);
			sb.AppendLine();
			sb.AppendLine("Number of RGB Props: " + RGBstrings);
			sb.AppendLine("Number of RGB Pixels: " + RGBpixels);
			sb.AppendLine("Number of RGB Channels: " + RGBchannels);
			sb.AppendLine();
			sb.AppendLine("Number of Non-RGB Props: " + BWstrings);
			sb.AppendLine("Number of Non-RGB Channels: " + BWchannels);

			return sb.ToString();
		}

		public string UserWarnings()
		{
			Dictionary<string, List<string>> Channel2PropName = new Dictionary<string, List<string>>();

			// map each channel to the props that use it
			foreach (PropClass prop in props.ObjecList())
			{
				// Only props sequenced by the pixel editor are checked for shared channels.
				if (prop.SequenceMethod == PropSequenceMethod.PixelEditor)
				{
					foreach (PropNodeClass node in prop.NodeList)
					{
						for (int i = 0; i < node.ChannelCount; i++)
						{
							// Channels are keyed by their string form, so identical channels fall
							// into one list; a prop that lists the same channel twice adds its
							// name twice.
							string sChan = SequenceClass.Channel2String(node.Channels[i]);
							List<string> PropNames;
							if (!Channel2PropName.TryGetValue(sChan, out PropNames))
							{
								PropNames = new List<string>();
								Channel2PropName.Add(sChan, PropNames);
							}

							PropNames.Add(prop.Name);
						}
					}
				}
			}


			// now print out the channels used by multiple props
			StringBuilder sb = new StringBuilder();
			int warningcount = 0;

			foreach (KeyValuePair<string, List<string>> pair in Channel2PropName)
			{
				if (pair.Value.Count > 1)
				{
					sb.AppendLine(SequenceClass.ChannelString2UserString(pair.Key) + " is shared by " + string.Join(", ", pair.Value.ToArray()));
					warningcount++;
					// The report stops after 100 shared channels.
					if (warningcount >= 100)
					{
						sb.AppendLine("*** stopped after 100 warnings ***");
						break;
					}
				}
			}

			if (warningcount == 0)
			{
				sb.AppendLine("*** no problems found ***");
			}

			return sb.ToString();
		}

		public override void Init()
		{
			// Props are initialised before the groups, which are passed this preview so they can
			// build their prop lists.
			props.InitCollection();

			foreach (var pg in propGroups.ObjecList())
			{
				pg.InitPropList(this);
			}
		}

		public int CompareTo(PreviewClass other)
		{
			// Orders previews by a culture-sensitive comparison of their names.
			return Name.CompareTo(other.Name);
		}
	}
}
