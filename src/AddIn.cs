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
			// Returning true lets the add-in finish loading.
			return true;
		}

		public virtual void Disconnect()
		{
		}

		public virtual string GetCustomUI()
		{	
			// The resource name must match the embedded manifest name exactly. If it is absent,
			// GetManifestResourceStream returns null and the StreamReader constructor throws
			// ArgumentNullException.
			using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Ribbon.xml")))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Each call creates one command and attaches its Updating and Executing handlers, so
		/// Initialize should run only once.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeImport();
			InitializeHelp();
			InitializeRegister();
			InitializeAbout();

		}

		/// <summary>
		/// The button is always enabled, whatever the document state.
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
			Command t0 = Command.Create("STLImport.Import");
			t0.Text = "Import";
			t0.Hint = "Click to import a Stereolithography STL file";
			// Keeps this command out of journal recording.
			t0.Journal = false;
			// GetObject yields null when the key is absent, leaving the button without an icon. A
			// resource that is not an Image makes this cast throw InvalidCastException.
			t0.Image = (System.Drawing.Image)Resources.GetObject("Import");
			t0.Updating += new EventHandler<EventArgs>(Import_Updating);
			t0.Executing += new EventHandler<EventArgs>(Import_Executing);
		}

		private void InitializeHelp()
		{
			Command t0 = Command.Create("STLImport.Help");
			t0.Text = "Help";
			t0.Hint = "Click to display the STL Import for SpaceClaim help file";
			t0.Journal = false;
			t0.Image = (System.Drawing.Image)Resources.GetObject("Help");
			t0.Updating += new EventHandler<EventArgs>(Help_Updating);
			t0.Executing += new EventHandler<EventArgs>(Help_Executing);
		}

		private void InitializeRegister()
		{
			Command t0 = Command.Create("STLImport.Register");
			t0.Text = "Register";
			t0.Hint = "Click to register your copy of STL Import for SpaceClaim";
			t0.Journal = false;
			t0.Image = (System.Drawing.Image)Resources.GetObject("Register");
			t0.Updating += new EventHandler<EventArgs>(Register_Updating);
			t0.Executing += new EventHandler<EventArgs>(Register_Executing);
		}

		private void InitializeAbout()
		{
			Command t0 = Command.Create("STLImport.About");
			t0.Text = "About";
			t0.Hint = "Click to display the STL Import for SpaceClaim about box";
			t0.Journal = false;
			t0.Image = (System.Drawing.Image)Resources.GetObject("About");
			t0.Updating += new EventHandler<EventArgs>(About_Updating);
			t0.Executing += new EventHandler<EventArgs>(About_Executing);
		}

		private static ResourceManager resourceManager;
		private static ResourceManager Resources
		{
			get
			{
				if (resourceManager == null)
				{
					// Created on first use and then reused for every lookup. The base name must
					// match the embedded .resources file, or GetObject throws
					// MissingManifestResourceException.
					resourceManager = new ResourceManager("STLImport.Resources", Assembly.GetExecutingAssembly());
				}
				return resourceManager;
			}
		}

	}
}
