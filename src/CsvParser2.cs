using System.Collections.Generic;
using System.Text;

/// <summary>
/// Splits spreadsheet text into rows of fields. Rows end at a line break (LF or CRLF) and fields
/// at a comma; a field in double quotes may hold commas, line breaks and doubled quotes, read as
/// one quote.
/// </summary>
public class CsvParser2 {

	public static string[][] Parse(string text) {
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;

		for (int i = 0; i < text.Length; i++) {
			char c = text[i];
			if (quoted) {
				if (c != '"') {
					field.Append(c);
				} else if (i + 1 < text.Length && text[i + 1] == '"') {
					field.Append('"');
					i++;
				} else {
					quoted = false;
				}
			} else if (c == '"') {
				quoted = true;
			} else if (c == ',') {
				fields.Add(field.ToString());
				field.Clear();
			} else if (c == '\r' || c == '\n') {
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') {
					i++;
				}
				fields.Add(field.ToString());
				field.Clear();
				rows.Add(fields.ToArray());
				fields.Clear();
			} else {
				field.Append(c);
			}
		}

		// A line break at the end of the text makes no empty row.
		if (fields.Count > 0 || field.Length > 0) {
			fields.Add(field.ToString());
			rows.Add(fields.ToArray());
		}
		return rows.ToArray();
	}
}
