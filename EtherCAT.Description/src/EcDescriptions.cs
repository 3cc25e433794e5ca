using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using TwinCAT.Ads;
using TwinCAT.Core;
using TwinCAT.Utilities;
using TwinCAT.Utilities.DataTypes;

using EtherCAT.Description.Properties;

namespace EtherCAT.Description
{
	/// <summary>
	/// Provides a list of supported slave devices
	/// </summary>
	public class EcDescriptions : IDisposable
	{
		#region XML-DEFINITIONS
		#endregion

		#region CONSTRUCTION
		/// <summary>
		/// False until loadDescriptions has run. Every collection property throws
		/// DescriptionsNotLoadedException until then.
		/// </summary>
		private bool _loaded = false;
		private NamespaceManager _project;
		private GroupCollection _groups = new GroupCollection();
		private ModuleCollection _modules = new ModuleCollection();
		private SlaveDeviceCollection _devices = new SlaveDeviceCollection();
		private VendorCollection _vendors = new VendorCollection();
		private string _descriptionsFolder = string.Empty;
		/// <summary>
		/// Constructs the instance
		/// </summary>
		public EcDescriptions()
		{
			// Clear replaces this manager again. Objects loaded earlier keep a reference to the
			// manager they were created with.
			_project = new NamespaceManager("EcDescriptions", AmsAddress.Empty, new GenericDataTypeFactory(), true);
			Clear();
		}

		/// <summary>
		/// Clears the instance
		/// </summary>
		public void Clear()
		{
			lock(this)
			{
				_loaded = false;
				_devices.Clear();
				_groups.Clear();
				_modules.Clear();
				// A fresh namespace manager is created, so namespaces registered by earlier loads
				// do not carry over into the next load.
				_project = new NamespaceManager("EcDescriptions", AmsAddress.Empty, new GenericDataTypeFactory(), true);
			}
		}

		/// <summary>
		/// Provides access to a collection of EtherCAT slave group descriptions
		/// </summary>
		/// <exception cref="DescriptionsNotLoadedException"/>
		/// <exception cref="ObjectDisposedException"/>
		public GroupCollection Groups
		{
			get
			{
				if (_disposed) throw new System.ObjectDisposedException("EcDescriptions");
				if(_loaded == false) throw new DescriptionsNotLoadedException();
				return _groups;
			}
		}

		/// <summary>
		/// Provides access to a collection of EtherCAT slave module descriptions. Modules are normnally used with modular EL6xxx terminals which have internally slots which are filled with so-called "Modules"
		/// </summary>
		/// <exception cref="DescriptionsNotLoadedException"/>
		/// <exception cref="ObjectDisposedException"/>
		public ModuleCollection Modules
		{
			get
			{
				if (_disposed) throw new System.ObjectDisposedException("EcDescriptions");
				if(_loaded == false) throw new DescriptionsNotLoadedException();
				return _modules;
			}
		}

		/// <summary>
		/// Provides access to a collection of EtherCAT slave device descriptions
		/// </summary>
		/// <exception cref="DescriptionsNotLoadedException"/>
		/// <exception cref="ObjectDisposedException"/>
		public SlaveDeviceCollection Devices
		{
			get
			{
				if (_disposed) throw new System.ObjectDisposedException("EcDescriptions");
				if(_loaded == false) throw new DescriptionsNotLoadedException();
				return _devices;
			}
		}

		/// <summary>
		/// Provides access to a collection of EtherCAT slave vendor descriptions
		/// </summary>
		/// <exception cref="DescriptionsNotLoadedException"/>
		/// <exception cref="ObjectDisposedException"/>
		public VendorCollection Vendors
		{
			get
			{
				if (_disposed) throw new System.ObjectDisposedException("EcDescriptions");
				if(_loaded == false) throw new DescriptionsNotLoadedException();
				return _vendors;
			}
		}

