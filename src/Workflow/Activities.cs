namespace MIBERA.Workflow.Activities
{
    using MIBERA.Workflow.Data;
    using MIBERA.Workflow.DocumentBase;
    using MySqlConnector;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;

    public enum ParameterType
    {
        /// <summary>The posted text, converted to the type of the workflow's property.</summary>
        Auto,
    }

    /// <summary>
    /// A field of the form: the workflow's property of that name, and the value that it takes when the
    /// form did not post the field.
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }

        public ParameterType Type { get; set; }

        public string Value { get; set; }
    }

    internal static class ActivityExtensions
    {
        /// <summary>The root activity, the workflow that holds this one.</summary>
        internal static Activity Workflow(this Activity activity)
        {
            while (activity.Parent != null)
            {
                activity = activity.Parent;
            }
            return activity;
        }

        /// <summary>The workflow's Document.</summary>
        internal static IDocument WorkflowDocument(this Activity activity)
        {
            Activity workflow = activity.Workflow();
            return (IDocument)workflow.GetType().GetProperty("Document").GetValue(workflow);
        }
    }

    /// <summary>
    /// Imports the fields that the form at FilePath posted on ActionButton: the host hands them in
    /// as the workflow's properties, and a field that was not posted takes its Parameter.Value.
    /// </summary>
    public class ImportPageActivity : Activity
    {
        public string ActionButton { get; set; }

        public List<Parameter> DynamicProperties { get; set; }

        public string FilePath { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Activity workflow = this.Workflow();
            foreach (Parameter parameter in this.DynamicProperties)
            {
                PropertyInfo property = workflow.GetType().GetProperty(parameter.Name);
                object value = property.GetValue(workflow) ?? parameter.Value;
                property.SetValue(workflow, Convert.ChangeType(value, property.PropertyType));
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Hands the workflow's document to the employee, whose approval it then waits on.
    /// </summary>
    public class EmployeeActivity : Activity
    {
        public string EmployeeName { get; set; }

        public string UserEmail { get; set; }

        public string UserName { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            this.WorkflowDocument().AssignedTo = this.UserName;
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Waits for the document service's event and records the decision on the document, its own
    /// Document or, where that is null, the workflow's.
    /// </summary>
    public abstract class DocumentActionActivity : HandleExternalEventActivity
    {
        private readonly DocumentStatus status;

        protected DocumentActionActivity(DocumentStatus status)
        {
            this.status = status;
        }

        public string ActionTitle { get; set; }

        public IDocument Document { get; set; }

        protected override void OnInvoked(EventArgs e)
        {
            (this.Document ?? this.WorkflowDocument()).Status = this.status;
        }
    }

    public class ApproveDocumentActivity : DocumentActionActivity
    {
        public ApproveDocumentActivity() : base(DocumentStatus.Approved)
        {
        }
    }

    public class RejectDocumentActivity : DocumentActionActivity
    {
        public RejectDocumentActivity() : base(DocumentStatus.Rejected)
        {
        }
    }

    /// <summary>
    /// Runs the stored procedure CommandText on the data source, with the values that the parameter
    /// bindings hold at run time. The environment variable ERP_CONNECTION, where set, points the ERP
    /// data source at this machine's server.
    /// </summary>
    public class DatabaseActivity : Activity
    {
        public DatabaseActivity()
        {
            this.ParameterBindings = new WorkflowParameterBindingCollection(this);
        }

        public string CommandText { get; set; }

        public ConnectionString ConnectionString { get; set; }

        public DataSet DataSet { get; set; }

        public bool ExecuteDataset { get; set; }

        public WorkflowParameterBindingCollection ParameterBindings { get; }

        public int RowsAffected { get; set; }

        public string SourceTable { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            string connectionText = Environment.GetEnvironmentVariable("ERP_CONNECTION") ?? this.ConnectionString.ConnectionStringText;
            using (MySqlConnection connection = new MySqlConnection(connectionText))
            using (MySqlCommand command = new MySqlCommand(this.CommandText, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                foreach (WorkflowParameterBinding binding in this.ParameterBindings)
                {
                    command.Parameters.AddWithValue(binding.ParameterName, binding.Value);
                }
                connection.Open();
                if (this.ExecuteDataset)
                {
                    this.DataSet = new DataSet();
                    this.RowsAffected = new MySqlDataAdapter(command).Fill(this.DataSet, this.SourceTable ?? "Table");
                }
                else
                {
                    this.RowsAffected = command.ExecuteNonQuery();
                }
            }
            return ActivityExecutionStatus.Closed;
        }
    }
}
