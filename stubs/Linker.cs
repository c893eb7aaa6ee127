// Stand-in for the host framework's Linker: links an object to the path of a datum and tells the
// linker's owner when the datum at that path changes.
using System;
using System.Collections.Generic;

namespace Linker
{
	public interface ILinkerOwner
	{
		void NotificationLinkedDataHasChanged(object objectId, object newValue);
	}

	public class DataLinker : IDisposable
	{
		private static event Action<string, object> DataChanged;

		private readonly ILinkerOwner owner;
		private readonly List<KeyValuePair<object, string>> links = new List<KeyValuePair<object, string>>();

		public DataLinker(ILinkerOwner owner)
		{
			this.owner = owner;
			DataChanged += OnDataChanged;
		}

		/// <summary>
		/// Tells every linker that the datum at path is now newValue.
		/// </summary>
		public static void NotifyDataChanged(string path, object newValue)
		{
			Action<string, object> handlers = DataChanged;
			if (handlers != null)
				handlers(path, newValue);
		}

		public void RegisterLink(object objectId, string path)
		{
			links.Add(new KeyValuePair<object, string>(objectId, path));
		}

		private void OnDataChanged(string path, object newValue)
		{
			foreach (KeyValuePair<object, string> link in links.ToArray())
			{
				if (owner != null && link.Value == path)
					owner.NotificationLinkedDataHasChanged(link.Key, newValue);
			}
		}

		public void Dispose()
		{
			DataChanged -= OnDataChanged;
		}
	}
}