		/// <summary>
		/// Merges one parsed file into the shared collections. The first file to supply a group
		/// type, device or module wins, and later duplicates are dropped.
		/// </summary>
		private void AddDescription(EcDescription description)
		{
			using(new TraceMethod(null))
			{
				if(description.Vendor != null && _vendors.Contains(description.Vendor) == false)
				   _vendors.Add(description.Vendor);

				// Assumes the file contained a Descriptions element. If it did not, this throws,
				// and loadDescriptions reports the file and moves on.
				foreach(EcGroup group in description.Descriptions.Groups)
					if (_groups.Contains(group) == false)
						_groups.Add(group);

				foreach(EcSlaveDevice device in description.Descriptions.Devices)
				{
					if(_devices.Contains(device) == false)
					{
						_devices.Add(device);
					}
					else
					{
						// Finds the already stored device under the same full revision string, so
						// the warning can name both source files.
						EcSlaveDevice sd = _devices[device.FullRevisionString];
						string msg = string.Format(CultureInfo.CurrentCulture, "Cannot add Device '{0}' from file\n{1} because it was already added from '{2}'!", device.FullRevisionString, device?.Document?.FileName, sd?.Document?.FileName);
						Module.Trace.TraceWarning(msg);
					}
				}

				// Modules are matched by module ident, so a module from a later file with the same
				// ident is ignored without a warning.
				foreach(EcModule module in description.Descriptions.Modules)
					if (_modules.Contains(module) == false)
						_modules.Add(module);

				Module.Trace.TraceInformation("EcDescriptions.AddDescription({0} added!", description.FileName);
			}
		}

		/// <summary>
		/// Gets whether this list is already loaded
		/// </summary>
		public bool IsLoaded { get { return _loaded; } }

		/// <summary>
		/// Loads all slave descriptions from all XML files located in the ESI folder in the TwinCAT System Home directory
		/// </summary>
		/// <param name="progress">Progress provider or null</param>
		/// <exception cref="ArgumentOutOfRangeException"/>
		/// <exception cref="ObjectDisposedException"/>
		/// <exception cref="ErrorException"/>
		internal void loadDescriptions(IProgressProvider progress)
		{
			Module.Trace.TraceStart();

			if (_disposed) throw new System.ObjectDisposedException("EcDescriptions");
			if (_loaded == true) throw new ErrorException("Already Loaded");
			DirectoryInfo dir = new DirectoryInfo(DescriptionsFolder);
			// Only files directly in the folder are read. Subfolders are not searched.
			FileInfo[] files = dir.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
			int numFiles = files.Length;
			int fileCount = 0;
			try
			{
				foreach (FileInfo file in files)
				{
					// The try is per file, so one unreadable or malformed file is reported and the
					// remaining files still load.
					try
					{
						if (progress != null)
						{
							// numFiles is at least 1 inside the loop, so this cannot divide by
							// zero. Example: with 3 of 8 files counted, the progress is 37.5.
							progress.ProgressPercentage = 100.0 * fileCount / numFiles;
							progress.Status = string.Format(CultureInfo.CurrentCulture, Resources.EcDescriptionsService_Load_Status, file.Name);
						}
						// One file, matched by name ignoring case, is never loaded. It is neither
						// counted nor reported.
						if (StringComparer.OrdinalIgnoreCase.Compare("Privalix EtherCAT Terminals.xml", file.Name) != 0)
						{
							EcDescription desc = new EcDescription(_project, file.FullName);
							AddDescription(desc);
							// Only files that were parsed and merged are counted, so the
							// percentage advances only for those files.
							fileCount++;
						}
					}
					catch (Exception ex)
					{
						string err = string.Format(CultureInfo.CurrentCulture, Resources.EcDescription_Load_Error, file.FullName, ex.Message);
						Module.Trace.TraceError(ex);
						Report.ReportError(err);
					}
				}
			}
			finally
			{
				// Runs even after an exception. The instance is then marked as loaded with
				// whatever had been merged so far, and a second call throws "Already Loaded".
				if (progress != null) progress.ProgressPercentage = 100;
				_loaded = true;
				Module.Trace.TraceStop();
			}
		}

