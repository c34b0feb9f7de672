/*
 * Small helpers of the Tools library: cursors, opening a file, export settings with their wild
 * chars replaced, the base form of the program's windows and the message box with details.
 */
namespace Tools
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Newtonsoft.Json;

	public static class Utils
	{
		public static void WaitCursor()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public static void DefaultCursor()
		{
			Cursor.Current = Cursors.Default;
		}

		/// <summary>Opens a file or an address with the program the system gives it.</summary>
		public static void OpenFile(string x_strPath)
		{
			try
			{
				Process.Start(x_strPath);
			}
			catch (Exception e)
			{
				MessageBox.Show("Can't open '" + x_strPath + "': " + e.Message, "Open file", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>The number in the text, 0 when there is none.</summary>
		public static int StringToInt(string x_strValue)
		{
			return int.TryParse(x_strValue, out int iValue) ? iValue : 0;
		}

		/// <summary>A copy of the export settings whose texts have each key of x_WildChars replaced by its value.</summary>
		public static ExportExcel ChangeExcelParam(ExportExcel x_Export, Dictionary<string, string> x_WildChars)
		{
			var export = JsonConvert.DeserializeObject<ExportExcel>(JsonConvert.SerializeObject(x_Export));
			Func<string, string> replace = s => s == null ? null : x_WildChars.Aggregate(s, (text, w) => text.Replace(w.Key, w.Value ?? ""));
			export.LeftHeaderPDF = replace(export.LeftHeaderPDF);
			export.RightHeaderPDF = replace(export.RightHeaderPDF);
			export.LeftFooterPDF = replace(export.LeftFooterPDF);
			export.RightFooterPDF = replace(export.RightFooterPDF);
			if (export.TitleText != null)
				for (int r = 0; r < export.TitleText.GetLength(0); r++)
					for (int c = 0; c < export.TitleText.GetLength(1); c++)
						export.TitleText[r, c] = replace(export.TitleText[r, c]);
			return export;
		}
	}

	/// <summary>Base of the program's windows.</summary>
	public class FormTemplate : Form
	{
		public FormTemplate()
		{
			StartPosition = FormStartPosition.CenterScreen;
			Font = new Font("Microsoft Sans Serif", 8.25F);
		}
	}
}

namespace Tools.CustomMessage
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>A message box with a list of details under its text.</summary>
	public static class MessageDetails
	{
		/// <summary>Shows the box; x_bModeless shows it without waiting for it to close.</summary>
		public static void Show(string x_strTitle, string x_strText, string[] x_astrDetails, MessageBoxIcon x_Icon, bool x_bModeless)
		{
			var form = new Form { Text = x_strTitle, Size = new Size(420, 320), StartPosition = FormStartPosition.CenterScreen, Name = "MessageDetails" };
			var label = new Label { Text = (x_Icon == MessageBoxIcon.Error ? "Error: " : "") + x_strText, Dock = DockStyle.Top, Height = 60 };
			var details = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Lines = x_astrDetails };
			var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			form.Controls.Add(details);
			form.Controls.Add(label);
			form.Controls.Add(ok);
			form.AcceptButton = ok;
			if (x_bModeless)
				form.Show();
			else
				form.ShowDialog();
		}
	}
}
