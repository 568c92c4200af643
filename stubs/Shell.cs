// Stand-in for the host shell's services (Devart.Shell): service manager, option groups and their attributes,
// string resources, guards and small utilities. Plain versions of what the module calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.SytaTor.Compare;

namespace Devart
{
	public static class Guard
	{
		public static void ArgumentNotNull(object value, string name)
		{
			if (value == null)
				throw new ArgumentNullException(name);
		}
	}
}

namespace Devart.Shell
{
	public enum IdeType
	{
		Standalone,
		VisualStudio
	}

	public class MessageException : Exception
	{
		public MessageException(string message) : base(message) { }
	}

	public interface IProductInfo
	{
		string Name { get; }
	}

	public interface IOptionGroup
	{
		string OptionsId { get; }
		object GetValue(string optionName);
		T GetValue<T>(string optionName);
		void SetValue(string optionName, object value);
		object GetDefaultValue(string optionName);
		bool IsOptionSupported(string optionName);
	}

	public interface IOptionGroupController
	{
		string GetName(object context, IOptionGroup group, string name);
		string GetDisplayText(object context, IOptionGroup group, string name);
		string GetDescription(object context, IOptionGroup group, string name);
		bool IsEnabled(object context, IOptionGroup group, string name);
		bool IsVisible(object context, IOptionGroup group, string name);
		bool HasSpecialEditor(object context, IOptionGroup group, string name);
		object GetValue(object context, IOptionGroup group, string name);
		object GetDefaultValue(object context, IOptionGroup group, string name);
		bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh);
		bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh);
		bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh);
	}

	/// <summary>A string read from a static property of a resource class.</summary>
	public class StringResourceAttribute : Attribute
	{
		public StringResourceAttribute(Type resourceClassType, string resourceName)
		{
			ResourceClassType = resourceClassType;
			ResourceName = resourceName;
		}

		public Type ResourceClassType { get; }
		public string ResourceName { get; }

		public string GetValue()
		{
			PropertyInfo property = ResourceClassType.GetProperty(ResourceName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return property == null ? ResourceName : (string)property.GetValue(null, null);
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class NameAttribute : StringResourceAttribute
	{
		public NameAttribute(Type resourceClassType, string resourceName) : base(resourceClassType, resourceName) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class FullDescriptionAttribute : StringResourceAttribute
	{
		public FullDescriptionAttribute(Type resourceClassType, string resourceName) : base(resourceClassType, resourceName) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PersistentAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property)]
	public class SortOrderAttribute : Attribute
	{
		public SortOrderAttribute(int order) { Order = order; }
		public int Order { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class OptionGroupControllerAttribute : Attribute
	{
		public OptionGroupControllerAttribute(Type controllerType) { ControllerType = controllerType; }
		public Type ControllerType { get; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CategoryInfoAttribute : Attribute
	{
		public CategoryInfoAttribute(string category, Type resourceClassType, string nameResource, string descriptionResource, int order, int level)
		{
			Category = category;
		}
		public string Category { get; }
	}

	public interface IShell
	{
		IdeType IdeType { get; }
	}

	public interface IOptionsService
	{
		IOptionGroup StartEditGroup(string id);
		void FinishEditGroup(string id, bool apply);
		IOptionGroup GetGroup(string id);
	}

	public interface IWindowsService
	{
		IWin32Window DialogOwner { get; }
	}

	/// <summary>
	/// The host's service locator: one container per provider (with the comparison service already in
	/// it), the shell, the options service and the dialog owner.
	/// </summary>
	public static class ServiceManager
	{
		private static readonly Dictionary<object, IocContainer> containers = new Dictionary<object, IocContainer>();
		private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		public static IShell Shell { get; set; } = new StandaloneShell();
		public static IOptionsService Options { get; set; } = new OptionsService();
		public static IWindowsService Windows { get; set; } = new WindowsService();

		public static IIocContainer GetContainer(object provider)
		{
			IocContainer container;
			if (!containers.TryGetValue(provider, out container))
			{
				container = new IocContainer();
				container.RegisterSingletone<ComparisonService, IComparisonService>();
				containers[provider] = container;
			}
			return container;
		}

		public static void Reset()
		{
			containers.Clear();
		}

		public static T GetService<T>()
		{
			object service;
			if (!services.TryGetValue(typeof(T), out service))
				throw new MessageException("Service " + typeof(T).Name + " is not available");
			return (T)service;
		}

		public static void AddService<T>(T service)
		{
			services[typeof(T)] = service;
		}

		private class StandaloneShell : IShell
		{
			public IdeType IdeType { get { return IdeType.Standalone; } }
		}

		private class WindowsService : IWindowsService
		{
			public IWin32Window DialogOwner { get { return null; } }
		}
	}

	/// <summary>
	/// Keeps named option groups; an edit works on a copy that is written back only when applied.
	/// </summary>
	public class OptionsService : IOptionsService
	{
		private readonly Dictionary<string, DictionaryOptionGroup> groups = new Dictionary<string, DictionaryOptionGroup>();
		private readonly Dictionary<string, DictionaryOptionGroup> editing = new Dictionary<string, DictionaryOptionGroup>();

		public OptionsService()
		{
			var language = new DictionaryOptionGroup("Language");
			language.SetValue("OutliningOnFileOpen", true);
			language.SetValue("CollapseRegions", false);
			language.SetValue("HighlightSelects", true);
			language.SetValue("UnderlineSyntaxErrors", true);
			groups[language.OptionsId] = language;
		}

		public IOptionGroup GetGroup(string id)
		{
			return groups[id];
		}

		public IOptionGroup StartEditGroup(string id)
		{
			var copy = groups[id].Clone();
			editing[id] = copy;
			return copy;
		}

		public void FinishEditGroup(string id, bool apply)
		{
			if (apply)
				groups[id] = editing[id];
			editing.Remove(id);
		}
	}

	public class DictionaryOptionGroup : IOptionGroup
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public DictionaryOptionGroup(string id) { OptionsId = id; }

		public string OptionsId { get; }
		public object GetValue(string optionName) { object v; values.TryGetValue(optionName, out v); return v; }
		public T GetValue<T>(string optionName) { return (T)GetValue(optionName); }
		public void SetValue(string optionName, object value) { values[optionName] = value; }
		public object GetDefaultValue(string optionName) { return null; }
		public bool IsOptionSupported(string optionName) { return values.ContainsKey(optionName); }

		public DictionaryOptionGroup Clone()
		{
			var copy = new DictionaryOptionGroup(OptionsId);
			foreach (var pair in values)
				copy.values[pair.Key] = pair.Value;
			return copy;
		}
	}
}

namespace Devart.Shell.Common.OptionGroup
{
	using Devart.Shell;

	/// <summary>
	/// Option group whose options are the public properties of the derived class; defaults come from
	/// their DefaultValue attributes.
	/// </summary>
	public abstract class OptionGroupBase : IOptionGroup
	{
		public abstract string OptionsId { get; }

		protected void SetDefaults()
		{
			foreach (PropertyInfo property in GetType().GetProperties())
			{
				var attribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
				if (attribute != null && property.CanWrite)
					property.SetValue(this, attribute.Value, null);
			}
		}

		public virtual object GetValue(string optionName)
		{
			PropertyInfo property = GetType().GetProperty(optionName);
			if (property == null)
				throw new ArgumentException("Unknown option " + optionName);
			return property.GetValue(this, null);
		}

		public T GetValue<T>(string optionName)
		{
			return (T)GetValue(optionName);
		}

		public virtual void SetValue(string optionName, object value)
		{
			PropertyInfo property = GetType().GetProperty(optionName);
			if (property == null || !property.CanWrite)
				throw new ArgumentException("Unknown option " + optionName);
			property.SetValue(this, value, null);
		}

		public virtual object GetDefaultValue(string optionName)
		{
			PropertyInfo property = GetType().GetProperty(optionName);
			var attribute = property == null ? null : (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
			return attribute == null ? null : attribute.Value;
		}

		public virtual bool IsOptionSupported(string optionName)
		{
			return GetType().GetProperty(optionName) != null;
		}

		public override bool Equals(object obj)
		{
			var other = obj as IOptionGroup;
			return other != null && other.OptionsId == OptionsId;
		}

		public override int GetHashCode()
		{
			return OptionsId.GetHashCode();
		}
	}
}
