/*
 * Reads an STL mesh file, either binary or ASCII, into a flat list of vertex coordinates, groups
 * them into points, and then groups every three points into a triangle. Each triangle becomes a
 * separate planar body named "Facet" in the active window's main part. The other methods show an
 * embedded help text, send an entered key to the licence server, or show the assembly version.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using OBDEDEX.Licensing;
using SpaceClaim.Api.V4;

namespace OBDEDEX.STLImport
{
	public static class Module1
	{
		public static void Import()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "STL files|*.stl";
			if (dialog.ShowDialog() == DialogResult.OK)
				Import(dialog.FileName);
		}

		public static void Import(string fileName)
		{
			byte[] data = File.ReadAllBytes(fileName);
			List<double> values = new List<double>();
			// Binary is chosen only when the size matches the facet count stored at byte 80: one
			// facet gives 84 + 50 = 134 bytes. Each 50-byte record skips its 12-byte normal, reads
			// nine floats, and ignores its last two bytes.
			if (data.Length >= 84 && data.Length == 84 + 50L * BitConverter.ToUInt32(data, 80))
				for (int offset = 84; offset < data.Length; offset += 50)
					for (int i = offset + 12; i < offset + 48; i += 4)
						values.Add(BitConverter.ToSingle(data, i));
			else
			{
				// A null separator splits on any whitespace, and each "vertex" token is followed
				// by three coordinates parsed with invariant culture.
				string[] words = File.ReadAllText(fileName).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i + 3 < words.Length; i++)
					if (words[i] == "vertex")
						for (int j = i + 1; j < i + 4; j++)
							values.Add(double.Parse(words[j], CultureInfo.InvariantCulture));
			}
			List<Point> points = new List<Point>();
			// Coordinates left over after the last full triple are dropped, as are points left
			// over after the last full triangle.
			for (int i = 0; i + 2 < values.Count; i += 3)
				points.Add(Point.Create(values[i], values[i + 1], values[i + 2]));
			for (int i = 0; i + 2 < points.Count; i += 3)
			{
				List<CurveSegment> edges = new List<CurveSegment>();
				for (int j = 0; j < 3; j++)
					edges.Add(CurveSegment.Create(points[i + j], points[i + (j + 1) % 3]));
				DesignBody.Create(Window.ActiveWindow.Document.MainPart, "Facet", Body.CreatePlanarBody(edges));
			}
		}

		public static void Help()
		{
			using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Help.txt")))
				MessageBox.Show(reader.ReadToEnd(), "Help");
		}

		public static void Register()
		{
			string key = Interaction.InputBox("Registration key:", "Register");
			if (key.Length > 0)
				MessageBox.Show(LicenceServer.Register(key) ? "Key accepted." : "Key refused.", "Register");
		}

		public static void About()
		{
			MessageBox.Show("STL Import for SpaceClaim\nVersion " + Assembly.GetExecutingAssembly().GetName().Version, "About");
		}
	}
}
