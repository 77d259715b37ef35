/*
 * Registers four ribbon commands for an STL import add-in and wires each one to a pair of
 * handlers. Initialize creates the commands. Each gets text, a hint and an image from the lazily
 * built resource manager. Each also gets an Updating handler that always enables it and an
 * Executing handler that forwards to the matching static method on Module1. GetCustomUI returns
 * ribbon markup read from an embedded resource, and Connect always reports success.
 */
using System;
using System.Resources;
using SpaceClaim.Api.V4;
using SpaceClaim.Api.V4.Extensibility;
using System.Reflection;
using System.IO;

namespace OBDEDEX.STLImport
{
	public partial class AddIn : AddInBase, IExtensibility, IRibbonExtensibility, ICommandExtensibility

	{
		
		public AddIn()
		{
		}

		public virtual bool Connect()
		{
			return true;
		}

		public virtual void Disconnect()
		{
		}

		/// <summary>
		/// Reads the embedded "Ribbon.xml" manifest resource to its end; if no resource of that
		/// name exists, the stream is null and the StreamReader constructor throws
		/// ArgumentNullException.
		/// </summary>
		public virtual string GetCustomUI()
		{	
			using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Ribbon.xml")))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Each Initialize call creates one command, and all four read images through Resources, so
		/// the first of them builds the resource manager.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeImport();
			InitializeHelp();
			InitializeRegister();
			InitializeAbout();

		}

		/// <summary>
		/// Enables Import on every update with no condition; the other three Updating handlers do
		/// the same for their commands.
		/// </summary>
		public void Import_Updating(object sender, EventArgs e)
		{
			((Command)sender).IsEnabled = true;
		}
		public void Import_Executing(object sender, EventArgs e)
		{
			Module1.Import();
		}

		public void Help_Updating(object sender, EventArgs e)
		{
			((Command)sender).IsEnabled = true;
		}
		public void Help_Executing(object sender, EventArgs e)
		{
			Module1.Help();
		}

		public void Register_Updating(object sender, EventArgs e)
		{
			((Command)sender).IsEnabled = true;
		}
		public void Register_Executing(object sender, EventArgs e)
		{
			Module1.Register();
		}

		public void About_Updating(object sender, EventArgs e)
		{
			((Command)sender).IsEnabled = true;
		}
		public void About_Executing(object sender, EventArgs e)
		{
			Module1.About();
		}

		private void InitializeImport()
		{
			Command command = Command.Create("STLImport.Import");
			command.Text = "Import";
			command.Hint = "Click to import a Stereolithography STL file";
			command.Journal = false;
			// The cast expects the "Import" resource to be an Image; a resource of another type
			// throws InvalidCastException, while a missing one leaves the image null.
			command.Image = (System.Drawing.Image)Resources.GetObject("Import");
			command.Updating += new EventHandler<EventArgs>(Import_Updating);
			command.Executing += new EventHandler<EventArgs>(Import_Executing);
		}

		private void InitializeHelp()
		{
			Command command = Command.Create("STLImport.Help");
			command.Text = "Help";
			command.Hint = "Click to display the STL Import for SpaceClaim help file";
			command.Journal = false;
			command.Image = (System.Drawing.Image)Resources.GetObject("Help");
			command.Updating += new EventHandler<EventArgs>(Help_Updating);
			command.Executing += new EventHandler<EventArgs>(Help_Executing);
		}

		private void InitializeRegister()
		{
			Command command = Command.Create("STLImport.Register");
			command.Text = "Register";
			command.Hint = "Click to register your copy of STL Import for SpaceClaim";
			command.Journal = false;
			command.Image = (System.Drawing.Image)Resources.GetObject("Register");
			command.Updating += new EventHandler<EventArgs>(Register_Updating);
			command.Executing += new EventHandler<EventArgs>(Register_Executing);
		}

		private void InitializeAbout()
		{
			Command command = Command.Create("STLImport.About");
			command.Text = "About";
			command.Hint = "Click to display the STL Import for SpaceClaim about box";
			command.Journal = false;
			command.Image = (System.Drawing.Image)Resources.GetObject("About");
			command.Updating += new EventHandler<EventArgs>(About_Updating);
			command.Executing += new EventHandler<EventArgs>(About_Executing);
		}

		/// <summary>
		/// Static, so one instance built on first use by Resources is shared by every add-in
		/// instance.
		/// </summary>
		private static ResourceManager resourceManager;
		private static ResourceManager Resources
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("STLImport.Resources", Assembly.GetExecutingAssembly());
				}
				return resourceManager;
			}
		}

	}
}
