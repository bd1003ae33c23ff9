/*
 * Queries hardware and display facts through WMI, the Win32 display API, the registry and
 * Direct3D. Get returns a lazily created shared instance. The RAM, resolution, processor count and
 * processor speed queries are instance methods, and the Direct3D queries are static.
 * GetMultiSampleLevelsCount builds the whole multisample list again and returns its length.
 */
using System;
using System.Collections.Generic;

using System.Management;
using Microsoft.Win32;
using Microsoft.DirectX.Direct3D;

namespace PelleVo
{
    class SystemInformation
    {
		private static SystemInformation instance = null;
		public SystemInformation()
		{ }
		public static SystemInformation Get()
		{
			if (instance == null)
			{
				instance = new SystemInformation();
			}
			return instance;
		}
        public Boolean Initialise()
        {
            return true;
        }
        public long GetTotalSystemRam()
        {
            long total_ram = 0;

            ManagementScope scope = new ManagementScope();

            ObjectQuery query = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");

            using (ManagementObjectSearcher search = new ManagementObjectSearcher(scope, query))
            using (ManagementObjectCollection results = search.Get())
            foreach (ManagementObject mo in results)
            using (mo)
            {
                // Win32_PhysicalMemory reports each module's capacity in bytes, so the total is
                // the byte sum across all modules.
                total_ram += long.Parse(mo["Capacity"].ToString());
            }

            return total_ram;
        }

        public ScreenResolution GetCurrentScreenResolution()
        {
            DEVMODE dev_mode = new DEVMODE();
            ScreenResolution resolution = new ScreenResolution();
            // The -1 mode index asks Windows for the current display settings. If the call fails,
            // the returned resolution keeps its default width and height.
            bool succeeded = Win32.EnumDisplaySettings(null, -1, ref dev_mode);

            if (succeeded == true)
            {
                resolution.width = dev_mode.dmPelsWidth;
                resolution.height = dev_mode.dmPelsHeight;
            }

            return resolution;
        }
       
		public UInt32 GetProcessorCount()
		{
			Microsoft.Win32.RegistryKey reg_key = Microsoft.Win32.Registry.LocalMachine;
			int count = 0;
            UInt32 processors = 0;
			try
            {			
				// Counts consecutive CentralProcessor subkeys from 0 upward and stops at the first
				// missing number. If the registry throws, the count reached so far is returned.
				while(true)
				{
					Microsoft.Win32.RegistryKey processor_key = reg_key.OpenSubKey(string.Format("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\{0}", count));
					if (processor_key == null)
					{
						break;
					}
					processor_key.Close();
				    processors++;
					count++;
				}
            }
			catch(Exception) 
            {			
			}
            return processors;
        }
        public int GetProcessorSpeed(uint processor_number)
		{
			Microsoft.Win32.RegistryKey reg_key = Microsoft.Win32.Registry.LocalMachine;
			try
            {
                // A missing key or value makes this block throw, and the catch turns that into -1.
                // The value is returned as megahertz.
                reg_key = reg_key.OpenSubKey(string.Format("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\{0}", processor_number));
				object mhz_value = reg_key.GetValue("~MHz");
				reg_key.Close();
				return (int)mhz_value;
			}
			catch(Exception)
            {
				return -1;
			}
		}
        public static int GetMaximumAnisotropicFiltering()
        {

            Microsoft.DirectX.Direct3D.AdapterInformation adapter_information = Manager.Adapters.Default;
            return Manager.GetDeviceCaps(adapter_information.Adapter, Microsoft.DirectX.Direct3D.DeviceType.Hardware).MaxAnisotropy;
        }

		public static List<MultiSamplePair> GetMultiSampleTypes()
		{
			int quality_level;
			int back_buffer_quality;
			int depth_stencil_quality;
			bool back_buffer = false;
			bool depth_stencil = false;
			int greatest_sample_level = 0;

			Microsoft.DirectX.Direct3D.AdapterInformation adapter_information = Manager.Adapters.Default;
			List<MultiSamplePair> sample_types = new List<MultiSamplePair>();

			Type sample_enum = typeof(Microsoft.DirectX.Direct3D.MultiSampleType);

			foreach (Microsoft.DirectX.Direct3D.MultiSampleType sample_level in Enum.GetValues(sample_enum))
			{
				// Each type is checked twice on the default hardware adapter in full-screen mode:
				// once for an A8R8G8B8 back buffer and once for a D24S8 depth-stencil buffer.
				back_buffer = Manager.CheckDeviceMultiSampleType(
					adapter_information.Adapter, DeviceType.Hardware, Microsoft.DirectX.Direct3D.Format.A8R8G8B8, false, sample_level, out quality_level, out back_buffer_quality);
				depth_stencil = Manager.CheckDeviceMultiSampleType(
					adapter_information.Adapter, DeviceType.Hardware, Microsoft.DirectX.Direct3D.Format.D24S8, false, sample_level, out quality_level, out depth_stencil_quality);

				if (back_buffer == true)
				{
					// Indicates that this is fine
					if (depth_stencil == true && sample_level != Microsoft.DirectX.Direct3D.MultiSampleType.NonMaskable)
					{
						// The highest usable quality index is one less than the smaller of the two
						// quality counts, so counts of 4 and 2 give 1.
						int max_quality_level = Math.Min(back_buffer_quality, depth_stencil_quality) - 1;
						if (max_quality_level < -1)
						{
							max_quality_level = 0;
						}
						MultiSamplePair option = new MultiSamplePair();
						option.type = sample_level;
						option.max_quality_level = max_quality_level;
						sample_types.Add(option);

						if(((int)sample_level) > greatest_sample_level)
						{
							greatest_sample_level = (int)sample_level;
						}
					}
				}
			}
			return sample_types;
		}
		public static int GetMultiSampleLevelsCount()
		{
			return GetMultiSampleTypes().Count;
		}
    }
}
