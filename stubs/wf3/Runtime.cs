// Part of the WF3 stand-in (see ComponentModel.cs): the runtime and its instances.
namespace System.Workflow.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;

    public class WorkflowRuntime
    {
        internal Dictionary<Guid, WorkflowInstance> Instances { get; } = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        /// <summary>
        /// Only an ExternalDataExchangeService is kept, and only to link it to this runtime; WF3's
        /// AddService registers any service so that GetService can return it.
        /// </summary>
        public void AddService(object service)
        {
            ExternalDataExchangeService exchange = service as ExternalDataExchangeService;
            if (exchange != null)
            {
                exchange.Runtime = this;
            }
        }

        /// <summary>Creates the root activity and sets its properties from the named arguments.</summary>
        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues, Guid instanceId)
        {
            Activity root = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues)
            {
                PropertyInfo property = workflowType.GetProperty(argument.Key);
                if (property == null)
                {
                    throw new ArgumentException("The workflow " + workflowType.Name + " has no property " + argument.Key + ".", nameof(namedArgumentValues));
                }
                property.SetValue(root, argument.Value);
            }
            WorkflowInstance instance = new WorkflowInstance(this, instanceId, root);
            this.Instances.Add(instanceId, instance);
            return instance;
        }

        internal void OnWorkflowTerminated(Exception exception)
        {
            this.WorkflowTerminated?.Invoke(this, new WorkflowTerminatedEventArgs(exception));
        }
    }

    public sealed class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;
        private readonly Activity root;

        internal WorkflowInstance(WorkflowRuntime runtime, Guid instanceId, Activity root)
        {
            this.runtime = runtime;
            this.InstanceId = instanceId;
            this.root = root;
        }

        public Guid InstanceId { get; }

        internal ActivityExecutionContext Context { get; } = new ActivityExecutionContext();

        public Activity GetWorkflowDefinition()
        {
            return this.root;
        }

        public void Start()
        {
            this.Run();
        }

        /// <summary>Runs the workflow until it waits or ends; an exception, a TerminateActivity's too, terminates it.</summary>
        internal void Run()
        {
            Exception fault = null;
            try
            {
                if (this.root.Execute(this.Context) == ActivityExecutionStatus.Executing)
                {
                    return;
                }
            }
            catch (Exception exception)
            {
                fault = exception;
            }
            // A normal end raises no event in this stub, where WF3 raises WorkflowCompleted.
            this.runtime.Instances.Remove(this.InstanceId);
            if (fault != null)
            {
                this.runtime.OnWorkflowTerminated(fault);
            }
        }
    }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        public Exception Exception { get; }
    }
}
