/*
 * Event data that hands one merge Message to subscribers; only this assembly creates it.
 */
using System;

namespace GarbeNo.PDFMergician.Core
{
	public class MessageEventArgs : EventArgs
	{
		internal MessageEventArgs(Message message)
		{
			this.message = message;
		}
		
		public Message Message
		{
			get
			{
				return message;
			}
		}
		
		private readonly Message message;
	}
}
