/*
 * Chooses the interop implementation by host version: version 17 loads a sibling assembly and
 * creates its type by reflection, and any other version gets VSInterop15.
 */
using EnvDTE80;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.IO;
using System.Reflection;

namespace FenreRix.VSInterop
{
	public class Factory
	{
		public static IVSInterop Create(object package)
		{
			// For example, "17.4" goes to Create17, while "16.0" falls to VSInterop15.
			if (((package as IServiceProvider).GetService(typeof(SDTE)) as DTE2).Version.StartsWith("17."))
			{
				return Create17(package);
			}
			else
			{
				return new VSInterop15(package);
			}
		}

		private static IVSInterop Create17(object package)
		{
			var thisPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			var dllPath = Path.Combine(thisPath, @"FenreRix.VSInterop17.dll");

			var assembly = Assembly.LoadFrom(dllPath);
			var type = assembly.GetType("FenreRix.VSInterop.VSInterop17");

			// Passes package to the type's constructor; the as cast yields null if the type
			// doesn't implement IVSInterop.
			return Activator.CreateInstance(type, new[] { package }) as IVSInterop;
		}
	}
}