		/// <summary>
		/// Gets the namespace manager of all loaded descriptions
		/// </summary>
		public NamespaceManager Project { get { return _project; }	}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Gets or sets the descriptions folder
		/// </summary>
		/// <exception cref="ObjectDisposedException"/>
		/// <exception cref="DirectoryNotFoundException"/>
		internal string DescriptionsFolder
		{
			get { return _descriptionsFolder; }
			set
			{
				if(_disposed) throw new System.ObjectDisposedException("EcDescriptions");
				// Setting the same path again does nothing. A new, existing path clears
				// everything, so the descriptions must be loaded again.
				if(value != _descriptionsFolder)
				{
					if (Directory.Exists(value) == true)
					{
						_descriptionsFolder = value;
						Clear();
					}
					else
					{
						throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture, "Cannot set EtherCAT Descriptions folder to path '{0}'. Path not valid!", value));
					}
				}
			}
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~EcDescriptions()
		{
			Dispose(false);
		}

		/// <summary>
		/// Disposal method
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
		}

		private bool _disposed = false;

		/// <summary>
		/// Implementation of dispose pattern
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Marked as disposed only after Dispose(true) returns. From then on, the members that
			// check _disposed throw ObjectDisposedException.
			_disposed = true;
			GC.SuppressFinalize(this);
		}
		#endregion

		#region PUBLIC-AUXILIARIES
		/// <summary>
		/// Checks whether a description for the specified EtherCAT device is available
		/// </summary>
		/// <param name="productCode">The productcode of the device description to be checked</param>
		/// <param name="vendor">The vendor identification</param>
		/// <returns>true when available, else false</returns>
		/// <exception cref="ArgumentOutOfRangeException"/>
		/// <exception cref="ObjectDisposedException"/>
		public bool IsAvailable(int productCode, int vendor)
		{ 
			if(_disposed) throw new System.ObjectDisposedException("EcDescriptions");
			if(_loaded == false) throw new DescriptionsNotLoadedException();
			// Product code 0 is always reported as unavailable, without a lookup or a warning.
			if (productCode == 0) return false;

			var dev = _devices.Lookup(productCode, vendor);

			if (dev != null && dev.Count > 0)
				return true;

			Module.Trace.TraceWarning("EcDescriptions.CheckDescription({0}): ProductCode not found!", productCode);
			return false;
		}

		/// <summary>
		/// Obtains the device description matching the specified parameters
		/// </summary>
		/// <param name="productCode">The product code as provided by the device</param>
		/// <param name="productRevision">The revision number as provided by the device</param>
		/// <param name="serialNumber">The serial number as provided by the device</param>
		/// <param name="vendor">The manufacturer id as provided by the device</param>
		/// <returns>The description matching the device. Null if not found</returns>
		/// <exception cref="DeviceNotFoundException"/>
		/// <exception cref="ArgumentOutOfRangeException"/>
		/// <exception cref="ObjectDisposedException"/>
		[SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public EcSlaveDevice? GetDeviceDescription(int productCode, int productRevision, int serialNumber, int vendor)
		{ 
			EcSlaveDevice? device = null;

			// Called for its disposed and loaded checks and its warning. The result is ignored,
			// and the lookups below still run.
			IsAvailable(productCode, vendor);
			
			device = Devices.Lookup(productCode, productRevision, serialNumber, vendor);

			// With no exact match on revision and serial number, this falls back to the first
			// device with the same product code and vendor, whatever its revision.
			if(device == null)
			{
				var devices = Devices.Lookup(productCode, vendor);

				if (devices != null)
				{
					IEnumerator<EcSlaveDevice> enumerator = devices.GetEnumerator();
					if (enumerator.MoveNext()) { device = enumerator.Current; }
				}
			}

			return device;
		}
		#endregion
	}
}
