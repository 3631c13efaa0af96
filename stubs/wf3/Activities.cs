// Part of the WF3 stand-in (see ComponentModel.cs): the activities, and the external data exchange that
// delivers a service's events to the instance that waits for them.
namespace System.Workflow.Activities
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Workflow.ComponentModel;
    using System.Workflow.Runtime;

    public class SequenceActivity : CompositeActivity
    {
        private int current;

        /// <summary>Runs the children in order; when one waits, the next run goes on from it.</summary>
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            for (; this.current < this.Activities.Count; this.current++)
            {
                if (this.Activities[this.current].Execute(executionContext) == ActivityExecutionStatus.Executing)
                {
                    return ActivityExecutionStatus.Executing;
                }
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    public class SequentialWorkflowActivity : SequenceActivity
    {
    }

    public sealed class EventDrivenActivity : SequenceActivity
    {
    }

    /// <summary>
    /// With no Execute of its own, this stub closes at once without testing any Condition or
    /// running any branch, unlike WF3's IfElseActivity, which runs the first branch whose condition
    /// holds.
    /// </summary>
    public sealed class IfElseActivity : CompositeActivity
    {
    }

    public sealed class IfElseBranchActivity : SequenceActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    /// <summary>Waits for the event that starts each EventDrivenActivity, then runs the one whose event came.</summary>
    public sealed class ListenActivity : CompositeActivity
    {
        private Activity chosen;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            if (this.chosen == null)
            {
                HandleExternalEventActivity[] events = this.Activities.Select(branch => (HandleExternalEventActivity)((CompositeActivity)branch).Activities[0]).ToArray();
                this.chosen = events.FirstOrDefault(activity => activity.Received != null)?.Parent;
                if (this.chosen == null)
                {
                    executionContext.Waiting.AddRange(events);
                    return ActivityExecutionStatus.Executing;
                }
            }
            return this.chosen.Execute(executionContext);
        }
    }

    public class HandleExternalEventActivity : Activity
    {
        public Type InterfaceType { get; set; }

        public string EventName { get; set; }

        internal ExternalDataEventArgs Received { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            this.OnInvoked(this.Received);
            return ActivityExecutionStatus.Closed;
        }

        protected virtual void OnInvoked(EventArgs e)
        {
        }
    }

    public sealed class TerminateActivity : Activity
    {
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            throw new WorkflowTerminatedException("Terminated by " + this.Name + ".");
        }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            this.InstanceId = instanceId;
        }

        public Guid InstanceId { get; }
    }

    public class EventDeliveryFailedException : SystemException
    {
        public EventDeliveryFailedException(string message) : base(message)
        {
        }
    }

    public class ExternalDataExchangeService
    {
        internal WorkflowRuntime Runtime { get; set; }

        /// <summary>Routes the events of each [ExternalDataExchange] interface of the service to the instance that their arguments name.</summary>
        public void AddService(object service)
        {
            foreach (Type interfaceType in service.GetType().GetInterfaces().Where(type => type.IsDefined(typeof(ExternalDataExchangeAttribute))))
            {
                foreach (EventInfo eventInfo in interfaceType.GetEvents())
                {
                    EventHandler<ExternalDataEventArgs> handler = (sender, e) => this.Deliver(interfaceType, eventInfo.Name, e);
                    eventInfo.AddEventHandler(service, handler);
                }
            }
        }

        private void Deliver(Type interfaceType, string eventName, ExternalDataEventArgs e)
        {
            WorkflowInstance instance;
            this.Runtime.Instances.TryGetValue(e.InstanceId, out instance);
            HandleExternalEventActivity activity = instance?.Context.Waiting.Find(waiting => waiting.InterfaceType == interfaceType && waiting.EventName == eventName);
            if (activity == null)
            {
                throw new EventDeliveryFailedException("No activity of instance " + e.InstanceId + " waits for " + eventName + ".");
            }
            instance.Context.Waiting.Clear();
            activity.Received = e;
            instance.Run();
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    using System.Workflow.ComponentModel;

    /// <summary>Names a condition of the workflow's .rules file; the stand-in holds no rule engine.</summary>
    public class RuleConditionReference : ActivityCondition
    {
        public string ConditionName { get; set; }
    }
}
