using System;
using System.ComponentModel;
using System.Threading;
using App.Layout;

namespace GarbeNo.PDFMergician.Core
{
	public partial class AutoBindService
	{
		/// <summary>
		/// Drops the queued requests that the new one makes needless: Clear and Stop drop all of
		/// them, a new node-set update drops the earlier ones, and a new search drops the queued
		/// searches (so a search waits until changes stop for <see cref="RefreshDelay"/>).
		/// </summary>
		private void DiscardObsolete(AutoBindAction action)
		{
			switch (action)
			{
				case AutoBindAction.Clear:
				case AutoBindAction.Stop:
					requests.Clear();
					break;
				case AutoBindAction.UpdateNodeSet:
				case AutoBindAction.FindBindings:
					requests.RemoveAll(delegate(CacheEntry<AutoBindAction, MergeNode> request) { return request.Key == action; });
					break;
			}
		}

		/// <summary>
		/// Takes the requests from the queue in order. A search runs only once no request has come
		/// for <see cref="RefreshDelay"/>. With the queue empty the worker sleeps until Enqueue
		/// wakes it (so a request never waits on a worker that is just ending); Stop ends it.
		/// </summary>
		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			while (true)
			{
				CacheEntry<AutoBindAction, MergeNode> request;
				lock (requests)
				{
					if (requests.Count == 0)
					{
						Monitor.Wait(requests);
						continue;
					}
					request = requests[0];
					if (request.Key == AutoBindAction.FindBindings && requests.Count == 1 && Monitor.Wait(requests, RefreshDelay))
					{
						// Something changed meanwhile: look at the queue again.
						continue;
					}
					requests.Remove(request);
				}

				switch (request.Key)
				{
					case AutoBindAction.Clear:
						DetachAll();
						break;
					case AutoBindAction.UpdateNodeSet:
						ProjectBase root = project;
						if (root != null)
						{
							UpdateQueryNodes(root);
							UpdateFields(root);
						}
						break;
					case AutoBindAction.FindBindings:
						FindBindings();
						break;
					case AutoBindAction.Stop:
						return;
				}
			}
		}
	}
}
