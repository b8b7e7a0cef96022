/*
 * Exposes the controller's loaded data and content files to the view, and turns user commands into
 * calls on MainViewController. The title, path, file and data properties read from the controller
 * each time they are accessed. Save and load commands ask FileSelection for a path before calling
 * the controller.
 */
using GEOSOFT.GEORG.Creator;
using VELVORA.Core.Commands;
using VELVORA.GEObüro;
using System;
using System.Collections.Generic;
using System.Linq;
using PropertyChanged;

namespace BelsatecViewer.Controller
{
	[AddINotifyPropertyChangedInterface]
	public class MainViewModel
	{
		public event EventHandler Loaded;
		private readonly MainViewController controller;
		private readonly FileSelection fileSelection;

		public string BelsatecFilePath => controller.BelsatecFilePath;
		/// <summary>
		/// A null or empty file name gives the fixed title; for example, "a.bel" gives "a.bel -
		/// BELSATEC Viewer".
		/// </summary>
		public string BelsatecTitle => string.IsNullOrEmpty(controller.BelsatecFileName) ? "BELSATEC Viewer" : $"{controller.BelsatecFileName} - BELSATEC Viewer";
		public IEnumerable<ContentFile> Files => controller.ContentFiles;
		public BELSATECData Data => controller.Data;
		public DefaultCommand LoadFileCommand { get; }
		public DefaultCommand OpenFileCommand { get; }
		public DefaultCommand SaveAsCommand { get; }
		public DefaultCommand SendAsMailCommand { get; }
		public DefaultCommand SetDefaultAppCommand { get; }

		public MainViewModel(MainViewController controller, FileSelection fileSelection)
		{
			this.controller = controller;
			this.fileSelection = fileSelection;
			// Re-raises the controller's Loaded event with this view model as the sender.
			this.controller.Loaded += (_, __) => Loaded?.Invoke(this, EventArgs.Empty);
			LoadFileCommand = new DefaultCommand((o) => LoadBELSATECFile());
			// The command parameter must be a ContentFile, or the cast throws.
			OpenFileCommand = new DefaultCommand((o) => OpenFile((ContentFile)o));
			SaveAsCommand = new DefaultCommand((o) => SaveContentAsFile((ContentFile)o));
			SendAsMailCommand = new DefaultCommand((o) => SendAsMail((ContentFile)o));
			SetDefaultAppCommand = new DefaultCommand((o) => this.controller.SetBELSATECDefaultApp());
		}

		public string[] GetDropFilePaths(ContentFile[] files)
		{
			// Returns one path from SaveContentFile per dropped file, in input order.
			return files.Select(file => controller.SaveContentFile(file.FullName)).ToArray();
		}

		private void OpenFile(ContentFile file)
		{
			controller.OpenFile(file.FullName);
		}

		private void SendAsMail(ContentFile file)
		{
			controller.SendAsMail(file.FullName);
		}

		private void SaveContentAsFile(ContentFile file)
		{
			var path = fileSelection.SelectSavePath(file.FullName);
			// A null or empty path from the selection skips the save.
			if (!string.IsNullOrEmpty(path))
				controller.SaveContentFile(file.FullName, path);
		}

		private void LoadBELSATECFile()
		{
			var path = fileSelection.SelectBELSATECFile();
			controller.Load(path);
		}
	}
}
