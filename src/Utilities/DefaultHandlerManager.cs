using System;
using System.Collections.Generic;
using PelleVo.Input;

namespace PelleVo.Utilities
{
	public class DefaultHandlerManager
	{
		//Store Handlers keyed by name
		private Dictionary<string, DefaultHandler> default_handlers;
		
		//Constructor initialises our HandlerManager with the handler that sets all defaults
		public DefaultHandlerManager()
		{
			default_handlers = new Dictionary<string, DefaultHandler>();
			
			// The "all" handler invokes every other handler; it skips itself so that it does not
			// recurse.
			RegisterDefaultHandler("all", SetAllDefaults );
		}
		
		//Register a DefaultHandler with the HandlerManager under the given name
		public void RegisterDefaultHandler(string name, DefaultHandler default_handler)
		{
			// A later registration under the same name replaces the earlier one.
			default_handlers[name] = default_handler;
		}
		
		//Call the DefaultHandler registered under the given name
		public void InvokeDefaultHandler(string name)
		{
			// An unknown name is ignored rather than raising an error.
			if(default_handlers.ContainsKey(name))
			{
				DefaultArguments def_args = new DefaultArguments();
				def_args.Name = name;
				default_handlers[name].Invoke( def_args );
			}
		}
				
		public void SetAllDefaults(DefaultArguments args)
		{
			foreach(KeyValuePair<string, DefaultHandler> kvp in default_handlers)
			{
				if( !kvp.Key.Equals( "all" ) )
				{
					kvp.Value.Invoke(args);
				}	
			}
		}
	}
}
