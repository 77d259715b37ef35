// A plain stand-in for SpaceClaim and its API V4 that loads an add-in and shows its commands.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SpaceClaim.Api.V4.Extensibility;

namespace SpaceClaim.Api.V4.Extensibility
{
	public abstract class AddInBase { }
	public interface IExtensibility { bool Connect(); void Disconnect(); }
	public interface IRibbonExtensibility { string GetCustomUI(); }
	public interface ICommandExtensibility { void Initialize(); }
}

namespace SpaceClaim.Api.V4
{
	public class Command
	{
		public static Dictionary<string, Command> All = new Dictionary<string, Command>();
		public string Text, Hint;
		public bool Journal, IsEnabled;
		public Image Image;
		public event EventHandler<EventArgs> Updating, Executing;

		public static Command Create(string name) { return All[name] = new Command(); }

		public void Execute()
		{
			Updating(this, EventArgs.Empty);
			if (IsEnabled)
				Executing(this, EventArgs.Empty);
		}
	}

	public class Window { public static Window ActiveWindow = new Window(); public Document Document = new Document(); }
	public class Document { public Part MainPart = new Part(); }
	public class Part { public List<Body> Bodies = new List<Body>(); }

	public class Point
	{
		public double X, Y, Z;
		public static Point Create(double x, double y, double z) { return new Point { X = x, Y = y, Z = z }; }
	}

	public class CurveSegment
	{
		public Point StartPoint, EndPoint;
		public static CurveSegment Create(Point start, Point end) { return new CurveSegment { StartPoint = start, EndPoint = end }; }
	}

	public class Body
	{
		public List<CurveSegment> Edges;
		public static Body CreatePlanarBody(List<CurveSegment> edges) { return new Body { Edges = edges }; }
	}

	public static class DesignBody
	{
		/// <summary>
		/// This stub ignores the name and only appends the body to the part's list, unlike
		/// SpaceClaim, which creates and returns a named design body.
		/// </summary>
		public static void Create(Part part, string name, Body body) { part.Bodies.Add(body); }
	}

	public static class Host
	{
		[STAThread]
		public static void Main(string[] args)
		{
			IExtensibility addIn = null;
			foreach (Type type in Assembly.LoadFrom(args[0]).GetTypes())
				if (typeof(IExtensibility).IsAssignableFrom(type))
					addIn = (IExtensibility)Activator.CreateInstance(type);
			if (!addIn.Connect())
				return;
			((ICommandExtensibility)addIn).Initialize();
			XmlDocument ui = new XmlDocument();
			ui.LoadXml(((IRibbonExtensibility)addIn).GetCustomUI());
			Form form = new Form { Width = 500 };
			ToolStrip strip = new ToolStrip();
			foreach (XmlElement element in ui.SelectNodes("//*[@command]"))
			{
				Command command = Command.All[element.GetAttribute("command")];
				strip.Items.Add(command.Text, command.Image, delegate
				{
					command.Execute();
					form.Text = Window.ActiveWindow.Document.MainPart.Bodies.Count + " bodies";
				});
			}
			form.Controls.Add(strip);
			form.FormClosed += delegate { addIn.Disconnect(); };
			Application.Run(form);
		}
	}
}
