/*
 * Loads custom input maps from XML files and creates an action-set controller for each map that
 * loads. Each map's name is registered as a default handler, and all of those names lead to
 * SetDefaults. SetDefaults asks every known input device to restore its default bindings for the
 * name it was invoked with, then refreshes every action-set view. Initialise must run before
 * anything else, because it creates the dictionary that AddActionSet fills.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelleVo.Utilities;
using PelleVo.Views;

namespace PelleVo.Input
{
	public class InputMapperController
	{
		private Dictionary<string, InputMapperActionSetController> custom_action_set_controllers;

		public InputMapperController()
		{}
		public void Initialise()
		{
			custom_action_set_controllers = new Dictionary<string, InputMapperActionSetController>();

			LoadInputMaps();
		}
		private void OnDefaultsClicked(object sender, EventArguments<string> e)
		{
			// The event value is the handler name, so it is expected to match an action-set name
			// registered in AddActionSet.
			Managers.default_handler_manager.InvokeDefaultHandler(e.value);
		}
		public void SetDefaults(DefaultArguments e)
		{
			Dictionary<InputDeviceType, List<InputController>> map = Managers.input_manager.GetDevices();
			
			foreach(KeyValuePair<InputDeviceType, List<InputController>> kvp in map)
			{
				foreach(InputController controller in kvp.Value)
				{
					// Set default
					controller.SetDefaultBindings(e.Name);
				}
			}
			foreach(InputMapperActionSetController controller in custom_action_set_controllers.Values)
			{
				controller.RefreshView();
			}
		}
		private void AddActionSet(CalrivanActionSet action_set)
		{
			InputMapperActionSetController controller = new InputMapperActionSetController();
			controller.Initialise(action_set);

			// Two files with the same action-set name replace the earlier controller and register
			// the same handler name again.
			custom_action_set_controllers[action_set.Name] = controller;

			Managers.default_handler_manager.RegisterDefaultHandler(action_set.Name, this.SetDefaults);
		}
		private void LoadInputMaps()
		{
			try
			{
				string path = Directory.GetCurrentDirectory();
				Console.WriteLine("WTF");
				Console.WriteLine(path);

				// The directory is resolved relative to the process's current working directory,
				// which is the path printed just above.
				DirectoryInfo info = new DirectoryInfo("../data/PC/input_maps");

				FileInfo [] files = info.GetFiles("*.xml");

				foreach(FileInfo f in files)
				{
					CalrivanStream<CalrivanActionSet> input_map_stream = new CalrivanStream<CalrivanActionSet>();
					CalrivanActionSet action_set = input_map_stream.Load(f.FullName, "action_set");

					// A file whose load returns null is skipped without stopping the loop.
					if(action_set != null)
					{
						AddActionSet(action_set);
					}
				}
			}
			catch( System.IO.DirectoryNotFoundException )
			{
				// Only a missing directory is handled here; any other exception from reading the
				// files leaves this method.
				System.Console.WriteLine("ERROR - Input map directory not found. No custom input mapping available");
			}
		}
	}
}
