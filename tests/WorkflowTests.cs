/*
 * Runs MyWorkflow through a real Host and checks the document, the workflow's properties,
 * databaseActivity1, the WFL_REQUISITIONS row and the host's Ended text. Start and each Approve or
 * Reject return only once the instance waits or ends, so each assertion can follow its call
 * directly.
 */
namespace MIBERA.Tests
{
    using MIBERA.Workflow.Activities;
    using MIBERA.Workflow.DocumentBase;
    using MySqlConnector;
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;
    using System.Workflow.Runtime;
    using Xunit;

    /// <summary>
    /// Submit, Approve and Reject through MyWorkflow as the example's host starts it, on the ERP
    /// stand-in that ERP_CONNECTION names.
    /// </summary>
    public class WorkflowTests
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so no runtime, instance or Ended text carries
        /// over from one test to the next.
        /// </summary>
        private readonly Host host = new Host();
        private readonly Document document = new Document();

        /// <summary>
        /// Each key must name a property of MyWorkflow, or CreateWorkflow throws ArgumentException;
        /// the requisition id goes into both autocomplete fields.
        /// </summary>
        private WorkflowInstance Submit(string requisition)
        {
            return this.host.Submit(this.document, "tester", new Dictionary<string, string>
            {
                { "wfTextBoxOnly12999", "urgent" },
                { "wfAutoCompleteControl15223Text", "Requisition " + requisition },
                { "wfAutoCompleteControl15223Value", requisition },
            });
        }

        private static (object, object) Requisition(string id)
        {
            using (MySqlConnection connection = new MySqlConnection(Environment.GetEnvironmentVariable("ERP_CONNECTION")))
            using (MySqlCommand command = new MySqlCommand("SELECT IS_APPROVED, USERNAME FROM WFL_REQUISITIONS WHERE ID = @id", connection))
            {
                command.Parameters.AddWithValue("@id", id);
                connection.Open();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    return (reader[0], reader[1]);
                }
            }
        }

        [Fact]
        public void SubmitImportsTheFieldsAndWaitsOnEmployeeA()
        {
            WorkflowInstance instance = this.Submit("1");

            MyWorkflow workflow = (MyWorkflow)instance.GetWorkflowDefinition();
            // chkDelete was not posted, so the expected empty string has to come from the workflow
            // itself.
            Assert.Equal(("urgent", "Requisition 1", "1", ""), (workflow.wfTextBoxOnly12999, workflow.wfAutoCompleteControl15223Text, workflow.wfAutoCompleteControl15223Value, workflow.chkDelete));
            Assert.Equal(instance.InstanceId, workflow.WFInstanceID);
            Assert.Equal("EMPLOYEEA", this.document.AssignedTo);
            Assert.Equal(DocumentStatus.Pending, this.document.Status);
            Assert.Null(this.host.Ended);
        }

        [Fact]
        public void ApproveUpdatesTheRequisitionAndEnds()
        {
            WorkflowInstance instance = this.Submit("2");
            this.host.DocumentService.Approve(instance.InstanceId);

            Assert.Equal(DocumentStatus.Approved, this.document.Status);
            // The tuple compares as (object, object), so IS_APPROVED must come back as a boxed int
            // 5; a boxed long 5 would not be equal.
            Assert.Equal((5, "EMPLOYEEA"), Requisition("2"));
            DatabaseActivity database = (DatabaseActivity)instance.GetWorkflowDefinition().GetActivityByName("databaseActivity1");
            // Because DataSet is read too, RowsAffected here is the count of rows that Fill added,
            // and "Table" is the name DatabaseActivity gives the table when SourceTable is null.
            Assert.Equal(1, database.RowsAffected);
            Assert.Equal(2, database.DataSet.Tables["Table"].Rows[0]["ID"]);
            // An approval also ends through terminateActivity2, so Host's WorkflowTerminated
            // handler reports it as terminated.
            Assert.Equal("terminated: Terminated by terminateActivity2.", this.host.Ended);
        }

        [Fact]
        public void RejectLeavesTheErpAloneAndEnds()
        {
            (object, object) before = Requisition("3");
            WorkflowInstance instance = this.Submit("3");
            this.host.DocumentService.Reject(instance.InstanceId);

            Assert.Equal(DocumentStatus.Rejected, this.document.Status);
            Assert.Equal(before, Requisition("3"));
            Assert.Equal("terminated: Terminated by terminateActivity2.", this.host.Ended);
        }

        [Fact]
        public void AnEventForAnEndedInstanceFails()
        {
            WorkflowInstance instance = this.Submit("3");
            // Reject runs the instance to its end, and Run then removes it from the runtime, so
            // Deliver finds no instance and the Approve below throws.
            this.host.DocumentService.Reject(instance.InstanceId);

            Assert.Throws<EventDeliveryFailedException>(() => this.host.DocumentService.Approve(instance.InstanceId));
        }

        [Fact]
        public void AnErpFailureTerminatesTheInstanceWithTheError()
        {
            string erp = Environment.GetEnvironmentVariable("ERP_CONNECTION");
            // No server is expected on port 1, so DatabaseActivity throws inside Run, which
            // terminates the instance with that exception.
            Environment.SetEnvironmentVariable("ERP_CONNECTION", "Server=127.0.0.1;Port=1;User ID=ERP");
            try
            {
                WorkflowInstance instance = this.Submit("1");
                this.host.DocumentService.Approve(instance.InstanceId);

                Assert.StartsWith("terminated: Unable to connect", this.host.Ended);
            }
            finally
            {
                // The variable is process-wide and is read by DatabaseActivity and Requisition, so
                // it must be restored even when an assertion fails.
                Environment.SetEnvironmentVariable("ERP_CONNECTION", erp);
            }
        }
    }
}
