// Stand-in for the host framework's kernel: it gives the elements (bricks) that the host registered
// under an id.
using System.Collections.Generic;

namespace Kernel
{
	public class KernelCore
	{
		public KernelCore()
		{
			ElementsProvider = new ElementsProvider();
		}

		public ElementsProvider ElementsProvider { get; private set; }
	}

	public class ElementsProvider
	{
		private readonly IDictionary<string, object> elements = new Dictionary<string, object>();

		public void Register(string id, object element)
		{
			elements[id] = element;
		}

		/// <summary>
		/// The element registered under id, or the default of T when there is none.
		/// </summary>
		public T GetElement<T>(string id)
		{
			object element;
			return elements.TryGetValue(id, out element) ? (T)element : default(T);
		}
	}
}
