// Stand-in for FastReport's Report (the report engine; not served). Load reads a .frx template (XML:
// ReportPage with PaperWidth/PaperHeight in mm, TextObject with Left/Top in pixels, Font "name, Npt" and
// Text holding [table.column] fields). RegisterData keeps the data set. Print renders one page per row of the
// first table a field names, with the fields filled in, to an SVG file in the folder "Printed" (or the one
// named by FASTREPORT_OUTPUT), named after the printer: a file that can be opened to see what would have
// been printed. No printer is driven.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace FastReport
{
    public class Report
    {
        private static int printed;
        private XDocument template;
        private DataSet data;

        public PrintSettings PrintSettings { get; } = new PrintSettings();

        public void Load(Stream stream)
        {
            template = XDocument.Load(stream);
        }

        public void RegisterData(DataSet dataSet)
        {
            data = dataSet;
        }

        public void Print()
        {
            if (template == null)
            {
                throw new InvalidOperationException("No report loaded");
            }
            var fields = new Regex(@"\[(\w+)\.(\w+)\]");
            var texts = template.Descendants("TextObject").ToList();
            string tableName = texts.Select(t => fields.Match((string)t.Attribute("Text") ?? "")).Where(m => m.Success).Select(m => m.Groups[1].Value).FirstOrDefault();
            DataTable table = tableName != null && data != null ? data.Tables[tableName] : null;
            int rows = table != null ? table.Rows.Count : 1;
            string folder = Environment.GetEnvironmentVariable("FASTREPORT_OUTPUT") ?? "Printed";
            Directory.CreateDirectory(folder);
            foreach (XElement page in template.Descendants("ReportPage"))
            {
                double mm = 96 / 25.4;
                double width = Number(page, "PaperWidth", 210) * mm;
                double height = Number(page, "PaperHeight", 297) * mm;
                for (int r = 0; r < rows; r++)
                {
                    var svg = new StringBuilder();
                    svg.AppendFormat("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0:0}\" height=\"{1:0}\">\n", width, height);
                    svg.AppendFormat("<rect width=\"{0:0}\" height=\"{1:0}\" fill=\"white\" stroke=\"black\"/>\n", width, height);
                    foreach (XElement text in page.Descendants("TextObject"))
                    {
                        int row = r;
                        string value = fields.Replace((string)text.Attribute("Text") ?? "", m =>
                            table != null && m.Groups[1].Value == tableName && table.Columns.Contains(m.Groups[2].Value)
                                ? Convert.ToString(table.Rows[row][m.Groups[2].Value]) : "");
                        Match font = Regex.Match((string)text.Attribute("Font") ?? "", @"([\d.]+)pt");
                        double size = font.Success ? double.Parse(font.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) : 10;
                        svg.AppendFormat("<text x=\"{0:0}\" y=\"{1:0}\" font-size=\"{2:0}\" font-family=\"sans-serif\">{3}</text>\n",
                            Number(text, "Left", 0), Number(text, "Top", 0) + size, size * 96 / 72, SecurityElement.Escape(value));
                    }
                    svg.Append("</svg>\n");
                    string name = string.Format("{0}-{1:yyyyMMddHHmmssfff}-{2}.svg", Safe(PrintSettings.Printer ?? "Default"), DateTime.Now, Interlocked.Increment(ref printed));
                    string file = Path.Combine(folder, name);
                    File.WriteAllText(file, svg.ToString(), new UTF8Encoding(false));
                }
            }
        }

        private static double Number(XElement element, string name, double defaultValue)
        {
            string value = (string)element.Attribute(name);
            return value != null ? double.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }

        private static string Safe(string name)
        {
            return string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == ' ' ? '_' : c));
        }
    }
}
