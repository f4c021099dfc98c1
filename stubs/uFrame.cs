// Stand-in for uFrame, the MVVM runtime of the game: view models with observable properties and
// collections, commands, controllers, the container that registers and injects them, the views'
// binding and the scene manager. Only what the game's scripts call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using UnityEngine;

public delegate void UpdateProgressDelegate(string message, float progress);

/// <summary>
/// An observable value of a view model: a new subscriber gets the current value at once, then each
/// change to a different value.
/// </summary>
public class P<T> : IObservable<T>
{
	private readonly List<IObserver<T>> _Observers = new List<IObserver<T>>();
	private T _Value;

	public P(ViewModel owner, string propertyName)
	{
	}

	public T Value
	{
		get { return _Value; }
		set
		{
			if (EqualityComparer<T>.Default.Equals(_Value, value))
			{
				return;
			}
			_Value = value;
			foreach (IObserver<T> observer in _Observers.ToArray())
			{
				observer.OnNext(value);
			}
		}
	}

	public IDisposable Subscribe(IObserver<T> observer)
	{
		_Observers.Add(observer);
		observer.OnNext(_Value);
		return new Disposable(() => _Observers.Remove(observer));
	}
}

public class Disposable : IDisposable
{
	private Action _Dispose;

	public Disposable(Action dispose)
	{
		_Dispose = dispose;
	}

	public void Dispose()
	{
		if (_Dispose != null)
		{
			_Dispose();
			_Dispose = null;
		}
	}
}

public class ModelCollection<T> : ObservableCollection<T>
{
	public ModelCollection(ViewModel owner, string propertyName)
	{
	}
}

public interface ICommand
{
	void Execute(object argument);

	IDisposable Subscribe(Action executed);
}

/// <summary>
/// Runs the controller's method with the sender, then tells those bound to it.
/// </summary>
public abstract class Command : ICommand
{
	private readonly List<Action> _Executed = new List<Action>();

	public void Execute(object argument)
	{
		Run(argument);
		foreach (Action executed in _Executed.ToArray())
		{
			executed();
		}
	}

	public IDisposable Subscribe(Action executed)
	{
		_Executed.Add(executed);
		return new Disposable(() => _Executed.Remove(executed));
	}

	protected abstract void Run(object argument);
}

public class CommandWithSender<TSender> : Command
{
	private readonly TSender _Sender;
	private readonly Action<TSender> _Action;

	public CommandWithSender(TSender sender, Action<TSender> action)
	{
		_Sender = sender;
		_Action = action;
	}

	protected override void Run(object argument)
	{
		_Action(_Sender);
	}
}

public class CommandWithSenderAndArgument<TSender, TArgument> : Command
{
	private readonly TSender _Sender;
	private readonly Action<TSender, TArgument> _Action;

	public CommandWithSenderAndArgument(TSender sender, Action<TSender, TArgument> action)
	{
		_Sender = sender;
		_Action = action;
	}

	protected override void Run(object argument)
	{
		_Action(_Sender, (TArgument)argument);
	}
}

public abstract class ViewModel
{
	/// <summary>
	/// A view model without a controller: its properties are made, its commands are not.
	/// </summary>
	public ViewModel()
	{
		Bind();
	}

	public ViewModel(Controller controller, bool initialize = true) : this()
	{
		WireCommands(controller);
		if (initialize)
		{
			controller.Initialize(this);
		}
	}

	public virtual void Bind()
	{
	}

	public virtual void Unbind()
	{
	}

	protected virtual void WireCommands(Controller controller)
	{
	}

	public virtual void Write(ISerializerStream stream)
	{
	}

	public virtual void Read(ISerializerStream stream)
	{
	}

	protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
	{
	}

	protected virtual void FillCommands(List<ViewModelCommandInfo> list)
	{
	}
}

public class ViewModelPropertyInfo
{
	public ViewModelPropertyInfo(object property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed)
	{
	}
}

public class ViewModelCommandInfo
{
	public ViewModelCommandInfo(string name, ICommand command)
	{
	}

	public Type ParameterType { get; set; }
}

public abstract class Controller
{
	public GameContainer Container { get; set; }

	public abstract ViewModel CreateEmpty();

	/// <summary>
	/// A new view model from CreateEmpty, whose constructor wires and initializes it.
	/// </summary>
	public virtual ViewModel Create()
	{
		return CreateEmpty();
	}

	public abstract void Initialize(ViewModel viewModel);

	public void ExecuteCommand(ICommand command)
	{
		command.Execute(null);
	}

	public void ExecuteCommand<TArgument>(ICommand command, TArgument argument)
	{
		command.Execute(argument);
	}
}

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
	public InjectAttribute()
	{
	}

	public InjectAttribute(string name)
	{
		Name = name;
	}

	public string Name { get; private set; }
}

