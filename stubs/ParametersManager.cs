// Stand-in for the host framework's ParametersManager: an in-memory store of models, groups,
// parameters and attributes, which the host fills. Setting a parameter's Value changes the datum at
// PMId|Path|ATB#Value, which reaches every linker with a link on that path.
using System;
using System.Collections.Generic;

using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations
{
	public interface IAttribute
	{
		string AsString();
	}

	public class MemoryAttribute : IAttribute
	{
		private readonly object value;

		public MemoryAttribute(object value)
		{
			this.value = value;
		}

		public string AsString()
		{
			return Convert.ToString(value);
		}
	}
}

namespace ParametersManager.Valorizations.Parameters
{
	public interface IParameter
	{
		string Id { get; }
		string PMId { get; }
		string Path { get; }
	}

	public class MemoryParameter : IParameter
	{
		private object value;

		public MemoryParameter(string id, string pmId, string path)
		{
			Id = id;
			PMId = pmId;
			Path = path;
		}

		public string Id { get; private set; }
		public string PMId { get; private set; }
		public string Path { get; private set; }

		public object Value
		{
			get { return value; }
			set
			{
				this.value = value;
				global::Linker.DataLinker.NotifyDataChanged(PMId + "|" + Path + "|ATB#Value", value);
			}
		}
	}
}

namespace ParametersManager.Valorizations.Groups
{
	public interface IGroup
	{
		IParameter GetParameter(string id);
		void AddParameter(IParameter parameter, string id);
		void RemoveParameter(string id);
		IEnumerable<IParameter> GetParameters();
	}

	public class MemoryGroup : IGroup
	{
		private readonly IDictionary<string, IParameter> parameters = new Dictionary<string, IParameter>();

		/// <summary>
		/// The parameter held under id, null when there is none.
		/// </summary>
		public IParameter GetParameter(string id)
		{
			IParameter parameter;
			return parameters.TryGetValue(id, out parameter) ? parameter : null;
		}

		public void AddParameter(IParameter parameter, string id)
		{
			parameters.Add(id, parameter);
		}

		public void RemoveParameter(string id)
		{
			parameters.Remove(id);
		}

		public IEnumerable<IParameter> GetParameters()
		{
			return new List<IParameter>(parameters.Values);
		}
	}
}

namespace ParametersManager.Valorizations.Model
{
	public interface IModel
	{
		IGroup GetGroup(string name);
	}

	public class MemoryModel : IModel
	{
		private readonly IDictionary<string, MemoryGroup> groups = new Dictionary<string, MemoryGroup>();

		public MemoryGroup AddGroup(string name)
		{
			MemoryGroup group = new MemoryGroup();
			groups.Add(name, group);
			return group;
		}

		/// <summary>
		/// The group named name, null when there is none.
		/// </summary>
		public IGroup GetGroup(string name)
		{
			MemoryGroup group;
			return groups.TryGetValue(name, out group) ? group : null;
		}
	}
}

namespace ParametersManager.Architecture
{
	public interface IParametersManagerPort
	{
		IModel GetModel(string name);
		object GetElement(string path);
		IAttribute GetAttribute(string path);
	}

	public class MemoryParametersManagerPort : IParametersManagerPort
	{
		private readonly IDictionary<string, IModel> models = new Dictionary<string, IModel>();
		private readonly IDictionary<string, object> elements = new Dictionary<string, object>();
		private readonly IDictionary<string, IAttribute> attributes = new Dictionary<string, IAttribute>();

		public void AddModel(string name, IModel model)
		{
			models.Add(name, model);
		}

		public void SetElement(string path, object element)
		{
			elements[path] = element;
		}

		public void SetAttribute(string path, object value)
		{
			attributes[path] = new MemoryAttribute(value);
		}

		public IModel GetModel(string name)
		{
			IModel model;
			return models.TryGetValue(name, out model) ? model : null;
		}

		public object GetElement(string path)
		{
			object element;
			return elements.TryGetValue(path, out element) ? element : null;
		}

		public IAttribute GetAttribute(string path)
		{
			IAttribute attribute;
			return attributes.TryGetValue(path, out attribute) ? attribute : null;
		}
	}

	public class ParametersManagerBrick
	{
		public IParametersManagerPort parameterManagerPort;

		public ParametersManagerBrick(IParametersManagerPort parameterManagerPort)
		{
			this.parameterManagerPort = parameterManagerPort;
		}
	}
}
