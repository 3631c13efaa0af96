/*
 * Defines a document approval workflow whose activity tree is built in code and whose form values
 * live in dependency properties. The constructor calls InitializeComponent, which creates and
 * configures every activity, nests branches in listen and if-else containers, then adds seven
 * top-level children in a fixed order. The approval branch of listenActivity2 runs a database
 * command whose parameters bind by name to wfAutoCompleteControl15223Value and to
 * employeeActivity1's UserName, so renaming either breaks that binding.
 */
namespace MIBERA
{
    using MIBERA.Workflow.Activities;
    using MIBERA.Workflow.Data;
    using MIBERA.Workflow.DocumentBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Workflow.Activities;
    using System.Workflow.Activities.Rules;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Serialization;
    using System.Workflow.Runtime;

    /// <summary>
    /// Links this class to the markup it was generated from, with a checksum of that markup.
    /// </summary>
    [WorkflowMarkupSource("C:\\inetpub\\wwwroot\\Workflow\\Runtime\\CurrentWorkflows\\CInetpubwwwrootWorkflowWebUserFormsZtestform.aspx.btnSubmit.xoml", "F8561A8CFA6D4A93A1942B31C47AD184")]
    public class MyWorkflow : SquentialWF
    {
        public static DependencyProperty WFInstanceIDProperty = DependencyProperty.Register("WFInstanceID", typeof(Guid), typeof(MyWorkflow));
        public static DependencyProperty InitiatorProperty = DependencyProperty.Register("Initiator", typeof(string), typeof(MyWorkflow));
        public static DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(IDocument), typeof(MyWorkflow));
        /// <summary>
        /// These four string property names match the DynamicProperties entries of
        /// importPageActivity1; this one is also the bind Path for the P_FPO_RQD_ID and P_ID
        /// parameters.
        /// </summary>
        public static DependencyProperty wfAutoCompleteControl15223ValueProperty = DependencyProperty.Register("wfAutoCompleteControl15223Value", typeof(string), typeof(MyWorkflow));
        public static DependencyProperty wfAutoCompleteControl15223TextProperty = DependencyProperty.Register("wfAutoCompleteControl15223Text", typeof(string), typeof(MyWorkflow));
        public static DependencyProperty chkDeleteProperty = DependencyProperty.Register("chkDelete", typeof(string), typeof(MyWorkflow));
        public static DependencyProperty wfTextBoxOnly12999Property = DependencyProperty.Register("wfTextBoxOnly12999", typeof(string), typeof(MyWorkflow));
        private EmployeeActivity employeeActivity2;
        private EmployeeActivity employeeActivity4;
        private EmployeeActivity employeeActivity3;
        private RejectDocumentActivity rejectDocumentActivity1;
        private ApproveDocumentActivity approveDocumentActivity1;
        private RejectDocumentActivity rejectDocumentActivity2;
        /// <summary>
        /// Runs WFL_REQUISITIONS_UPDATE after approveDocumentActivity2 inside eventDrivenActivity3;
        /// P_IS_APPROVED is the literal "5" and P_FPO_ODT_ID is an empty string.
        /// </summary>
        private DatabaseActivity databaseActivity1;
        private ApproveDocumentActivity approveDocumentActivity2;
        private IfElseBranchActivity ifElseBranchActivity2;
        private IfElseBranchActivity ifElseBranchActivity1;
        private EventDrivenActivity eventDrivenActivity2;
        private EventDrivenActivity eventDrivenActivity1;
        private EventDrivenActivity eventDrivenActivity4;
        private EventDrivenActivity eventDrivenActivity3;
        /// <summary>
        /// The first branch is guarded by rule Condition6 and holds employeeActivity3 then
        /// employeeActivity4; the second branch has no condition, so it runs when Condition6 is
        /// false.
        /// </summary>
        private IfElseActivity ifElseActivity1;
        private TerminateActivity terminateActivity1;
        /// <summary>
        /// Waits on an approve branch and a reject branch, both raised through IDocumentService;
        /// whichever event arrives first runs its branch and the other is cancelled.
        /// </summary>
        private ListenActivity listenActivity1;
        private TerminateActivity terminateActivity2;
        private ListenActivity listenActivity2;
        /// <summary>
        /// Its UserName feeds P_USERNAME of databaseActivity1 through an activity bind.
        /// </summary>
        private EmployeeActivity employeeActivity1;
        private ImportPageActivity importPageActivity1;
        public Guid WFInstanceID
        {
            get
            {
                return ((Guid)(base.GetValue(WFInstanceIDProperty)));
            }
            set
            {
                base.SetValue(WFInstanceIDProperty, value);
            }
        }
        public string Initiator
        {
            get
            {
                return ((string)(base.GetValue(InitiatorProperty)));
            }
            set
            {
                base.SetValue(InitiatorProperty, value);
            }
        }
        public IDocument Document
        {
            get
            {
                return ((IDocument)(base.GetValue(DocumentProperty)));
            }
            set
            {
                base.SetValue(DocumentProperty, value);
            }
        }
        public string wfAutoCompleteControl15223Value
        {
            get
            {
                return ((string)(base.GetValue(wfAutoCompleteControl15223ValueProperty)));
            }
            set
            {
                base.SetValue(wfAutoCompleteControl15223ValueProperty, value);
            }
        }
        public string wfAutoCompleteControl15223Text
        {
            get
            {
                return ((string)(base.GetValue(wfAutoCompleteControl15223TextProperty)));
            }
            set
            {
                base.SetValue(wfAutoCompleteControl15223TextProperty, value);
            }
        }
        public string chkDelete
        {
            get
            {
                return ((string)(base.GetValue(chkDeleteProperty)));
            }
            set
            {
                base.SetValue(chkDeleteProperty, value);
            }
        }
        public string wfTextBoxOnly12999
        {
            get
            {
                return ((string)(base.GetValue(wfTextBoxOnly12999Property)));
            }
            set
            {
                base.SetValue(wfTextBoxOnly12999Property, value);
            }
        }
        /// <summary>
        /// Each instance builds its own activity objects.
        /// </summary>
        public MyWorkflow()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// CanModifyActivities is set true first and false last because children can only be added
        /// while it is true; new children must go between those two lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            ConnectionString connectionString1 = new ConnectionString();
            WorkflowParameterBinding workflowparameterbinding1 = new WorkflowParameterBinding();
            ActivityBind activitybind1 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding2 = new WorkflowParameterBinding();
            ActivityBind activitybind2 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding3 = new WorkflowParameterBinding();
            WorkflowParameterBinding workflowparameterbinding4 = new WorkflowParameterBinding();
            ActivityBind activitybind3 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding5 = new WorkflowParameterBinding();
            RuleConditionReference ruleconditionreference1 = new RuleConditionReference();
            Parameter parameter1 = new Parameter();
            Parameter parameter2 = new Parameter();
            Parameter parameter3 = new Parameter();
            Parameter parameter4 = new Parameter();
            List<Parameter> list1 = new List<Parameter>();
            this.employeeActivity2 = new EmployeeActivity();
            this.employeeActivity4 = new EmployeeActivity();
            this.employeeActivity3 = new EmployeeActivity();
            this.rejectDocumentActivity1 = new RejectDocumentActivity();
            this.approveDocumentActivity1 = new ApproveDocumentActivity();
            this.rejectDocumentActivity2 = new RejectDocumentActivity();
            this.databaseActivity1 = new DatabaseActivity();
            this.approveDocumentActivity2 = new ApproveDocumentActivity();
            this.ifElseBranchActivity2 = new IfElseBranchActivity();
            this.ifElseBranchActivity1 = new IfElseBranchActivity();
            this.eventDrivenActivity2 = new EventDrivenActivity();
            this.eventDrivenActivity1 = new EventDrivenActivity();
            this.eventDrivenActivity4 = new EventDrivenActivity();
            this.eventDrivenActivity3 = new EventDrivenActivity();
            this.ifElseActivity1 = new IfElseActivity();
            this.terminateActivity1 = new TerminateActivity();
            this.listenActivity1 = new ListenActivity();
            this.terminateActivity2 = new TerminateActivity();
            this.listenActivity2 = new ListenActivity();
            this.employeeActivity1 = new EmployeeActivity();
            this.importPageActivity1 = new ImportPageActivity();
            // 
            // employeeActivity2
            // 
            this.employeeActivity2.EmployeeName = "Sample Employee B";
            this.employeeActivity2.Name = "employeeActivity2";
            this.employeeActivity2.UserEmail = "employee.b@company.example";
            this.employeeActivity2.UserName = "EMPLOYEEB";
            // 
            // employeeActivity4
            // 
            this.employeeActivity4.EmployeeName = "Sample Employee B";
            this.employeeActivity4.Name = "employeeActivity4";
            this.employeeActivity4.UserEmail = "employee.b@group.example";
            this.employeeActivity4.UserName = "EMPLOYEEB";
            // 
            // employeeActivity3
            // 
            this.employeeActivity3.EmployeeName = "Sample Employee C";
            this.employeeActivity3.Name = "employeeActivity3";
            this.employeeActivity3.UserEmail = "employee.c@company.example";
            this.employeeActivity3.UserName = "EMPLOYEEC";
            // 
            // rejectDocumentActivity1
            // 
            this.rejectDocumentActivity1.ActionTitle = "Reject";
            this.rejectDocumentActivity1.Document = null;
            this.rejectDocumentActivity1.EventName = "RaiseRejectDocumentWorkflowEvent";
            this.rejectDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.rejectDocumentActivity1.Name = "rejectDocumentActivity1";
            // 
            // approveDocumentActivity1
            // 
            this.approveDocumentActivity1.ActionTitle = "Approve";
            this.approveDocumentActivity1.Document = null;
            this.approveDocumentActivity1.EventName = "RaiseApproveDocumentWorkflowEvent";
            this.approveDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.approveDocumentActivity1.Name = "approveDocumentActivity1";
            // 
            // rejectDocumentActivity2
            // 
            this.rejectDocumentActivity2.ActionTitle = "Reject";
            this.rejectDocumentActivity2.Document = null;
            this.rejectDocumentActivity2.EventName = "RaiseRejectDocumentWorkflowEvent";
            this.rejectDocumentActivity2.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.rejectDocumentActivity2.Name = "rejectDocumentActivity2";
            // 
            // databaseActivity1
            // 
            this.databaseActivity1.CommandText = "WFL_REQUISITIONS_UPDATE";
            connectionString1.ConnectionStringText = "Data Source=erpdb;Persist Security Info=True;User ID=ERP;Password=<password>";
            connectionString1.DatasourceType = MIBERA.Workflow.Data.DatasourceType.ERP;
            connectionString1.Name = "";
            this.databaseActivity1.ConnectionString = connectionString1;
            this.databaseActivity1.DataSet = null;
            this.databaseActivity1.ExecuteDataset = true;
            this.databaseActivity1.Name = "databaseActivity1";
            workflowparameterbinding1.ParameterName = "P_FPO_ODT_ID";
            workflowparameterbinding1.Value = "";
            activitybind1.Name = "MyWorkflow";
            activitybind1.Path = "wfAutoCompleteControl15223Value";
            workflowparameterbinding2.ParameterName = "P_FPO_RQD_ID";
            workflowparameterbinding2.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind1);
            activitybind2.Name = "MyWorkflow";
            activitybind2.Path = "wfAutoCompleteControl15223Value";
            workflowparameterbinding3.ParameterName = "P_ID";
            workflowparameterbinding3.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind2);
            workflowparameterbinding4.ParameterName = "P_IS_APPROVED";
            workflowparameterbinding4.Value = "5";
            activitybind3.Name = "employeeActivity1";
            activitybind3.Path = "UserName";
            workflowparameterbinding5.ParameterName = "P_USERNAME";
            workflowparameterbinding5.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind3);
            this.databaseActivity1.ParameterBindings.Add(workflowparameterbinding1);
            this.databaseActivity1.ParameterBindings.Add(workflowparameterbinding2);
            this.databaseActivity1.ParameterBindings.Add(workflowparameterbinding3);
            this.databaseActivity1.ParameterBindings.Add(workflowparameterbinding4);
            this.databaseActivity1.ParameterBindings.Add(workflowparameterbinding5);
            this.databaseActivity1.RowsAffected = 0;
            this.databaseActivity1.SourceTable = null;
            // 
            // approveDocumentActivity2
            // 
            this.approveDocumentActivity2.ActionTitle = "Approve";
            this.approveDocumentActivity2.Document = null;
            this.approveDocumentActivity2.EventName = "RaiseApproveDocumentWorkflowEvent";
            this.approveDocumentActivity2.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
            this.approveDocumentActivity2.Name = "approveDocumentActivity2";
            // 
            // ifElseBranchActivity2
            // 
            this.ifElseBranchActivity2.Activities.Add(this.employeeActivity2);
            this.ifElseBranchActivity2.Name = "ifElseBranchActivity2";
            // 
            // ifElseBranchActivity1
            // 
            this.ifElseBranchActivity1.Activities.Add(this.employeeActivity3);
            this.ifElseBranchActivity1.Activities.Add(this.employeeActivity4);
            ruleconditionreference1.ConditionName = "Condition6";
            this.ifElseBranchActivity1.Condition = ruleconditionreference1;
            this.ifElseBranchActivity1.Name = "ifElseBranchActivity1";
            // 
            // eventDrivenActivity2
            // 
            this.eventDrivenActivity2.Activities.Add(this.rejectDocumentActivity1);
            this.eventDrivenActivity2.Name = "eventDrivenActivity2";
            // 
            // eventDrivenActivity1
            // 
            this.eventDrivenActivity1.Activities.Add(this.approveDocumentActivity1);
            this.eventDrivenActivity1.Name = "eventDrivenActivity1";
            // 
            // eventDrivenActivity4
            // 
            this.eventDrivenActivity4.Activities.Add(this.rejectDocumentActivity2);
            this.eventDrivenActivity4.Name = "eventDrivenActivity4";
            // 
            // eventDrivenActivity3
            // 
            this.eventDrivenActivity3.Activities.Add(this.approveDocumentActivity2);
            this.eventDrivenActivity3.Activities.Add(this.databaseActivity1);
            this.eventDrivenActivity3.Name = "eventDrivenActivity3";
            // 
            // ifElseActivity1
            // 
            this.ifElseActivity1.Activities.Add(this.ifElseBranchActivity1);
            this.ifElseActivity1.Activities.Add(this.ifElseBranchActivity2);
            this.ifElseActivity1.Name = "ifElseActivity1";
            // 
            // terminateActivity1
            // 
            this.terminateActivity1.Name = "terminateActivity1";
            // 
            // listenActivity1
            // 
            this.listenActivity1.Activities.Add(this.eventDrivenActivity1);
            this.listenActivity1.Activities.Add(this.eventDrivenActivity2);
            this.listenActivity1.Name = "listenActivity1";
            // 
            // terminateActivity2
            // 
            this.terminateActivity2.Name = "terminateActivity2";
            // 
            // listenActivity2
            // 
            this.listenActivity2.Activities.Add(this.eventDrivenActivity3);
            this.listenActivity2.Activities.Add(this.eventDrivenActivity4);
            this.listenActivity2.Name = "listenActivity2";
            // 
            // employeeActivity1
            // 
            this.employeeActivity1.EmployeeName = "Sample Employee A";
            this.employeeActivity1.Name = "employeeActivity1";
            this.employeeActivity1.UserEmail = "employee.a@company.example";
            this.employeeActivity1.UserName = "EMPLOYEEA";
            // 
            // importPageActivity1
            // 
            this.importPageActivity1.ActionButton = "btnSubmit";
            parameter1.Name = "wfTextBoxOnly12999";
            parameter1.Type = MIBERA.Workflow.Activities.ParameterType.Auto;
            parameter1.Value = "";
            parameter2.Name = "chkDelete";
            parameter2.Type = MIBERA.Workflow.Activities.ParameterType.Auto;
            parameter2.Value = "";
            parameter3.Name = "wfAutoCompleteControl15223Text";
            parameter3.Type = MIBERA.Workflow.Activities.ParameterType.Auto;
            parameter3.Value = "";
            parameter4.Name = "wfAutoCompleteControl15223Value";
            parameter4.Type = MIBERA.Workflow.Activities.ParameterType.Auto;
            parameter4.Value = "";
            list1.Add(parameter1);
            list1.Add(parameter2);
            list1.Add(parameter3);
            list1.Add(parameter4);
            this.importPageActivity1.DynamicProperties = list1;
            this.importPageActivity1.FilePath = "C:\\inetpub\\wwwroot\\Workflow\\web\\userforms\\Ztestform.aspx";
            this.importPageActivity1.Name = "importPageActivity1";
            // 
            // MyWorkflow
            // 
            this.Activities.Add(this.importPageActivity1);
            this.Activities.Add(this.employeeActivity1);
            this.Activities.Add(this.listenActivity2);
            this.Activities.Add(this.terminateActivity2);
            this.Activities.Add(this.listenActivity1);
            this.Activities.Add(this.terminateActivity1);
            this.Activities.Add(this.ifElseActivity1);
            this.Category = MIBERA.Workflow.DocumentBase.Category.Uncategorized;
            this.Name = "MyWorkflow";
            this.CanModifyActivities = false;

        }
    }
}
