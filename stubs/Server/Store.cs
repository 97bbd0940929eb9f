// Stand-in for the document server: its data (data/server.xml, read with XmlSerializer into the
// Client.AS classes where they fit) and the ODF text packages it makes from the documents' paragraphs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Client.AS;

namespace Server
{
    [XmlRoot("Data")]
    public class Store
    {
        [XmlElement("User")] public User[] Users;
        public Sprav<DocTypesItem> DocTypes;
        public Sprav<PartsItem> Parts;
        public Sprav<StatusItem> Status;
        public Sprav<OrgsItem> Orgs;
        public Sprav<OrgsRegItem> OrgsReg;
        public Sprav<PressItem> Press;
        public Sprav<WordsItem> Words;
        public Sprav<RazdelItem> Razdel;
        public Sprav<LangItem> Langs;
        public Sprav<LinkTypeItem> LinkType;
        [XmlElement("Link")] public Link[] Links;
        [XmlElement("Doc")] public Doc[] Docs;

        public static Store Load(string path)
        {
            Store db;
            using (var r = File.OpenRead(path))
                db = (Store)new XmlSerializer(typeof(Store), "http://site.ru/").Deserialize(r);
            foreach (Link l in db.Links)
                if (db.Find(l.From) == null || db.Find(l.To) == null)
                    throw new InvalidDataException("Link " + l.From + "-" + l.To + " names a missing document");
            foreach (Doc d in db.Docs) d.Build();
            return db;
        }

        public Doc Find(int id) { return Docs.FirstOrDefault(d => d.Meta.Id == id); }
    }

    public class User
    {
        [XmlAttribute] public string Login, Password;
        public UserLicence Licence;
    }

    /// <summary>A reference list; Ver is the version sent at login (0 for lists the login has no
    /// version for).</summary>
    public class Sprav<T>
    {
        [XmlAttribute] public int Ver;
        [XmlElement("Item")] public T[] Items;
    }

    /// <summary>From links to To; type 1 (other parts of one document) works both ways.</summary>
    public class Link
    {
        [XmlAttribute] public int From, To, Type;
    }

    /// <summary>One aligned paragraph pair: O is the original, T the Russian translation. Text may hold
    /// links written as [label](href). Head marks a heading, which also becomes a contents entry.</summary>
    public class Para
    {
        [XmlAttribute] public string Mark;
        [XmlAttribute] public bool Head;
        public string O, T;
    }

    public class Doc
    {
        public DocItem Meta;
        [XmlElement("P")] public Para[] Paras;
        [XmlIgnore] public byte[] OContent, Content, Ogl, OOgl;
        [XmlIgnore] public string OText, Text;

        const string Office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0",
            Style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0",
            TextNS = "urn:oasis:names:tc:opendocument:xmlns:text:1.0",
            Table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0",
            Fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0",
            XLink = "http://www.w3.org/1999/xlink";
        static readonly Regex LinkRx = new Regex(@"\[([^\]]+)\]\(([^)\s]+)\)");

        /// <summary>Makes the packages and the plain texts searched by FindDocuments. Every row gets a
        /// bookmark: the paragraph's Mark, or p1, p2... by position.</summary>
        public void Build()
        {
            for (int i = 0; i < Paras.Length; i++)
                if (string.IsNullOrEmpty(Paras[i].Mark)) Paras[i].Mark = "p" + (i + 1);
            OContent = Body(p => p.O);
            Content = Body(p => p.T);
            Ogl = Contents(p => p.O);
            OOgl = Contents(p => p.T);
            OText = string.Join("\n", Paras.Select(p => Plain(p.O)));
            Text = string.Join("\n", Paras.Select(p => Plain(p.T)));
            Meta.OSize = OContent.Length;
            Meta.Size = Content.Length;
        }

        static string Plain(string s) { return LinkRx.Replace(s ?? "", "$1"); }

