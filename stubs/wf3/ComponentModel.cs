// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), which does not run here: Mono's
// System.Workflow.* assemblies hold no types and no package registry serves it. It holds only the types
// and members that the workflow, its library and its host call, and runs an instance synchronously on
// the caller's thread: Start and each delivered event run it until it waits again or ends.
namespace System.Workflow.ComponentModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel.Serialization;

    public sealed class DependencyProperty
    {
        private DependencyProperty(Type propertyType)
        {
            this.DefaultValue = propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
        }

        internal object DefaultValue { get; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty(propertyType);
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>The activity that holds this object, which resolves its bindings.</summary>
        public DependencyObject ParentDependencyObject { get; internal set; }

        /// <summary>The value set, the bound value read at run time, or the type's default.</summary>
        public object GetValue(DependencyProperty dependencyProperty)
        {
            object value;
            if (!this.values.TryGetValue(dependencyProperty, out value))
            {
                return dependencyProperty.DefaultValue;
            }
            ActivityBind bind = value as ActivityBind;
            return bind == null ? value : bind.GetRuntimeValue(this as Activity ?? (Activity)this.ParentDependencyObject);
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            this.values[dependencyProperty] = value;
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            this.values[dependencyProperty] = bind;
        }
    }

    public sealed class ActivityBind : MarkupExtension
    {
        public string Name { get; set; }

        public string Path { get; set; }

        /// <summary>Reads Path on the activity called Name in the workflow that holds the given activity.</summary>
        public object GetRuntimeValue(Activity activity)
        {
            while (activity.Parent != null)
            {
                activity = activity.Parent;
            }
            Activity target = activity.GetActivityByName(this.Name);
            return target.GetType().GetProperty(this.Path).GetValue(target);
        }
    }

    /// <summary>Hands each item that is added the activity that owns the collection.</summary>
    public class OwnedCollection<T> : Collection<T> where T : DependencyObject
    {
        private readonly Activity owner;

        protected OwnedCollection(Activity owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            item.ParentDependencyObject = this.owner;
            base.InsertItem(index, item);
        }
    }

    public sealed class ActivityCollection : OwnedCollection<Activity>
    {
        public ActivityCollection(CompositeActivity owner) : base(owner)
        {
        }
    }

    public sealed class WorkflowParameterBindingCollection : OwnedCollection<WorkflowParameterBinding>
    {
        public WorkflowParameterBindingCollection(Activity ownerActivity) : base(ownerActivity)
        {
        }
    }

    public sealed class WorkflowParameterBinding : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(WorkflowParameterBinding));

        public string ParameterName { get; set; }

        public object Value
        {
            get { return this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }
    }

    public enum ActivityExecutionStatus
    {
        Executing,
        Closed,
    }

    public sealed class ActivityExecutionContext
    {
        /// <summary>The event activities that the instance waits on while a listen waits.</summary>
        internal readonly List<HandleExternalEventActivity> Waiting = new List<HandleExternalEventActivity>();
    }

    public class Activity : DependencyObject
    {
        public string Name { get; set; }

        public CompositeActivity Parent
        {
            get { return (CompositeActivity)this.ParentDependencyObject; }
        }

        public virtual Activity GetActivityByName(string activityQualifiedName)
        {
            return this.Name == activityQualifiedName ? this : null;
        }

        /// <summary>Runs the activity; Executing means that it waits for an event and runs on when it comes.</summary>
        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }
    }

    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            this.Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; }

        protected bool CanModifyActivities { get; set; }

        public override Activity GetActivityByName(string activityQualifiedName)
        {
            return base.GetActivityByName(activityQualifiedName)
                ?? this.Activities.Select(activity => activity.GetActivityByName(activityQualifiedName)).FirstOrDefault(activity => activity != null);
        }
    }

    public abstract class ActivityCondition
    {
    }

    public class WorkflowTerminatedException : Exception
    {
        public WorkflowTerminatedException(string message) : base(message)
        {
        }
    }
}

namespace System.Workflow.ComponentModel.Compiler
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkflowMarkupSourceAttribute : Attribute
    {
        public WorkflowMarkupSourceAttribute(string fileName, string md5Digest)
        {
        }
    }
}

namespace System.Workflow.ComponentModel.Serialization
{
    public abstract class MarkupExtension
    {
    }
}
