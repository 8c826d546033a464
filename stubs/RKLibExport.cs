// Inlocuitor al bibliotecii RKLib.ExportData (exportul unui DataTable intr-un fisier): scrie tabelul
// ca foaie de calcul XML (SpreadsheetML 2003), pe care o deschid Excel si LibreOffice: primul rand
// are numele coloanelor, apoi cate un rand pentru fiecare DataRow, toate celulele text.
using System.Data;
using System.Xml;

namespace RKLib.ExportData
{
	public class Export
	{
		public enum ExportFormat { Excel }

		const string SS = "urn:schemas-microsoft-com:office:spreadsheet";

		// aplicatie: "Win" scrie in fisier (singurul fel folosit)
		public Export(string aplicatie)
		{
		}

		public void ExportDetails(DataTable tabel, ExportFormat format, string fisier)
		{
			using (XmlWriter w = XmlWriter.Create(fisier, new XmlWriterSettings { Indent = true }))
			{
				w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				w.WriteStartElement("", "Workbook", SS);
				w.WriteAttributeString("xmlns", "ss", null, SS);
				w.WriteStartElement("", "Worksheet", SS);
				w.WriteAttributeString("ss", "Name", SS, tabel.TableName == "" ? "Sheet1" : tabel.TableName);
				w.WriteStartElement("", "Table", SS);
				object[] antet = new object[tabel.Columns.Count];
				for (int i = 0; i < antet.Length; i++) antet[i] = tabel.Columns[i].ColumnName;
				Rand(w, antet);
				foreach (DataRow r in tabel.Rows) Rand(w, r.ItemArray);
				w.WriteEndDocument();
			}
		}

		static void Rand(XmlWriter w, object[] celule)
		{
			w.WriteStartElement("", "Row", SS);
			foreach (object c in celule)
			{
				w.WriteStartElement("", "Cell", SS);
				w.WriteStartElement("", "Data", SS);
				w.WriteAttributeString("ss", "Type", SS, "String");
				w.WriteString(c.ToString());
				w.WriteEndElement();
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}
	}
}
