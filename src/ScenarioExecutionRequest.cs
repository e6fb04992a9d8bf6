/*
 * Groups the runs of one scenario against a SimulationCase with the VariablesToExtract chosen for
 * it, and takes its string CreatedDate from ITrackChanges. Runs starts as an empty HashSet, so
 * runs can be added to a new request directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    public class ScenarioExecutionRequest : ITrackChanges
    {
        public ScenarioExecutionRequest()
        {
            Runs = new HashSet<Run>();
        }

        public Guid ScenarioExecutionRequestId { get; set; }
        public Guid SimulationCaseId { get; set; }
        public string Description { get; set; }


        public virtual SimulationCase SimulationCase { get; set; }
        public virtual ICollection<Run> Runs { get; set; }
        public virtual ICollection<VariablesToExtract> VariablesToExtract { get; set; }
        public string CreatedDate { get; set; }
    }
}
