// Stand-in for the host framework's actions and intents: action configurations and models, the
// base action service the host performs, and the display side's intent bridge.
using System;
using System.Collections.Generic;
using Ace.ActionsIntents.Intents;
using Ace.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.ActionsIntents.Actions
{
    public class ActionConfiguration
    {
        public string Name;
        public string Performer;
        public string PlatformPerformer;
        public string[] RequiredProperties;
        public string[] Validators;
        public Dictionary<string, object> DefaultProperties;
    }

    public delegate void ActionCompletionDelegate(ActionModel actionModel);

    public class ActionModel
    {
        private readonly Dictionary<string, object> _properties;

        public ActionModel(string name, Dictionary<string, object> properties)
        {
            Name = name;
            _properties = properties ?? new Dictionary<string, object>();
        }

        public string Name { get; }

        public ActionCompletionDelegate SuccessAction { get; set; }

        public ActionCompletionDelegate ErrorAction { get; set; }

        public void SetProperty(string name, object value)
        {
            _properties[name] = value;
        }

        public object GetProperty(string name)
        {
            return _properties.TryGetValue(name, out var value) ? value : null;
        }
    }

    /// <summary>
    /// Disposables held until the action completes.
    /// </summary>
    public class DisposableContainer : IDisposable
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public void Register(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        public void Dispose()
        {
            _disposables.ForEach(disposable => disposable.Dispose());
            _disposables.Clear();
        }
    }

    /// <summary>
    /// The host performs an action by handing its model and the container to the performer.
    /// </summary>
    public abstract class AbstractActionService
    {
        private ActionModel _actionModel;

        protected IServiceProvider Container { get; private set; }

        protected ILogger Logger { get; private set; }

        protected DisposableContainer DisposableContainer { get; } = new DisposableContainer();

        public void Perform(ActionModel actionModel, IServiceProvider container)
        {
            _actionModel = actionModel;
            Container = container;
            Logger = container.GetRequiredService<ILogger>();
            Start();
        }

        protected abstract void Start();

        protected object GetActionProperty(string name)
        {
            return _actionModel.GetProperty(name);
        }

        protected void SetActionProperty(string name, object value)
        {
            _actionModel.SetProperty(name, value);
        }

        protected void Success()
        {
            Complete(_actionModel.SuccessAction);
        }

        protected void Error()
        {
            Complete(_actionModel.ErrorAction);
        }

        private void Complete(ActionCompletionDelegate completion)
        {
            DisposableContainer.Dispose();
            completion?.Invoke(_actionModel);
        }
    }
}

namespace Ace.ActionsIntents.Intents
{
    public class IntentModel
    {
        public IntentModel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}

namespace Ace.Widgets.Respin
{
    public interface IRespinIntentBridgeFacade
    {
        void DispatchIntent(IntentModel intent);
    }

    /// <summary>
    /// Passes each intent on to whoever listens on the display side.
    /// </summary>
    public class RespinIntentBridge : IRespinIntentBridgeFacade
    {
        public event Action<IntentModel> IntentDispatched;

        public void DispatchIntent(IntentModel intent)
        {
            IntentDispatched?.Invoke(intent);
        }
    }
}
