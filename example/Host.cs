namespace MIBERA
{
    using MIBERA.Workflow.DocumentBase;
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;
    using System.Workflow.Runtime;

    /// <summary>
    /// The host's part: the runtime with its services, the form's submit that starts MyWorkflow, and
    /// the employee's Approve or Reject through the document service.
    /// </summary>
    public class Host
    {
        public Host()
        {
            ExternalDataExchangeService exchange = new ExternalDataExchangeService();
            this.Runtime.AddService(exchange);
            exchange.AddService(this.DocumentService);
            this.Runtime.WorkflowTerminated += (sender, e) => this.Ended = "terminated: " + e.Exception.Message;
        }

        public WorkflowRuntime Runtime { get; } = new WorkflowRuntime();

        public DocumentService DocumentService { get; } = new DocumentService();

        /// <summary>How the last instance to end ended.</summary>
        public string Ended { get; private set; }

        /// <summary>Starts MyWorkflow with the fields that the form posted; it runs until it waits on the employee.</summary>
        public WorkflowInstance Submit(IDocument document, string initiator, IDictionary<string, string> fields)
        {
            Guid instanceId = Guid.NewGuid();
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "WFInstanceID", instanceId },
                { "Initiator", initiator },
                { "Document", document },
            };
            foreach (KeyValuePair<string, string> field in fields)
            {
                parameters.Add(field.Key, field.Value);
            }
            WorkflowInstance instance = this.Runtime.CreateWorkflow(typeof(MyWorkflow), parameters, instanceId);
            instance.Start();
            return instance;
        }

        /// <summary>ACTION NAME=VALUE...: submits the form's fields, then takes ACTION, Approve or Reject.</summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0 || (args[0] != "Approve" && args[0] != "Reject"))
            {
                Console.Error.WriteLine("usage: Approve|Reject NAME=VALUE...");
                return 2;
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            for (int i = 1; i < args.Length; i++)
            {
                string[] field = args[i].Split('=', 2);
                fields[field[0]] = field.Length > 1 ? field[1] : "";
            }
            Host host = new Host();
            Document document = new Document();
            WorkflowInstance instance = host.Submit(document, Environment.UserName, fields);
            Console.WriteLine("Document waits on " + document.AssignedTo);
            if (args[0] == "Approve")
            {
                host.DocumentService.Approve(instance.InstanceId);
            }
            else
            {
                host.DocumentService.Reject(instance.InstanceId);
            }
            Console.WriteLine("Document " + document.Status);
            Console.WriteLine("Instance " + host.Ended);
            return 0;
        }
    }
}
