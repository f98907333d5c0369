/*
 * Holds six triples of L, A and B values as a parameter set kept in XML. SaveParams writes all
 * eighteen values as attributes A to R of one lab element appended to el, in the order L1, A1, B1,
 * L2 and so on. LoadParams reads them back with the same letter mapping, so the two methods must
 * change together.
 */
using System.Xml;
namespace belmedex
{
	public class LabDataXmlObject:BaseEditingParameterSet
	{
		//it saves in XML file
		public short L1;
		public short A1;
		public short B1;
		public short L2;
		public short A2;
		public short B2;

		public short L3;
		public short A3;
		public short B3;
		public short L4;
		public short A4;
		public short B4;

		public short L5;
		public short A5;
		public short B5;
		public short L6;
		public short A6;
		public short B6;
		public LabDataXmlObject(string ProgVer,string ParamName,string ParamType,string ParamVer):base(ProgVer,ParamName,ParamType,ParamVer)
		{

		}
		public LabDataXmlObject(string xmlString):base(xmlString)
		{

		}
		

		public override void SaveParams(XmlDocument doc, XmlElement el)
		{
			XmlElement xe=doc.CreateElement("lab");
			xe.SetAttribute("A",this.L1.ToString());
			xe.SetAttribute("B",this.A1.ToString());
			xe.SetAttribute("C",this.B1.ToString());

			xe.SetAttribute("D",this.L2.ToString());
			xe.SetAttribute("E",this.A2.ToString());
			xe.SetAttribute("F",this.B2.ToString());

			xe.SetAttribute("G",this.L3.ToString());
			xe.SetAttribute("H",this.A3.ToString());
			xe.SetAttribute("I",this.B3.ToString());

			xe.SetAttribute("J",this.L4.ToString());
			xe.SetAttribute("K",this.A4.ToString());
			xe.SetAttribute("L",this.B4.ToString());

			xe.SetAttribute("M",this.L5.ToString());
			xe.SetAttribute("N",this.A5.ToString());
			xe.SetAttribute("O",this.B5.ToString());

			xe.SetAttribute("P",this.L6.ToString());
			xe.SetAttribute("Q",this.A6.ToString());
			xe.SetAttribute("R",this.B6.ToString());


			el.AppendChild(xe);

		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i=0;i<xmlNodeList.Count;i++)
			{
				// Every child named lab is read, so if there are several the last one wins; other
				// nodes are skipped.
				if (xmlNodeList.Item(i).Name=="lab")
				{
					XmlElement el=(XmlElement)xmlNodeList.Item(i);
					// GetAttribute returns an empty string for a missing attribute, and
					// short.Parse then throws. A lab element lacking any of A–R stops the load
					// part-way, with the earlier fields already set.
					this.L1=short.Parse(el.GetAttribute("A"));
					this.A1=short.Parse(el.GetAttribute("B"));
					this.B1=short.Parse(el.GetAttribute("C"));

					this.L2=short.Parse(el.GetAttribute("D"));
					this.A2=short.Parse(el.GetAttribute("E"));
					this.B2=short.Parse(el.GetAttribute("F"));

					this.L3=short.Parse(el.GetAttribute("G"));
					this.A3=short.Parse(el.GetAttribute("H"));
					this.B3=short.Parse(el.GetAttribute("I"));

					this.L4=short.Parse(el.GetAttribute("J"));
					this.A4=short.Parse(el.GetAttribute("K"));
					this.B4=short.Parse(el.GetAttribute("L"));

					this.L5=short.Parse(el.GetAttribute("M"));
					this.A5=short.Parse(el.GetAttribute("N"));
					this.B5=short.Parse(el.GetAttribute("O"));

					this.L6=short.Parse(el.GetAttribute("P"));
					this.A6=short.Parse(el.GetAttribute("Q"));
					this.B6=short.Parse(el.GetAttribute("R"));

				}
			}
		}
	}
}
