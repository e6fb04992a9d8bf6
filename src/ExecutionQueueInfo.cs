/*
 * Maps a row of the ExecutionQueueInfo table: a user's queued scenario execution request, its
 * simulator cap and its queue status. ScenarioExecutionRequest is the navigation for
 * ScenarioExecutionRequestId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;

namespace BelneLia.SimulationService.Entities
{
    [ExcludeFromCodeCoverage]
    [Table("ExecutionQueueInfo")]
    public class ExecutionQueueInfo
    {
        public int ExecutionQueueInfoId { get; set; }
        public string UserId { get; set; }
        public Guid ScenarioExecutionRequestId { get; set; }
        public int MaxNumberOfSimulators { get; set; }
        /// <summary>
        /// A status that is never set reads as Canceled, the zero value.
        /// </summary>
        public ExecutionQueueInfoStatus InQueueStatus { get; set; }

        public virtual ScenarioExecutionRequest  ScenarioExecutionRequest { get; set; }
    }
}
