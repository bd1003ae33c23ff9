/*
 * Carries the name a default handler was invoked under.
 */
using System;

namespace PelleVo.Utilities
{
	public class DefaultArguments : EventArgs
	{
		public string Name;
	
		public DefaultArguments()
		{
			
		}
	}
}
