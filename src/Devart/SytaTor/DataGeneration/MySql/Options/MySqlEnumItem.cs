/*
 * Holds one selectable enum entry, a checked flag and a name. The XmlElement orders fix Checked
 * before Name in serialized XML.
 */
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlEnumItem
	{
		private bool isChecked;

		private string name;

		[XmlElement(ElementName="Checked", Order=1)]
		public bool Checked
		{
			get
			{
				return this.isChecked;
			}
			set
			{
				this.isChecked = value;
			}
		}

		[XmlElement(ElementName="Name", Order=2)]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public MySqlEnumItem()
		{
		}
	}
}
