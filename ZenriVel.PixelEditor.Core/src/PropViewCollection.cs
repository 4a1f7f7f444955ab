/*
 * Keeps named views, each a list of prop id strings, in a dictionary keyed by view name. SetView
 * and DeleteView change the dictionary and then always raise ViewChanged. The query methods return
 * counts, copies of the id lists, or names, and give 0, null or false for an unknown view.
 * WriteXml writes one PropView element per view with ViewMember children, and ReadXml adds views
 * back from those elements without raising the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenriVel.PixelEditor.Effects;
using ZenriVel.DotNetShared;
using System.Xml;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Contains a list of named prop views.
    /// </summary>
    /// <remarks>
    /// Each view holds a list of prop ids.
    /// </remarks>
    public class PropViewCollection
    {
        /// <summary>
        /// XML tag for this class
        /// </summary>
        private const string XmlTag = "PropView";

        /// <summary>
        /// XML tag for the members of a view
        /// </summary>
        private const string XmlSubTag = "ViewMember";

        /// <summary>
        /// dictionary of each view
        /// </summary>
        private readonly Dictionary<string, List<string>> m_views =
            new Dictionary<string, List<string>>();

        /// <summary>
        /// Event that fires when a view is changed.
        /// </summary>
        public event EventHandler ViewChanged;

        /// <summary>
        /// Protected method that fires the ViewChanged event.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected virtual void onViewChanged(EventArgs e)
        {
            // The null check makes raising the event with no subscribers do nothing.
            if (ViewChanged != null)
                ViewChanged(this, e);
        }

        /// <summary>
        /// Adds a view to the collection or replaces its members.
        /// </summary>
        /// <param name="viewName">Name of the view.</param>
        /// <param name="propIdList">Prop ids of the view.</param>
        public void SetView(string viewName, List<string> propIdList)
        {
            List<string> view;

            // An existing view keeps its list object, which is cleared and refilled in place.
            if (m_views.TryGetValue(viewName, out view))
            {
                view.Clear();
                view.AddRange(propIdList);
            }
            else
            {
                // A new view stores the caller's list itself, so later changes the caller makes to
                // that list also change the view.
                m_views.Add(viewName, propIdList);
            }

            // The event is raised both when a view is replaced and when one is added.
            this.onViewChanged(EventArgs.Empty);
        }


        public void DeleteView(string viewName)
        {
            // Removing a name that is not present does nothing, but the event below is still
            // raised.
            m_views.Remove(viewName);

            this.onViewChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Gets the number of props in a view.
        /// </summary>
        /// <param name="viewName">Name of the view.</param>
        /// <returns>The number of props, if found, otherwise 0.</returns>
        public int GetCount(string viewName)
        {
            List<string> view;
            
            if (m_views.TryGetValue(viewName, out view))
            {
                return view.Count;
            }

            // An unknown name gives 0, the same as an empty view.
            return 0;

        }

        public string[] GetViewNames()
        {
            return this.m_views.Keys.ToArray();
        }

        public string[] GetPropIds(string viewName)
        {
            List<string> view;

            if (m_views.TryGetValue(viewName, out view))
            {
                // Returns a copy, so editing the array does not change the view; an unknown name
                // gives null.
                return view.ToArray();
            }

            return null;
        }

        public bool HasName(string viewName)
        {
            return this.m_views.ContainsKey(viewName);
        }
        
        public bool HasPropId(string viewName, string propId)
        {
            List<string> view;

            // Gives false when the view does not exist, without throwing.
            return (this.m_views.TryGetValue(viewName, out view) && view.Contains(propId));
        }

        /// <summary>
        /// Write the collection to an XML object.
        /// </summary>
        /// <param name="writer">the XML writer to write to.</param>
        public void WriteXml(XmlWriter writer)
        {
            // No enclosing element is written, so the caller supplies the parent element.
            foreach (var v in m_views)
            {
                writer.WriteStartElement(XmlTag);

                writer.WriteAttributeString("name", v.Key);

                foreach (string propid in v.Value)
                {
                    writer.WriteStartElement(XmlSubTag);
                    writer.WriteAttributeString("PropId", propid);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }


        public void ReadXml(XmlReader reader)
        {

            // Holds the most recent PropView's list, so that the ViewMember elements after it are
            // added to that view.
            List<string> view = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    switch (reader.Name)
                    {
                        case PropViewCollection.XmlTag:
                            string name = reader.GetAttribute("name");
                            view = new List<string>();

                            // A view without a name is not stored, so the members read after it go
                            // into a list that is then thrown away.
                            if (string.IsNullOrEmpty(name))
                                break;

                            // Loaded views are added to the existing ones; a name that is already
                            // present throws ArgumentException, and ViewChanged is not raised.
                            m_views.Add(name, view);

                            break;

                        case PropViewCollection.XmlSubTag:
                            string propId = reader.GetAttribute("PropId");

                            // Members without a PropId, or that come before any PropView, are
                            // ignored.
                            if (!string.IsNullOrEmpty(propId) && view != null)
                            {
                                view.Add(propId);
                            }
                            break;
                    }
                }
            }
        }
    }
}