        byte[] Body(Func<Para, string> side)
        {
            return Package(w =>
            {
                w.WriteStartElement("table", "table", Table);
                w.WriteAttributeString("table", "name", Table, "Doc" + Meta.Id);
                w.WriteStartElement("table", "table-column", Table);
                w.WriteEndElement();
                foreach (Para p in Paras)
                {
                    w.WriteStartElement("table", "table-row", Table);
                    w.WriteStartElement("table", "table-cell", Table);
                    w.WriteAttributeString("office", "value-type", Office, "string");
                    w.WriteStartElement("text", "p", TextNS);
                    w.WriteAttributeString("text", "style-name", TextNS, p.Head ? "Head" : "Body");
                    w.WriteStartElement("text", "bookmark", TextNS);
                    w.WriteAttributeString("text", "name", TextNS, p.Mark);
                    w.WriteEndElement();
                    string s = side(p) ?? "";
                    int at = 0;
                    foreach (Match m in LinkRx.Matches(s))
                    {
                        w.WriteString(s.Substring(at, m.Index - at));
                        A(w, m.Groups[2].Value, m.Groups[1].Value);
                        at = m.Index + m.Length;
                    }
                    w.WriteString(s.Substring(at));
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            });
        }

        /// <summary>One text:p per heading, linking to doc:ID#mark; null when the document has no
        /// headings (the client then says there are no contents).</summary>
        byte[] Contents(Func<Para, string> side)
        {
            if (!Paras.Any(p => p.Head)) return null;
            return Package(w =>
            {
                foreach (Para p in Paras.Where(p => p.Head))
                {
                    w.WriteStartElement("text", "p", TextNS);
                    A(w, "doc:" + Meta.Id + "#" + p.Mark, Plain(side(p)));
                    w.WriteEndElement();
                }
            });
        }

        static void A(XmlWriter w, string href, string label)
        {
            w.WriteStartElement("text", "a", TextNS);
            w.WriteAttributeString("xlink", "type", XLink, "simple");
            w.WriteAttributeString("xlink", "href", XLink, href);
            w.WriteString(label);
            w.WriteEndElement();
        }

        /// <summary>An ODF text package: mimetype first and stored, then the manifest and content.xml
        /// with the given office:text children.</summary>
        static byte[] Package(Action<XmlWriter> text)
        {
            var xml = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(xml, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("office", "document-content", Office);
                foreach (var ns in new[] { new[] { "style", Style }, new[] { "text", TextNS }, new[] { "table", Table }, new[] { "fo", Fo }, new[] { "xlink", XLink } })
                    w.WriteAttributeString("xmlns", ns[0], null, ns[1]);
                w.WriteAttributeString("office", "version", Office, "1.2");
                w.WriteStartElement("office", "automatic-styles", Office);
                foreach (string name in new[] { "Head", "Body" })
                {
                    w.WriteStartElement("style", "style", Style);
                    w.WriteAttributeString("style", "name", Style, name);
                    w.WriteAttributeString("style", "family", Style, "paragraph");
                    w.WriteStartElement("style", "text-properties", Style);
                    w.WriteAttributeString("fo", "font-weight", Fo, name == "Head" ? "bold" : "normal");
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("office", "body", Office);
                w.WriteStartElement("office", "text", Office);
                text(w);
            } // disposing the writer closes the open elements
            const string manifest = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">"
                + "<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.text\"/>"
                + "<manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/></manifest:manifest>";
            return Zip(new[] { "mimetype", "META-INF/manifest.xml", "content.xml" }, new[] {
                Encoding.ASCII.GetBytes("application/vnd.oasis.opendocument.text"), Encoding.UTF8.GetBytes(manifest), xml.ToArray() });
        }

        /// <summary>A zip of stored (uncompressed) entries in the given order. Written by hand because
        /// Mono's ZipArchive deflates even at NoCompression, and ODF wants mimetype stored.</summary>
        static byte[] Zip(string[] names, byte[][] files)
        {
            var ms = new MemoryStream();
            var dir = new MemoryStream();
            var w = new BinaryWriter(ms);
            var d = new BinaryWriter(dir);
            for (int i = 0; i < names.Length; i++)
            {
                byte[] name = Encoding.UTF8.GetBytes(names[i]), data = files[i];
                uint crc = Crc32(data);
                int offset = (int)ms.Position;
                // Version 2.0, no flags, method 0 (stored), DOS date 1980-01-01.
                w.Write(0x04034b50); w.Write((short)20); w.Write((short)0); w.Write((short)0); w.Write(0x00210000);
                w.Write(crc); w.Write(data.Length); w.Write(data.Length); w.Write((short)name.Length); w.Write((short)0);
                w.Write(name); w.Write(data);
                d.Write(0x02014b50); d.Write((short)20); d.Write((short)20); d.Write((short)0); d.Write((short)0); d.Write(0x00210000);
                d.Write(crc); d.Write(data.Length); d.Write(data.Length); d.Write((short)name.Length);
                d.Write((short)0); d.Write((short)0); d.Write((short)0); d.Write((short)0); d.Write(0); d.Write(offset);
                d.Write(name);
            }
            int dirOffset = (int)ms.Position;
            w.Write(dir.ToArray());
            w.Write(0x06054b50); w.Write((short)0); w.Write((short)0); w.Write((short)names.Length); w.Write((short)names.Length);
            w.Write((int)dir.Length); w.Write(dirOffset); w.Write((short)0);
            return ms.ToArray();
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
