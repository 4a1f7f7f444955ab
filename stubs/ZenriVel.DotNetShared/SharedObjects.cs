// Stand-in for the shared library's saved-object model (ISharedObjectCollection, SharedObjectBase,
// SharedObjectCollection<T>): objects kept by unique id and written to / read from XML.
// An object is an element named after its type with attributes id, Name and every public property
// that has a setter (private ones too), is not [XmlIgnore] and converts to and from a string;
// WriteXmlCollections then writes its children. ReturnNewXmlObject expects a reader (a subtree) on
// or before the element, and hands ReadXmlCollections the reader on the first child node.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace ZenriVel.DotNetShared
{
    public interface ISharedObjectCollection
    {
        string XmlTag { get; }
        void WriteXml(XmlWriter writer);
        void ReadXmlObject(XmlReader reader);
        void ClearCollection();
        void InitCollection();
    }

    public abstract class SharedObjectBase
    {
        protected SharedObjectBase(string newid)
        {
            id = newid ?? Guid.NewGuid().ToString();
        }

        public string id { get; internal set; }
        public string Name { get; set; }

        public virtual void WriteXmlCollections(XmlWriter writer) { }
        public virtual void ReadXmlCollections(XmlReader reader) { }
        public virtual void Init() { }

        // List boxes show the objects, and callers take the shown text as the name.
        public override string ToString() { return Name; }
    }

    public class SharedObjectCollection<T> : ISharedObjectCollection where T : SharedObjectBase, new()
    {
        private readonly List<T> items = new List<T>();

        public string XmlTag { get { return typeof(T).Name; } }
        public int Count { get { return items.Count; } }

        /// <summary>Adds the item, giving it a new id if its id is already taken; returns the id.</summary>
        public string Add(T item)
        {
            if (FindByName(item.Name) != null)
                throw new ArgumentException("The name \"" + item.Name + "\" is already in use.");
            if (FindById(item.id) != null)
                item.id = Guid.NewGuid().ToString();
            items.Add(item);
            return item.id;
        }

        /// <summary>A copy of the items, sorted by name.</summary>
        public List<T> ObjecList() { return items.OrderBy(o => o.Name).ToList(); }
        public IEnumerable<string> NameList() { return ObjecList().Select(o => o.Name); }
        public T FindById(string id) { return items.FirstOrDefault(o => o.id == id); }
        public T FindByName(string name) { return items.FirstOrDefault(o => o.Name == name); }
        public void RemoveName(string name) { items.Remove(FindByName(name)); }
        public void ClearCollection() { items.Clear(); }

        public void InitCollection()
        {
            foreach (T item in items)
                item.Init();
        }

        /// <summary>The name itself if free, else the name followed by the first free number from 2.</summary>
        public string CreateUniqueName(string name)
        {
            string unique = name;
            for (int i = 2; FindByName(unique) != null; i++)
                unique = name + " " + i;
            return unique;
        }

        /// <summary>Adds an initialized copy of the named object under a new id and name.</summary>
        public T CopyName(string sourceName, string newName)
        {
            T source = FindByName(sourceName);
            if (source == null)
                throw new ArgumentException("\"" + sourceName + "\" not found");
            if (FindByName(newName) != null)
                throw new ArgumentException("Unable to add \"" + newName + "\" (names must be unique)");
            var doc = new XmlDocument();
            using (XmlWriter writer = doc.CreateNavigator().AppendChild())
                WriteXmlObject(writer, source);
            T copy;
            using (XmlReader reader = new XmlNodeReader(doc.DocumentElement))
                copy = ReadItem(reader);
            copy.id = Guid.NewGuid().ToString();
            copy.Name = newName;
            copy.Init();
            items.Add(copy);
            return copy;
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (T item in items)
                WriteXmlObject(writer, item);
        }

        public void WriteXmlObject(XmlWriter writer, T item)
        {
            writer.WriteStartElement(item.GetType().Name);
            writer.WriteAttributeString("id", item.id);
            if (item.Name != null)
                writer.WriteAttributeString("Name", item.Name);
            foreach (PropertyInfo p in SavedProperties(item.GetType()))
            {
                object value = p.GetValue(item, null);
                if (value != null)
                    writer.WriteAttributeString(p.Name, TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(value));
            }
            item.WriteXmlCollections(writer);
            writer.WriteEndElement();
        }

        /// <summary>Reads one object from the element the reader stands on, leaving the reader on its end.</summary>
        public void ReadXmlObject(XmlReader reader)
        {
            reader.MoveToContent();
            using (XmlReader sub = reader.ReadSubtree())
                ReturnNewXmlObject(sub);
        }

        /// <summary>Reads one object from a subtree reader and adds it.</summary>
        public T ReturnNewXmlObject(XmlReader reader)
        {
            T item = ReadItem(reader);
            Add(item);
            return item;
        }

        private T ReadItem(XmlReader reader)
        {
            reader.MoveToContent();
            T item = new T();
            item.id = reader.GetAttribute("id") ?? item.id;
            item.Name = reader.GetAttribute("Name");
            foreach (PropertyInfo p in SavedProperties(typeof(T)))
            {
                string s = reader.GetAttribute(p.Name);
                if (s != null)
                    p.GetSetMethod(true).Invoke(item, new[] { TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(s) });
            }
            reader.Read();
            item.ReadXmlCollections(reader);
            return item;
        }

        /// <summary>The saved properties by name, so that a colour list is read after the colour it names.</summary>
        private static IEnumerable<PropertyInfo> SavedProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p =>
                p.DeclaringType != typeof(SharedObjectBase) && p.CanRead && p.GetIndexParameters().Length == 0
                && p.GetSetMethod(true) != null && !p.IsDefined(typeof(XmlIgnoreAttribute), true)
                && TypeDescriptor.GetConverter(p.PropertyType).CanConvertFrom(typeof(string)))
                .OrderBy(p => p.Name, StringComparer.Ordinal);
        }
    }
}
