/*
 * Keeps the folders scanned for trade robot DLLs and the robot descriptions found there, and
 * persists both as one XML value under "traderobots" in the configuration store. Start loads that
 * value, or defaults to a TradeRobots folder beside the executing assembly, then rescans. Only
 * after that does it hook path changes and the config-folder watcher, so later adds and removes
 * rescan and resave. Scans load DLLs in a throwaway AppDomain. Each started robot gets its own
 * AppDomain and host, plus a per-chart ChartBars kept until the chart is disposed. Stop halts the
 * robots of every chart tracked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Xml;
using DradaRex.Terminal.TradeRobots;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.Controllers
{
	internal class TradeRobotsController
	{
		/// <summary>
		/// Folders searched for *.dll files; once Start has run, adding or removing a folder
		/// triggers a full rescan.
		/// </summary>
		private ObservableCollection<string> _tradeRobotsPaths;
		private ObservableCollection<TradeRobotDescription> _tradeRobotsDescriptions;
		/// <summary>
		/// One ChartBars per chart, shared by the context of every robot started on that chart. The
		/// entry is added on first start and removed when the chart raises Disposed.
		/// </summary>
		private Dictionary<ChartViewModel, ChartBars> _tradeRobotBarsByChart;
		/// <summary>
		/// Watches the configuration files folder; a created file named traderobots_deploy adds a
		/// robot folder.
		/// </summary>
		private FileSystemWatcher _configFilesWatcher;
		/// <summary>
		/// Named mutex requested as initially owned at construction and closed in Stop.
		/// </summary>
		private Mutex _tradeRobotsMutex;
		/// <summary>
		/// Created eagerly, so the constructor runs on first use of the type and needs
		/// ConfigurationController.Instance to be usable then.
		/// </summary>
		private static TradeRobotsController _instance = new TradeRobotsController();

		public static TradeRobotsController Instance
		{
			get { return _instance; }
		}

		private TradeRobotsController()
		{
			_tradeRobotsPaths = new ObservableCollection<string>();
			_tradeRobotsDescriptions = new ObservableCollection<TradeRobotDescription>();

			_tradeRobotBarsByChart = new Dictionary<ChartViewModel, ChartBars>();

			_configFilesWatcher = new FileSystemWatcher(
				ConfigurationController.Instance.ConfigFilesPath);
			// Both Changed and Created go to one handler, which acts only on Created.
			_configFilesWatcher.Changed += 
				new FileSystemEventHandler(ConfigFilesWatcher_Changed);
			_configFilesWatcher.Created +=
				new FileSystemEventHandler(ConfigFilesWatcher_Changed);

			_tradeRobotsMutex = new Mutex(true, "DRADAREX.Terminal.TradeRobots");
		}

		public ObservableCollection<TradeRobotDescription> TradeRobotsDescriptions
		{
			get { return _tradeRobotsDescriptions; }
		}

		public ObservableCollection<string> TradeRobotsPaths
		{
			get { return _tradeRobotsPaths; }
		}

		public void Start()
		{
			// Loading runs before the CollectionChanged hook, so paths added while loading do not
			// each start a rescan.
			LoadTradeRobots();

			_tradeRobotsPaths.CollectionChanged +=
				new NotifyCollectionChangedEventHandler(TradeRobotsPaths_CollectionChanged);
			// No watcher events arrive before this point.
			_configFilesWatcher.EnableRaisingEvents = true;
		}

		public void Stop()
		{
			_tradeRobotsMutex.Close();

			_configFilesWatcher.EnableRaisingEvents = false;

			// Iterates a snapshot, so entries removed from the dictionary meanwhile do not break
			// enumeration.
			foreach (KeyValuePair<ChartViewModel, ChartBars> kvp in _tradeRobotBarsByChart.ToList())
			{
				ChartViewModel chartViewModel = kvp.Key;
				StopTradeRobots(chartViewModel);
			}
		}

		private void LoadTradeRobots()
		{
			// Null means nothing has been saved yet, which selects the default folder below.
			string xml = ConfigurationController.Instance.GetValue("traderobots");
			if (xml != null)
			{
				using (StringReader sr = new StringReader(xml))
				{
					using (XmlReader r = XmlReader.Create(sr))
					{
						// Expects Configuration holding an optional Directories block of Directory
						// text elements, then an optional TradeRobots block of TradeRobot
						// elements, matching what SaveTradeRobotsDescriptions writes.
						r.ReadStartElement("Configuration");
						r.MoveToContent();
						if (r.Name == "Directories")
						{
							// With no folder left the block is saved as <Directories />, which has no
							// end tag to read.
							bool isEmpty = r.IsEmptyElement;
							r.ReadStartElement();
							r.MoveToContent();
							while (r.Name == "Directory")
							{
								r.ReadStartElement();
								_tradeRobotsPaths.Add(r.ReadContentAsString());
								r.ReadEndElement();
								r.MoveToContent();
							}
							if (!isEmpty)
								r.ReadEndElement();
							r.MoveToContent();
						}
						if (r.Name == "TradeRobots")
						{
							r.ReadStartElement();
							r.MoveToContent();
							while (r.Name == "TradeRobot")
							{
								TradeRobotDescription description = new TradeRobotDescription();
								// The loop only advances if ReadXml leaves the reader past this
								// TradeRobot element; otherwise r.Name stays TradeRobot.
								description.ReadXml(r);
								r.MoveToContent();

								// These saved descriptions are replaced by the rescan that runs at
								// the end of this method.
								_tradeRobotsDescriptions.Add(description);
							}
						}
					}
				}
			}
			else
			{
				// For example, an assembly in C:\App gives the single folder C:\App\TradeRobots.
				string dllFilesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				_tradeRobotsPaths.Add(Path.Combine(dllFilesPath, "TradeRobots"));
			}

			RefreshTradeRobots();
		}

		private void ConfigFilesWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			// Changed events also reach this handler and are ignored.
			if (e.ChangeType == WatcherChangeTypes.Created)
			{
				if (e.Name == "traderobots_deploy")
				{
					// Only the directory part of the stored value is used, so a value of
					// D:\Robots\Alpha.dll adds D:\Robots.
					string tradeRobotsPath = ConfigurationController.Instance.GetValue("traderobots_deploy");
					try
					{
						// The marker file is removed so it can be created again; a failed delete
						// is ignored.
						File.Delete(e.FullPath);
					}
					catch
					{ }
					if (tradeRobotsPath != null)
					{
						string deployDirectory = Path.GetDirectoryName(tradeRobotsPath);
						// The collection is bound to the UI, so both the check and the add go
						// through the dispatcher; that add also triggers a refresh.
						Application.Current.Dispatcher.BeginInvoke(new Action(() =>
						{
							// The match is case-insensitive and trims trailing backslashes from
							// stored paths, so a stored D:\Robots\ already counts as D:\Robots.
							if (!_tradeRobotsPaths.Any(p => String.Compare(p.TrimEnd('\\'), deployDirectory, true) == 0))
								TradeRobotsPaths.Add(deployDirectory);
						}));
					}
				}
			}
		}

		/// <summary>
		/// Only Add and Remove rescan; Replace, Move and Reset changes are ignored.
		/// </summary>
		private void TradeRobotsPaths_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				RefreshTradeRobots();
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				RefreshTradeRobots();
			}
		}

		/// <summary>
		/// Rebuilds everything from disk: scans every folder, flags names seen more than once,
		/// replaces the bound collection sorted by name, then saves. For example, two DLLs in
		/// different folders that both report the name Alpha are both kept, and both are marked
		/// IsDuplicated.
		/// </summary>
		private void RefreshTradeRobots()
		{
			List<TradeRobotDescription> descriptions = new List<TradeRobotDescription>();
			foreach (string path in _tradeRobotsPaths)
			{
				descriptions.AddRange(GetTradeRobotDescriptions(path));
			}

			foreach (var gr in descriptions.GroupBy(tr => tr.Name).Where(gr => gr.Count() > 1))
			{
				gr.ForEach(d => d.IsDuplicated = true);
			}

			_tradeRobotsDescriptions.Clear();
			_tradeRobotsDescriptions.AddRange(descriptions.OrderBy(r => r.Name));

			SaveTradeRobotsDescriptions();
		}

		/// <summary>
		/// The loader runs in a temporary domain that is unloaded in the finally block on every
		/// path. A file that throws or yields null is skipped. A failure outside the per-file loop,
		/// such as Directory.GetFiles throwing on a missing folder, returns an empty array.
		/// </summary>
		private TradeRobotDescription[] GetTradeRobotDescriptions(string directory)
		{
			AppDomain appDomain = AppDomain.CreateDomain("Temp");

			List<TradeRobotDescription> descriptions = new List<TradeRobotDescription>();

			try
			{
				TradeRobotLoader loader = (TradeRobotLoader)appDomain.CreateInstanceAndUnwrap(
					Assembly.GetCallingAssembly().FullName, typeof(TradeRobotLoader).FullName);

				foreach (string selectedFile in Directory.GetFiles(directory, "*.dll"))
				{
					try
					{
						TradeRobotDescription description = loader.GetTradeRobotDescription(selectedFile);
						if (description != null)
						{
							descriptions.Add(description);
						}
					}
					catch (Exception)
					{
					}
				}

				return descriptions.ToArray();
			}
			catch (Exception)
			{
				return new TradeRobotDescription[0];
			}
			finally
			{
				AppDomain.Unload(appDomain);
			}
		}

		private void SaveTradeRobotsDescriptions()
		{
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings()
			{
				Indent = true,
				Encoding = new UTF8Encoding(false)
			};

			// Written to bytes with a UTF-8 writer and decoded back, so the stored string matches
			// what LoadTradeRobots parses; the writer emits no byte-order mark, which would stay in
			// the string as its first character.
			using (MemoryStream ms = new MemoryStream())
			{
				using (XmlWriter w = XmlWriter.Create(ms, xmlWriterSettings))
				{
					w.WriteStartElement("Configuration");
					w.WriteStartElement("Directories");
					foreach (string path in _tradeRobotsPaths)
					{
						w.WriteStartElement("Directory");
						w.WriteValue(path);
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.WriteStartElement("TradeRobots");
					foreach (TradeRobotDescription description in _tradeRobotsDescriptions)
					{
						w.WriteStartElement("TradeRobot");
						description.WriteXml(w);
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.WriteEndElement();
					// Flushed before ms.ToArray is read, because the writer is still open inside
					// the using block.
					w.Flush();

					ConfigurationController.Instance.SetValue(
						"traderobots", Encoding.UTF8.GetString(ms.ToArray()));
				}
			}
		}

		/// <summary>
		/// Builds an executor, starts it and adds it to the chart. A TradeRobotLoadException
		/// reaches the caller; any other exception ends the call with nothing added.
		/// </summary>
		public void StartTradeRobot(TradeRobotDescription robotDescription, ChartViewModel chartViewModel)
		{
			try
			{
				TradeRobotExecutor robotExecutor = CreateTradeRobotExecutor(
					robotDescription, chartViewModel);
				robotExecutor.Start();

				chartViewModel.AddTradeRobotExecutor(robotExecutor);
			}
			catch (TradeRobotLoadException)
			{
				throw;
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Restarts an existing executor in a fresh domain. It stops and unloads its current robot,
		/// reinitializes it with a new host and context, and starts it again.
		/// </summary>
		public void StartTradeRobot(TradeRobotExecutor robotExecutor, ChartViewModel chartViewModel)
		{
			try
			{
				if (!_tradeRobotBarsByChart.ContainsKey(chartViewModel))
				{
					_tradeRobotBarsByChart.Add(chartViewModel, new ChartBars(chartViewModel));
					chartViewModel.Disposed += ChartViewModel_Disposed;
				}

				AppDomain appDomain = AppDomain.CreateDomain(Guid.NewGuid().ToString());

				try
				{
					TradeRobotHost tradeRobotHost = (TradeRobotHost)appDomain.CreateInstanceAndUnwrap(
						Assembly.GetCallingAssembly().FullName, typeof(TradeRobotHost).FullName);
					tradeRobotHost.AppDomain = appDomain;

					tradeRobotHost.CreateTradeRobot(robotExecutor.TradeRobotDescription);

					TradeRobotContext tradeRobotContext = new TradeRobotContext(
						robotExecutor.TradeRobotDescription, chartViewModel, _tradeRobotBarsByChart[chartViewModel]);

					// Properties are read before the stop and reinitialization and set again
					// afterwards, so the restarted robot keeps its settings.
					TradeRobotProperty[] properties = robotExecutor.TradeRobotProperties;
					// A robot that stopped on its own error still holds its domain and its place on
					// the chart; they go as on a stop, before the new start takes that place.
					StopTradeRobot(robotExecutor, chartViewModel);
					robotExecutor.Initialize(tradeRobotHost, tradeRobotContext);
					robotExecutor.SetTradeRobotProperties(properties);
					robotExecutor.Start();

					chartViewModel.TradeRobotExecutorStarted(robotExecutor);
				}
				catch (TradeRobotLoadException e)
				{
					// Unloads only the new domain; if the failure came after StopTradeRobot, the
					// executor stays stopped.
					AppDomain.Unload(appDomain);
					throw e;
				}
				catch (Exception e)
				{
					AppDomain.Unload(appDomain);
					throw e;
				}
			}
			catch (TradeRobotLoadException)
			{
				throw;
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Deferred through Triggers: the name is looked up when the trigger runs, so an unknown
		/// name does nothing. Every exception is dropped, because the caller has already returned.
		/// </summary>
		public void StartTradeRobot(string name, TradeRobotProperty[] robotProperties, ChartViewModel chartViewModel)
		{
			Triggers.Add(750, 1, () =>
			{
				TradeRobotDescription robotDescription = _tradeRobotsDescriptions.FirstOrDefault(rd => rd.Name == name);
				if (robotDescription != null)
				{
					try
					{
						TradeRobotExecutor robotExecutor = CreateTradeRobotExecutor(robotDescription, chartViewModel);
						robotExecutor.SetTradeRobotProperties(robotProperties);
						robotExecutor.Start();

						chartViewModel.AddTradeRobotExecutor(robotExecutor);
					}
					catch (TradeRobotLoadException)
					{ }
					catch (Exception)
					{ }
				}
			});
		}

		/// <summary>
		/// Like the deferred start, but the executor is initialized from the description alone and
		/// is never started.
		/// </summary>
		public void AddTradeRobot(string name, TradeRobotProperty[] robotProperties, ChartViewModel chartViewModel)
		{
			Triggers.Add(750, 1, () =>
			{
				TradeRobotDescription robotDescription = _tradeRobotsDescriptions.FirstOrDefault(rd => rd.Name == name);
				if (robotDescription != null)
				{
					try
					{
						TradeRobotExecutor robotExecutor = new TradeRobotExecutor();
						robotExecutor.Initialize(robotDescription);
						robotExecutor.SetTradeRobotProperties(robotProperties);

						chartViewModel.AddTradeRobotExecutor(robotExecutor);
					}
					catch (TradeRobotLoadException)
					{ }
					catch (Exception)
					{ }
				}
			});
		}

		/// <summary>
		/// Each executor gets its own domain, named by a new GUID. On any failure that domain is
		/// unloaded and the exception rethrown. The executor comes back initialized but not
		/// started.
		/// </summary>
		private TradeRobotExecutor CreateTradeRobotExecutor(TradeRobotDescription robotDescription, ChartViewModel chartViewModel)
		{
			if (!_tradeRobotBarsByChart.ContainsKey(chartViewModel))
			{
				_tradeRobotBarsByChart.Add(chartViewModel, new ChartBars(chartViewModel));
				chartViewModel.Disposed += ChartViewModel_Disposed;
			}

			AppDomain appDomain = AppDomain.CreateDomain(Guid.NewGuid().ToString());

			try
			{
				TradeRobotHost tradeRobotHost = (TradeRobotHost)appDomain.CreateInstanceAndUnwrap(
					Assembly.GetCallingAssembly().FullName, typeof(TradeRobotHost).FullName);
				tradeRobotHost.AppDomain = appDomain;

				tradeRobotHost.CreateTradeRobot(robotDescription);

				TradeRobotContext tradeRobotContext = new TradeRobotContext(
					robotDescription, chartViewModel, _tradeRobotBarsByChart[chartViewModel]);
				TradeRobotExecutor robotExecutor = new TradeRobotExecutor();
				robotExecutor.Initialize(tradeRobotHost, tradeRobotContext);

				return robotExecutor;
			}
			catch (TradeRobotLoadException e)
			{
				AppDomain.Unload(appDomain);
				throw e;
			}
			catch (Exception e)
			{
				AppDomain.Unload(appDomain);
				throw e;
			}
		}

		/// <summary>
		/// A closed chart takes its robots with it.
		/// </summary>
		private void ChartViewModel_Disposed(object sender, EventArgs e)
		{
			ChartViewModel chartViewModel = (ChartViewModel)sender;
			// Unsubscribes first, then stops the chart's robots before dropping its shared bars.
			chartViewModel.Disposed -= ChartViewModel_Disposed;
			StopTradeRobots(chartViewModel);
			_tradeRobotBarsByChart.Remove(chartViewModel);
		}

		public void StopTradeRobots(ChartViewModel chartViewModel)
		{
			foreach (TradeRobotExecutor robotExecutor in chartViewModel.TradeRobotsExecutors)
			{
				StopTradeRobot(robotExecutor, chartViewModel);
			}
		}

		/// <summary>
		/// Leaves the executor on the chart as stopped, where RemoveTradeRobot takes it off the
		/// chart.
		/// </summary>
		public void StopTradeRobot(TradeRobotExecutor robotExecutor, ChartViewModel chartViewModel)
		{
			robotExecutor.Stop();
			robotExecutor.UnloadTradeRobot();

			chartViewModel.TradeRobotExecutorStopped(robotExecutor);
		}

		public void RemoveTradeRobot(TradeRobotExecutor robotExecutor, ChartViewModel chartViewModel)
		{
			robotExecutor.Stop();
			robotExecutor.UnloadTradeRobot();

			chartViewModel.RemoveTradeRobotExecutor(robotExecutor);
		}
	}
}
