/*
 * Two xUnit tests. One connects and initializes the add-in and checks that the ribbon XML names
 * four commands, each registered with an image. The other imports an ASCII file and then a binary
 * file into the same static main part, so their bodies pile up in that order.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using OBDEDEX.STLImport;
using SpaceClaim.Api.V4;
using Xunit;

public class AddInTests
{
	[Fact]
	public void LoadsWithEveryRibbonCommandAndImage()
	{
		AddIn addIn = new AddIn();
		Assert.True(addIn.Connect());
		addIn.Initialize();
		XmlDocument ui = new XmlDocument();
		ui.LoadXml(addIn.GetCustomUI());
		Assert.Equal(4, ui.SelectNodes("//*[@command]").Count);
		foreach (XmlElement button in ui.SelectNodes("//*[@command]"))
			Assert.NotNull(Command.All[button.GetAttribute("command")].Image);
	}

	[Fact]
	public void ImportsAsciiAndBinaryFacets()
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "solid\nfacet normal 0 0 1\nvertex 0 0 0\nvertex 1.5 0 0\nvertex 0 2 0\nendfacet\n");
		Module1.Import(file);
		// The file is 84 + 50 × 1 bytes with a facet count of 1, so it is read as binary even
		// though it starts with "solid".
		byte[] data = new byte[134];
		Encoding.ASCII.GetBytes("solid").CopyTo(data, 0);
		data[80] = 1;
		// Offset 124 is the third vertex's Y (84 + 12 + 7 × 4), and the third vertex's edge back
		// to the first starts there.
		BitConverter.GetBytes(5f).CopyTo(data, 124);
		File.WriteAllBytes(file, data);
		Module1.Import(file);
		File.Delete(file);
		Assert.Equal(1.5, Window.ActiveWindow.Document.MainPart.Bodies[0].Edges[0].EndPoint.X);
		Assert.Equal(5, Window.ActiveWindow.Document.MainPart.Bodies[1].Edges[2].StartPoint.Y);
	}
}
