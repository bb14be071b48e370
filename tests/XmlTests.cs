/*
 * Unit tests for an XML serializer and a path-based node navigator. The serializer tests
 * round-trip one object through a string, a file, a DataSet and an XmlDocument, and check which
 * calls return defaults and which throw on bad input. The navigator tests use a built document and
 * a path syntax of name, [index], @attribute and =value. In that syntax names match
 * case-insensitively and values case-sensitively. GetXPath output must resolve back to the same
 * node.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using SELDAZO.XML;
using Xunit;

namespace Tests
{
    public class Sample
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    public class SerializerTests
    {
        /// <summary>
        /// The ampersand and angle brackets check that markup characters are escaped on write and
        /// restored on read.
        /// </summary>
        private static readonly Sample sample = new Sample { Name = "Core & <Lib>", Count = 3 };

        [Fact]
        public void RoundTripsThroughStringFileDataSetAndDocument()
        {
            Assert.Equal("Core & <Lib>", Serializer.Deserialize<Sample>(Serializer.Serialize(sample)).Name);

            // GetTempFileName creates an empty file, so SerializeToFile writes over an existing
            // file here.
            var file = Path.GetTempFileName();
            Serializer.SerializeToFile(file, sample);
            Assert.Equal(3, Serializer.DeserializeFromFile<Sample>(file).Count);
            Assert.Equal(3, ((Sample)Serializer.DeserializeFromFile(file, typeof(Sample))).Count);

            // The table is named after the type, and its first row holds the property values as
            // columns.
            var row = Serializer.SerializeToDataSet(sample).Tables["Sample"].Rows[0];
            Assert.Equal("Core & <Lib>", row["Name"]);

            var doc = Serializer.ConvertToDoc(sample);
            Assert.Equal("Sample", doc.DocumentElement.Name);
            Assert.Equal("3", doc.DocumentElement["Count"].InnerText);
        }

        [Fact]
        public void ErrorPathsThrowWrappedOrGiveDefaults()
        {
            Assert.Equal(string.Empty, Serializer.Serialize(null));
            Assert.Empty(Serializer.SerializeToDataSet(null).Tables);
            // The generic overload turns a parse failure into null, while the Type overload on the
            // next line throws.
            Assert.Null(Serializer.Deserialize<Sample>("<broken"));
            Assert.Throws<InvalidOperationException>(() => Serializer.Deserialize("<broken", typeof(Sample)));

            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Assert.Null(Serializer.DeserializeFromFile<Sample>(missing));
            // The Type overload wraps the file error in a plain Exception, keeping
            // FileNotFoundException as the inner exception.
            var readError = Assert.Throws<Exception>(() => Serializer.DeserializeFromFile(missing, typeof(Sample)));
            Assert.Equal("Unknown error reading XML-File", readError.Message);
            Assert.IsType<FileNotFoundException>(readError.InnerException);

            Assert.Equal("Cannot Serialize: Passed Object is Null!", Assert.Throws<Exception>(() => Serializer.SerializeToFile(missing, null)).Message);
            // The cast makes the call bind to the object-typed overload.
            Assert.Throws<XmlException>(() => Serializer.ConvertToDoc((object)null));
        }
    }

    public class XPathTests
    {
        /// <summary>
        /// Builds project with one name and twelve items, i0/t0 through i11/t11, so indexes 10 and
        /// 11 exercise two-digit parsing.
        /// </summary>
        private static XPathNavigator Navigator(out XmlDocument doc)
        {
            var xml = new StringBuilder("<?xml version=\"1.0\"?><project><name>p</name>");
            for (int i = 0; i < 12; i++)
            {
                xml.Append("<item id=\"i" + i + "\">t" + i + "</item>");
            }
            doc = new XmlDocument();
            doc.LoadXml(xml.Append("</project>").ToString());
            return new XPathNavigator(doc);
        }

        [Fact]
        public void SelectsGetsAndSetsByNameIndexAttributeAndValue()
        {
            var navigator = Navigator(out _);

            // Names match regardless of case.
            Assert.Equal(12, navigator.SelectNodes("Project/ITEM").Length);
            Assert.Equal("p", navigator.GetNodeInnerText("project/name"));
            // Indexes are zero-based: item[1] is the second item, t1.
            Assert.Equal("t1", navigator.GetNodeInnerText("project/item[1]"));
            Assert.Equal("t11", navigator.GetNodeInnerText("project/item[11]"));
            Assert.Equal("t4", navigator.GetNodeInnerText("project/item@ID=i4"));
            Assert.Equal("i5", navigator.SelectSingleNode("project/item=t5").Attributes["id"].Value);
            // Attribute names ignore case (ID matched above), but values do not, so I5 finds
            // nothing.
            Assert.Null(navigator.SelectSingleNode("project/item@id=I5"));
            // Index and attribute must both hold; item[2] has id i2, so this is null.
            Assert.Null(navigator.SelectSingleNode("project/item[2]@id=i3"));
            Assert.Equal("<item id=\"i2\">t2</item>", navigator.GetNodeOuterXml("project/item[2]"));

            Assert.True(navigator.SetNodeInnerText("project/item@id=i3", "changed"));
            Assert.Equal("changed", navigator.GetNodeInnerText("project/item[3]"));
            Assert.True(navigator.SetNodeInnerXml("project/name", "<first>a</first>"));
            Assert.Equal("a", navigator.GetNodeInnerText("project/name/first"));

            // A missing path gives false on set and null on get instead of throwing.
            Assert.False(navigator.SetNodeInnerText("project/none", "x"));
            Assert.Null(navigator.GetNodeInnerText("project/none"));
        }

        [Fact]
        public void GetXPathFindsTheSameNodeAgainAtAnyIndex()
        {
            var navigator = Navigator(out var doc);
            var items = doc.DocumentElement.SelectNodes("item");

            // Items 9 to 11 cross from one-digit to two-digit indexes, where string handling of
            // the index could go wrong.
            foreach (var node in new[] { items[0], items[9], items[10], items[11], doc.DocumentElement["name"] })
            {
                Assert.Same(node, navigator.SelectSingleNode(navigator.GetXPath(node)));
            }
            Assert.Equal("project/item[10]", navigator.GetXPath(items[10]));
            // The single name element gets no index, unlike the repeated items.
            Assert.Equal("project/name", navigator.GetXPath(doc.DocumentElement["name"]));
            Assert.Equal("project/item", navigator.GetXPathWithoutIndex(items[10]));
            Assert.Equal("i10", XPathNavigator.GetAttriute(items[10], "item@ID").Value);
            // AddAttribute appends @id and AddValue appends =i7, giving a path SelectSingleNode
            // accepts.
            Assert.Equal("project/item@id=i7", navigator.AddValue(navigator.AddAttribute("project/item", "id"), "i7"));
        }

        [Fact]
        public void ParserSplitsNameIndexAttributeAndValue()
        {
            Assert.Equal("item", XPathParser.GetCleanNodeName("item[12]@id=5"));
            Assert.Equal(12, XPathParser.GetXPathListIdx("item[12]@id=5"));
            // -1 means the part carries no [index].
            Assert.Equal(-1, XPathParser.GetXPathListIdx("item@id=5"));
            Assert.Equal("id", XPathParser.GetXPathAttName("item@id=5"));
            // Only the first equals sign splits, so later ones stay in the value.
            Assert.Equal("a=b", XPathParser.GetXPathValue("item=a=b"));
            Assert.Equal(new[] { "a", "b", "c" }, XPathParser.GetXPathParts("a/b/c"));
        }
    }
}
