namespace MIBERA.Workflow.DocumentBase
{
    using System;
    using System.Workflow.Activities;

    public enum Category
    {
        Uncategorized,
    }

    public enum DocumentStatus
    {
        Pending,
        Approved,
        Rejected,
    }

    /// <summary>
    /// The document that a workflow routes: the activities record on it whom it waits on and what was
    /// decided.
    /// </summary>
    public interface IDocument
    {
        string AssignedTo { get; set; }

        DocumentStatus Status { get; set; }
    }

    public class Document : IDocument
    {
        public string AssignedTo { get; set; }

        public DocumentStatus Status { get; set; }
    }

    [ExternalDataExchange]
    public interface IDocumentService
    {
        event EventHandler<ExternalDataEventArgs> RaiseApproveDocumentWorkflowEvent;

        event EventHandler<ExternalDataEventArgs> RaiseRejectDocumentWorkflowEvent;
    }

    /// <summary>
    /// The host raises through it the employee's Approve or Reject for a workflow instance.
    /// </summary>
    public class DocumentService : IDocumentService
    {
        public event EventHandler<ExternalDataEventArgs> RaiseApproveDocumentWorkflowEvent;

        public event EventHandler<ExternalDataEventArgs> RaiseRejectDocumentWorkflowEvent;

        public void Approve(Guid instanceId)
        {
            this.RaiseApproveDocumentWorkflowEvent(this, new ExternalDataEventArgs(instanceId));
        }

        public void Reject(Guid instanceId)
        {
            this.RaiseRejectDocumentWorkflowEvent(this, new ExternalDataEventArgs(instanceId));
        }
    }

    public class SquentialWF : SequentialWorkflowActivity
    {
        public Category Category { get; set; }
    }
}