/// <summary>
/// Holds the scene's view models by name and its controllers by type.
/// </summary>
public class GameContainer
{
	private readonly Dictionary<string, ViewModel> _ViewModels = new Dictionary<string, ViewModel>();
	private readonly Dictionary<Type, Controller> _Controllers = new Dictionary<Type, Controller>();

	public void RegisterViewModel(ViewModel viewModel, string name)
	{
		_ViewModels[name] = viewModel;
	}

	public void RegisterController<T>(T controller) where T : Controller
	{
		_Controllers[controller.GetType()] = controller;
	}

	public T Resolve<T>() where T : Controller
	{
		return (T)Resolve(typeof(T), null);
	}

	public ViewModel ResolveViewModel(string name)
	{
		ViewModel viewModel;
		return name != null && _ViewModels.TryGetValue(name, out viewModel) ? viewModel : null;
	}

	/// <summary>
	/// Fills the [Inject] properties of every registered controller: by name where the attribute
	/// gives one, else by type.
	/// </summary>
	public void InjectAll()
	{
		foreach (Controller controller in _Controllers.Values)
		{
			foreach (PropertyInfo property in controller.GetType().GetProperties())
			{
				InjectAttribute inject = property.GetCustomAttribute<InjectAttribute>();
				if (inject != null)
				{
					property.SetValue(controller, Resolve(property.PropertyType, inject.Name));
				}
			}
		}
	}

	private object Resolve(Type type, string name)
	{
		if (name != null)
		{
			return ResolveViewModel(name);
		}
		Controller controller;
		return _Controllers.TryGetValue(type, out controller) ? controller : null;
	}
}

public static class GameManager
{
	public static GameContainer Container = new GameContainer();

	public static SceneManager ActiveSceneManager;
}

/// <summary>
/// Run by the host in this order: Setup, Initialize, the views start, OnLoading, the Load coroutine
/// to its end, OnLoaded; Unload when the scene closes.
/// </summary>
public class SceneManager : MonoBehaviour
{
	/// <summary>
	/// The view prefab for each view model type; a prefab here is the function that builds its object.
	/// </summary>
	public readonly Dictionary<Type, Func<GameObject>> ViewPrefabs = new Dictionary<Type, Func<GameObject>>();

	public GameContainer Container
	{
		get { return GameManager.Container; }
	}

	public virtual void Setup()
	{
		GameManager.Container = new GameContainer();
		GameManager.ActiveSceneManager = this;
	}

	public virtual void Initialize()
	{
	}

	public virtual void OnLoading()
	{
	}

	public virtual IEnumerator Load(UpdateProgressDelegate progress)
	{
		yield break;
	}

	public virtual void OnLoaded()
	{
	}

	public virtual void Unload()
	{
	}

	/// <summary>
	/// A view model with its commands wired, not yet initialized; Setup registers it under the name.
	/// </summary>
	public T CreateInstanceViewModel<T>(Controller controller, string name) where T : ViewModel
	{
		return (T)Activator.CreateInstance(typeof(T), controller, false);
	}
}

public abstract class ViewBase : MonoBehaviour
{
	private bool _IsBound;

	public ViewModel ViewModelObject { get; set; }

	public virtual string DefaultIdentifier
	{
		get { return null; }
	}

	public abstract Type ViewModelType { get; }

	public virtual void Awake()
	{
	}

	/// <summary>
	/// A view without a view model gets one from CreateModel, with the inspector values copied in;
	/// then it binds.
	/// </summary>
	public virtual void Start()
	{
		if (ViewModelObject == null)
		{
			ViewModel viewModel = CreateModel();
			InitializeViewModel(viewModel);
			ViewModelObject = viewModel;
		}
		if (!_IsBound)
		{
			_IsBound = true;
			Bind();
		}
	}

	public abstract ViewModel CreateModel();

	protected abstract void InitializeViewModel(ViewModel viewModel);

	public virtual void Bind()
	{
	}

	/// <summary>
	/// The instance registered under DefaultIdentifier where there is one, else a new one.
	/// </summary>
	public ViewModel RequestViewModel(Controller controller)
	{
		return GameManager.Container.ResolveViewModel(DefaultIdentifier) ?? controller.Create();
	}

	public void ExecuteCommand(ICommand command)
	{
		command.Execute(null);
	}

	public void ExecuteCommand<TArgument>(ICommand command, TArgument argument)
	{
		command.Execute(argument);
	}

	public IDisposable BindProperty<T>(P<T> property, Action<T> changed)
	{
		return UniRx.Observable.Subscribe(property, changed);
	}

	public IDisposable BindCommandExecuted(ICommand command, Action executed)
	{
		return command.Subscribe(executed);
	}

