namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using Microsoft.VisualStudio.Modeling.Design;

    /// <summary>Describes whether the task is either regular or a super task.</summary>
    [CLSCompliant(true)]
    public enum TaskSort
    {
        /// <summary>Regular.Description.</summary>
        [DescriptionResource("dorbevo.Modelling.ActivityDiagram.TaskSort/Regular.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
        Regular = 0,

        /// <summary>SuperTask.Description.</summary>
        [DescriptionResource("dorbevo.Modelling.ActivityDiagram.TaskSort/SuperTask.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
        SuperTask = 1
    }
}
