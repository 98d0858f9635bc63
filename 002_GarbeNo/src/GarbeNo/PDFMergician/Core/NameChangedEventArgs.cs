/*
 * Event data carrying one name string, created only inside this assembly and read-only.
 */
using System;

namespace GarbeNo.PDFMergician.Core
{
	public class NameChangedEventArgs : EventArgs
	{
		internal NameChangedEventArgs(string name)
		{
			this.name = name;
		}
		
		public string Name
		{
			get
			{
				return name;
			}
		}
		
		private string name;
	}
}