	/// <summary>
	/// Makes a view under the container for every item there and every item added, and tells the
	/// handlers; a removed item's view is left to itself.
	/// </summary>
	public void BindToViewCollection<T>(ModelCollection<T> collection, Func<ViewModel, ViewBase> create, Action<ViewBase> added, Action<ViewBase> removed, Transform container, bool viewFirst) where T : ViewModel
	{
		Dictionary<T, ViewBase> views = new Dictionary<T, ViewBase>();
		Action<T> add = item => {
			ViewBase view = create(item);
			view.transform.parent = container;
			views[item] = view;
			added(view);
		};
		foreach (T item in collection)
		{
			add(item);
		}
		collection.CollectionChanged += (sender, args) => {
			foreach (T item in args.OldItems == null ? new T[0] : args.OldItems.Cast<T>())
			{
				ViewBase view;
				if (views.TryGetValue(item, out view))
				{
					views.Remove(item);
					removed(view);
				}
			}
			foreach (T item in args.NewItems == null ? new T[0] : args.NewItems.Cast<T>())
			{
				add(item);
			}
		};
	}

	/// <summary>
	/// Builds the view from the scene's prefab for the view model's type and binds it to that view
	/// model at once.
	/// </summary>
	public ViewBase InstantiateView(ViewModel viewModel)
	{
		GameObject gameObject = GameManager.ActiveSceneManager.ViewPrefabs[viewModel.GetType()]();
		ViewBase view = gameObject.GetComponent<ViewBase>();
		view.ViewModelObject = viewModel;
		view._IsBound = true;
		view.Bind();
		return view;
	}
}

public interface ISerializerStream
{
	bool DeepSerialize { get; set; }

	void SerializeInt(string name, int value);

	int DeserializeInt(string name);

	void SerializeBool(string name, bool value);

	bool DeserializeBool(string name);

	void SerializeObject(string name, ViewModel value);

	T DeserializeObject<T>(string name) where T : ViewModel, new();

	void SerializeArray<T>(string name, IEnumerable<T> values) where T : ViewModel;

	IEnumerable<T> DeserializeObjectArray<T>(string name) where T : ViewModel, new();
}

/// <summary>
/// Keeps the values in memory by name; a view model is written into a stream of its own and read
/// back into a fresh instance.
/// </summary>
public class InMemorySerializerStream : ISerializerStream
{
	private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

	public bool DeepSerialize { get; set; }

	public void SerializeInt(string name, int value)
	{
		_Values[name] = value;
	}

	public int DeserializeInt(string name)
	{
		return (int)_Values[name];
	}

	public void SerializeBool(string name, bool value)
	{
		_Values[name] = value;
	}

	public bool DeserializeBool(string name)
	{
		return (bool)_Values[name];
	}

	public void SerializeObject(string name, ViewModel value)
	{
		_Values[name] = Child(value);
	}

	public T DeserializeObject<T>(string name) where T : ViewModel, new()
	{
		return Fresh<T>((InMemorySerializerStream)_Values[name]);
	}

	public void SerializeArray<T>(string name, IEnumerable<T> values) where T : ViewModel
	{
		_Values[name] = values.Select(Child).ToList();
	}

	public IEnumerable<T> DeserializeObjectArray<T>(string name) where T : ViewModel, new()
	{
		return ((List<InMemorySerializerStream>)_Values[name]).Select(Fresh<T>).ToList();
	}

	private InMemorySerializerStream Child(ViewModel value)
	{
		if (value == null)
		{
			return null;
		}
		InMemorySerializerStream child = new InMemorySerializerStream { DeepSerialize = DeepSerialize };
		value.Write(child);
		return child;
	}

	private static T Fresh<T>(InMemorySerializerStream child) where T : ViewModel, new()
	{
		if (child == null)
		{
			return null;
		}
		T value = new T();
		value.Read(child);
		return value;
	}
}

[AttributeUsage(AttributeTargets.Class)]
public class DiagramInfoAttribute : Attribute
{
	public DiagramInfoAttribute(string diagramName)
	{
	}
}

[AttributeUsage(AttributeTargets.Field)]
public class UFGroupAttribute : Attribute
{
	public UFGroupAttribute(string name)
	{
	}
}

[AttributeUsage(AttributeTargets.Field)]
public class UFToggleGroupAttribute : Attribute
{
	public UFToggleGroupAttribute(string name)
	{
	}
}

[AttributeUsage(AttributeTargets.Field)]
public class UFRequireInstanceMethodAttribute : Attribute
{
	public UFRequireInstanceMethodAttribute(string methodName)
	{
	}
}

public static class ViewBindings
{
	/// <summary>
	/// The property only reports changes, so onlyWhenChanged holds either way.
	/// </summary>
	public static IDisposable BindProperty<T>(ViewBase view, P<T> property, Action<T> changed, bool onlyWhenChanged)
	{
		return view.BindProperty(property, changed);
	}
}
